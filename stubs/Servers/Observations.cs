// Stands in for the weather offices' observation store that NWX, ADDS and PilotWeb answer from:
// stations.txt, observations.txt (one METAR and one TAF per airfield), sigmets.txt and notams.txt
// in the data folder. Reports keep their text but are re-dated to the current time when served,
// and their groups are decoded here for the services that report them field by field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanvevio.Servers
{
    internal sealed class Station { public string Icao, Name; public double Lat, Lon, Elev; }

    /// <summary>A report as served: its text re-dated and its time (observation or issue).</summary>
    internal sealed class Report { public string Icao, Raw; public DateTime Time; }

    internal static class Obs
    {
        static readonly Dictionary<string, string> Countries = new Dictionary<string, string>
        { ["EG"] = "gb", ["EI"] = "ie", ["LF"] = "fr", ["EB"] = "be", ["EH"] = "nl", ["ED"] = "de" };

        /// <summary>The ISO country of an ICAO code by its prefix (EG, Channel Islands and Isle of Man included, is gb).</summary>
        public static string Country(string icao) => icao.Length >= 2 && Countries.TryGetValue(icao.Substring(0, 2), out var c) ? c : "";

        public static Dictionary<string, Station> Stations() => Store.Lines("stations.txt")
            .Select(l => l.Split((char[])null, 5, StringSplitOptions.RemoveEmptyEntries)).Where(t => t.Length >= 4)
            .ToDictionary(t => t[0].ToUpperInvariant(), t => new Station { Icao = t[0].ToUpperInvariant(), Lat = D(t[1]), Lon = D(t[2]), Elev = D(t[3]), Name = t.Length > 4 ? t[4] : t[0] });

        static double D(string s) => double.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>The stations a list names: ICAO codes and ~cc for every station of a country,
        /// separated by commas or spaces, each once and in the order asked.</summary>
        public static List<string> Named(string list, IEnumerable<string> known) =>
            (list ?? "").ToUpperInvariant().Split(new[] { ',', ' ', ';', '+' }, StringSplitOptions.RemoveEmptyEntries)
            .SelectMany(s => s.StartsWith("~") ? known.Where(k => Country(k).ToUpperInvariant() == s.Substring(1)) : new[] { s })
            .Distinct().ToList();

        static Dictionary<string, string> Observations(string kind) => Store.Lines("observations.txt")
            .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Where(t => t[0] == kind && t.Length > 2)
            .GroupBy(t => t.Skip(1).First(w => w != "AMD" && w != "COR")).ToDictionary(g => g.Key, g => string.Join(" ", g.Last().Skip(kind == "METAR" ? 1 : 0)));

        /// <summary>The station's METAR as observed within the last hour.</summary>
        public static Report Metar(string icao, DateTime now) => Served(Observations("METAR"), icao, TimeSpan.FromHours(1), now);

        /// <summary>The station's TAF as issued within the last three hours (TAFs come every 3 to 6 hours).</summary>
        public static Report Taf(string icao, DateTime now) => Served(Observations("TAF"), icao, TimeSpan.FromHours(3), now);

        static Report Served(Dictionary<string, string> store, string icao, TimeSpan step, DateTime now) =>
            store.TryGetValue(icao.ToUpperInvariant(), out var raw) ? new Report { Icao = icao.ToUpperInvariant(), Raw = Restamp(raw, step, now, false, out var t), Time = t } : null;

        /// <summary>The SIGMETs, one a line, each moved so that it became valid within the last hour.</summary>
        public static List<Report> Sigmets(DateTime now) =>
            Store.Lines("sigmets.txt").Select(l => new Report { Raw = Restamp(l, TimeSpan.FromHours(1), now, false, out var t), Time = t }).ToList();

        /// <summary>The aerodrome's NOTAMs ("[ICAO]" starts an aerodrome, blank lines part NOTAMs),
        /// each moved by whole days so that it started within the last day.</summary>
        public static List<string> Notams(string icao, DateTime now)
        {
            var found = new List<string>();
            string section = "";
            var block = new List<string>();
            foreach (var line in File.ReadAllLines(Store.Path("notams.txt")).Select(l => l.TrimEnd()).Concat(new[] { "" }))
            {
                var m = Regex.Match(line, @"^\[(\w{4})\]$");
                if ((line == "" || m.Success) && block.Count > 0)
                {
                    if (section == icao.ToUpperInvariant()) found.Add(Restamp(string.Join("\n", block), TimeSpan.FromDays(1), now, true, out _));
                    block.Clear();
                }
                if (m.Success) section = m.Groups[1].Value.ToUpperInvariant();
                else if (line != "" && !line.StartsWith("#")) block.Add(line);
            }
            return found;
        }

        // Day-hour(-minute) groups: DDHHMMZ, DDHH/DDHH, DDHHMM/DDHHMM, FMDDHHMM, TXnn/DDHHZ, and
        // the NOTAM YYMMDDHHMM. Bare four-digit groups (visibility, HHMMZ) are left alone.
        static readonly Regex TimeRx = new Regex(@"(?<=^|\s)(?<p>FM|T[XN]M?\d\d/)?(?<a>\d{10}|\d{6}|\d{4})(?:/(?<b>\d{6}|\d{4}))?(?<z>Z?)(?=[\s=]|$)");

        static bool IsTime(Match m, bool notam) => notam
            ? m.Groups["a"].Length == 10 && !m.Groups["p"].Success && !m.Groups["b"].Success && m.Groups["z"].Length == 0
            : m.Groups["a"].Length != 10 && (m.Groups["a"].Length == 6 || m.Groups["p"].Success || m.Groups["b"].Success);

        /// <summary>Moves every time in the text by the same whole number of steps, so that the first
        /// one (the anchor) becomes the latest such time not after now.</summary>
        public static string Restamp(string text, TimeSpan step, DateTime now, bool notam, out DateTime anchor)
        {
            var first = TimeRx.Matches(text).Cast<Match>().FirstOrDefault(m => IsTime(m, notam));
            anchor = now;
            if (first == null) return text;
            var a0 = Abs(first.Groups["a"].Value, now);
            var delta = TimeSpan.FromTicks(step.Ticks * (long)Math.Floor((now - a0).Ticks / (double)step.Ticks));
            anchor = a0 + delta;
            return TimeRx.Replace(text, m => !IsTime(m, notam) ? m.Value : m.Groups["p"].Value + Move(m.Groups["a"].Value, a0, delta)
                + (m.Groups["b"].Success ? "/" + Move(m.Groups["b"].Value, a0, delta) : "") + m.Groups["z"].Value);
        }

        static string Move(string digits, DateTime reference, TimeSpan delta)
        {
            var t = Abs(digits, reference) + delta;
            if (digits.Length == 10) return t.ToString("yyMMddHHmm");
            if (digits.Length == 6) return t.ToString("ddHHmm");
            return digits.Substring(2) == "24" && t.Hour == 0 ? t.AddDays(-1).ToString("dd") + "24" : t.ToString("ddHH");
        }

        /// <summary>A YYMMDDHHMM, DDHHMM or DDHH group as a time; a day of month is taken in the
        /// month (of those around the reference) that puts it nearest the reference.</summary>
        public static DateTime Abs(string d, DateTime reference)
        {
            int N(int i) => int.Parse(d.Substring(i, 2));
            if (d.Length == 10) return new DateTime(2000 + N(0), N(2), N(4), 0, 0, 0, DateTimeKind.Utc).AddHours(N(6)).AddMinutes(N(8));
            return DayTime(N(0), N(2), d.Length == 6 ? N(4) : 0, reference);
        }

        public static DateTime DayTime(int day, int hour, int minute, DateTime reference)
        {
            var best = reference;
            double bestGap = double.MaxValue;
            for (int k = -1; k <= 1; k++)
            {
                var month = new DateTime(reference.Year, reference.Month, 1, 0, 0, 0, DateTimeKind.Utc).AddMonths(k);
                if (day < 1 || day > DateTime.DaysInMonth(month.Year, month.Month)) continue;
                var t = month.AddDays(day - 1).AddHours(hour).AddMinutes(minute);
                if (Math.Abs((t - reference).TotalHours) < bestGap) { best = t; bestGap = Math.Abs((t - reference).TotalHours); }
            }
            return best;
        }

        /// <summary>The conditions of a METAR (after its station and time, up to any trend or remarks).</summary>
        public static Cond DecodeMetar(string raw)
        {
            var c = new Cond();
            var t = raw.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = (t[0] == "METAR" || t[0] == "SPECI" ? 1 : 0) + 2; i < t.Length && !(t[i] is "NOSIG" or "BECMG" or "TEMPO" or "RMK"); i++) c.Eat(t[i]);
            return c;
        }

        /// <summary>A TAF's forecast periods: the base forecast, then its FM, BECMG, TEMPO and PROB
        /// groups. The base and FM periods run until the next FM group or the end of validity.</summary>
        public static List<Cond> DecodeTaf(string raw, DateTime issue)
        {
            var t = raw.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            int i = 0;
            while (i < t.Count && (t[i] is "TAF" or "AMD" or "COR")) i++;
            i++;
            if (i < t.Count && Regex.IsMatch(t[i], @"^\d{6}Z$")) i++;
            var list = new List<Cond>();
            var head = new Cond();
            list.Add(head);
            var cur = head;
            for (; i < t.Count; i++)
            {
                string s = t[i];
                Match m;
                if ((m = Regex.Match(s, @"^(\d\d)(\d\d)/(\d\d)(\d\d)$")).Success && cur.From == default)
                {
                    cur.From = DayTime(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), 0, issue);
                    cur.To = DayTime(int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value), 0, issue);
                    if (cur.Change == "BECMG") cur.Becoming = cur.To;
                }
                else if ((m = Regex.Match(s, @"^FM(\d\d)(\d\d)(\d\d)$")).Success)
                    list.Add(cur = new Cond { Change = "FM", From = DayTime(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), issue) });
                else if ((m = Regex.Match(s, @"^PROB(\d\d)$")).Success)
                    list.Add(cur = new Cond { Change = "PROB", Prob = int.Parse(m.Groups[1].Value) });
                else if (s is "BECMG" or "TEMPO")
                {
                    if (cur.Change == "PROB" && cur.From == default) cur.Change = s;
                    else list.Add(cur = new Cond { Change = s });
                }
                else cur.Eat(s);
            }
            var end = head.To;
            var main = list.Where(c => c == head || c.Change == "FM").ToList();
            for (int k = 0; k < main.Count; k++) main[k].To = k + 1 < main.Count ? main[k + 1].From : end;
            return list;
        }
    }

    internal sealed class Sky { public string Cover, Type; public int? Base; }

    /// <summary>Decoded conditions of a METAR or of one TAF forecast period.</summary>
    internal sealed class Cond
    {
        public string Change, Dir;
        public int? Prob, Kt, Gust;
        public double? Vis, Temp, Dew, Altim;
        public DateTime From, To;
        public DateTime? Becoming;
        public readonly List<Sky> Sky = new List<Sky>();
        public readonly List<string> Wx = new List<string>();

        /// <summary>The lowest broken, overcast or obscured (vertical visibility) layer, in feet.</summary>
        public int? Ceiling => Sky.Where(s => s.Cover == "BKN" || s.Cover == "OVC" || s.Cover == "OVX").Select(s => s.Base).Min();

        /// <summary>FAA flight category from ceiling and visibility (statute miles).</summary>
        public string Category
        {
            get
            {
                double v = Vis ?? 10;
                int c = Ceiling ?? 100000;
                return v < 1 || c < 500 ? "LIFR" : v < 3 || c < 1000 ? "IFR" : v <= 5 || c <= 3000 ? "MVFR" : "VFR";
            }
        }

        static readonly Regex WindRx = new Regex(@"^(\d{3}|VRB)(\d{2,3})(?:G(\d{2,3}))?(KT|MPS)$");
        static readonly Regex WxRx = new Regex(@"^([-+]|VC)?(MI|PR|BC|DR|BL|SH|TS|FZ)?(DZ|RA|SN|SG|IC|PL|GR|GS|UP|BR|FG|FU|VA|DU|SA|HZ|PY|PO|SQ|FC|SS|DS)*$");

        /// <summary>Takes in one group; false when it is not a weather group (times, RVR, remarks...).</summary>
        public bool Eat(string t)
        {
            Match m;
            if ((m = WindRx.Match(t)).Success)
            {
                double f = m.Groups[4].Value == "MPS" ? 1.94384 : 1;
                Dir = m.Groups[1].Value;
                Kt = (int)Math.Round(int.Parse(m.Groups[2].Value) * f);
                if (m.Groups[3].Success) Gust = (int)Math.Round(int.Parse(m.Groups[3].Value) * f);
            }
            else if (t == "CAVOK") { Vis = 6.21; Sky.Add(new Sky { Cover = "CAVOK" }); }
            else if ((m = Regex.Match(t, @"^(\d{4})(?:[NSEW]{1,2}|NDV)?$")).Success)
                Vis = m.Groups[1].Value == "9999" ? 6.21 : Math.Round(int.Parse(m.Groups[1].Value) / 1609.344, 2);
            else if ((m = Regex.Match(t, @"^(FEW|SCT|BKN|OVC)(\d{3})(CB|TCU)?$")).Success)
                Sky.Add(new Sky { Cover = m.Groups[1].Value, Base = int.Parse(m.Groups[2].Value) * 100, Type = m.Groups[3].Success ? m.Groups[3].Value : null });
            else if ((m = Regex.Match(t, @"^VV(\d{3})$")).Success) Sky.Add(new Sky { Cover = "OVX", Base = int.Parse(m.Groups[1].Value) * 100 });
            else if (t is "NSC" or "SKC" or "CLR" or "NCD") Sky.Add(new Sky { Cover = t });
            else if (t == "NSW") Wx.Add(t);
            else if ((m = WxRx.Match(t)).Success && (m.Groups[2].Success || m.Groups[3].Success)) Wx.Add(t);
            else if ((m = Regex.Match(t, @"^(M?\d\d)/(M?\d\d)$")).Success) { Temp = Deg(m.Groups[1].Value); Dew = Deg(m.Groups[2].Value); }
            else if ((m = Regex.Match(t, @"^Q(\d{4})$")).Success) Altim = int.Parse(m.Groups[1].Value) / 33.8637526;
            else if ((m = Regex.Match(t, @"^A(\d{4})$")).Success) Altim = int.Parse(m.Groups[1].Value) / 100.0;
            else return false;
            return true;
        }

        static double Deg(string s) => s.StartsWith("M") ? -int.Parse(s.Substring(1)) : int.Parse(s);
    }
}
