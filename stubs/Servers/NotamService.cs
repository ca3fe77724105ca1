// Stands in for FAA PilotWeb (pilotweb.nas.faa.gov): notamRetrievalByICAOAction.do answers the
// results page for the locations in retrieveLocId, one <PRE> block per NOTAM from the NOTAM store
// (notams.txt), with the "Data Current as of:" time where the app reads it.
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace Lanvevio.Servers
{
    internal static class NotamService
    {
        public static Reply Handle(Req r)
        {
            if (!r.Is("/PilotWeb/notamRetrievalByICAOAction.do")) return null;
            var now = DateTime.UtcNow;
            var ids = (r.Query["retrieveLocId"] ?? "").ToUpperInvariant().Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
            var sb = new StringBuilder("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\" >\n<head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">"
                + "<title>PilotWeb: Results Page </title></head>\n<body><div id=\"widthControl\"><form name=\"notamRetrievalResponseForm\" method=\"post\" action=\"/PilotWeb/displaySelectedNotamsAction.do\">\n"
                + "<div id=\"resultsHomeCont\" class=\"clear content\"><div id=\"resultsTitleLeft\">");
            // The app reads the issue time 54 characters after ">Data Current as of:", 25 characters long.
            sb.Append(("<span class=\"textBlack12B\">Data Current as of:</span><span class=\"textBlack12\">").PadRight(26 + 54));
            sb.Append(now.ToString("MMM dd, yyyy HH:mm:ss 'UTC'", System.Globalization.CultureInfo.InvariantCulture) + "</span></div>\n");
            if (ids.Count == 0) sb.Append("<p>Please enter at least one location identifier.</p>\n");
            foreach (var id in ids)
            {
                var notams = Obs.Notams(id, now);
                sb.Append("<div class=\"resultsLocation\"><b>" + WebUtility.HtmlEncode(id) + "</b> - " + notams.Count + " NOTAM(s)</div>\n");
                if (notams.Count == 0) sb.Append("<p>No active NOTAMs found for " + WebUtility.HtmlEncode(id) + "</p>\n");
                // Lines end with a space: the app drops line breaks before it shows the text.
                foreach (var n in notams) sb.Append("<div id=\"resultsHomeLeft\"><PRE>" + WebUtility.HtmlEncode(n).Replace("\n", " \n") + "</PRE></div>\n");
            }
            sb.Append("<div><span id=\"alertFont\">End of Report </span></div></div></form></div></body></html>\n");
            return Reply.Text(sb.ToString(), "text/html; charset=UTF-8");
        }
    }
}
