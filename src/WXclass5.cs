/*
 * Fetches aviation weather over HTTP and turns it into text, record lists and Android bitmaps.
 * Requests to WxServerUrl are nwx XML documents, converted to ASCII bytes by StringToAscii and
 * POSTed. Some requests also carry an application element with a SHA-1 hex token built from an app
 * name, a secret and a UTC timestamp. Results go into shared static fields: epochs, the windmap,
 * windbck and xsectionmap bitmaps, windmapexpires and pnglist. The wind map path runs getwindmap2,
 * then checksavedwindmap against pnglist, then either getwindmap plus saveBMP (which rescans the
 * files directory and prunes it with cleanpnglist) or a decode of a saved PNG. Other methods fetch
 * METAR, TAF and NOTAM text from public pages, extracting it with fixed string offsets and
 * replacements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;


namespace Lanvevio
{

    
        /// <summary>
        /// Every member is static, so all callers in the app share one set of bitmaps, one epoch
        /// list and one selected chart level.
        /// </summary>
        public static class WXclass5 {

        /// <summary>
        /// Holds the chart level code getwindmap2 uses for fetching and saving. It starts at 908,
        /// which getaltstring labels "3000ft", and changealtsel cycles it through the six codes.
        /// </summary>
        public static int altsel = 908;
        /// <summary>
        /// getwindmap sets this from the first expires element of a successful reply. getwindmap2
        /// places it after '$' in saved file names, and replaces it with today's yyyy-MM-dd when it
        /// is null or not exactly 10 characters long.
        /// </summary>
        public static string windmapexpires;
        /// <summary>
        /// Every nwx XML request in this class is POSTed to this endpoint.
        /// </summary>
        public const string WxServerUrl = "http://nwx.example/nwxs/";

        /// <summary>
        /// Set by getwindmapbackg to the decoded background chart.
        /// </summary>
        public static Android.Graphics.Bitmap windbck;
        /// <summary>
        /// Set by getwindmap from a server reply, or by getwindmap2 from a saved PNG. saveBMP
        /// writes it out, so it must be non-null before saveBMP runs.
        /// </summary>
        public static Android.Graphics.Bitmap windmap;
        /// <summary>
        /// Set by getxsection. A reply with no data element makes it null, but an exception leaves
        /// the previous bitmap in place.
        /// </summary>
        public static Android.Graphics.Bitmap xsectionmap;

        /// <summary>
        /// Epoch strings in "yyyy-MM-dd HH:mm:ss" form. getepochsstatic replaces the list object,
        /// while getepochs refills the existing object in place. getwindmapbackg reads element 0
        /// and throws when the list is empty.
        /// </summary>
        public static List<string> epochs = new List<string>(1);

        /// <summary>
        /// Builds 36 epoch strings three hours apart from the local clock without contacting the
        /// server. It stores them in epochs and returns the same list.
        /// </summary>
        public static List<string> getepochsstatic()
        {


            List<string> lst = new List<string>();

            // Shifts the current hour back three with wrap-around: hour 0 becomes 21, 1 becomes
            // 22, 2 becomes 23, 3 becomes 0 and 10 becomes 7. The subtraction runs only when the
            // real hour is at least 3, so the wrapped values are never reduced again.
            int nh = System.DateTime.Now.Hour;
            if (nh == 2) { nh = 23; }
            if (nh == 1) { nh = 22; }
            if (nh == 0) { nh = 21; }
            if (System.DateTime.Now.Hour >= 3) { nh = nh - 3; }   // adjust to leave at least 3hrs data with humidity
           
            string buckethour = "12";

            // Maps the shifted hour to a three-hour bucket start: 1–3 give "00", 4–6 give "03",
            // and so on up to 22–23 giving "21", with 0 also giving "21". At 14:xx the shifted
            // hour is 11, giving "09". At 03:xx it is 0, giving "21", and the date rollback below
            // then moves that to the previous evening.
            switch (nh)
            {

                case 1: buckethour = "00"; break;
                case 2: buckethour = "00"; break;
                case 3: buckethour = "00"; break;

                case 4: buckethour = "03"; break;
                case 5: buckethour = "03"; break;
                case 6: buckethour = "03"; break;

                case 7: buckethour = "06"; break;
                case 8: buckethour = "06"; break;
                case 9: buckethour = "06"; break;

                case 10: buckethour = "09"; break;
                case 11: buckethour = "09"; break;
                case 12: buckethour = "09"; break;

                case 13: buckethour = "12"; break;
                case 14: buckethour = "12"; break;
                case 15: buckethour = "12"; break;

                case 16: buckethour = "15"; break;
                case 17: buckethour = "15"; break;
                case 18: buckethour = "15"; break;

                case 19: buckethour = "18"; break;
                case 20: buckethour = "18"; break;
                case 21: buckethour = "18"; break;

                case 22: buckethour = "21"; break;
                case 23: buckethour = "21"; break;
                case 24: buckethour = "21"; break;

                case 0: buckethour = "21"; break;
            }




            int syear = System.DateTime.Now.Year;
            int smonth = System.DateTime.Now.Month;
            int sday = System.DateTime.Now.Day;


            // Convert.ToDateTime parses the assembled "year-month-day HH:00:00" text with the
            // current culture. Month and day are not zero-padded here, for example "…-6-5
            // 09:00:00".
            DateTime d = Convert.ToDateTime(syear.ToString() + "-" + smonth.ToString() + "-" + sday.ToString() + " " + buckethour + ":00:00");
            // Before 04:00 the bucket hour lies in the previous evening, so it takes yesterday's date.
            if (System.DateTime.Now.Hour < 4) d = d.AddDays(-1);



            string s = "";
            List<string> lo = new List<string>(36);

            // Produces entries 0 to 35, each three hours after the previous one, so the last is
            // 105 hours after the first. A first epoch of 06:00 ends at 15:00 four days later.
            for (int i = 0; i <= 35; i++)
            {
                // The quoted hyphens fix the date separator whatever the culture. getwindmap
                // relies on this layout when it takes Substring(0,10) for the date and
                // Substring(11,5) for the time.
                s = d.ToString("yyyy'-'MM'-'dd HH:mm:ss");
                s = s.Replace("/", "-");

                lo.Add(s);
                d = d.AddHours(3);
            }

            // Replaces the shared field with the new list object, so anyone still holding the old
            // epochs list does not see these values.
            epochs = lo;
            return lo;
        }

        /// <summary>
        /// Asks the server for its available epochs with an unauthenticated request. It keeps only
        /// those from the current year in the shared epochs list. There is no try block, so network
        /// and XML errors reach the caller.
        /// </summary>
        public static void getepochs() {

            string q = "<nwx version=\"0.3.5\"><Request id=\"1\"><AvailableEpochs/></Request></nwx>";
            WebClient w = new WebClient();
            string uri = WxServerUrl;
            // UploadData blocks until the whole reply has arrived, and returns the body as bytes
            // for XDocument to parse.
            byte[] postargs = StringToAscii(q);
            byte[] FoundDocs = w.UploadData(uri, "POST", postargs);

            MemoryStream ds = new MemoryStream(FoundDocs);
            ds.Seek(0, SeekOrigin.Begin);
            XDocument docv = XDocument.Load(ds);

            // create a list of epochs
            List<string> epochsl = docv.Descendants("epoch").Select(c => c.Value).ToList();
            // Clears the existing list object instead of replacing it, so references taken earlier
            // see the refreshed contents. Capacity is sized to the number of epochs returned,
            // before the year filter removes any.
            epochs.Clear(); epochs.Capacity = epochsl.Count;
            for (int i = 0; i < epochsl.Count; i++)
            {
                int imyear = DateTime.Now.Year;
                // The first four characters must parse as a number. An epoch shorter than four
                // characters, or with non-digits there, throws out of the method and leaves epochs
                // partly filled. Epochs from any other year are dropped.
                if (Convert.ToInt16(epochsl.ElementAt(i).Substring(0, 4)) == imyear)
                {
                    epochs.Add(epochsl.ElementAt(i));
                }


            }
        }

        /// <summary>
        /// Downloads the raw NOTAM results page for one ICAO code and removes fixed page markup by
        /// exact-string replacement. It then returns an issued stamp, a newline and an HTML
        /// fragment with one div per PRE block. Any exception is swallowed, and whatever contents
        /// holds at that moment is returned: an empty string if the download failed, or a partly
        /// processed page if a later step failed.
        /// </summary>
        public static string getairfnotam(string icao)
        {
            string firsty;
            firsty = "https://pilotweb.nas.faa.gov/PilotWeb/notamRetrievalByICAOAction.do?method=displayByICAOs&reportType=RAW&formatType=ICAO&retrieveLocId=";
            string secondy = "&actionType=notamRetrievalByICAOs";
            string bigy = firsty + icao + secondy;
            string contents = "";

            GZWebClient wc = new GZWebClient();

            try
            {
                wc.TimeOut = 20000;

                contents = wc.DownloadString(bigy);
                #region "clean up the web page - remove headers and footers"
                // Line breaks and tabs are removed first because none of the long fragments below
                // contain them. The fragments can only match once the page is on one line.
                contents = contents.Replace("\r", "");
                contents = contents.Replace("\t", "");
                contents = contents.Replace("\n", "");

                // Each Replace removes one exact fragment and is a no-op when the page differs by
                // even one character. A changed page therefore leaves extra markup in the output
                // rather than raising an error.
                contents = contents.Replace("<input type=\"checkbox\"", "");

                contents = contents.Replace("<input type=hidden name=\"saveall\"", "");

                contents = contents.Replace("<div id=\"resultsHomeLeft\"><div id=\"checkBoxLeft\"><span>", "");

                contents = contents.Replace(" &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<span id=\"alertFont\">End of Report </span></div><div><span><input type=\"submit\" name=\"button\" value=\"Display Selected NOTAMs\" onclick=\"submitForm('displaySelectedNotamsAction.do');\" class=\"resultsHomeButton\"> </span><span><input class=\"resultsHomeButton\"", "");

                contents = contents.Replace("type=\"button\" onClick=\"checkAll(document.notamRetrievalResponseForm, true)\" value=\"Check All NOTAMs\"> </span><span><input class=\"resultsHomeButton\" type=\"button\" onClick=\"checkAll(document.notamRetrievalResponseForm, false)\" value=\"UnCheck All NOTAMs\">", "");

                contents = contents.Replace("</span><span><input type=\"submit\" name=\"button\" value=\"Save all NOTAMs \" onclick=\"submitForm('displayPDFReportAction.do');\" class=\"resultsHomeButton\"> </span></div>  </div></div> </div>", "");

                contents = contents.Replace("</div></div>  </form><div id=\"footer\"><div class=\"address\">", "");

                contents = contents.Replace("<p><a href=\"http://www.dot.gov/\" title=\"Department of Transportation\">U.S.&nbsp;Department&nbsp;of&nbsp;Transportation</a><br>", "");
                contents = contents.Replace("Federal&nbsp;Aviation&nbsp;Administration<br>", "");
                contents = contents.Replace("800&nbsp;Independence&nbsp;Avenue,&nbsp;SW<br>", "");
                contents = contents.Replace("Washington,&nbsp;DC&nbsp;20591<br>", "");
                contents = contents.Replace("1-866-TELL-FAA&nbsp;(1-866-835-5322)</p>", "");

                contents = contents.Replace("<div class=\"midSection divide\">        <p class=\"title\">Readers &amp; Viewers</p>            <ul class=\"readersViewers\">                <li class=\"pdf\"><a href=\"http://www.faa.gov/viewer_redirect.cfm?server_name=www.faa.gov&amp;viewer=pdf\" title=\"PDF\">PDF</a></li>                <li class=\"ppt\"><a href=\"http://www.faa.gov/viewer_redirect.cfm?server_name=www.faa.gov&amp;viewer=ppt\" title=\"Powerpoint\">Powerpoint</a></li>                <li class=\"zip\"><a href=\"http://www.faa.gov/viewer_redirect.cfm?server_name=www.faa.gov&amp;viewer=zip\" title=\"Zip\">Zip</a></li>                <li class=\"doc\"><a href=\"http://www.faa.gov/viewer_redirect.cfm?server_name=www.faa.gov&amp;viewer=doc\" title=\"Word\">Word</a></li>                <li class=\"xls\"><a href=\"http://www.faa.gov/viewer_redirect.cfm?server_name=www.faa.gov&amp;viewer=xls\" title=\"Excel\">Excel</a></li>            </ul>            <p class=\"title\">Web Policies</p>            <ul>            <li><a href=\"http://www.faa.gov/web_policies/\">Web Policies &amp; Notices</a></li>            <li><a href=\"http://www.faa.gov/privacy/\">Privacy Policy</a></li>            </ul>        </div>    <div class=\"midSection divide\"><p class=\"title\">Government Sites</p>            <ul>                <li><a href=\"http://www.dot.gov/\">DOT.gov</a></li>                <li><a href=\"http://www.usa.gov/\">USA.gov</a></li>                <li><a href=\"http://www.recovery.gov/\">Recovery.gov</a></li>                <li><a href=\"http://www.regulations.gov/\">Regulations.gov</a></li>                <li><a href=\"http://www.data.gov/\">Data.gov</a></li>            </ul>        </div>    <div class=\"right divide\">        <p class=\"faq\"><a href=\"http://faa.custhelp.com/\">Frequently&nbsp;Asked&nbsp;Questions</a></p>            <p class=\"allQuestions\"><a href=\"#\">All&nbsp;Questions&nbsp; &raquo; </a></p>            <p class=\"title\">Contact Us</p>            <ul>            <li><a href=\"http://www.faa.gov/contact/\">Contact FAA</a></li>            <li><a href=\"http://www.oig.dot.gov/Hotline\">OIG Hotline</a></li>                <li><a href=\"http://www.faa.gov/foia/\">FOIA</a></li>            </ul>        </div>            </div>      </div>         <script type=\"text/javascript\" src=\"javascript/jsapi\"></script>        <script type=\"text/javascript\">//google.load(\"jquery\", \"1.3\");//google.load(\"jqueryui\", \"1.7.1\");        </script><script src=\"javascript/jquery.js\" type=\"text/javascript\"></script><script src=\"javascript/jquery-ui.js\" type=\"text/javascript\"></script><script type=\"text/javascript\" src=\"javascript/jquery_003.js\"></script><script type=\"text/javascript\" src=\"javascript/jquery_002.js\"></script> <script type=\"text/javascript\">//Run When document is ready and loaded $(function(){//Special Rounding for one particular box$(\"#audienceContainer, #regsGuidelines\").corner(\"6px ie6fixbothint\");$(\"#faaAudiences\").corner(\"top 6px ie6fixbothint\");$(\"#borderFix\").corner(\"bottom 6px ie6fixbothint\");$(\"#linksBorder\").corner(\"bottom 6px ie6fixbothint\");$(\"#rightNavSecBorder0\").corner(\"bottom 6px ie6fixbothint\");$(\"#rightNavSecBorder1\").corner(\"bottom 6px ie6fixbothint\");$(\"#rightNavSecBorder2\").corner(\"bottom 6px ie6fixbothint\");//$(\"#specialRounding\").corner(\"top 6px ie6fixbothint\");//Accordion//Speed up the easing slide$.ui.accordion.animations.easeslidequicker = function(options) {this.slide(options, {easing: \"easeinout\",duration: 250}); };//Create accordion$(\"#faaAudiences\").accordion({ event: \"mouseover\", header: \"h3\", animated: \"easeslidequicker\"});//$(\"#faaAudiences\").accordion( \"activate\", 4 ); //In the event that the accordion snags, allow click to activate accordion, otherwise allow link$(\"#faaAudiences h3 a\").bind(\"click\", function(){ if (!$(this).hasClass(\"ui-state-active\")) { $(\"#faaAudiences\").accordion(\"activate\", $(this));};});validateNnumberForm();});</script></body>", "");

                contents = contents.Replace("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\" ><head><script language=\"JavaScript\" src=\"", "");
                contents = contents.Replace("javascript/pilotWebHomePage.js\"></script><script language=\"JavaScript\" src=\"javascript/common.js\"></script><!-- script language=\"javascript\" type=\"text/javascript\"src=\"javascript/firebug-lite.js\"></script --><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"><title>PilotWeb: Results Page </title>", "");



                contents = contents.Replace("<link href=\"css/print.css\" media=\"print\" rel=\"stylesheet\" type=\"text/css\"><link href=\"css/general.css\"media=\"screen,projection\" id=\"cssStandard\" title=\"Standard Styles\" rel=\"stylesheet\" type=\"text/css\"><link href=\"css/printPreview.css\"media=\"screen,projection\" id=\"cssPreview\" title=\"Printer-Friendly Styles\" rel=\"alternate stylesheet\" disabled=\"disabled\" type=\"text/css\"><link href=\"css/jquery.css\" media=\"screen,projection\" rel=\"stylesheet\" type=\"text/css\"><link href=\"css/pilotweb.css\" media=\"all\" rel=\"stylesheet\" type=\"text/css\">", "");


                contents = contents.Replace("<!--[if IE 8]><link href=\"css/ie8.css\" rel=\"stylesheet\"", "");

                contents = contents.Replace("type=\"text/css\" media=\"screen,projection\"><![endif]--><!--[if LTE IE 7]>", "");

                contents = contents.Replace("<link href=\"css/ie7.css\" rel=\"stylesheet\"type=\"text/css\" media=\"screen,projection\"><![endif]--><!--[if LTE IE 6]><link href=\"css/ie6.css\" rel=\"stylesheet\" type=\"text/css\" media=\"screen,projection\"><![endif]--><!--[if LTE IE 7]><link href=\"css/pilotweb_ie7.css\" rel=\"stylesheet\" type=\"text/css\" media=\"all\"><![endif]--><!--[if LT IE 7]><link href=\"css/pilotweb_ie6.css\"rel=\"stylesheet\" type=\"text/css\" media=\"all\"><![endif]-->", "");


                contents = contents.Replace("</head><body><div id=\"widthControl\">", "");

                contents = contents.Replace("<div id=\"head\"><div id=\"topNav\" class=\"clear\"><ul><li class=\"home\">", "");

                contents = contents.Replace("<a href=\"/PilotWeb\" class=\"first here\">Home</a></li><li class=\"about\"><a href=\"/PilotWeb/aboutsite.jsp\" target=\"_blank\">About&nbsp;PilotWeb</a></li><li class=\"jobs\"><a href=\"/PilotWeb/help.jsp\"target=\"_blank\">Help</a></li><li class=\"news\"><a href=\"/PilotWeb/contact.jsp\" target=\"_blank\">Contact&nbsp;Us</a></li></ul></div><div id=\"utcTimeBox\"><span id=\"clock\" class=\"hNav\"></span></div><a id=\"logoLink\" href=\"http://www.faa.gov/\" target=\"_blank\">FAA Home</a></div><script type=\"text/javascript\">function showClock( ){if (!document.layers&&!document.all&&!document.getElementById) returnvar d = new Date();var currDateStr = d.toGMTString().replace(/[A-Z]+$/g,\"\") + \" (UTC)\";if (document.layers){document.layers.clock.document.write(currDateStr)document.layers.clock.document.close()}else if (document.all)clock.innerHTML=currDateStrelse if (document.getElementById)document.getElementById(\"clock\").innerHTML=currDateStr;setTimeout(\"showClock()\",999)}</script><script type=\"text/javascript\">showClock();</script><div class=\"clear\" id=\"hNav\"> <ul> <li id=\"hn-tools\"><span class=\"o1\"></span><li id=\"hn-tools\"><span class=\"o1\"></span><li id=\"hn-disclaimer\"><span class=\"o1\"><a href=\"/PilotWeb/disclaimer.jsp\" class=\"tools\" target=\"_blank\">Disclaimer</a></span></ul></div>        <form name=\"notamRetrievalResponseForm\" method=\"post\" action=\"/PilotWeb/displaySelectedNotamsAction.do\"><div id=\"bodyPadding\" class=\"clear supersuperwide\"><img src=\"images/logoForPrint.gif\" alt=\"Federal Aviation Administration\" class=\"forPrint\" width=\"179\" height=\"64\"/><div class=\"whiteSheet\">                            <div id=\"content\" class=\"content\"><div id=\"resultsHomeCont\" class=\"clear content\"> ", "");

                // This runs after the longer replacements, because several of them contain "&nbsp"
                // and would stop matching if it were removed first.
                contents = contents.Replace("&nbsp", "");
                #endregion


                // Drops everything before the "Data Current as of:" marker. If the marker is
                // missing, IndexOf returns -1, Substring throws, and the catch returns the cleaned
                // but unextracted page.
                int ifids = contents.IndexOf(">Data Current as of:");
                contents = contents.Substring(ifids);

                // Takes 25 characters starting 54 characters into the remaining text as the issued
                // stamp. This depends on the page's fixed layout, and it throws into the catch
                // when the remainder is shorter than 79 characters.
                string issued = contents.Substring(54, 25);
                // The search is case-sensitive and matches the tail of "<PRE>". If no block is
                // found, the result is just the issued stamp plus the NOTAMS heading.
                ifids = contents.IndexOf("PRE>");
                string nos = "<br><br><br><div>NOTAMS</div><br><br><div>";
                if (ifids >= 0)
                {
                    // Skipping four characters moves past "PRE>". The text up to the next "/PRE>"
                    // becomes the first block. If "/PRE>" is missing, slashpre is -1 and Substring
                    // throws into the catch.
                    contents = contents.Substring(ifids + 4);
                    int slashpre = contents.IndexOf("/PRE>");
                    nos = nos + contents.Substring(0, slashpre) + "</div><hr>";
                    contents = contents.Substring(slashpre + 4);
                    ifids = contents.IndexOf("PRE>");
                    // Repeats the same cut for every further block, appending each one in its own
                    // div followed by hr. The length check stops the loop when nothing remains
                    // after a closing marker.
                    while (ifids >= 0)
                    {
                        slashpre = -1;
                        contents = contents.Substring(ifids + 4);
                        slashpre = contents.IndexOf("/PRE>");
                        nos = nos + "<div>\n" + contents.Substring(0, slashpre) + "</div><hr>";
                        if (contents.Length <= slashpre + 4) break;
                        contents = contents.Substring(slashpre + 4);
                        ifids = contents.IndexOf("PRE>");

                    }

                }
                // Replaces the working text with the final result, the issued stamp on its own
                // line followed by the collected NOTAM fragment.
                contents = issued + "\n" + nos;

            }
            catch (Exception) { }


            return contents;
        }

        /// <summary>
        /// Converts each UTF-16 char to exactly one byte. Chars up to 0x7F keep their code, and
        /// every other char, including each half of a surrogate pair, becomes '?'. For example, "é"
        /// becomes "?". Every request body in this class passes through here, so non-ASCII station
        /// codes or titles reach the server altered.
        /// </summary>
        public static byte[] StringToAscii(string s)
        {

            byte[] retval = new byte[s.Length];

            for (int ix = 0; ix < s.Length; ++ix)
            {

                char ch = s[ix];

                if (ch <= 0x7f) retval[ix] = (byte)ch;
                else retval[ix] = (byte)'?';



            }



            return retval;

        }
           
        /// <summary>
        /// Requests the reverse-geocode XML for the coordinates and parses it. There is no try
        /// block, so download and XML parse failures propagate to the caller.
        /// </summary>
        public static string ReverseGeocode(double lat, double lon) {

            string ret = "";
            ret = "http://maps.googleapis.com/maps/api/geocode/xml?sensor=true&latlng=";
            ret = ret + lat.ToString() + "," + lon.ToString();
            string xml = new GZWebClient().DownloadString(new Uri(ret));

            XDocument xdoc = XDocument.Parse(xml);
            IEnumerable<XElement> elements = xdoc.Descendants("result");
            IEnumerable<XElement> c = xdoc.Descendants("address_component").Where(a => a.Element("type").ToString().Contains("country"));

            int mik = xml.IndexOf("[ \"country\", \"political\" ]") - 110;
            ret = xml.Substring(34, 2);
            Dictionary<string, string> dict = new Dictionary<string, string>();

            vineGar.ParseJSON(xml);

            ret = "";

            return ret;
        }

        /// <summary>
        /// Downloads METAR reports from the past hour for a fixed set of station selectors and
        /// projects each METAR element into a Metar. A WebException on download returns an empty
        /// list. A malformed reply, or a METAR without station_id, throws from the unguarded Parse
        /// and stationIds lines.
        /// </summary>
        public static List<Metar> getmet1() {
            // The comma-separated selectors are sent unchanged as the stationString query value.
            string sel = "~gb,~fr";
            sel = sel + ",~nl,~de,~nl,~be,~ch,~ie,~lu,~at,~cz,~it,~es,~pt,~si";
            List<Metar> met = new List<Metar>();
            string pos = "https://aviationweather.gov/adds/dataserver_current/httpparam?dataSource=metars&requestType=retrieve&format=xml&stationString=";
            string post = "http://weather.aero/dataserver_current/httpparam?dataSource=tafs&requestType=retrieve&format=xml&stationString=";
            pos = pos + sel + "&hoursBeforeNow=1";
            string posta = post + sel + "&hoursBeforeNow=1";
            WebClient wca = new WebClient();
            string returny = "";

            try
            {
                returny = wca.DownloadString(new Uri(pos));
            }
            catch (WebException wex)
            {
                string mmm = wex.Message;
                // The download failure is turned into an empty result, so callers cannot tell it
                // apart from a reply with no reports.
                return met;
            }
            XDocument xdoc = new XDocument();

            xdoc = XDocument.Parse(returny);


            List<string> stationIds = xdoc.Descendants("METAR").Select(a => a.Element("station_id").Value).ToList();


            try
            {

                List<string> lstmt = new List<string>();
                lstmt.Add("na");


                // A missing child element becomes "na". qnh multiplies altim_in_hg by 33.8637526,
                // so 29.92 gives about 1013.2. SkyLayers holds one "sky_cover base" string per
                // sky_condition, such as "BKN 2500", or "sky_cover " with a trailing space when
                // the base is absent. Every METAR without sky_condition shares the same one-item
                // lstmt list. If any record throws, for example on a non-numeric altim_in_hg,
                // ToList never completes and met stays empty.
                met = xdoc.Descendants("METAR")
                    .Select(x => new Metar
                    {
                        icao = x.Element("station_id") == null ? "na" : x.Element("station_id").Value,
                        latitude = x.Element("latitude") == null ? "na" : x.Element("latitude").Value,
                        longitude = x.Element("longitude") == null ? "na" : x.Element("longitude").Value,
                        temp_c = x.Element("temp_c") == null ? "na" : x.Element("temp_c").Value,
                        dewpoint_c = x.Element("dewpoint_c") == null ? "na" : x.Element("dewpoint_c").Value,
                        wind_dir_degrees = x.Element("wind_dir_degrees") == null ? "na" : x.Element("wind_dir_degrees").Value,
                        wind_speed_kt = x.Element("wind_speed_kt") == null ? "na" : x.Element("wind_speed_kt").Value,
                        visibility_statute_mi = x.Element("visibility_statute_mi") == null ? "na" : x.Element("visibility_statute_mi").Value,
                        qnh = x.Element("altim_in_hg") == null ? 0 : Convert.ToDouble(x.Element("altim_in_hg").Value) * 33.8637526,
                        flight_category = x.Element("flight_category") == null ? "na" : x.Element("flight_category").Value,
                        raw_text = x.Element("raw_text") == null ? "na" : x.Element("raw_text").Value,
                        SkyLayers = x.Element("sky_condition") == null ? lstmt : x.Elements("sky_condition").Select(a => a.Attribute("sky_cover").Value + " " + (a.Attribute("cloud_base_ft_agl") == null ? "" : a.Attribute("cloud_base_ft_agl")
                        .Value)).ToList()


                    }).ToList();

            }
            catch (SystemException es)
            {
               string mmm = es.Message;

            }
        

            return met;
        }
        /// <summary>
        /// Sends an authenticated nwx Metar request for one ICAO code and returns the report text,
        /// with a newline before the last occurrence of the code. Any failure returns the exception
        /// message instead of report text.
        /// </summary>
        public static string getmetar(string icao) {
            string ret = "";

            string mdata = "<nwx version=\"0.3.5\">";

            // The token is the SHA-1 of app name, secret and timestamp, written as two lowercase
            // hex digits per byte, which gives 40 characters once the separating spaces are
            // removed. The same timestamp string s must go into both the hash and the timestamp
            // attribute.
            string t = "YOUR_NWX_SECRET";
            DateTime dt = DateTime.UtcNow;
            string s = dt.ToString("yyyy-MM-dd HH:mm:ss");
            System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create();
            byte[] inhash = StringToAscii("YOUR_NWX_APP_NAME" + t + s);

            string token = "";

            byte[] hash = sha.ComputeHash(inhash);

                foreach (byte n in hash)
                {
                    token = token + (Convert.ToInt32(n)).ToString("x2") + " ";
                }

                token = token.Replace(" ", "");

            mdata = mdata + "<application name=\"YOUR_NWX_APP_NAME\" instance=\"0\" token=\"" + token + "\" timestamp=\"" + s + "\" />";

            mdata = mdata + "<Request id=\"1\">";

            // icao is concatenated into the attribute without escaping, so it must not contain
            // quotes, '<' or '&'.
            mdata = mdata + "<Metar icao=\"" + icao + "\"  maxage=\"3\" count=\"2\" />";
            mdata = mdata + "</Request>";
            mdata = mdata + "</nwx>";
            GZWebClient c = new GZWebClient();
            c.TimeOut = 20000;
            byte[] data = StringToAscii(mdata);
            byte[] FoundDocs;
            try
            {
                FoundDocs = c.UploadData(WxServerUrl, "POST", data);
                ret = Encoding.UTF8.GetString(FoundDocs);


                // get the metar data within the retured data
                // chop out the garbage
                XmlDocument doc1 = new XmlDocument();
                // Reads the InnerText of the document's second child node. This assumes something,
                // such as an XML declaration, comes before the root. When the root is the only
                // child, Item(1) is null and the call throws into the catch.
                doc1.Load(new StringReader(ret));
                string sss = doc1.ChildNodes.Item(1).InnerText;
                // When two reports come back, a newline before the last occurrence of the code
                // puts the second report on its own line. For example, "ABCD 1020Z … ABCD 0950Z …"
                // splits before the second "ABCD". An occurrence only at index 0 changes nothing.
                int yy = sss.LastIndexOf(icao);
                if (yy > 0)
                {
                    sss = sss.Substring(0, yy) + "\n" + sss.Substring(yy);
                }
                ret = sss;

            }
            catch (Exception r)
            {
                ret = r.Message;
            }


            return ret;
        }

        /// <summary>
        /// Does the same as getmetar but for one TAF, without the application token. It returns the
        /// text with "TAF", "AMD" and "CNL" removed wherever they occur, even inside longer words.
        /// Any failure returns the exception message.
        /// </summary>
        public static string gettaf(string icao) {


            string ret = "";



            string mdata = "<nwx version=\"0.3.5\">" +
       "<Request id=\"1\">" +
      "<Taf icao=\"" + icao + "\"  maxage=\"3\" count=\"1\" />" +
  "</Request>" +
"</nwx>";

            GZWebClient c = new GZWebClient();

            byte[] data = StringToAscii(mdata);

            byte[] FoundDocs;
            try
            {
                FoundDocs = c.UploadData(WxServerUrl, "POST", data);
                ret = Encoding.UTF8.GetString(FoundDocs);

                XmlDocument doc1 = new XmlDocument();
                doc1.Load(new StringReader(ret));
                string sss = doc1.ChildNodes.Item(1).InnerText;

                int yy = sss.LastIndexOf(icao);
                if (yy > 0)
                {
                    sss = sss.Substring(0, yy) + "\n" + sss.Substring(yy);
                }

                sss = sss.Replace("TAF", "");
                sss = sss.Replace("AMD", "");
                sss = sss.Replace("CNL", "");
                // The success path returns here, so ret only reaches the final return after the
                // catch has replaced it with an error message.
                return sss;
            }
            catch (Exception r)
            {
                ret = r.Message;
            }


            return ret;
        }
                
        public static List<Taf> gettaf1(string icao) {
            string ret = "";

            List<Taf> met2 = new List<Taf>();


            string mdata = "<nwx version=\"0.3.5\">" +
   "<Request id=\"1\">" +
  "<Taf icao=\"" + icao + "\"  maxage=\"3\" count=\"1\" />" +
"</Request>" +
"</nwx>";

            GZWebClient c = new GZWebClient();

            byte[] data = StringToAscii(mdata);

            byte[] FoundDocs;
            try
            {
                FoundDocs = c.UploadData(WxServerUrl, "POST", data);
                ret = Encoding.UTF8.GetString(FoundDocs);

                XmlDocument doc1 = new XmlDocument();
                doc1.Load(new StringReader(ret));
                string sss = doc1.ChildNodes.Item(1).InnerText;

                int yy = sss.LastIndexOf(icao);
                if (yy > 0)
                {
                    sss = sss.Substring(0, yy) + "\n" + sss.Substring(yy);
                }

                sss = sss.Replace("TAF", "");
                sss = sss.Replace("AMD", "");
                sss = sss.Replace("CNL", "");


                Taf tt = new Taf();
                tt.bulletin_time = "";




            }
            catch (Exception r)
            {
                ret = r.Message;
            }
            return met2;
        }
               

        /// <summary>
        /// Downloads TAFs for dest1, or for the fixed selector list when dest1 is empty, and
        /// projects each TAF element with its forecast periods into Taf records. The download and
        /// Parse are outside the try, so network and XML errors propagate to the caller.
        /// </summary>
        public static List<Taf> gettaf2(string dest1) {

            string sel = "";
            if (dest1 == "")
            {
                sel = "~gb,~fr";
                sel = sel + ",~nl,~de,~nl,~be,~ch,~ie,~lu,~at,~cz,~it,~es,~pt,~si";
            }
            else
            {
                sel = dest1;
            }

            string pos = "https://aviationweather.gov/adds/dataserver_current/httpparam?dataSource=Tafs&requestType=retrieve&format=xml&stationString=";
            pos = pos + sel + "&hoursBeforeNow=1";

            string returny = new GZWebClient().DownloadString(new Uri(pos));
            XDocument xdoc = new XDocument();

            xdoc = XDocument.Parse(returny);




            List<Taf> met2 = new List<Taf>();
            try
            {

                List<string> lsttt = new List<string>();
                lsttt.Add("na");



                // Missing elements and attributes become "na". Descendants("forecast") gathers
                // every forecast under the TAF. Only the first sky_condition of each forecast
                // fills the three sky fields. A SystemException anywhere in the projection leaves
                // met2 as the empty list.
                met2 = xdoc.Descendants("TAF")
                    .Select(x => new Taf
                    {
                        station_id = x.Element("station_id") == null ? "na" : x.Element("station_id").Value,
                        latitude = x.Element("latitude") == null ? "na" : x.Element("latitude").Value,
                        longitude = x.Element("longitude") == null ? "na" : x.Element("longitude").Value,
                        bulletin_time = x.Element("bulletin_time") == null ? "na" : x.Element("bulletin_time").Value,
                        issue_time = x.Element("issue_time") == null ? "na" : x.Element("issue_time").Value,
                        valid_time_from = x.Element("valid_time_from") == null ? "na" : x.Element("valid_time_from").Value,
                        valid_time_to = x.Element("valid_time_to") == null ? "na" : x.Element("valid_time_to").Value,
                        raw_text = x.Element("raw_text") == null ? "na" : x.Element("raw_text").Value,
                        Forecasts = x.Descendants("forecast").Select(y => new Taf.Forecast
                        {
                            ForecastFrom = y.Element("fcst_time_from") == null ? "na" : y.Element("fcst_time_from").Value,
                            ForecastTo = y.Element("fcst_time_to") == null ? "na" : y.Element("fcst_time_to").Value,
                            wind_dir_degrees = y.Element("wind_dir_degrees") == null ? "na" : y.Element("wind_dir_degrees").Value,
                            wind_speed_kt = y.Element("wind_speed_kt") == null ? "na" : y.Element("wind_speed_kt").Value,
                            visibility_statute_mi = y.Element("visibility_statute_mi") == null ? "na" : y.Element("visibility_statute_mi").Value,
                            change_indicator = y.Element("change_indicator") == null ? "na" : y.Element("change_indicator").Value,
                            prob = y.Element("probability") == null ? "na" : y.Element("probability").Value,
                            time_becoming = y.Element("time_becoming") == null ? "na" : y.Element("time_becoming").Value,
                            wx_string = y.Element("wx_string") == null ? "na" : y.Element("wx_string").Value,
                            sky_cover = y.Element("sky_condition") == null ? "na" : (y.Element("sky_condition").Attribute("sky_cover") == null ? "na" : y.Element("sky_condition").Attribute("sky_cover").Value),
                            cloud_base_ft_agl = y.Element("sky_condition") == null ? "na" : (y.Element("sky_condition").Attribute("cloud_base_ft_agl") == null ? "na" : y.Element("sky_condition").Attribute("cloud_base_ft_agl").Value),
                            cloud_type = y.Element("sky_condition") == null ? "na" : (y.Element("sky_condition").Attribute("cloud_type") == null ? "na" : y.Element("sky_condition").Attribute("cloud_type").Value),
                        }).ToList()

                    }).ToList();


            }

            catch (SystemException es)
            {

                string mmm = es.Message;

            }



            return met2;
        }
        /// <summary>
        /// Substitutes dest for the lowercase "xxxx" placeholder in the translated-TAF page address
        /// and returns that page's HTML. A SystemException yields "".
        /// </summary>
        public static string gettaf3(string dest) {

            string uri = "http://www.aviationweather.gov/adds/tafs?station_ids=xxxx&std_trans=translated&submit_taf=Get+TAFs";

            uri = uri.Replace("xxxx", dest);
            string ret = "";

            try
            {

                ret = new GZWebClient().DownloadString(new Uri(uri));
            }
            catch (SystemException es)
            {

                string mmm = es.Message;

            }




            return ret;
        }
                
        /// <summary>
        /// Requests a wind chart for epoch ds at level altmb, sized to the screen width and two
        /// thirds of its height. On success it sets windmap and windmapexpires and returns "OK". A
        /// reply containing "error code" returns the error element's text, and any exception
        /// returns "time-out " plus its message.
        /// </summary>
        public static string getwindmap(string ds, string altmb,bool convective) {
          
            string ret = "OK";
            string viewdata = "";

            string mdata = "<nwx version=\"0.3.5\">";

            DateTime dst = DateTime.UtcNow;

            string n = dst.ToString("yyyy-MM-dd HH:mm:ss");
            string t = "YOUR_NWX_SECRET";

            System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create();
            byte[] inhash = StringToAscii("YOUR_NWX_APP_NAME" + t + n);


            string tok = "";
                byte[] hash = sha.ComputeHash(inhash);

                foreach (byte bb in hash)
                {
                    tok = tok + (Convert.ToInt32(bb)).ToString("x2") + " ";
                }

                tok = tok.Replace(" ", "");

            int mapwidth = 320;
            int mapheight = 480;

            // The screen fields replace the 320×480 defaults. Convert.ToInt16 rounds the scaled
            // height, so a screen height of 1920 gives 1267.2, which becomes 1267.
            mapwidth = Activity1.scrw;
            mapheight = Convert.ToInt16(Activity1.scrh * 0.66);

            mdata = mdata + "<application name=\"YOUR_NWX_APP_NAME\" instance=\"0\" token=\"" + tok + "\" timestamp=\"" + n + "\" />";

            mdata = mdata + " <Request id=\"1\">";
            mdata = mdata + "<Chart id=\"c01\" x=\"" + mapwidth.ToString() + "\" y=\"" + mapheight.ToString() + "\" z=";
            mdata = mdata + "\"" + altmb + "\"";
            // The original ds goes into the e attribute here, before ds is reused further down for
            // the title text.
            mdata = mdata + " e=\"" + ds + "\"";

            List<string> lstl = new List<string>();
            string lat0 = "61"; string lon0 = "-7"; string lat1 = "30"; string lon1 = "38";
            lstl.Add(lat0); lstl.Add(lon0);
            lstl.Add(lat1); lstl.Add(lon1);
            lstl.Sort();




            mdata = mdata + " lat0=\"" + lstl[2] + "\" lat1=\"" + lstl[3] + "\" lon0=\"" + lstl[0] + "\" lon1=\"" + lstl[1] + "\"";

            mdata = mdata + " background=\"transparent\" ";


            mdata = mdata + " layout=\"map\"";
            mdata = mdata + ">";

            // The themes go in this order: the incloud pair (only when not convective), wind,
            // capesfc (only when convective), wind again, then prmslmsl. The title and setmpdraw
            // themes follow.
            if (convective == false) 
            {

                mdata = mdata + "<theme>incloud 843</theme>";
                mdata = mdata + "<theme>incloud " +  altmb + "</theme>";
            }
                mdata = mdata + "<theme>wind</theme>";


            if (convective)
            {
                mdata = mdata + "<theme>capesfc</theme>";
            }

            mdata = mdata + "<theme>wind</theme>";

            mdata = mdata + " <theme>prmslmsl</theme>";


            // ds must be in "yyyy-MM-dd HH:mm:ss" form. For an epoch on the 5th of June at 09:00
            // with altmb "908", the title becomes "5 6/09:00 @ 3000ft". A non-numeric altmb makes
            // getaltstring throw here, outside the try, so that exception propagates to the
            // caller.
            DateTime dt = Convert.ToDateTime(ds.Substring(0,10));
            string sdrt = dt.Day + " " + dt.Month;
            string ssds = ds.Substring(11, 5);


            ds = sdrt + "/" + ssds + " @ " + getaltstring(altmb);

            mdata = mdata + "<theme>title " + ds + "</theme>";
            mdata = mdata + " <theme>setmpdraw on</theme> ";

            mdata = mdata + " </Chart>";
            mdata = mdata + "</Request>";
            mdata = mdata + "</nwx>";
            byte[] tx = StringToAscii(mdata);

            GZWebClient c = new GZWebClient();
            byte[] FoundDocs = null;

            try
            {

                XDocument reply = null;

                FoundDocs = c.UploadData(WxServerUrl, "POST", tx);

                viewdata = Encoding.UTF8.GetString(FoundDocs);
                // The reply is kept both as text, for the error check, and as an XDocument for
                // reading the data and expires elements.
                using (MemoryStream ds1 = new MemoryStream(FoundDocs))
                {
                   reply = XDocument.Load(ds1);

                   ds1.Close();
                }

                List<string> lstd = reply.Descendants("data").Select(c1 => c1.Value).ToList();
                List<string> lste = reply.Descendants("expires").Select(c1 => c1.Value).ToList();

                // An error reply is detected by the plain substring "error code" in the raw text.
                // Its first error element's text then becomes the return value.
                if (viewdata.Contains("error code"))
                {
                    

                    XmlDocument doc1 = new XmlDocument();
                    doc1.LoadXml(viewdata);

                    XmlElement el = doc1.GetElementById("error");
                    ret = doc1.GetElementsByTagName("error").Item(0).InnerText;

                }
                else
                {


                    // Uses the first expires element and the first data element, whose Base64
                    // content is decoded into the windmap bitmap. If either element is absent, the
                    // index throws and the catch reports it as "time-out".
                    WXclass5.windmapexpires = lste[0];


                    using (MemoryStream mso = new MemoryStream(Convert.FromBase64String(lstd[0])))
                    {
                        windmap = Android.Graphics.BitmapFactory.DecodeStream(mso);
                    }
                }
            }

            catch (Exception r)
            {
                // Every failure, whether from the network, XML or Base64, is prefixed "time-out ".
                // Callers can only test for "OK".
                ret = "time-out " + r.Message;

            }


          
            return ret;
        }

       /// <summary>
       /// Lists the names, without directory, of entries in the app files directory whose last
       /// three characters are "png". The match is case-sensitive and needs no dot before it. A
       /// name shorter than three characters makes Substring throw.
       /// </summary>
       public static List<string> getlistpngs(Android.Content.Context cntxt)
        {
            // get directory and form list of pngs
            List<string> newpnglist = new List<string>();
            using (Java.IO.File f = new Java.IO.File(cntxt.GetFileStreamPath("").ToString()))
            {
                string[] lwf = f.List();


                for (int i = 0, b = lwf.Length; i < b; i++)
                {
                    if (lwf[i].Substring(lwf[i].Length-3, 3) == "png") newpnglist.Add(lwf[i]);
                }
                f.Dispose();
            }

            return newpnglist;
        }

        /// <summary>
        /// Bare file names of the saved PNGs, refreshed by saveBMP. checksavedwindmap searches it,
        /// and getwindmap2 joins the chosen entry with the files directory.
        /// </summary>
        public static List<string> pnglist = new List<string>();

        /// <summary>
        /// Reads the 19 characters after '#' in each entry as the chart epoch: year at 0–3, month
        /// at 5–6, day at 8–9. It calls File.Delete when the year is earlier, when the month is
        /// earlier within the current year, or when the day is earlier and the month number equals
        /// the current one. An entry without '#' or with non-numeric fields there throws out of the
        /// method, and out of saveBMP.
        /// </summary>
        public static void cleanpnglist()
        {
            string mypng = "";
            string t = "";
            int m = 1;
            int year = 2000;

            for (int i = 0; i < pnglist.Count; i++)
            {
                mypng = pnglist[i];
                t = mypng.Substring(mypng.IndexOf("#")+1, 19);

                if (Convert.ToInt16(t.Substring(0,4)) < DateTime.Now.Year){
                   
                    // File.Delete does not throw when the name no longer exists, so an entry
                    // matching more than one rule only repeats the call. Entries stay in pnglist
                    // after deletion.
                    System.IO.File.Delete(mypng);}

                m = Convert.ToInt32(t.Substring(5, 2));
                year = Convert.ToInt32(t.Substring(0, 4));
                if (m < DateTime.Now.Month)
                {
                    if (year == DateTime.Now.Year){
                      System.IO.File.Delete(mypng);
                    }
                }
                if (Convert.ToInt32(t.Substring(8, 2)) < DateTime.Now.Day) {
                    if (Convert.ToInt32(t.Substring(5, 2)) == DateTime.Now.Month) {
                        System.IO.File.Delete(mypng);
                    }
                }
            }
        
        }

        /// <summary>
        /// Looks up the alt code and epoch taken from filename in pnglist. It returns the first
        /// matching index if that entry's part after '$' still counts as current, and -1 otherwise.
        /// The filename needs both '#' and '$' after position 0, and exactly three characters
        /// before '#' are taken as the alt.
        /// </summary>
        public static int checksavedwindmap(Android.Content.Context cntxt, string filename, string nowalt)
        {

            int ret = -1;
            int ii = filename.IndexOf("#");
            int jj = filename.IndexOf("$");
            if (ii > 0 && jj > 0)
            {
                // we have a good filename to check
                // extract the chart alt and chart date
                string alt = filename.Substring(ii - 3, 3);
                // Saved names have ':' and ' ' replaced by '_', so the date is compared in that form.
                string date = filename.Substring(ii + 1, 19).Replace(":", "_").Replace(" ", "_");
                string cdate = "";
                string ctime = "";
                if (pnglist == null) return -1;
                if (pnglist.Count == 0) return -1;

                int i;
                for (i = 0; i < pnglist.Count; i++)
                {

                    // compare our alt with saved alts
                    if (pnglist[i].Contains(alt + "#" + date))
                    {
                        ret = i;
                        break;
                    }
                }
                // Reaching the end of the loop without a break means no saved map matches this alt
                // and epoch.
                if (i >= pnglist.Count) return -1;
              
                if (ret >= 0)
                {
                    // The name must have at least 19 characters after '$'. The first 10 parse as a
                    // date, and characters 11–12 later give the hour, since saved names have '_'
                    // where ':' was.
                    string fn = pnglist.ElementAt(ret);
                    int jjj = fn.IndexOf("$");
                    string dty = fn.Substring(jjj + 1, 19);
                  
                    cdate = dty.Substring(0, 10);
                    ctime = dty.Substring(11, 8);
             
                    DateTime xdt = Convert.ToDateTime(cdate);
                    // Year, month and day of the expiry are each compared separately against now.
                    // On the same day, the entry is accepted while its hour is at least the
                    // current hour minus six. An hour of 09 at 14:00 passes, since 9 ≥ 8, but
                    // fails at 16:00, since 9 < 10.
                    if (xdt.Year >= DateTime.Now.Year){
                      if (xdt.Month >= DateTime.Now.Month){
                         if (xdt.Day >= DateTime.Now.Day){
                             if (xdt.Day > DateTime.Now.Day){
                                int mm = Convert.ToInt32(ctime.Substring(0,2) + 24);
                                if (mm >= DateTime.Now.Hour - 6){
                                        return ret;
                                }}else if (Convert.ToInt32(ctime.Substring(0, 2)) >= DateTime.Now.Hour - 6) {
                                    return ret;
                            }
                         }
                      }
                    }

                }

            }

            return -1;
        }
        /// <summary>
        /// Gets the wind map for epoch ds. If checksavedwindmap finds a current saved PNG, it
        /// decodes that into windmap. Otherwise it fetches at level altsel through getwindmap and
        /// saves the result. The lookup name uses nowalt while the fetch and saved name use altsel,
        /// so a later lookup finds the file only when the two match.
        /// </summary>
        public static string getwindmap2(Android.Content.Context cntxt, string ds, string nowalt)
        {
            string fileName12 = "";

            string returny = "";

            string filesDir = cntxt.GetFileStreamPath("").ToString();
       
  
            // These fallbacks ensure the lookup name always has a date-length part after '$', even
            // before any server reply has set windmapexpires.
            if (windmapexpires == null) windmapexpires = DateTime.Now.ToString("yyyy-MM-dd");
            if (windmapexpires.Length != 10) windmapexpires = DateTime.Now.ToString("yyyy-MM-dd");

            // windmap expires is a string that can be used as part of a filename
            // map alt is nowalt
            fileName12 = filesDir + "/wmap" + nowalt + "#" + ds + "$" + windmapexpires + ".png";

            // see if the expanded list of windmaps contains what we are looking for

            int il = checksavedwindmap(cntxt, fileName12, nowalt);

            if (il < 0)
            {

                // On a fetch failure, getwindmap's message goes straight back to the caller and
                // nothing is saved.
                returny = getwindmap(ds, altsel.ToString(), false);
                if (returny != "OK") return returny;

                // The saved name swaps ':' and ' ' for '_'. With altsel 908 and an epoch at
                // 09:00:00, the name contains "wmap908#", then the date, then "_09_00_00$", the
                // expires text and ".png".
                fileName12 = cntxt.GetFileStreamPath("") + "/wmap" + altsel + "#" + ds + "$" + windmapexpires + ".png";
                fileName12 = fileName12.Replace(":", "_");
                fileName12 = fileName12.Replace(" ", "_");
                // saveBMP writes the windmap that getwindmap just set, then rescans and prunes the
                // directory, so the new file appears in pnglist for the next lookup.
                saveBMP(cntxt, fileName12);
            }
            else
            {
                fileName12 = filesDir + "/" + pnglist[il];

                // When the listed file no longer exists, windmap keeps whatever bitmap it held
                // before.
                if (System.IO.File.Exists(fileName12))
                {
                    

                    using (System.IO.FileStream fs = new System.IO.FileStream(fileName12, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        using (System.IO.BufferedStream buffStream = new System.IO.BufferedStream(fs))
                        {
                            Android.Graphics.Bitmap getit = Android.Graphics.BitmapFactory.DecodeStream(buffStream);
                            if (fs != null) fs.Close();

                            if (buffStream != null) buffStream.Close();
                            WXclass5.windmap = null;
                            WXclass5.windmap = getit;
                            fs.Close();
                        }
                    }
                }
                fileName12 = "";
                

            }

               
            // Callers get the path of a newly saved map, an empty string, or getwindmap's error
            // text when the fetch failed (nothing is saved then).
            return fileName12;
        }
        /// <summary>
        /// Writes windmap to filename as PNG, overwriting any existing file, then rebuilds pnglist
        /// from the directory and prunes old epochs. The write has to come before the rescan so the
        /// new file is listed. Android ignores the quality value for PNG output.
        /// </summary>
        public static void saveBMP(Android.Content.Context cntxt, string filename)
{
    using (var stream = new System.IO.FileStream(filename, System.IO.FileMode.Create))
    {
        windmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 85, stream);

    }

    pnglist = getlistpngs(cntxt);
        cleanpnglist();
}
     
        /// <summary>
        /// Requests an 800×600 background chart for the first entry in epochs and decodes its first
        /// data element. The bitmap is stored in windbck and returned. Nothing is caught: an empty
        /// epochs list, a network error, a reply without data, or bad Base64 all throw to the
        /// caller. A decode failure yields null.
        /// </summary>
        public static Android.Graphics.Bitmap getwindmapbackg(Android.Content.Context cntxt) {
            Android.Graphics.Bitmap bmx;
            // get first epoch
            string mdata = "<nwx version=\"0.3.5\">";
            mdata = mdata + " <Request id=\"1\">";
            mdata = mdata + "<Chart id=\"c01\" x=\"800\" y=\"600\" z=\"700\" ";
            string e = epochs.ElementAt(0);
            mdata = mdata + " e=\"" + e + "\"";

            List<string> lstl = new List<string>();
            string lat0 = "60"; string lon0 = "-6"; string lat1 = "40"; string lon1 = "17";
            lstl.Add(lat0); lstl.Add(lon0);
            lstl.Add(lat1); lstl.Add(lon1);
            lstl.Sort();

            mdata = mdata + " lat0=\"" + lstl[2] + "\" lat1=\"" + lstl[3] + "\" lon0=\"" + lstl[0] + "\" lon1=\"" + lstl[1] + "\"";

            mdata = mdata + " layout=\"map\"";
            mdata = mdata + ">";

            // The chart body holds only an empty qff element, with no theme elements and no
            // application token.
            mdata = mdata + " <qff />";


            mdata = mdata + " </Chart>";
            mdata = mdata + "</Request>";
            mdata = mdata + "</nwx>";



            byte[] tx = StringToAscii(mdata);

            GZWebClient c = new GZWebClient();


            byte[] FoundDocs = c.UploadData(WxServerUrl, "POST", tx);


            MemoryStream ds1 = new MemoryStream(FoundDocs);
            XDocument docv = XDocument.Load(ds1);
            List<string> lst2 = new List<string>();
            lst2 = docv.Descendants("data").Select(c1 => c1.Value).ToList();
            string fe = lst2[0];

            bmx = null;



            
            using (MemoryStream mso = new MemoryStream(Convert.FromBase64String(fe)))
            {
                bmx = Android.Graphics.BitmapFactory.DecodeStream(mso);
            }

            windbck = bmx;

            return bmx;
        }
 
        /// <summary>
        /// Requests a profile image along the waypoints for epoch ds and stores it in xsectionmap.
        /// It returns "OK" when a bitmap was decoded, "no data" when the reply has no data element
        /// or the data does not decode, and "timeout =" plus the message on any exception.
        /// </summary>
        public static string getxsection(string ds, List<string>wps)
        {
            string ret = "OK";

            Android.Graphics.Bitmap xsec = null;

          // determine screen size
            int sw = Activity1.scrw;
            int sh = Activity1.scrh;

            int mapwidth = 800;
            int mapheight = 650;

            GZWebClient c = new GZWebClient();


            mapwidth = sw;
            mapheight = Convert.ToInt16(sh * 0.66);

            // The graph is sized like the wind map: the full screen width and two thirds of the
            // screen height. The other attributes set the height range 0 to 20000 with five
            // divisions, PNG output and the epoch.
            string mdata = "<ProfileGraph width=\"" + mapwidth.ToString().Trim() + "\" height=\"" + mapheight.ToString().Trim();
            mdata = mdata + "\" hmin=\"0\" hmax=\"20000\" hdiv=\"5\" mimetype=\"image/png\" e=\"" + ds + "\" >";


            string Abackgr = "0xFFFFFF";    //  background colour - usually chart border when not displaying whole profile range E.g. '0xFFFFFF',
            string Apct000 = "0x99ffcc";
            string Apct010 = "0x33ffff";
            string Apct020 = "0x33ff99";
            string Apct030 = "0x33FF66";
            string Apct040 = "0x00CC66";
            string Apct050 = "0x00cc99";
            string Apct060 = "0x009999";
            string Apct070 = "0x669999";
            string Apct080 = "0x006666";
            string Apct090 = "0x000066";

            string ThemHeaderFooter = "<colour element=\"background\" value=\""+ Abackgr + "\"/>";
           ThemHeaderFooter = ThemHeaderFooter + "<colour element='pct000' value=\"" + Apct000 + "\"/>" +
          "<colour element=\"pct010\" value=\"" + Apct010 + "\"/><colour element=\"pct020\" value=\"" + Apct020 + "\"/><colour element=\"pct030\" value=\"" + Apct030 + "\"/>" +
          "<colour element=\"pct040\" value=\"" + Apct040 + "\"/>" +
          "<colour element=\"pct050\" value=\"" + Apct050 + "\"/>" +
          "<colour element=\"pct060\" value=\"" + Apct060 + "\"/>" +
          "<colour element=\"pct070\" value=\"" + Apct070 + "\"/>" +
          "<colour element=\"pct080\" value=\"" + Apct080 + "\"/>" +
          "<colour element=\"pct090\" value=\"" + Apct090 + "\"/>";

            // With no waypoints, this default point is written twice, so the route still has a
            // start and an end. With exactly one waypoint, the route holds just that point.
            string defaultname = "EGHH";
            string defaultpos = "50.77,-1.8425";

            // if no waypoints - use a default location







            string route = "<route>";

            int cntr = 0;
            cntr = wps.Count;
            int snip = 0;

            // Every waypoint except the last is closed in the loop. The last wpt is left open so
            // the line after the if/else can add z="6000" and u="A" to the final point only.
            if (cntr > 0)
            {
                for (int j = 0; j < cntr - 1; j++)
                {
                    // Each waypoint string is expected as "position#name"; a string without '#'
                    // throws.
                    snip = wps[j].IndexOf("#");
                    
                    // An entry "51.0,-1.0#WPA" becomes <wpt name="WPA " p="51.0,-1.0" />, with a
                    // space always following the name inside the quotes.
                    route = route + "<wpt name=\"" + wps[j].Substring(snip + 1) + " \" p=\"" + wps[j].Substring(0,snip) + "\" />";

                }
                snip = wps[cntr - 1].IndexOf("#");
                route = route + "<wpt name=\"" + wps[cntr -1].Substring(snip + 1) +" \" p=\"" + wps[cntr -1].Substring(0,snip);
            }
            else
            {
                route = route + "<wpt name=\"" + defaultname + " \" p=\"" + defaultpos + "\" />";
                route = route + "<wpt name=\"" + defaultname + " \" p=\"" + defaultpos ;
            }
            route = route + "\" z=\"6000\"  u=\"A\"/></route>";
            string layers = "<terrain/>" + "<Weather><theme>clouds</theme>" + "<theme>frzlvl</theme></Weather>";
            string routells = "<flightpath/>";
            string openingnwx = "<nwx version=\"0.3.5\">";

            string reqid = "<Request id=\"2\">"; // request id = 2 as id=1 is for epochs - could be ANY number - just not previously used

            string closingnwx = "</Request></nwx>";

            // security 

            DateTime dt = System.DateTime.UtcNow;
            string s = dt.ToString("yyyy-MM-dd HH:mm:ss");
            string t = "YOUR_NWX_SECRET";
            System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create();
            byte[] inhash = StringToAscii("YOUR_NWX_APP_NAME" + t + s);
            byte[] hash = sha.ComputeHash(inhash);
            string token = "";

            foreach (byte b in hash)
            {
                token = token + Convert.ToInt32(b).ToString("x2") + " ";
            }
            token = token.Replace(" ", "");




            string application = "";


            application = "<application name=\"YOUR_NWX_APP_NAME\" instance=\"0\" token=\"" + token + "\" timestamp=\"" + s + "\" />";



            // The parts are joined in this order: nwx and application, Request id 2, the
            // ProfileGraph opening, colours, route, terrain and weather layers, flightpath, then
            // the closing ProfileGraph, Request and nwx tags.
            string nwxRequest = openingnwx + application + reqid + mdata + ThemHeaderFooter + route + layers + routells + "</ProfileGraph>" + closingnwx;


            byte[] tx = StringToAscii(nwxRequest);

            try
            {
                byte[] FoundDocs = c.UploadData(WxServerUrl, "POST", tx);


                MemoryStream ds1 = new MemoryStream(FoundDocs);
                XDocument docv = XDocument.Load(ds1);
                List<string> lst2;
                lst2 = docv.Descendants("data").Select(c1 => c1.Value).ToList();




                xsec = null;
                // A reply without any data element clears xsectionmap and returns at once.
                if (lst2.Count < 1) { xsectionmap = xsec; return "no data"; }
                string fe = lst2[0];
                using (MemoryStream mso = new MemoryStream(Convert.FromBase64String(fe)))
                {
                    xsec = Android.Graphics.BitmapFactory.DecodeStream(mso);
                    if (xsec == null) ret = "no data";
                    xsectionmap = xsec;

                }


            }


            catch (Exception exp)
            {
                // An exception before the assignment in the using block leaves xsectionmap holding
                // its previous bitmap.
                xsec = null;
                ret = "timeout =" + exp.Message;
            }
            // A decoded bitmap always yields "OK", overriding any earlier value of ret.
            if (xsec != null) ret = "OK";
            return ret;

        }



                                  



        /// <summary>
        /// Steps the chart level through the cycle 908, 843, 766, 696, 634, 571 and back to 908
        /// when chg is 1, and in reverse when chg is -1. Any other chg keeps the level, and an
        /// unknown nowalt resets it to 908 whatever chg is. The result is stored in altsel and
        /// returned as its label; for example, "571" with chg 1 gives "3000ft". A non-numeric
        /// nowalt throws before altsel changes.
        /// </summary>
        public static string changealtsel(string nowalt, int chg) {
  
            string mapalt ="";
            int ia = Convert.ToInt32(nowalt);

            switch (ia)
            {
                case (908): { if (chg == 1) ia = 843; if (chg == -1) ia = 571; break; }
                case (843): { if (chg == 1) ia = 766; if (chg == -1) ia = 908; break; }
                case (766): { if (chg == 1) ia = 696; if (chg == -1) ia = 843; break; }
                case (696): { if (chg == 1) ia = 634; if (chg == -1) ia = 766; break; }
                case (634): { if (chg == 1) ia = 571; if (chg == -1) ia = 696; break; }
                case (571): { if (chg == 1) ia = 908; if (chg == -1) ia = 634; break; }
                default: { ia = 908; break; }


            }

            altsel = ia;
            switch (ia)
            {
                case (908): { mapalt = "3000ft"; break; }
                case (843): { mapalt = "5000ft"; break; }
                case (766): { mapalt = "7500ft"; break; }
                case (696): { mapalt = "10,000ft"; break; }
                case (634): { mapalt = "12,500ft"; break; }
                case (571): { mapalt = "15,000ft"; break; }
                default: { break; }

            }

            return mapalt;
        }

        /// <summary>
        /// Returns the same labels as changealtsel without touching altsel. An unlisted code gives
        /// "", and a non-numeric string throws FormatException.
        /// </summary>
        public static string getaltstring(string nowalt)
        {
            string mapalt = "";

            switch (Convert.ToInt32(nowalt))
            {
                case (908): { mapalt = "3000ft"; break; }
                case (843): { mapalt = "5000ft"; break; }
                case (766): { mapalt = "7500ft"; break; }
                case (696): { mapalt = "10,000ft"; break; }
                case (634): { mapalt = "12,500ft"; break; }
                case (571): { mapalt = "15,000ft"; break; }
                default: { break; }

            }
            return mapalt;
        }
        
        /// <summary>
        /// Wraps the strings, in order, in an ArrayAdapter that uses the row layout resource for
        /// each item. A null list throws.
        /// </summary>
        public static ArrayAdapter<string> toAAAfromlist(Context mythis, List<string> thisarray) {
             ArrayAdapter<string> adapter1 = new ArrayAdapter<string>(mythis,Resource.Layout.row);

            foreach( string t in thisarray)
            {
                adapter1.Add(t);
            }
            return adapter1;
           }
        /// <summary>
        /// Formats the first day of the given month in year 2000 with the current culture, as "MMM"
        /// or "MMMM". An English culture gives "Mar" for 3 with abbrev set. A month outside 1–12
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetMonthName(int month, bool abbrev)
        {
            String str = new System.DateTime(2000, month, 1).ToString(abbrev ? "MMM" : "MMMM");

            return str;

        }

    }
}
