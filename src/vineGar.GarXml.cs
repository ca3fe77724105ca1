/*
 * Builds an XML journey report from shared static fields and a crew collection, edits those fields
 * from name/value string pairs, tests a 15-character digit string against a fixed numeric pattern,
 * and opens SQLite connections to database files in the personal folder. writemyxml2 reads the
 * outbound leg, inbound leg, aircraft, owner and crew values, and replacefield writes them, so a
 * report built after an edit shows the new values. replacefield keeps the paired date and time
 * fields in step, and it derives arrival from departure plus a flight-time string.
 * SQLITEconnectionJ returns null when opening fails, and SQLITEcreatecommandJ needs a connection
 * that is not null.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using Android.Widget;
using Android.Content;
using Android.Database;
using Android.Provider;
using Android.Net;
using Android.Locations;
using Android.Views;
using Android.OS;
using Android.App;
using Android.Graphics;
using AlertDialog=Android.App.AlertDialog;
using System.IO;
using Android.Telephony;
using Mono.Data.Sqlite;

namespace Lanvevio
{
    public static partial class vineGar
    {
        /// <summary>
        /// Returns a new document on each call: a root with a generation timestamp and an xmlns:xsi
        /// attribute, holding one JNY element. JNY holds the journey fields, one crew element per
        /// crew entry, and an originator block. The method also writes back into shared state. It
        /// assigns UID2 when it is zero, and it replaces null crew ids, passport numbers, genders,
        /// issuing values and nationalities with defaults that stay in the arrays.
        /// </summary>
        public static XDocument writemyxml2(int cstate, string inout)
        {
            string str1 = "";
            XmlWriterSettings xws = new XmlWriterSettings();
            XDocument eb_report = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            XElement root = new XElement("eBorders_prepDocument", "");
            // DateTime.ToString() with no format uses the current culture, so the layout of this
            // timestamp depends on the device settings.
            root.SetAttributeValue("generated", (DateTime.Now).ToString());

            XNamespace xsi = XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance");
            root.SetAttributeValue(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-Instance");

            XElement xJNY = new XElement("JNY", "");
            if (UID2 == 0)
            {
                // Month, day, hour and minute are joined without zero padding. For example,
                // indestdate in month 7 on day 3 with indesttime 09:05 gives "7"+"3"+"9"+"5" =
                // 7395. The largest result, 12312359, still fits in an int. UID2 is only assigned
                // here while it is zero, so later calls reuse the same id.
                UID2 = Convert.ToInt32("" +
                    indestdate.Month.ToString().Trim() +
                    indestdate.Day.ToString().Trim() +
                    indesttime.Hour.ToString().Trim() +
                    indesttime.Minute.ToString().Trim());
            }
            xJNY.Add(new XElement("UID", "" + UID2.ToString()));
            xJNY.Add(new XElement("INOUT", "" + inout));
            str1 = "";
            //departure date
            if (deptime.Year >= DateTime.Now.Year) {
                str1 = depdate.ToString("yyyy-MM-dd");
            } else {
                str1 = "";
            }
            
            xJNY.Add(new XElement("depdate", "" + str1));
            //departure time
            if (deptime.Year >= DateTime.Now.Year) {
                // Seconds are dropped, and "Z" is appended to the stored hour and minute without
                // converting them to another time zone. For example, 09:05 is written as
                // "09:05:00Z".
                str1 = deptime.Hour.ToString("D2") + ":" + deptime.Minute.ToString("D2") + ":00Z";
            } else {
                str1 = "";
            }
            xJNY.Add(new XElement("deptime", "" + str1));
            str1 = "" + depfield;
            if (str1 == null) {
                str1 = "";
            }
            xJNY.Add(new XElement("depfield", "" + str1));
            xJNY.Add(new XElement("depcounty", "" + depcounty));
            xJNY.Add(new XElement("destfield", "" + destfield));
            if (desttime.Year >= DateTime.Now.Year) {
                str1 = desttime.Hour.ToString("D2") + ":" + desttime.Minute.ToString("D2") + ":00Z";
            } else {
                str1 = "";
            }
            xJNY.Add(new XElement("desttime", "" + str1));
            if (destdate.Year >= DateTime.Now.Year) {
                str1 = destdate.ToString("yyyy-MM-dd");
            } else {
                str1 = "";
            }
            xJNY.Add(new XElement("destdate", "" + str1));
            xJNY.Add(new XElement("destcounty", "" + destcounty));
            if (indepdate.Year >= DateTime.Now.Year) {
                str1 = indepdate.ToString("yyyy-MM-dd");
            } else {
                str1 = "";
            }
            xJNY.Add(new XElement("indepdate", "" + str1));
            if (indeptime.Year >= DateTime.Now.Year) {
                str1 = indeptime.Hour.ToString("D2") + ":" + indeptime.Minute.ToString("D2") + ":00Z";
            } else {
                str1 = "";
            }
            xJNY.Add(new XElement("indeptime", "" + str1));
            xJNY.Add(new XElement("indepfield", "" + indepfield));
            xJNY.Add(new XElement("indepcounty", "" + indepcounty));
            xJNY.Add(new XElement("indestfield", "" + indestfield));
            if (indestdate.Year >= DateTime.Now.Year) {
                str1 = indestdate.ToString("yyyy-MM-dd");
            } else {
                str1 = "";
            }
            xJNY.Add(new XElement("indestdate", "" + str1));
            if (indesttime.Year >= DateTime.Now.Year) {
                str1 = indesttime.Hour.ToString("D2") + ":" + indesttime.Minute.ToString("D2") + ":00Z";
            } else {
                str1 = "";
            }
            xJNY.Add(new XElement("indesttime", "" + str1));
            xJNY.Add(new XElement("indestcounty", "" + indestcounty));
            xJNY.Add(new XElement("aircraftreg", "" + aircraftreg));
            xJNY.Add(new XElement("aircrafttype", "" + aircrafttype));
            xJNY.Add(new XElement("aircraftbase", "" + aircraftbase));
            // aircraftfreecirc is a bool, since replacefield sets it with Convert.ToBoolean, so
            // this writes "True" or "False".
            xJNY.Add(new XElement("aircraftfreecirc", "" + aircraftfreecirc.ToString()));
            xJNY.Add(new XElement("owneropname", "" + owneropname));
            xJNY.Add(new XElement("owneroptel", "" + owneroptel));
            // inete and outete are doubles, written with the current culture's ToString.
            xJNY.Add(new XElement("inete", "" + inete.ToString()));
            xJNY.Add(new XElement("outete", "" + outete.ToString()));

            // Every parallel collection on myCrew indexed by c must hold at least as many entries
            // as getcrewlist returns; a shorter one throws when it is indexed.
            for (int c = 0; c < myCrew.getcrewlist().Count(); c++)
            {
                XElement xCrew = new XElement("crew", "");
                if (myCrew.UniqueIds[c] == null)
                {
                    // The fallback id is UID2 followed by the crew index. With UID2 7395, entry 2
                    // gets "73952". It is stored, so later reports reuse it.
                    myCrew.UniqueIds[c] = UID2.ToString() + c.ToString();
                }
                xCrew.Add(new XElement("Ui", "" + myCrew.UniqueIds[c]));
                if (myCrew.JourneyNumbers[c] != null)
                {
                    str1 = "" + myCrew.JourneyNumbers[c];
                } else
                {
                    str1 = "";
                }
                xCrew.Add(new XElement("JNYno", "" + str1));
                xCrew.Add(new XElement("fname", "" + myCrew.Fname[c]));
                xCrew.Add(new XElement("sname", "" + myCrew.Sname[c]));
                if (myCrew.Pportno[c] == null)
                {
                    myCrew.Pportno[c] = "";
                }
                xCrew.Add(new XElement("pportno", "" + myCrew.Pportno[c]));
                if (myCrew.Gender[c] == null)
                {
                    // A missing gender is stored as "M" as well as written.
                    myCrew.Gender[c] = "M";
                }
                xCrew.Add(new XElement("gender", "" + myCrew.Gender[c]));
                xCrew.Add(new XElement("isid", "" + myCrew.Isid[c].ToString()));
                if (myCrew.Issuing[c] == null)
                {
                    myCrew.Issuing[c] = "";
                }
                xCrew.Add(new XElement("issuing", "" + myCrew.Issuing[c]));
                // Unlike the journey dates, this date has no zero padding, so the third of March
                // 1980 is written as "1980-3-3". The passport expiry below uses the same layout.
                str1 = myCrew.DatesOfBirth[c].Year.ToString() + "-" + myCrew.DatesOfBirth[c].Month.ToString() + "-" + myCrew.DatesOfBirth[c].Day.ToString();
                xCrew.Add(new XElement("dob", str1));
                if (myCrew.Nationality[c] == null)
                {
                    myCrew.Nationality[c] = "";
                }
                xCrew.Add(new XElement("nationality", "" + myCrew.Nationality[c]));
                str1 = myCrew.Pportexpiry[c].Year.ToString() + "-" + myCrew.Pportexpiry[c].Month.ToString() + "-" + myCrew.Pportexpiry[c].Day.ToString();
                xCrew.Add(new XElement("pportexpiry", str1));
                if (myCrew.Address1[c] == null)
                {
                    str1 = "";
                }
                else
                {
                    str1 = "" + myCrew.Address1[c];
                }
                xCrew.Add(new XElement("address1", str1));
                if (myCrew.Address2[c] == null)
                {
                    str1 = "";
                }
                else
                {
                    str1 = "" + myCrew.Address2[c];
                }
                xCrew.Add(new XElement("address2", str1));
                if (myCrew.Town[c] == null)
                {
                    str1 = "";
                }
                else
                {
                    str1 = "" + myCrew.Town[c];
                }
                xCrew.Add(new XElement("town", str1));
                if (myCrew.County[c] == null)
                {
                    str1 = "";
                }
                else
                {
                    str1 = "" + myCrew.County[c];
                }
                xCrew.Add(new XElement("county", str1));
                if (myCrew.Postcode[c] == null)
                {
                    str1 = "";
                }
                else
                {
                    str1 = "" + myCrew.Postcode[c];
                }
                xCrew.Add(new XElement("postcode", str1));
                if (myCrew.Country[c] == null)
                {
                    str1 = "";
                }
                else
                {
                    str1 = "" + myCrew.Country[c];
                }
                xCrew.Add(new XElement("country", str1));
                xCrew.Add(new XElement("out", "" + myCrew.Out[c].ToString()));
                xCrew.Add(new XElement("in", myCrew.CheckedIns[c].ToString()));

                if (myCrew.Fullpportno[c] == null)
                {
                    str1 = "";
                }
                else
                {
                    str1 = "" + myCrew.Fullpportno[c];
                }
                xCrew.Add(new XElement("fullpportno", str1));
                // A null iscrew is written as "Crew" in the output only; the array entry stays
                // null.
                if (myCrew.iscrew[c] == null)
                {
                    str1 = "Crew";
                }
                else
                {
                    str1 = myCrew.iscrew[c];
                }
                xCrew.Add(new XElement("iscrew", str1));

                xJNY.Add(xCrew);
            }
            root.Add(xJNY);

            XElement xOriginator = new XElement("originator", "");
            xOriginator.Add(new XElement("imei", "" + ""));
            xOriginator.Add(new XElement("ipaddress", "" + ""));
            xOriginator.Add(new XElement("aoparegname", "" + ""));
            xOriginator.Add(new XElement("aoparegaddress", "" + ""));
            xOriginator.Add(new XElement("aoparegemail", "" + ""));
            xOriginator.Add(new XElement("receiptemail", "" + ""));
            xOriginator.Add(new XElement("receiptmobileno", "" + "" ));
            // xJNY was attached to root without a copy because it had no parent at that time, so
            // adding the originator here still puts it inside the returned document, after the
            // crew elements.
            xJNY.Add(xOriginator);

            eb_report.Add(root);
            return eb_report;
        }
        /// <summary>
        /// Dispatches on the field name and updates the matching static field, and for some fields
        /// a widget too. An unknown name changes nothing. Values that Convert cannot parse throw
        /// its usual exceptions, and the fields assigned before the failing call keep their new
        /// values.
        /// </summary>
        public static void replacefield(string fieldname, string newstr)
        {
            int iHE = 0;
            int iMIN = 0;
            int colon = -1;
            string s;
            // dRETDATE starts in year 1001. Any parsed date whose year is 1001 is treated as
            // unusable, and the target fields keep their old values.
            DateTime dRETDATE = myDParse("01/01/1001");

            switch (fieldname)
            {
                case "UID2":
                    // Throws when newstr is not an integer string, leaving UID2 unchanged.
                    UID2=System.Convert.ToInt32(newstr);
                    break;
                case "depdate":
                    dRETDATE = myDParse(newstr);
                    if (dRETDATE.Year.ToString() != "1001")
                    {
                        // The "u" format is "yyyy-MM-dd HH:mm:ssZ". This takes the stored time of
                        // day, the eight characters from position 11, before depdate is replaced
                        // and joins it to the new date, so the date and the time of day end up in
                        // one value. depdate and deptime then hold the same DateTime.
                        s = depdate.ToString("u").Substring(11, 8);
                        depdate = dRETDATE;
                        deptime = System.Convert.ToDateTime(depdate.ToString("u").Substring(0, 10) + " " + s);
                        depdate = deptime;
                    }
                    break;

                case "deptime":
                    deptime = System.Convert.ToDateTime(newstr);
                    // The stored date part, the first 10 characters of the "u" form, is joined with
                    // the new time. The two outbound departure fields are kept identical.
                    s = depdate.ToString("u").Substring(0, 10);
                    deptime = System.Convert.ToDateTime(s + " " + newstr);
                    depdate = deptime;
                    break;
                case "depfield":
                    depfield = newstr;
                    break;
                case "depcounty":
                    depcounty = newstr;
                    break;
                case "destfield":
                    destfield = newstr;
                    break;
                case "desttime":
                    // Only desttime changes here. writemyxml2 takes the arrival date from destdate
                    // and the clock time from desttime, so the two can differ until outete sets
                    // both.
                    desttime = System.Convert.ToDateTime(newstr);
                    break;
                case "destdate":
                    dRETDATE = myDParse(newstr);
                    if (dRETDATE.Year.ToString() != "1001")
                    {
                        // Only destdate changes; desttime keeps its earlier value.
                        destdate = dRETDATE;
                    };
                    break;
                case "destcounty":
                    destcounty = newstr;
                    break;
                case "indepdate":
                    dRETDATE = myDParse(newstr);
                    if (dRETDATE.Year.ToString() != "1001")
                    {
                        // The inbound departure pair follows the depdate rule: the new date keeps
                        // the stored time of day, and indeptime receives the same value as
                        // indepdate.
                        s = indepdate.ToString("u").Substring(11, 8);
                        indepdate = dRETDATE;
                        indepdate = System.Convert.ToDateTime(indepdate.ToString("u").Substring(0, 10) + " " + s);
                        indeptime = indepdate;
                    }
                    break;

                case "indeptime":
                    // The new time is placed on the date already held in indepdate, and both
                    // inbound departure fields then hold the result.
                    s = indepdate.ToString("u").Substring(0, 10);
                    indeptime = System.Convert.ToDateTime(s + " " + newstr);
                    indepdate = indeptime;
                    break;
                case "indepfield":
                    indepfield = newstr;
                    break;
                case "indepcounty":
                    indepcounty = newstr;
                    break;
                case "indestfield":
                    indestfield = newstr;
                    break;
                case "indesttime":
                    // The arrival time is placed on indepdate's date, not on indestdate's.
                    // indestdate is left as it was.
                    s = indepdate.ToString("u").Substring(0, 10);
                    indesttime = System.Convert.ToDateTime(s + " " + newstr);
                    break;
                case "indestdate":
                    // indesttime combines the new date with indepdate's time of day, while
                    // indestdate gets the parsed newstr alone. newstr must parse both with and
                    // without the appended time.
                    s = indepdate.ToString("u").Substring(11, 8);
                    indesttime= System.Convert.ToDateTime(newstr + " " + s);
                    indestdate = System.Convert.ToDateTime(newstr);
                    break;
                case "indestcounty":
                    indestcounty = newstr;
                    break;
                case "aircraftreg":
                    aircraftreg = newstr;
                    // The text box is updated with the field. This and the later widget cases need
                    // their static view references assigned before they run, or they throw.
                    aircraftregTB.Text = newstr;
                    break;
                case "aircrafttype":
                    aircrafttype = newstr;
                    aircrafttypeTB.Text = newstr;
                    break;
                case "aircraftbase":
                    aircraftbase = newstr;
                    aircraftbaseTB.Text = newstr;
                    break;
                case "aircraftfreecirc":
                    // The checkbox is only ever ticked here; a false value updates the field but
                    // leaves the checkbox as it was.
                    aircraftfreecirc = System.Convert.ToBoolean(newstr);
                    if (System.Convert.ToBoolean(newstr))
                    {
                        aircraftfreecircCB.Checked = true;
                    }
                    break;
                case "owneropname":
                    owneropname = newstr;
                    owneropnameTB.Text = newstr;
                    break;
                case "owneroptel":
                    owneroptel = newstr;
                    owneroptelTB.Text = newstr;
                    break;
                // Accepts three forms. A dotted value is decimal hours, "h:m" or "h,m" gives hours
                // and minutes, and a bare number is whole hours. Only the dotted form stores
                // outete itself; the other forms only move the arrival. An empty string gives a
                // zero span, so the arrival equals the departure. If both ":" and "," occur, the
                // comma's position is used.
                case "outete":
                    iHE =0;
                    iMIN = 0;
                    s = newstr;
                    colon = s.IndexOf(".");
                    if (newstr.Contains("."))
                    {
                        outete = System.Convert.ToDouble(newstr);
                        s=outete.ToString();
                        // In the dotted form the whole hours come from Floor, and the fraction of an
                        // hour becomes minutes. So "1.5" gives 1 hour 30 minutes.
                        iHE = System.Convert.ToInt32(Math.Floor(System.Convert.ToDouble(outete)));
                        iMIN = System.Convert.ToInt32((outete - iHE) * 60);
                    }
                    else
                    {
                        if (newstr.Contains(":"))
                        {
                            colon = s.IndexOf(":");
                        }
                        else
                        {
                            colon = -1;
                        }
                        if (newstr.Contains(","))
                        {
                            colon = s.IndexOf(",");
                        }
                        iHE = 0; iMIN = 0;
                        if (colon > 0)
                        {
                            // For "2:45", colon is 1, so iHE is 2 and iMIN is 45. A separator at
                            // position 0 skips this branch.
                            iHE = System.Convert.ToInt32(s.Substring(0, colon));
                            iMIN = System.Convert.ToInt32(s.Substring(colon + 1));
                        }
                        else
                        {
                            if (s.Length > 0)
                            {
                                iHE = System.Convert.ToInt32(Math.Floor(System.Convert.ToDouble(s)));
                            }
                        }
                    }
                    // TimeSpan carries minutes above 59 into hours, so "1:90" becomes a span of 2
                    // hours 30 minutes.
                    TimeSpan t2 = new TimeSpan(iHE, iMIN, 0);
                    DateTime d2 = depdate + t2;
                    // Both arrival fields hold departure plus flight time. For example, departure
                    // 22:00 plus "3:00" gives the next day at 01:00.
                    destdate = d2;
                    desttime = destdate;
                    break;
                case "inete":
                    iHE = 0;
                    iMIN = 0;
                    s = newstr;
                    colon = s.IndexOf(".");
                    if (newstr.Contains("."))
                    {
                        inete = System.Convert.ToDouble(newstr);
                        s = inete.ToString();
                        iHE = System.Convert.ToInt32(Math.Floor(System.Convert.ToDouble(inete)));
                        iMIN = System.Convert.ToInt32((inete - iHE) * 60);
                    }
                    else
                    {
                        if (newstr.Contains(":"))
                        {
                            // newstr and s hold the same text in this branch, so positions found
                            // in newstr are valid for the substrings taken from s.
                            colon = newstr.IndexOf(":");
                        }
                        else
                        {
                            colon = -1;
                        }
                        if (newstr.Contains(","))
                        {
                            colon = newstr.IndexOf(",");
                        }
                        iHE = 0; iMIN = 0;
                        if (colon > 0)
                        {
                            iHE = System.Convert.ToInt32(s.Substring(0, colon));
                            iMIN = System.Convert.ToInt32(s.Substring(colon + 1));
                        }
                        else
                        {
                            if (s.Length > 0)
                            {
                                iHE = System.Convert.ToInt32(Math.Floor(System.Convert.ToDouble(s)));
                            }
                        }
                    }
                    // Same rule as outete, applied to the inbound leg: indepdate plus the span
                    // gives the inbound arrival.
                    TimeSpan t1 = new TimeSpan(iHE, iMIN, 0);
                    DateTime d1 = indepdate + t1;
                    indestdate = d1;
                    indesttime = indestdate;
                    break;
            }
        }
        /// <summary>
        /// Reads the first 15 characters as five three-digit numbers. It returns true only when all
        /// five checks pass: the first number is 151, the second exceeds the first by 41 to 61, and
        /// each of the last three equals the sum of the two before it. For example,
        /// "151192343535878" splits into 151, 192, 343, 535 and 878; 192 exceeds 151 by 41, and
        /// 343, 535 and 878 are each the sum of the two before, so it passes. Input shorter than 15
        /// characters or with non-digits throws instead of returning false.
        /// </summary>
        public static bool isFib(string fb)
        { 
            bool returnvalue=false;
            int igoodcount=0;

            int i1 = System.Convert.ToInt32(fb.Substring(0, 3));
            int i2 = System.Convert.ToInt32(fb.Substring(3, 3));
            int i3 = System.Convert.ToInt32(fb.Substring(6, 3));
            int i4 = System.Convert.ToInt32(fb.Substring(9, 3));
            int i5 = System.Convert.ToInt32(fb.Substring(12, 3));

            if ((i2 - i1 <= 61) && (i2 - i1 >=41) ) {igoodcount = igoodcount + 1;}
            if (i3 == i1 + i2) {igoodcount = igoodcount + 1;}
            if (i4 == i2 + i3) {igoodcount = igoodcount + 1;}
            if (i5 == i3 + i4) {igoodcount = igoodcount + 1;}
            if (i1 == 151) {igoodcount = igoodcount + 1;}
            if (igoodcount == 5){returnvalue=true;}
            return returnvalue;
        }
        /// <summary>
        /// Opens a connection to the SQLite file at mypath. A SqliteException gives null, while
        /// other exceptions propagate. The caller owns a returned connection and must close it, and
        /// must check for null before calling SQLITEcreatecommandJ.
        /// </summary>
        public static SqliteConnection SQLITEconnectionJ(string mypath)
        {
            SqliteConnection conn = null;
            try
            {
                conn = new SqliteConnection("Data Source=" + mypath);
                conn.Open();
            }
            catch (SqliteException ex)
            {
                string sSS = ex.Message;
                conn = null;
            }
            return conn;
        }
        /// <summary>
        /// The command text is used exactly as given, with no parameters added. The returned
        /// command is bound to conn and belongs to the caller.
        /// </summary>
        public static SqliteCommand SQLITEcreatecommandJ(SqliteConnection conn, string comm)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = comm;
            return cmd;
        }
        public static string getlogpath()
        {
            // These four path helpers only combine the personal folder with a fixed file name.
            // They do not check whether the file exists or create it, so opening a path that has
            // no file is left to SQLITEconnectionJ and SQLite.
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "logbook.db3");
        }
        public static string getlocairpath()
        {
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "locair.db3");
        }
        public static string getactypespath()
        {
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "actypes.db3");
        }
        public static string getpcodespath()
        {
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "postcodes.db3");
        }
    }

}
