// Stands in for the NWX weather server (nwx.example/nwxs/): it takes an <nwx> document of <Request>
// elements and answers each in a <Response> of the same id - AvailableEpochs from the clock, Metar and
// Taf from the observation store, and Chart and ProfileGraph from a renderer that draws a blank
// white PNG of the size asked, with the time the picture expires (the next model run).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Lanvevio.Servers
{
    /// <summary>
    /// Answers any request under /nwxs whose body is an nwx XML document: each Request element
    /// becomes a Response with the same id, and each child of a request gets either its own result
    /// or an error element with a code, so one bad item leaves the others answered. A body that is
    /// not XML, or whose root is not nwx, gets a single 400 error inside nwx. AvailableEpochs lists
    /// 36 times three hours apart, starting at the three-hour step at or before now minus four
    /// hours. Chart and ProfileGraph accept only epochs on a three-hour step within a day of that
    /// list, and always return a blank white greyscale PNG that expires six hours after the start
    /// of the current six-hour block.
    /// </summary>
    internal static class NwxService
    {
        const string EpochFormat = "yyyy-MM-dd HH:mm:ss";

        public static Reply Handle(Req r)
        {
            if (!r.Path.StartsWith("/nwxs", StringComparison.OrdinalIgnoreCase)) return null;
            XElement doc = null;
            try { doc = XElement.Parse(r.Text); } catch (XmlException) { }
            if (doc == null || doc.Name != "nwx") return Answer(Error(400, "the request is not an nwx document"));
            var now = DateTime.UtcNow;
            return Answer(doc.Elements("Request").Select(q => new XElement("Response", new XAttribute("id", (string)q.Attribute("id") ?? ""),
                q.Elements().Select(x => One(x, now)))));
        }

        static Reply Answer(object content) => Reply.Xml(new XElement("nwx", new XAttribute("version", "0.3.5"), content), indent: false);

        static XElement Error(int code, string text) => new XElement("error", new XAttribute("code", code), text);

        static XElement One(XElement x, DateTime now)
        {
            string name = x.Name.LocalName;
            switch (name)
            {
                case "AvailableEpochs":
                    return new XElement(name, Epochs(now).Select(e => new XElement("epoch", e.ToString(EpochFormat))));
                case "Metar":
                case "Taf":
                    {
                        string icao = ((string)x.Attribute("icao") ?? "").Trim().ToUpperInvariant();
                        double maxage = Num(x, "maxage") ?? 3;
                        var rep = name == "Metar" ? Obs.Metar(icao, now) : Obs.Taf(icao, now);
                        if (rep == null || rep.Time < now.AddHours(-maxage) || (Num(x, "count") ?? 1) < 1)
                            return Error(404, icao + ": no " + name.ToUpperInvariant() + " within " + maxage + " hours");
                        return new XElement(name, new XAttribute("icao", icao), new XAttribute("time", rep.Time.ToString(EpochFormat)), rep.Raw);
                    }
                case "Chart":
                case "ProfileGraph":
                    {
                        bool chart = name == "Chart";
                        double w = Num(x, chart ? "x" : "width") ?? 0, h = Num(x, chart ? "y" : "height") ?? 0;
                        if (w < 1 || h < 1 || w > 4096 || h > 4096 || w % 1 != 0 || h % 1 != 0) return Error(400, "picture size must be 1 to 4096 pixels each way");
                        if (!DateTime.TryParseExact((string)x.Attribute("e") ?? "", new[] { EpochFormat, "yyyy-MM-ddTHH:mm:ssK", "yyyy-MM-ddTHH:mm:sszzz" },
                                CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var e))
                            return Error(400, "epoch e must be given as " + EpochFormat);
                        var epochs = Epochs(now);
                        // The model keeps its fields for a day either side of the epochs it lists.
                        if (e.Minute != 0 || e.Second != 0 || e.Hour % 3 != 0 || e < epochs[0].AddDays(-1) || e > epochs.Last().AddDays(1))
                            return Error(404, "no forecast data for epoch " + e.ToString(EpochFormat));
                        if (chart && (Num(x, "z") == null || new[] { "lat0", "lat1", "lon0", "lon1" }.Any(a => x.Attribute(a) != null && Num(x, a) == null)))
                            return Error(400, "chart level z and corners lat0 lat1 lon0 lon1 must be numbers");
                        if (!chart)
                        {
                            if (((string)x.Attribute("mimetype") ?? "image/png") != "image/png") return Error(400, "only image/png is drawn");
                            var wpts = x.Descendants("wpt").ToList();
                            if (wpts.Count < 2) return Error(400, "a profile route needs at least two waypoints");
                            var bad = wpts.FirstOrDefault(p => !Position((string)p.Attribute("p")));
                            if (bad != null) return Error(400, "waypoint " + ((string)bad.Attribute("name") ?? "").Trim() + " has no position lat,lon");
                        }
                        var next = new DateTime(now.Year, now.Month, now.Day, now.Hour / 6 * 6, 0, 0, DateTimeKind.Utc).AddHours(6);
                        return new XElement(name, x.Attribute("id"), new XAttribute("width", w), new XAttribute("height", h), new XAttribute("e", e.ToString(EpochFormat)),
                            new XElement("mimetype", "image/png"),
                            new XElement("expires", next.ToString(EpochFormat)),
                            new XElement("data", Convert.ToBase64String(BlankPng((int)w, (int)h))));
                    }
                default:
                    return Error(400, "unknown request " + name);
            }
        }

        static double? Num(XElement x, string attribute) =>
            double.TryParse((string)x.Attribute(attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : (double?)null;

        static bool Position(string p)
        {
            var t = (p ?? "").Split(',');
            return t.Length == 2 && double.TryParse(t[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && Math.Abs(lat) <= 90
                && double.TryParse(t[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lon) && Math.Abs(lon) <= 180;
        }

        /// <summary>The forecast epochs, three hours apart: 36 of them from the three-hour step at least
        /// four hours back, so that the first carries a few hours of analysed data.</summary>
        static List<DateTime> Epochs(DateTime now)
        {
            var b = now.AddHours(-4);
            var first = new DateTime(b.Year, b.Month, b.Day, b.Hour / 3 * 3, 0, 0, DateTimeKind.Utc);
            return Enumerable.Range(0, 36).Select(i => first.AddHours(3 * i)).ToList();
        }

        /// <summary>A white 8-bit greyscale PNG: signature, IHDR, one zlib IDAT, IEND.</summary>
        static byte[] BlankPng(int width, int height)
        {
            var raw = new byte[(width + 1) * height];
            for (int y = 0; y < height; y++)
                for (int i = 1; i <= width; i++) raw[y * (width + 1) + i] = 255; // each row: filter 0, then white pixels
            var z = new MemoryStream();
            z.WriteByte(0x78); z.WriteByte(0x9C);
            using (var d = new DeflateStream(z, CompressionLevel.Optimal, true)) d.Write(raw, 0, raw.Length);
            uint a = 1, b = 0;
            foreach (var v in raw) { a = (a + v) % 65521; b = (b + a) % 65521; }
            Big(z, (b << 16) | a);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new MemoryStream();
            Big(ihdr, (uint)width); Big(ihdr, (uint)height);
            ihdr.Write(new byte[] { 8, 0, 0, 0, 0 }, 0, 5); // bit depth 8, greyscale, deflate, no filter method, no interlace
            Chunk(png, "IHDR", ihdr.ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Big(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var td = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            Big(s, (uint)data.Length);
            s.Write(td, 0, td.Length);
            uint crc = 0xFFFFFFFF;
            foreach (var v in td)
            {
                crc ^= v;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            Big(s, ~crc);
        }
    }
}
