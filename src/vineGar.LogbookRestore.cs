/*
 * Holds app-wide static state for one flight record: departure and destination fields and times
 * for both legs, aircraft and owner details, mail settings, weather data and GAR status. It also
 * has helpers for the logbook. readlogtosql replaces the whole contents of logbooktable with the
 * given rows. ConvertDatestring2univ reorders slash-formatted dates to year-first order.
 * getpaxfields and getlogDict both split the comma-separated GARFIELDS list: the first keeps only
 * entries containing ADDRESS, the second builds a dictionary with a null value for every entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.Provider;
using Android.Content.Res;

namespace Lanvevio
{
    public static partial class vineGar
    {
        public static Int32 subin = 0;

        public struct Element
        {
            public string Number { get; set; }
            public string Name { get; set; }
            public string Symbol { get; set; }
            public string Family { get; set; }
            /// <summary>
            /// Returns the first four characters of Name, so a Name shorter than four characters
            /// throws ArgumentOutOfRangeException and a null Name throws NullReferenceException.
            /// </summary>
            public string StartsWith { get { return Name.Substring(0, 4); } }
        }

        public static string EnvironmentCode = "T";
        public static Int32 UID2 = 0;
        public static string UserCode = "";
        /// <summary>
        /// Every DateTime.Now initializer here is evaluated once, when the class is first
        /// initialized, not each time the field is read.
        /// </summary>
        public static DateTime depdate = DateTime.Now;
        public static DateTime deptime = DateTime.Now;
        public static string synops = "";
        public static string SatelliteImage = "";
        public static string rain = "";
        public static string wind = "";
        public static string Sat24Url = "";
        public static string depfield = "";
        public static string depfieldll = "";
        public static string depcounty = "";
        public static string destfield = "";
        public static string destfieldll = "";
        public static DateTime desttime = DateTime.Now;
        public static DateTime destdate = DateTime.Now;
        public static string destcounty = "";

        public static DateTime indepdate = DateTime.Now;
        public static DateTime indeptime = DateTime.Now;
        public static string indepfield = "";
        public static string indepfieldll = "";
        public static string indepcounty = "";
        public static string indestfield = "";
        public static string indestfieldll = "";
        public static DateTime indesttime = DateTime.Now;
        /// <summary>
        /// Unlike the other date fields, this starts at midnight of the initialization day because
        /// it uses DateTime.Today.
        /// </summary>
        public static DateTime indestdate = DateTime.Today;
        public static double outete = 0;
        public static double inete = 0;
        public static string indestcounty = "";
        public static string aircraftreg = "";
        public static string aircrafttype = "";
        public static string aircraftbase = "";
        public static Boolean aircraftfreecirc = true;
        public static string owneropname = "";
        public static string owneroptel = "";
        public static Int32 currTab = 0;
        /// <summary>
        /// Both four-slot arrays start with every entry zero.
        /// </summary>
        public static Int32[] jnyvalidates = new Int32[4];
        public static Int32[] outjnyvalidates = new Int32[4];
        public static Int32 needsupdate = 0;
        public static Int32 Crewnumber = 0;
        public static Int32 CrewSelected = -1;



        public static string frommail = "";
        public static string mailserver = "";
        public static string mailport = "";
        public static string mailuser = "";
        public static string mailpword = "";
        public static Boolean IsCTA = false;
        public static string MailBody = "";
        public static string MailTitle = "";
        /// <summary>
        /// Holds up to three recipients, and all three slots start as null.
        /// </summary>
        public static string[] MailTo = new string[3];
        public static string imei = "";
        public static string senderphone = "";
        public static Metar vmet = new Metar();
        public static Taf CurrentTaf = new Taf();

        public static Boolean cancancel = false;
        /// <summary>
        /// Starts as the literal text "none" rather than null or empty.
        /// </summary>
        public static String editflag = "none";
        public static string cancancelprevfnm = "";
        public static string cancancelnewfnm = "";


        public static string currentselectedlatlong = "";
        public static string currentselectedairfield = "";
        public static string currentselectedicao = "";
        public static string origin = "";
        public static string destination = "";
        public static string originicao = "";
        public static string destinationicao = "";
        public static string originlatlong = "";
        public static string destinationlatlong = "";
        public static Int16 depfieldisicao = 0;
        public static Int16 destfieldisicao = 0;
        public static Int16 indepfieldisicao = 0;
        public static Int16 indestfieldisicao = 0;

        public static string visitreason = "";
        public static string GarId = "";
        public static string GARreceipt = "";
        public static string GARcancelled = "";
        public static string GARsenttime = "";

        public static string activationcode = "";
        public static string OGauthenticated = "";
        /// <summary>
        /// These two start at -1, separate from the zero or empty defaults used elsewhere.
        /// </summary>
        public static Int32 OGauthenticated2 = -1;
        public static Int32 OGauthenticated3 = -1;
        public static string OGlocairver = "";
        public static string OGactypesver = "";
        public static string MGlocairver = "";
        public static string MGactypesver = "";
        public static string MGpostcodesver = "";

        public static Int32 TafOption = 0;


        /// <summary>
        /// Opens a DataTableQuery on the log database path, empties logbooktable, bulk-inserts
        /// every dictionary in dlist and commits. It returns the number of rows written, or -1 when
        /// any of those steps throws.
        /// </summary>
        public static int readlogtosql(List<Dictionary<string,string>> dlist)
        {
            string dbname = vineGar.getlogpath();
            DataTableQuery sq = new DataTableQuery(true,dbname);
            try
            {
                string tn = "logbooktable";
                sq.count(tn);
                // The table is emptied before the insert, so afterwards it holds only the rows in
                // dlist, with no earlier rows merged in.
                sq.ClearTable(tn);
                sq.count(tn);
                sq.BulkInsert(tn, dlist);
                // CommitTransaction is reached only after both the clear and the insert have
                // returned without throwing.
                sq.CommitTransaction();
                sq = null;

            }
            catch (Exception ex)
            {
                var x = ex.Message;
                sq = null;
                return -1;
            }

            // Returns the number of rows written, or -1 when the clear, insert or commit threw.
            return dlist.Count();
        }
        /// <summary>
        /// Returns a dash-containing string unchanged and reorders a slash string. When neither
        /// separator is present, it returns the blank template of spaces, dashes and colons.
        /// </summary>
        public static string ConvertDatestring2univ(string dstr)
        {
            string RetStr = "    -  -     :  :  ";
            if (dstr.Contains("-"))
            {
                // Dash input is assumed to be year-first already and is not validated or
                // reordered.
                RetStr = dstr;
            }
            if (dstr.Contains("/"))
            {
                // Slash input must be in dd/MM/yyyy order: characters 6–9 become the year, 3–4 the
                // month and 0–1 the day. Five characters starting at offset 11 are appended as the
                // time. A string shorter than these offsets throws ArgumentOutOfRangeException.
                // This check runs after the dash check, so a string holding both separators is
                // taken as slash-formatted.
                RetStr = dstr.Substring(6, 4) + "-" + dstr.Substring(3, 2) + "-" + dstr.Substring(0, 2) + " " + dstr.Substring(11, 5);
            }

            return RetStr;
        }
        /// <summary>
        /// Returns the trimmed GARFIELDS entries whose upper-cased text contains ADDRESS, so the
        /// match ignores case. List order is preserved and duplicate entries are kept.
        /// </summary>
        public static List<string> getpaxfields()
        {
            string fldstring = GARFIELDS;
            List<string> paxfields = new List<string>();
            foreach (String fld in fldstring.Split(new Char[] { ',' }))
            {
                if (fld.ToUpper().Contains("ADDRESS"))
                {
                    paxfields.Add(fld.Trim());
                }
            }
            return paxfields;
        }

        /// <summary>
        /// Builds a dictionary keyed by every trimmed GARFIELDS entry, with every value null, in
        /// the order the entries appear.
        /// </summary>
        public static Dictionary<string, string> getlogDict()
        {
            string fldstring = GARFIELDS;
            Dictionary<string, string> targetfields = new Dictionary<string, string>();

            foreach (String fld in fldstring.Split(new Char[] { ',' }))
            {
                // Dictionary.Add throws ArgumentException if two entries trim to the same name.
                // This includes two empty entries, such as those produced by consecutive commas.
                targetfields.Add(fld.Trim(), null);
            }

            return targetfields;
        }
    }
}
