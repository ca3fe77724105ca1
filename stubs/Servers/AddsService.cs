// Stands in for ADDS, the Aviation Digital Data Service (aviationweather.gov, weather.aero): the
// text data server (dataserver_current/httpparam) for METARs, TAFs and AIRSIGMETs in its XML shape,
// and the TAF / TAF+METAR pages (adds/tafs) in standard or translated form. It answers from the
// observation store (see Observations.cs).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Lanvevio.Servers
{
    internal static class AddsService
    {
        public static Reply Handle(Req r)
        {
            if (r.Path.EndsWith("/dataserver_current/httpparam", StringComparison.OrdinalIgnoreCase)) return DataServer(r);
            if (r.Is("/adds/tafs") || r.Is("/adds/tafs/index.php")) return TafPage(r);
            return null;
        }

        static Reply DataServer(Req r)
        {
            var clock = Stopwatch.StartNew();
            var now = DateTime.UtcNow;
            string source = (r.Query["dataSource"] ?? "").ToLowerInvariant();
            var errors = new List<string>();
            var data = new List<XElement>();
            // hoursBeforeNow is the only time limit; startTime, endTime and mostRecent, which ADDS
            // also takes, are not read.
            double? hours = double.TryParse(r.Query["hoursBeforeNow"], NumberStyles.Float, CultureInfo.InvariantCulture, out var h) ? h : (double?)null;
            // ADDS also answers format=csv, but here any format other than xml gives an error.
            if ((r.Query["requestType"] ?? "").ToLowerInvariant() != "retrieve") errors.Add("Invalid requestType: only retrieve is served");
            else if ((r.Query["format"] ?? "xml").ToLowerInvariant() != "xml") errors.Add("Invalid format: only xml is served");
            else if (source == "metars" || source == "tafs")
            {
                // Stations are chosen only through stationString; ADDS can also select them by
                // bounding box, radial distance or flight path, and here those requests get this
                // error and no data.
                if (string.IsNullOrWhiteSpace(r.Query["stationString"])) errors.Add("stationString is required");
                var stations = Obs.Stations();
                foreach (var icao in Obs.Named(r.Query["stationString"], stations.Keys))
                {
                    stations.TryGetValue(icao, out var st);
                    var rep = source == "metars" ? Obs.Metar(icao, now) : Obs.Taf(icao, now);
                    if (rep == null) continue;
                    // METARs observed, TAFs valid, within the hours asked (all current ones without hoursBeforeNow).
                    if (source == "metars" && (hours == null || rep.Time >= now.AddHours(-hours.Value))) data.Add(MetarXml(rep, st));
                    if (source == "tafs")
                    {
                        var fc = Obs.DecodeTaf(rep.Raw, rep.Time);
                        if (hours == null || fc.Max(c => c.To) >= now.AddHours(-hours.Value)) data.Add(TafXml(rep, st, fc));
                    }
                }
            }
            else if (source == "airsigmets")
            {
                // Valid now, or within the hours asked.
                foreach (var s in Obs.Sigmets(now))
                {
                    var x = SigmetXml(s);
                    if ((DateTime)x.Element("valid_time_from") <= now && (DateTime)x.Element("valid_time_to") >= now.AddHours(-(hours ?? 0))) data.Add(x);
                }
            }
            else errors.Add("Invalid datasource: " + r.Query["dataSource"]);
            // The warnings element is always empty here.
            return Reply.Xml(new XElement("response", new XAttribute("version", "1.2"),
                new XElement("request_index", now.Ticks / TimeSpan.TicksPerSecond % 100000000),
                new XElement("data_source", new XAttribute("name", source)),
                new XElement("request", new XAttribute("type", "retrieve")),
                new XElement("errors", errors.Select(e => new XElement("error", e))),
                new XElement("warnings"),
                new XElement("time_taken_ms", clock.ElapsedMilliseconds),
                new XElement("data", new XAttribute("num_results", data.Count), data)));
        }

        static string Iso(DateTime t) => t.ToString("yyyy-MM-ddTHH:mm:ssZ");

        static XElement E(string name, object value) =>
            value == null || value as string == "" ? null : new XElement(name, value is double d ? d.ToString("0.0#####", CultureInfo.InvariantCulture) : value is DateTime t ? Iso(t) : value);

        static IEnumerable<XElement> Place(Station s, bool elevation) => s == null ? new XElement[0] :
            new[] { E("latitude", s.Lat), E("longitude", s.Lon), elevation ? E("elevation_m", s.Elev) : null };

        static IEnumerable<XElement> Conditions(Cond c) => new[] {
                E("wind_dir_degrees", c.Dir == "VRB" ? "0" : c.Dir), E("wind_speed_kt", c.Kt), E("wind_gust_kt", c.Gust),
                E("visibility_statute_mi", c.Vis), E("altim_in_hg", c.Altim), E("wx_string", string.Join(" ", c.Wx)) }
            .Concat(c.Sky.Select(s => new XElement("sky_condition", new XAttribute("sky_cover", s.Cover),
                s.Base == null ? null : new XAttribute("cloud_base_ft_agl", s.Base), s.Type == null ? null : new XAttribute("cloud_type", s.Type))));

        static XElement MetarXml(Report rep, Station st)
        {
            // Only the fields below are written, whereas ADDS also gives others such as
            // sea_level_pressure_mb and quality_control_flags.
            var c = Obs.DecodeMetar(rep.Raw);
            return new XElement("METAR", E("raw_text", rep.Raw), E("station_id", rep.Icao), E("observation_time", rep.Time),
                Place(st, false), E("temp_c", c.Temp), E("dewpoint_c", c.Dew), Conditions(c),
                E("flight_category", c.Category), E("metar_type", "METAR"), st == null ? null : E("elevation_m", st.Elev));
        }

        static XElement TafXml(Report rep, Station st, List<Cond> fc) =>
            new XElement("TAF", E("raw_text", rep.Raw), E("station_id", rep.Icao), E("issue_time", rep.Time), E("bulletin_time", rep.Time),
                E("valid_time_from", fc[0].From), E("valid_time_to", fc.Max(c => c.To)), Place(st, true),
                fc.Select(c => new XElement("forecast", E("fcst_time_from", c.From), E("fcst_time_to", c.To),
                    E("change_indicator", c.Change), E("time_becoming", c.Becoming), E("probability", c.Prob), Conditions(c))));

        static readonly string[] Compass = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

        /// <summary>An AIRSIGMET decoded from its text: validity, levels, movement, hazard and area.</summary>
        static XElement SigmetXml(Report s)
        {
            var raw = s.Raw;
            var v = Regex.Match(raw, @"\b(\d{6})/(\d{6})\b");
            DateTime from = s.Time, to = v.Success ? Obs.Abs(v.Groups[2].Value, s.Time) : s.Time.AddHours(4);
            int? min = null, max = null;
            Match m;
            if ((m = Regex.Match(raw, @"\bFL(\d{3})/(\d{3})\b")).Success) { min = int.Parse(m.Groups[1].Value) * 100; max = int.Parse(m.Groups[2].Value) * 100; }
            else if ((m = Regex.Match(raw, @"\bSFC/FL(\d{3})\b")).Success) { min = 0; max = int.Parse(m.Groups[1].Value) * 100; }
            else if ((m = Regex.Match(raw, @"\bTOP (?:ABV |BLW )?FL(\d{3})\b")).Success) max = int.Parse(m.Groups[1].Value) * 100;
            var mov = Regex.Match(raw, @"\bMOV ([NSEW]{1,3}) (\d+)KT\b");
            string type = Regex.IsMatch(raw, @"\b(TS|TSGR|CB)\b") ? "CONVECTIVE" : raw.Contains(" TURB") ? "TURB" : raw.Contains(" ICE") ? "ICE"
                : raw.Contains(" MTW") ? "MTW" : Regex.IsMatch(raw, @"\bVA\b") ? "ASH" : Regex.IsMatch(raw, @"\bTC\b") ? "TC" : raw.Contains("RDOACT") ? "RDOACT" : "OTHER";
            var sev = Regex.Match(raw, @"\b(SEV|MOD|EMBD|OBSC|FRQ|SQL|ISOL|OCNL|HVY)\b");
            int wi = raw.IndexOf(" WI ", StringComparison.Ordinal);
            var pts = wi < 0 ? new List<Match>() : Regex.Matches(raw.Substring(wi), @"\b([NS])(\d\d)(\d\d)? ([EW])(\d{3})(\d\d)?\b").Cast<Match>().ToList();
            double Deg(Match p, int g) => (p.Groups[g + 2].Value == "S" || p.Groups[g + 2].Value == "W" ? -1 : 1)
                * (int.Parse(p.Groups[g + 3].Value) + (p.Groups[g + 4].Success ? int.Parse(p.Groups[g + 4].Value) / 60.0 : 0));
            // Every entry is typed SIGMET, whereas the ADDS airsigmets source also returns
            // AIRMETs, marked AIRMET in airsigmet_type.
            return new XElement("AIRSIGMET", E("raw_text", raw), E("valid_time_from", from), E("valid_time_to", to),
                min == null && max == null ? null : new XElement("altitude", min == null ? null : new XAttribute("min_ft_msl", min), max == null ? null : new XAttribute("max_ft_msl", max)),
                mov.Success ? E("movement_dir_degrees", (int)(Array.IndexOf(Compass, mov.Groups[1].Value) * 22.5)) : null,
                mov.Success ? E("movement_speed_kt", int.Parse(mov.Groups[2].Value)) : raw.Contains("STNR") ? E("movement_speed_kt", 0) : null,
                new XElement("hazard", new XAttribute("type", type), new XAttribute("severity", sev.Success ? sev.Value : "")),
                E("airsigmet_type", "SIGMET"),
                pts.Count == 0 ? null : new XElement("area", new XAttribute("num_points", pts.Count),
                    pts.Select(p => new XElement("point", E("longitude", Deg(p, 2)), E("latitude", Deg(p, -1))))));
        }

        /// <summary>adds/tafs: the TAF page, with METARs too when submit_both is given; translated or standard.</summary>
        static Reply TafPage(Req r)
        {
            var now = DateTime.UtcNow;
            var stations = Obs.Stations();
            bool both = r.Query["submit_both"] != null, translated = (r.Query["std_trans"] ?? "").ToLowerInvariant() == "translated";
            var ids = Obs.Named(r.Query["station_ids"], stations.Keys);
            var sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"UTF-8\"><title>ADDS - TAFs</title></head><body>\n<h2>Aviation Digital Data Service (ADDS)</h2>\n");
            if (ids.Count == 0) sb.Append("<p>No station ids were given.</p>\n");
            foreach (var id in ids)
            {
                stations.TryGetValue(id, out var st);
                sb.Append("<h3>" + Enc(id + (st == null ? "" : " - " + st.Name)) + "</h3>\n");
                var taf = Obs.Taf(id, now);
                if (taf == null) sb.Append("<p>No TAF found for " + Enc(id) + "</p>\n");
                else if (!translated) sb.Append("<pre>" + Enc(taf.Raw) + "</pre>\n");
                else
                {
                    var rows = new List<(string, string)> { ("Text", taf.Raw) };
                    foreach (var c in Obs.DecodeTaf(taf.Raw, taf.Time))
                        rows.AddRange(new[] { ("Forecast period", c.From.ToString("HHmm 'UTC' d MMMM yyyy") + " to " + c.To.ToString("HHmm 'UTC' d MMMM yyyy")),
                            ("Forecast type", Kind(c)) }.Concat(Describe(c)));
                    sb.Append(Table(rows));
                }
                if (!both) continue;
                var met = Obs.Metar(id, now);
                if (met == null) sb.Append("<p>No METAR found for " + Enc(id) + "</p>\n");
                else if (!translated) sb.Append("<pre>" + Enc(met.Raw) + "</pre>\n");
                else
                {
                    var c = Obs.DecodeMetar(met.Raw);
                    sb.Append(Table(new List<(string, string)> { ("Text", met.Raw), ("Conditions at", met.Time.ToString("HHmm 'UTC' d MMMM yyyy")),
                        ("Temperature", c.Temp == null ? null : $"{c.Temp:0.0}°C ({c.Temp * 9 / 5 + 32:0}°F)"),
                        ("Dewpoint", c.Dew == null ? null : $"{c.Dew:0.0}°C ({c.Dew * 9 / 5 + 32:0}°F)"),
                        ("Pressure (altimeter)", c.Altim == null ? null : $"{c.Altim:0.00} inches Hg ({c.Altim * 33.8637526:0.0} mb)") }.Concat(Describe(c))));
                }
            }
            if (both) sb.Append("<p>Output produced by METARs form (" + now.ToString("HHmm 'UTC' d MMMM yyyy") + ") found at http://www.aviationweather.gov/adds/metars/index.php</p>\n");
            sb.Append("<p>Output produced by TAFs form (" + now.ToString("HHmm 'UTC' d MMMM yyyy") + ") found at http://aviationweather.gov/adds/tafs/</p>\n</body></html>\n");
            return Reply.Text(sb.ToString(), "text/html; charset=utf-8");
        }

        static string Enc(string s) => WebUtility.HtmlEncode(s);

        static string Table(IEnumerable<(string label, string text)> rows) => "<table border=\"0\" cellpadding=\"3\">\n"
            + string.Concat(rows.Where(x => x.text != null).Select(x => "<tr valign=\"top\"><td align=\"right\"><b>" + x.label + ":</b></td><td>" + Enc(x.text).Replace("\n", "<br>") + "</td></tr>\n"))
            + "</table>\n";

        static string Kind(Cond c) =>
            c.Change == null ? "standard forecast" : c.Change == "FM" ? "FROM: standard forecast or significant change"
            : c.Change == "BECMG" ? "BECOMING: conditions expected to become as follows by " + c.Becoming?.ToString("HHmm 'UTC' d MMMM yyyy")
            : string.Join("; ", new[] { c.Prob == null ? null : "PROBABILITY " + c.Prob + " percent",
                c.Change == "TEMPO" ? "TEMPORARY: the following changes expected for less than half the time period" : null }.Where(x => x != null));

        static IEnumerable<(string, string)> Describe(Cond c)
        {
            string Speed(int kt) => $"{kt * 1.15078:0} MPH ({kt} knots; {kt * 0.514444:0.0} m/s)";
            yield return ("Winds", c.Kt == null ? null : c.Kt == 0 ? "calm" : (c.Dir == "VRB" ? "variable direction winds at " : $"from the {Compass[(int)Math.Round(int.Parse(c.Dir) / 22.5) % 16]} ({c.Dir} degrees) at ")
                + Speed(c.Kt.Value) + (c.Gust == null ? "" : " gusting to " + Speed(c.Gust.Value)));
            yield return ("Visibility", c.Vis == null ? null : c.Vis >= 6.2 ? "6 or more miles (10+ km)" : $"{c.Vis:0.##} miles ({c.Vis * 1.609344:0.0} km)");
            yield return ("Ceiling", c.Sky.Count == 0 ? null : c.Ceiling == null ? "at least 12,000 feet AGL" : c.Ceiling + " feet AGL");
            yield return ("Clouds", c.Sky.Count == 0 ? null : string.Join("\n", c.Sky.Select(s =>
                (Covers.TryGetValue(s.Cover, out var w) ? w : s.Cover) + (s.Base == null ? "" : " at " + s.Base + " feet AGL") + (s.Type == "CB" ? " (cumulonimbus)" : s.Type == "TCU" ? " (towering cumulus)" : ""))));
            yield return ("Weather", c.Wx.Count == 0 ? null : string.Join("; ", c.Wx.Select(Words)));
        }

        static readonly Dictionary<string, string> Covers = new Dictionary<string, string>
        {
            ["FEW"] = "few clouds", ["SCT"] = "scattered clouds", ["BKN"] = "broken clouds", ["OVC"] = "overcast cloud deck",
            ["OVX"] = "sky obscured, vertical visibility", ["CAVOK"] = "ceiling and visibility OK", ["NSC"] = "no significant clouds",
            ["SKC"] = "sky clear", ["CLR"] = "sky clear below 12,000 feet", ["NCD"] = "no clouds detected",
        };

        static readonly Dictionary<string, string> WxWords = new Dictionary<string, string>
        {
            ["-"] = "light", ["+"] = "heavy", ["VC"] = "in the vicinity:", ["MI"] = "shallow", ["PR"] = "partial", ["BC"] = "patches of", ["DR"] = "low drifting",
            ["BL"] = "blowing", ["SH"] = "showers of", ["TS"] = "thunderstorm", ["FZ"] = "freezing", ["DZ"] = "drizzle", ["RA"] = "rain", ["SN"] = "snow",
            ["SG"] = "snow grains", ["IC"] = "ice crystals", ["PL"] = "ice pellets", ["GR"] = "hail", ["GS"] = "small hail", ["UP"] = "unknown precipitation",
            ["BR"] = "mist", ["FG"] = "fog", ["FU"] = "smoke", ["VA"] = "volcanic ash", ["DU"] = "dust", ["SA"] = "sand", ["HZ"] = "haze", ["PY"] = "spray",
            ["PO"] = "dust whirls", ["SQ"] = "squalls", ["FC"] = "funnel cloud", ["SS"] = "sandstorm", ["DS"] = "duststorm", ["NSW"] = "no significant weather",
        };

        /// <summary>A weather group in words, e.g. "-SHRA" is "light showers of rain".</summary>
        static string Words(string wx)
        {
            if (WxWords.TryGetValue(wx, out var whole)) return whole;
            var parts = Regex.Matches(wx, @"^[-+]|VC|[A-Z]{2}").Cast<Match>().Select(m => WxWords.TryGetValue(m.Value, out var w) ? w : m.Value);
            return string.Join(" ", parts).Replace("thunderstorm ", "thunderstorm with ");
        }
    }
}
