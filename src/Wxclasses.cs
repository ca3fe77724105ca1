/*
 * Reads aviation weather XML into a Metar object and expands coded report fields into readable
 * English. readXstring walks an XmlReader from its current node to the end. It stores element text
 * by element name and puts sky_condition attributes into three numbered cloud slots, calling
 * sky_coverConvert and wxConvert along the way. Metar and Taf are plain property holders, but
 * Taf.readtaf fills its header fields from fixed character positions in a raw string. One Metar
 * instance is overwritten as each report is read, so after the loop it holds the last values seen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Lanvevio
{
    public static class Wxclasses
    {
        /// <summary>
        /// Maps a sky-cover code to a word. The match ignores case, so "ovc" also gives "Overcast".
        /// </summary>
        public static string sky_coverConvert(string mystr)
        {
            // A code with no case below comes back unchanged, in its original casing.
            string restr = mystr;
            // A null argument throws NullReferenceException here.
            switch (mystr.ToUpper())
            {
                case "BKN":
                    restr = "Broken";
                    break;
                case "SKC":
                    restr = "Clear";
                    break;
                case "CLR":
                    restr = "Clear";
                    break;
                case "NSC":
                    restr = "No Sig cloud below 5k";
                    break;
                case "FEW":
                    restr = "Few";
                    break;
                case "SCT":
                    restr = "Scatttered <50%";
                    break;
                case "OVC":
                    restr = "Overcast";
                    break;
                case "OVX":
                    restr = "Overcast";
                    break;
                case "CAVOK":
                    restr = "Clear";
                    break;
            }
            return restr;
        }

        /// <summary>
        /// Builds an English phrase by testing the code string for each weather abbreviation as a
        /// substring. Words come out in this fixed test order, not in the order the codes appear.
        /// For example, "-SHRA" gives " light showers rain". Empty input returns "", and any other
        /// result starts with a space.
        /// </summary>
        public static string wxConvert(string mystr)
        {
            string resstr = "";
            if (mystr.Contains("-")) resstr = resstr + " light";
            if (mystr.Contains("+")) resstr = resstr + " heavy";
            if (mystr.Contains("VC")) resstr = resstr + " in vicinity";
            if (mystr.Contains("BC")) resstr = resstr + " patches";
            if (mystr.Contains("BL")) resstr = resstr + " blowing";
            if (mystr.Contains("DR")) resstr = resstr + " drifting";
            if (mystr.Contains("FZ")) resstr = resstr + " freezing";
            if (mystr.Contains("MI")) resstr = resstr + " shallow";
            if (mystr.Contains("PR")) resstr = resstr + " partial";
            if (mystr.Contains("SH")) resstr = resstr + " showers";
            if (mystr.Contains("TS")) resstr = resstr + " thunderstorms";

            if (mystr.Contains("DZ")) resstr = resstr + " drizzle";
            if (mystr.Contains("GR")) resstr = resstr + " hail >1/4";
            if (mystr.Contains("GS")) resstr = resstr + " small hail";
            if (mystr.Contains("IC")) resstr = resstr + " ice crystals";
            if (mystr.Contains("PL")) resstr = resstr + " ice pellets";
            if (mystr.Contains("RA")) resstr = resstr + " rain";
            // "TS" is taken out first, so "TSGR" and "TSGS" do not read as "SG".
            if (mystr.Replace("TS", "").Contains("SG")) resstr = resstr + " snow grains";
            if (mystr.Contains("SN")) resstr = resstr + " snow";
            if (mystr.Contains("UP")) resstr = resstr + " unknown precip";

            if (mystr.Contains("BR")) resstr = resstr + " mist";
            if (mystr.Contains("DU")) resstr = resstr + " dust";
            if (mystr.Contains("FG")) resstr = resstr + " FG";
            if (mystr.Contains("FU")) resstr = resstr + " smoke";
            if (mystr.Contains("HZ")) resstr = resstr + " haze";
            if (mystr.Contains("PY")) resstr = resstr + " spray";
            if (mystr.Contains("SA")) resstr = resstr + " sand";
            if (mystr.Contains("VA")) resstr = resstr + " Volc ash";

            if (mystr.Contains("DS")) resstr = resstr + " dust storm";
            if (mystr.Contains("FC")) resstr = resstr + " funnel cloud";
            if (mystr.Contains("PO")) resstr = resstr + " developed swirls";
            if (mystr.Contains("SQ")) resstr = resstr + " squalls";
            // "TS" is removed first for the same reason as for "SG". For example, "TSSN" would
            // otherwise contain "SS" and add " sandstorm"; after removal it reads "SN".
            if (mystr.Replace("TS", "").Contains("SS")) resstr = resstr + " sandstorm";
            if (mystr.Contains("NSW")) resstr = resstr + " no sig weather";

            return resstr;
        }

        /// <summary>
        /// Expects a reader positioned at or before the data to parse. It consumes the reader to
        /// its end, so the reader cannot be used again afterwards. All values are written into the
        /// Metar passed in.
        /// </summary>
        public static void readXstring(XmlReader reader, Metar myMetar)
        {
            string fieldname = "";
            string fieldstring = "";
            string valuestring = "";
            int skycount = 0;
            int mcount = 0;
            // Clears most fields so a report that lacks them leaves them empty. raw_text,
            // station_id, icao, altim_in_hg and qnh are not cleared and keep any earlier value.
            myMetar.cloudbase1 = "";
            myMetar.cloudbase2 = "";
            myMetar.cloudbase3 = "";
            myMetar.sky_condition1 = "";
            myMetar.sky_condition2 = "";
            myMetar.sky_condition3 = "";
            myMetar.sky_cover1 = "";
            myMetar.sky_cover2 = "";
            myMetar.sky_cover3="";
            myMetar.temp_c = "";
            myMetar.dewpoint_c = "";
            myMetar.wind_dir_degrees = "";
            myMetar.wind_speed_kt = "";
            myMetar.wx_string = "";
            myMetar.visibility_statute_mi = "";
            myMetar.flight_category = "";
            myMetar.observation_time = "";
            myMetar.latitude = "";
            myMetar.longitude = "";
            myMetar.elevation = "";
            // Counts each report's sky_condition elements so their attributes land in slots 1 to
            // 3; a fourth or later layer is read but not stored.
            skycount = 0;
            // A do-while loop handles the node the reader already sits on before the first Read
            // call, so the caller's starting node is not skipped.
            do
            {
                if (reader.Name == "METAR")
                {
                    mcount = mcount + 1;
                }
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:

                        // fieldname stays set until the next element starts. Each text node is
                        // therefore filed under the most recent element opened.
                        fieldname = reader.Name;
                        // A new report starts its cloud layers afresh, so they come from the same
                        // report as the other fields.
                        if (fieldname == "METAR")
                        {
                            skycount = 0;
                            myMetar.sky_condition1 = myMetar.sky_condition2 = myMetar.sky_condition3 = "";
                            myMetar.sky_cover1 = myMetar.sky_cover2 = myMetar.sky_cover3 = "";
                            myMetar.cloudbase1 = myMetar.cloudbase2 = myMetar.cloudbase3 = "";
                        }
                        if (fieldname == "sky_condition")
                        {
                            skycount = skycount + 1;
                        };
                        // Walks the element's attributes with the reader on each attribute in
                        // turn. The next Read at the loop's end then continues with the node after
                        // this element.
                        while (reader.MoveToNextAttribute())
                        {
                            valuestring = reader.Value;
                            switch (reader.Name)
                            {
                                case "sky_condition":
                                    // Layers past the third leave skycount above 3 and match no
                                    // case, so they are dropped.
                                    switch (skycount)
                                    {
                                        case 1:
                                            myMetar.sky_condition1 = valuestring;
                                            break;
                                        case 2:
                                            myMetar.sky_condition2 = valuestring;
                                            break;
                                        case 3:
                                            myMetar.sky_condition3 = valuestring;
                                            break;
                                    }
                                    break;
                                case "sky_cover":
                                    // The cover code is expanded to words before being stored. For
                                    // example, "BKN" is stored as "Broken".
                                    valuestring = sky_coverConvert(valuestring);
                                    switch (skycount)
                                    {
                                        case 1:
                                            myMetar.sky_cover1 = valuestring;
                                            break;
                                        case 2:
                                            myMetar.sky_cover2 = valuestring;
                                            break;
                                        case 3:
                                            myMetar.sky_cover3 = valuestring;
                                            break;
                                    }
                                    break;
                                case "cloud_base_ft_agl":
                                    switch (skycount)
                                    {
                                        case 1:
                                            myMetar.cloudbase1 = valuestring;
                                            break;
                                        case 2:
                                            myMetar.cloudbase2 = valuestring;
                                            break;
                                        case 3:
                                            myMetar.cloudbase3 = valuestring;
                                            break;
                                    }
                                    break;
                            }
                        }
                        break;

                    // Only Text nodes are stored, so whitespace and CDATA nodes do not overwrite
                    // fields.
                    case XmlNodeType.Text:

                        fieldstring = reader.Value;
                        switch (fieldname)
                        {
                            case "raw_text":
                                myMetar.raw_text = fieldstring;
                                break;
                            case "station_id":
                                myMetar.station_id = fieldstring;
                                break;
                            case "observation_time":
                                myMetar.observation_time = fieldstring;
                                break;
                            case "latitude":
                                myMetar.latitude = fieldstring;
                                break;
                            case "longitude":
                                myMetar.longitude = fieldstring;
                                break;
                            case "temp_c":
                                myMetar.temp_c = fieldstring;
                                break;
                            case "dewpoint_c":
                                myMetar.dewpoint_c = fieldstring;
                                break;
                            case "wind_dir_degrees":
                                myMetar.wind_dir_degrees = fieldstring;
                                break;
                            case "wind_speed_kt":
                                myMetar.wind_speed_kt = fieldstring;
                                break;
                            case "visibility_statute_mi":
                                myMetar.visibility_statute_mi = fieldstring;
                                break;
                            case "altim_in_hg":
                                // Parsed with the invariant culture so "29.92" reads correctly
                                // whatever the device locale. Non-numeric text throws
                                // FormatException, which this method does not catch.
                                myMetar.altim_in_hg = Convert.ToDouble(fieldstring, CultureInfo.InvariantCulture);
                                string qstr = "";
                                // Converts inches of mercury to hectopascals and rounds to a whole
                                // number. For example, 29.92 × 33.8637526 ≈ 1013.2, which rounds
                                // to 1013, formats as "1013" and parses back to 1013. With a value
                                // of 0, "####" formats an empty string and Convert.ToInt32 throws.
                                qstr = Convert.ToInt32(myMetar.altim_in_hg * 33.8637526).ToString("####");
                                myMetar.qnh = Convert.ToInt32(qstr);
                                break;
                            case "wx_string":
                                // Stores the expanded phrase, not the raw code.
                                myMetar.wx_string = wxConvert(fieldstring);
                                break;
                            case "flight_category":
                                myMetar.flight_category = fieldstring;
                                break;
                            case "elevation":
                                myMetar.elevation = fieldstring;
                                break;
                        }
                        break;
                }
            } while (reader.Read());

        }
    }

    /// <summary>
    /// Holds one decoded report, mostly as raw strings. qnh is a whole number of hectopascals kept
    /// in a double. Cloud layers are held in three fixed numbered slots filled by readXstring.
    /// </summary>
    public class Metar
    {
        public string raw_text { get; set; }
        public string icao { get; set; }
        public string station_id { get; set; }
        public string observation_time { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string temp_c { get; set; }
        public string dewpoint_c { get; set; }
        public string wind_dir_degrees { get; set; }
        public string wind_speed_kt { get; set; }
        public string windvelocity { get; set; }
        public string visibility_statute_mi { get; set; }
        public double altim_in_hg { get; set; }
        public double qnh { get; set; }
        public string wx_string { get; set; }
        public string sky_condition1 { get; set; }
        public string sky_cover1 { get; set; }
        public string cloudbase1 { get; set; }
        public string sky_condition2 { get; set; }
        public string sky_cover2 { get; set; }
        public string cloudbase2 { get; set; }
        public string sky_condition3 { get; set; }
        public string sky_cover3 { get; set; }
        public string cloudbase3 { get; set; }
        public string flight_category { get; set; }
        public string elevation { get; set; }
        public List<string> SkyLayers { get; set; }

        public void readmetar(string xstring)
        {
        }
    }

    /// <summary>
    /// Holds a forecast's header fields as strings, plus a list of forecast periods.
    /// </summary>
    public class Taf
    {
        /// <summary>
        /// Holds one forecast period's values as strings.
        /// </summary>
        public class Forecast
        {
            public string ForecastFrom { get; set; }
            public string ForecastTo { get; set; }
            public string change_indicator { get; set; }
            public string time_becoming { get; set; }
            public string prob { get; set; }
            public string wind_dir_degrees { get; set; }
            public string wind_speed_kt { get; set; }
            public string visibility_statute_mi { get; set; }
            public string sky_condition1 { get; set; }
            public string cloud_base_ft_agl { get; set; }
            public string sky_cover { get; set; }
            public string cloud_type { get; set; }
            public string wx_string { get; set; }
        }

        public string raw_text { get; set; }
        public string station_id { get; set; }
        public string issue_time { get; set; }
        public string bulletin_time { get; set; }
        public string valid_time_from { get; set; }
        public string valid_time_to { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string time_from { get; set; }
        public string time_to { get; set; }
        public string elevation { get; set; }
        public List<Forecast> Forecasts { get; set; }

        public void readtaf2(XmlDocument xd)
        {
        }
        public void readtaf(string xstr)
        {
            station_id = xstr.Substring(0, 4);
            bulletin_time = xstr.Substring(5, 2) + " @" + xstr.Substring(7, 5);
            valid_time_from = xstr.Substring(13, 2) + " @" + xstr.Substring(15, 2) + ":00hrs";
            valid_time_to = xstr.Substring(18, 2) + " @" + xstr.Substring(20, 2) + ":00hrs";
        }
    }
}
