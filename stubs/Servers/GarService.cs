// Stands in for the GAR (General Aviation Report) service at uat/www.flightreports.example:
// garprep.olg checks the GAR document the app posts (eBorders_prepDocument/JNY), issues a reference
// per leg and keeps the GAR under the account; garcancel.olg and garcancelanon.olg cancel a kept leg
// by its reference. Answers are the flat JSON the app's ParseJSON reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Lanvevio.Servers
{
    internal static class GarService
    {
        public static Reply Handle(Req r)
        {
            if (r.Is("/garprep.olg")) return Prepare(r);
            if (!r.Is("/garcancel.olg") && !r.Is("/garcancelanon.olg")) return null;
            bool anon = r.Is("/garcancelanon.olg");
            string user = r.Header("username"), reference = (r.Query["ref"] ?? "").Trim(), done = "";
            string why = (r.Query["locateby"] ?? "").Trim().ToUpperInvariant() != "REFERENCE" ? "GARs can only be located by REFERENCE"
                : reference == "" ? "no GAR reference was given"
                : GarStore.Cancel(anon ? null : user, (r.Query["leg"] ?? "").Trim().ToUpperInvariant(), reference, out done);
            return why == null ? Reply.Json("ok", "OK", "reasons", done) : Reply.Json("ok", "BAD", "reasons", why);
        }

        /// <summary>garprep.olg: the answer lists errmsg (empty when accepted), credits, then the
        /// reference and user code of the inbound and of the outbound leg (empty for a leg not sent).</summary>
        static Reply Prepare(Req r)
        {
            string user = r.Header("username");
            XElement jny;
            try { jny = XDocument.Parse(r.Text).Root?.Element("JNY"); }
            catch (XmlException e) { return Refuse(user, "the GAR document is not valid XML: " + e.Message); }
            if (jny == null) return Refuse(user, "the GAR document has no JNY journey");

            var errors = new List<string>();
            string inout = V(jny, "INOUT").ToUpperInvariant();
            if (inout != "IN" && inout != "OUT" && inout != "BOTH") errors.Add("INOUT must be IN or OUT or BOTH");
            var people = jny.Elements("crew").ToList();
            if (people.Count == 0) errors.Add("no crew or passengers declared");
            for (int i = 0; i < people.Count; i++)
            {
                if (V(people[i], "fname") == "") errors.Add("person " + (i + 1) + " has no first name");
                if (V(people[i], "sname") == "") errors.Add("person " + (i + 1) + " has no surname");
            }
            var legs = new List<(string code, string from, string to, DateTime? dep, DateTime? arr, string ete)>();
            foreach (var (code, name, p, ete) in new[] { ("OUT", "outbound", "", "outete"), ("IN", "inbound", "in", "inete") })
            {
                if (inout != code && inout != "BOTH") continue;
                var leg = (code, V(jny, p + "depfield"), V(jny, p + "destfield"), When(jny, p + "depdate", p + "deptime"), When(jny, p + "destdate", p + "desttime"), V(jny, ete));
                if (leg.Item2 == "") errors.Add("the " + name + " leg has no departure airfield");
                if (leg.Item3 == "") errors.Add("the " + name + " leg has no destination airfield");
                if (leg.Item4 == null) errors.Add("the " + name + " leg has no departure date and time");
                if (leg.Item5 == null) errors.Add("the " + name + " leg has no arrival date and time");
                if (leg.Item4 > leg.Item5) errors.Add("the " + name + " leg arrives before it departs");
                if (people.Count > 0 && !people.Any(c => Travels(c, code))) errors.Add("nobody travels on the " + name + " leg");
                legs.Add(leg);
            }
            if (errors.Count > 0) return Refuse(user, string.Join("; ", errors));

            var now = DateTime.UtcNow;
            var refs = new Dictionary<string, string> { ["IN"] = "", ["OUT"] = "" };
            var uids = new Dictionary<string, string> { ["IN"] = "", ["OUT"] = "" };
            GarStore.Add(user, id =>
            {
                var gar = new XElement("GAR",
                    new XElement("gar_id", id),
                    new XElement("gar_submitted", now.ToString("yyyy-MM-dd HH:mm:ss")),
                    new XElement("gar_contactnum", V(jny, "owneroptel")),
                    new XElement("Vehicle",
                        new XElement("vehicle_reg", V(jny, "aircraftreg")),
                        new XElement("vehicle_owner", V(jny, "owneropname")),
                        new XElement("vehicle_base", V(jny, "aircraftbase")),
                        new XElement("vehicle_type", V(jny, "aircrafttype")),
                        new XElement("vehicle_freecirc", V(jny, "aircraftfreecirc"))));
                foreach (var l in legs)
                {
                    refs[l.code] = "UKBF-GAR-" + now.ToString("yyyyMMdd-HHmmss") + "-" + l.code + "-" + id.ToString("D6");
                    uids[l.code] = id + "-" + l.code;
                    gar.Add(new XElement(l.code == "IN" ? "LegIn" : "LegOut",
                        new XElement("garleg_confcode", refs[l.code]),
                        new XElement("garleg_from", l.from),
                        new XElement("garleg_to", l.to),
                        new XElement("garleg_departure", l.dep?.ToString("yyyy-MM-dd HH:mm:ss")),
                        new XElement("garleg_arrival", l.arr?.ToString("yyyy-MM-dd HH:mm:ss")),
                        new XElement("garleg_ete", l.ete),
                        new XElement("garleg_status", "SUBMITTED")));
                }
                foreach (var c in people) gar.Add(Manifest(c, legs.Where(l => Travels(c, l.code)).Select(l => l.code)));
                return gar;
            });
            return Reply.Json("errmsg", "", "credits", AccountService.Credits(user).ToString(),
                "referencein", refs["IN"], "uidin", uids["IN"], "referenceout", refs["OUT"], "uidout", uids["OUT"]);
        }

        static Reply Refuse(string user, string why) => Reply.Json("errmsg", why, "credits", AccountService.Credits(user).ToString(),
            "referencein", "", "uidin", "", "referenceout", "", "uidout", "");

        static string V(XElement e, string name) => ((string)e.Element(name) ?? "").Trim();

        /// <summary>A person travels on a leg when flagged for it; one flagged for neither travels on both.</summary>
        static bool Travels(XElement c, string code)
        {
            bool i = V(c, "in").ToLowerInvariant() == "true", o = V(c, "out").ToLowerInvariant() == "true";
            return (!i && !o) || (code == "IN" ? i : o);
        }

        /// <summary>A leg's date ("yyyy-MM-dd") and time ("HH:mm:00Z") as one time, or null when either is missing.</summary>
        static DateTime? When(XElement jny, string date, string time)
        {
            string s = V(jny, date) + " " + V(jny, time).TrimEnd('Z', 'z');
            return DateTime.TryParseExact(s, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t : (DateTime?)null;
        }

        /// <summary>The app writes dates unpadded ("1970-3-7"); they are kept as yyyy-MM-dd.</summary>
        static string Day(string s) =>
            DateTime.TryParseExact(s, new[] { "yyyy-M-d", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t) ? t.ToString("yyyy-MM-dd") : s;

        /// <summary>One person of the GAR, in the Manifest/GarPax/Pax shape readlogbook reads; garpax_in and garpax_out say which of the GAR's legs they are on.</summary>
        static XElement Manifest(XElement c, IEnumerable<string> legs) => new XElement("Manifest", new XElement("GarPax",
            new XElement("garpax_in", legs.Contains("IN") ? "true" : "false"),
            new XElement("garpax_out", legs.Contains("OUT") ? "true" : "false"),
            new XElement("Pax",
                new XElement("pax_firstnames", V(c, "fname")),
                new XElement("pax_familyname", V(c, "sname")),
                new XElement("pax_passport", V(c, "pportno")),
                new XElement("pax_gender", V(c, "gender")),
                new XElement("DocumentType", new XElement("documenttype_alias", V(c, "isid").ToLowerInvariant() == "true" ? "I" : "P")),
                new XElement("CountryNationality", new XElement("country_iso3", V(c, "nationality"))),
                new XElement("pax_dob", Day(V(c, "dob"))),
                new XElement("CountryIssuingDocument", new XElement("country_iso3", V(c, "issuing"))),
                new XElement("pax_expiry", Day(V(c, "pportexpiry"))),
                new XElement("pax_address1", V(c, "address1")),
                new XElement("pax_address2", V(c, "address2")),
                new XElement("pax_town", V(c, "town")),
                new XElement("pax_county", V(c, "county")),
                new XElement("pax_postcode", V(c, "postcode")),
                new XElement("CountryAddress", new XElement("country_desc", V(c, "country"))),
                new XElement("pax_fullpassport", V(c, "fullpportno")),
                new XElement("paxtype_desc", V(c, "iscrew")))));
    }
}
