/*
 * Runs an Android form for creating or editing one flight log entry. The starting intent carries a
 * list of stored values, which is empty for a new entry, and a row id. OnCreate fills the widgets
 * from that list or from shared preferences, then wires handlers that copy widget text into the
 * column/value array dbfields. Departure and arrival times, set by picker or by focus change, give
 * off-blocks and on-blocks 10 minutes either side. Flight time comes from
 * vineGar.timedifferencedecimal, and calcp1time splits it into P1 and P/UT by a percentage. Saving
 * inserts or updates through vineGar and finishes with Ok, while cancel finishes with Canceled; a
 * map view and a weather fetch can also be started.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Content;
using Android.Net;
using Android.Locations;
using Android.Database;
using Java.Lang;
using System.Globalization;


namespace Lanvevio
{
    /// <summary>
    /// State sits in the widget fields and in dbfields, and isedit together with cRow decides
    /// whether saving inserts a row or updates one.
    /// </summary>
    [Activity(Label = "My Activity")]
    public class logentry : Activity
    {
        public EditText ntime;
        public EditText simtime;
        public EditText iftime;
        public EditText apps;
        public EditText landoffs;
        public EditText vftime;
        public EditText comments;
        public EditText logkml;
        public EditText wxdetail;
        public EditText logdepdate;
        public EditText deptime;
        public EditText desttime;
        /// <summary>
        /// Row id read from the starting intent and passed to vineGar.updatedb; saving uses it only
        /// when isedit is 1.
        /// </summary>
        public string cRow = "0";
        /// <summary>
        /// These three seed the date picker and are re-read from the date box before each
        /// ShowDialog. The month is 1-based here, and OnCreateDialog subtracts one.
        /// </summary>
        public int curryy = DateTime.Now.Year;
        public int currmm = DateTime.Now.Month;
        public int currdd = DateTime.Now.Day;
        public EditText pic;
        public EditText areg;
        public EditText atype;
        public EditText p1time;
        public EditText puttime;
        public EditText ftime;
        public EditText offbt;
        public EditText onbt;
        public EditText percentp1;
        public string currRowID = "0";
        /// <summary>
        /// Stored values of the entry being edited, read by the same index constants as dbfields
        /// for positions 0 to 26, with the route text at 27. An empty list means a new entry.
        /// </summary>
        private List<string> loglist2 = new List<string> { };

        public Button getwx;
        public Button savelog;
        public Button mapit;
        public Button logcancel;
        /// <summary>
        /// Opened in OnCreate; its aircraftreg, owneropname and aircrafttype values prefill the
        /// form.
        /// </summary>
        public ISharedPreferences myPrefs;
        public AutoCompleteTextView depfield;
        public AutoCompleteTextView destfield;
        /// <summary>
        /// Row positions in dbfields. DBFIELDSNO, 63, equals the number of rows in that array, so
        /// the highest index is 62.
        /// </summary>
        private const int KEY = 0;
        private const int AREG = 1;
        private const int ATYPE = 2;
        private const int ABASE = 3;
        private const int AOWNER = 4;
        private const int AOPTEL = 5;
        private const int FREECIRC = 6;
        private const int PIC = 7;
        private const int PICSTATUS = 8;
        private const int DEPDATE = 9;
        private const int DEPFIELD = 10;
        private const int DESTFIELD = 11;
        private const int DEPTIME = 12;
        private const int OFBT = 13;
        private const int DESTTIME = 14; //end of pre v6
        private const int ONBT = 15;
        private const int FTIME = 16;
        private const int P1TIME = 17;
        private const int PUTTIME = 18;
        private const int IFTIME = 19;
        private const int VFTIME = 20;
        private const int NTIME = 21;
        private const int SIMTIME = 22;
        private const int LANDOFFS = 23;
        private const int APPS = 24;
        private const int COMMENTS = 25;
        private const int WXDETAIL = 26;
        private const int GARID = 27;
        private const int GARRECEIPT = 28;
        private const int GARCANCELLED = 29;
        private const int GARSENTTIME = 30;
        private const int GARDEPFIELD = 31;
        private const int GARDESTFIELD = 32;
        private const int GARDEPDATE = 33;
        private const int GARDEPTIME = 34;
        private const int GARDESTDATE = 35;
        private const int GARDESTTIME = 36;
        private const int GARETE = 37;
        private const int GARPICNAMEADDRESS = 38; //end of v8
        private const int CREW1NAMEADDRESS = 39;
        private const int CREW2NAMEADDRESS = 40;
        private const int PAX1NAMEADDRESS = 41;
        private const int PAX2NAMEADDRESS = 42;
        private const int PAX3NAMEADDRESS = 43;
        private const int PAX4NAMEADDRESS = 44;
        private const int PAX5NAMEADDRESS = 45;
        private const int PAX6NAMEADDRESS = 46;
        private const int PAX7NAMEADDRESS = 47;
        private const int PAX8NAMEADDRESS = 48;
        private const int PAX9NAMEADDRESS = 49;
        private const int PAX10NAMEADDRESS = 50;
        private const int PAX11NAMEADDRESS = 51;
        private const int PAX12NAMEADDRESS = 52;
        private const int PAX13NAMEADDRESS = 53;
        private const int PAX14NAMEADDRESS = 54;
        private const int PAX15NAMEADDRESS = 55;
        private const int PAX16NAMEADDRESS = 56;
        private const int PAX17NAMEADDRESS = 57;
        private const int GARINOUT = 58;
        private const int MODDATE = 59;
        private const int DELFLAG = 60;
        private const int KML = 61;
        private const int UID = 62;
        private const int DBFIELDSNO = 63;
        private const int LOGBOOKFIELDSNO = 29;


        /// <summary>
        /// Column names paired with the values to be written. Column 0 is the name and column 1 is
        /// the pending value. The handlers below keep column 1 in step with the widgets. Each
        /// instance of this activity has its own array, and an empty value is not written.
        /// </summary>
        public string[,] dbfields = {
                          { "Key", "" }, { "areg", "" }, { "atype", "" }, { "abase", "" }, { "aowner", "" }, { "aoptel", "" },
                          { "freecirc", "" }, { "pic", "" }, { "picstatus", "" }, { "depdate", "" }, { "depfield", "" }, { "destfield", "" }, { "deptime", "" },
                          { "ofbt", "" }, { "desttime", "" },//pre v6
                          { "onbt", "" }, { "ftime", "" }, { "p1time", "" }, { "puttime", "" },
                          { "iftime", "" }, { "vftime", "" }, { "ntime", "" }, { "simtime", "" },
                          { "landoffs", "" }, { "apps", "" }, { "comments", "" }, { "wxdetail", "" },
                          { "garID", "" }, { "garreceipt", "" }, { "garcancelled", "" }, 
                          { "garsenttime",  "" }, { "gardepfield", "" }, { "gardestfield", "" },{ "gardepdate", "" }, { "gardeptime", "" },
                          { "gardestdate", "" }, { "gardesttime", "" }, { "garete", "" }, { "garpicnameaddress", "" },
                          //end V8
                          { "crew1nameaddress", "" },  { "crew2nameaddress", "" },  { "pax1nameaddress", "" }, 
                          { "pax2nameaddress", "" },  { "pax3nameaddress", "" },  { "pax4nameaddress", "" },
                          { "pax5nameaddress", "" },  { "pax6nameaddress", "" },  { "pax7nameaddress", "" }, 
                          { "pax8nameaddress", "" },  { "pax9nameaddress", "" },  { "pax10nameaddress", "" },
                          { "pax11nameaddress", "" },  { "pax12nameaddress", "" },  { "pax13nameaddress", "" }, 
                          { "pax14nameaddress", "" },  { "pax15nameaddress", "" },  { "pax16nameaddress", "" }, { 
                              "pax17nameaddress", "" }, { "garINOUT", "" }, { "moddate", ""}, { "delflag", "" }, { "KML", "" }, { "UID", "" }  };   

        /// <summary>
        /// 0 for a new entry and 1 when a stored list was passed in; the save button hands it to
        /// saveentry to pick insert or update.
        /// </summary>
        public int isedit = 0;

        /// <summary>
        /// Used to hide the soft keyboard after the editor action on p1time and percentp1.
        /// </summary>
        public InputMethodManager imm;
        public Android.Widget.ArrayAdapter<string> airf;
        public ProgressDialog pd;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            myPrefs = GetSharedPreferences("myPrefs", FileCreationMode.Private);
            // Create your application here

            SetContentView(Resource.Layout.logentry);
            // The intent must carry this list, even an empty one, because Enumerable.ToList throws
            // on a null source.
            loglist2 = Intent.GetStringArrayListExtra("loglist2").ToList();
            cRow = Intent.GetStringExtra("cRow");

            imm = (InputMethodManager)GetSystemService(Context.InputMethodService);

            // One adapter over the list from vineGar.getALLicaofromDB, loaded once and shared by
            // the departure and arrival autocomplete boxes.
            var adapter1 = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, vineGar.getALLicaofromDB(this, "").ToArray());

            logdepdate = FindViewById<EditText>(Resource.Id.logdepdate);
            // New entries start on today's date. The Tag of 1 is the dialog id that the date box's
            // Touch and Click handlers pass to ShowDialog.
            logdepdate.Text = DateTime.Now.ToString("dd/MM/yyyy"); logdepdate.Tag = 1;
            deptime = FindViewById<EditText>(Resource.Id.deptime);
            desttime = FindViewById<EditText>(Resource.Id.desttime);
            pic = FindViewById<EditText>(Resource.Id.editpic);
            areg = FindViewById<EditText>(Resource.Id.editareg);
            atype = FindViewById<EditText>(Resource.Id.editatype);
            p1time = FindViewById<EditText>(Resource.Id.editp1time);
            puttime = FindViewById<EditText>(Resource.Id.editputtime);
            ftime = FindViewById<EditText>(Resource.Id.editftime);
            offbt = FindViewById<EditText>(Resource.Id.editoffbt);
            onbt = FindViewById<EditText>(Resource.Id.editonbt);
            percentp1 = FindViewById<EditText>(Resource.Id.editpercentp1);
            getwx = FindViewById<Button>(Resource.Id.getWX);

            logkml = FindViewById<EditText>(Resource.Id.logkml);

            savelog = FindViewById<Button>(Resource.Id.saveloge);
            logcancel = FindViewById<Button>(Resource.Id.logcancel);
            mapit = FindViewById<Button>(Resource.Id.mapit);

            // The default is a single space, so a value counts as set only with two or more
            // characters; a one-character preference is ignored. In edit mode the stored values
            // below replace these.
            string test = myPrefs.GetString("aircraftreg", " ");
            if (test.Length > 1)
            { areg.Text = test; }

            test = myPrefs.GetString("owneropname", " ");
            if (test.Length > 1)
            { pic.Text = test; }

            test = myPrefs.GetString("aircrafttype", " ");
            if (test.Length > 1)
            { atype.Text = test; }

            iftime = FindViewById<EditText>(Resource.Id.editiftime);
            vftime = FindViewById<EditText>(Resource.Id.editvftime);
            ntime = FindViewById<EditText>(Resource.Id.editntime);
            simtime = FindViewById<EditText>(Resource.Id.editsimin);
            landoffs = FindViewById<EditText>(Resource.Id.editlandoffs);
            apps = FindViewById<EditText>(Resource.Id.editapps);
            comments = FindViewById<EditText>(Resource.Id.editcomments);
            wxdetail = FindViewById<EditText>(Resource.Id.editMETAR);
            logkml = FindViewById<EditText>(Resource.Id.logkml);

            depfield = FindViewById<AutoCompleteTextView>(Resource.Id.editfrom);
            destfield = FindViewById<AutoCompleteTextView>(Resource.Id.editto);
            depfield.Adapter = adapter1;
            destfield.Adapter = adapter1;

            // Edit mode: every widget is refilled from the stored list. An unparsable stored date
            // or time makes Convert.ToDateTime throw FormatException.
            if (loglist2.Count > 0)
            {
                isedit = 1;
                // The stored date is shown as dd/MM/yyyy, the pattern every later ParseExact on
                // this box expects.
                logdepdate.Text = Convert.ToDateTime(loglist2[DEPDATE]).ToString("dd/MM/yyyy");
                
                //pre v6
                deptime.Text = Convert.ToDateTime(loglist2[DEPTIME]).ToString("HH:mm");
                // The stored times are cut to HH:mm for display, so only the time of day is kept
                // in the boxes.
                desttime.Text = Convert.ToDateTime(loglist2[DESTTIME]).ToString("HH:mm");
                depfield.Text = loglist2[DEPFIELD];
                destfield.Text = loglist2[DESTFIELD].ToString();

                if (loglist2[OFBT] != null && loglist2[OFBT].Length > 0)
                { offbt.Text = loglist2[OFBT]; }
                else
                {
                    // With no stored off-blocks time, it is derived from departure: a deptime of
                    // 09:30 gives 09:20.
                    offbt.Text = Convert.ToDateTime(deptime.Text).AddMinutes(-10).ToString("HH:mm");
                }
                if (loglist2[ONBT] != null && loglist2[ONBT].Length > 0)
                { onbt.Text = loglist2[ONBT]; }
                else
                {
                    // With no stored on-blocks time, arrival plus 10 minutes is used: 10:45 gives
                    // 10:55.
                    onbt.Text = Convert.ToDateTime(desttime.Text).AddMinutes(10).ToString("HH:mm");
                }
                if (loglist2[FTIME] != null && loglist2[FTIME].Length > 0)
                    ftime.Text = loglist2[FTIME];
                else
                {
                    // With no stored flight time, it is computed from the off-blocks and on-blocks
                    // boxes just filled in.
                    ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                    // at this stage IFTIME NOT YET active so no need to adjust P1. Be unet[perfect but...
                }
                dbfields[DEPTIME, 1] = deptime.Text;
                dbfields[FTIME, 1] = ftime.Text;
                dbfields[OFBT, 1] = offbt.Text;

                //post13/03/14
                if (loglist2[PIC] != null && loglist2[PIC].Length > 0)
                { pic.Text = loglist2[PIC]; }
                else
                { pic.Text = "Pilot"; }
                // An empty stored registration gets a fixed placeholder, just as an empty pilot
                // name becomes Pilot; an empty aircraft type leaves the preference value in place.
                if (loglist2[AREG] != null && loglist2[AREG].Length > 0) 
                { areg.Text = loglist2[AREG]; }
                else
                { areg.Text = "GINFO"; } 
                if (loglist2[ATYPE] != null && loglist2[ATYPE].Length > 0)
                { atype.Text = loglist2[ATYPE]; }
                if (loglist2[P1TIME] != null && loglist2[P1TIME].Length > 0)
                { p1time.Text = loglist2[P1TIME]; }
                else
                { p1time.Text = ""; }
                if (loglist2[PUTTIME] != null && loglist2[PUTTIME].Length > 0)
                { puttime.Text = loglist2[PUTTIME]; }
                else
                { puttime.Text = ""; }
                if (loglist2[IFTIME] != null && loglist2[IFTIME].Length > 0)
                { iftime.Text = loglist2[IFTIME]; }
                else
                { iftime.Text = ""; }
                if (loglist2[VFTIME] != null && loglist2[VFTIME].Length > 0)
                { vftime.Text = loglist2[VFTIME]; }
                else
                { vftime.Text = ""; }
                if (loglist2[NTIME] != null && loglist2[NTIME].Length > 0)
                { ntime.Text = loglist2[NTIME]; }
                else
                { ntime.Text = ""; }
                if (loglist2[SIMTIME] != null && loglist2[SIMTIME].Length > 0)
                { simtime.Text = loglist2[SIMTIME]; }
                else
                { simtime.Text = ""; }
                if (loglist2[LANDOFFS] != null && loglist2[LANDOFFS].Length > 0)
                { landoffs.Text = loglist2[LANDOFFS]; }
                else
                { landoffs.Text = ""; }
                if (loglist2[APPS] != null && loglist2[APPS].Length > 0)
                { apps.Text = loglist2[APPS]; }
                else
                { apps.Text = ""; }
                if (loglist2[COMMENTS] != null && loglist2[COMMENTS].Length > 0)
                { comments.Text = loglist2[COMMENTS]; }
                else
                { comments.Text = ""; }
                if (loglist2[WXDETAIL] != null && loglist2[WXDETAIL].Length > 0)
                { wxdetail.Text = loglist2[WXDETAIL]; }
                else
                { wxdetail.Text = ""; }


                // The map route text is the list's last entry, at position 27.
                logkml.Text = loglist2[27] ?? "";
                
                // Every stored value is copied into dbfields, so untouched columns are written
                // back unchanged on save. This loop runs last and overwrites the values assigned
                // just above with the raw stored ones. The route goes back to the KML column.
                for (int i = 0; i < 27; i++)
                {
                    dbfields[i, 1] = loglist2[i];
                }
                dbfields[KML, 1] = logkml.Text;
            }

            // Cancel returns to the caller without writing anything.
            logcancel.Click += (a, c) =>
            {
                SetResult(Result.Canceled);
                Finish();
            };

            // Save writes first, then reports Ok, so the caller sees Ok only after saveentry has
            // returned.
            savelog.Click += (a, c) =>
            {
                saveentry(isedit);
                SetResult(Result.Ok);
                Finish();
            };

            mapit.Click += (a, c) =>
            {
                // The map activity gets the route as a list of point strings under the lls extra,
                // started with request code 8008.
                var intent = new Intent(this, typeof(MapActivity));

                string kmlagar = logkml.Text ?? "";
                List<string> lls = new List<string>();

                if (kmlagar.Length > 0)
                {
                    // The route text in logkml is turned into point strings by
                    // vineGar.getlistfromKML.
                    lls = vineGar.getlistfromKML(kmlagar);
                }
                else
                {
                    // With no route text, three fixed points are sent so the map always gets a
                    // list.
                    lls.Add("49.434, -2.6604986,0");
                    lls.Add("49.43, -2.605667,0");
                    lls.Add("49.42, -2.542646,0");
                }

                // A route that yields no points falls back to the same three fixed points.
                if (lls.Count <= 0)
                {
                    lls.Add("49.434, -2.6604986,0");
                    lls.Add("49.43, -2.605667,0");
                    lls.Add("49.42, -2.542646,0");
                }

                intent.RemoveExtra("lls");
                intent.PutStringArrayListExtra("lls", lls);
                StartActivityForResult(intent, 8008);
            };
            // Fetches weather reports for the departure and arrival fields and shows them in
            // wxdetail, which its TextChanged handler copies into dbfields.
            getwx.Click += (a, c) =>
               {

                   string depwx = "";
                   string destwx = "";
                   if (depfield != null)
                   {
                       // The first four characters are taken as the station code. A field of three
                       // characters or fewer leaves an empty code; for example "ABCD field" gives
                       // "ABCD".
                       if (depfield.Text.Length > 3)
                           depwx = depfield.Text.Substring(0, 4);
                       if (destfield.Text.Length > 3)
                           destwx = destfield.Text.Substring(0, 4);
                   }
                   var connected = false;
                   // Wi-Fi and mobile are checked separately, and either reporting Connected is
                   // enough. If neither does, nothing is fetched and the box keeps its text.
                   if (GetNetStateDescription2(false) == "Connected")
                       connected = true;
                   if (GetNetStateDescription2(true) == "Connected")
                       connected = true;

                   if (connected)
                   {
                       // The departure report and the arrival report are joined with a blank line
                       // between them.
                       string result = WXclass5.getmetar(depwx);
                       result = result + "\n\n" + WXclass5.getmetar(destwx);
                       // The text size is reduced to 10sp before the two reports are shown.
                       wxdetail.SetTextSize(Android.Util.ComplexUnitType.Sp, 10);
                       wxdetail.Text = result;
                   }
               };

            // Android raises FocusChange on gaining focus as well as losing it, and this handler
            // does not check which. It writes no dbfields columns itself, but saveentry rereads
            // deptime, and calcp1time reaches dbfields through the p1time and puttime TextChanged
            // handlers.
            deptime.FocusChange += (a, c) =>
            {
                // Leaving the departure box moves off-blocks to 10 minutes earlier, recomputes
                // flight time, and resplits command time. An empty box has nothing to work from.
                if (deptime.Text.Length == 0) return;
                offbt.Text = Convert.ToDateTime(deptime.Text).AddMinutes(-10).ToString("HH:mm");
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                calcp1time();
            };
            // These run once, after the edit-mode copy loop, so in edit mode the three columns end
            // up holding the displayed HH:mm and flight-time text rather than the raw stored
            // values.
            dbfields[DEPTIME, 1] = deptime.Text;
            dbfields[FTIME, 1] = ftime.Text;
            dbfields[OFBT, 1] = offbt.Text;

            desttime.FocusChange += (a, c) =>
            {
                // Leaving the arrival box sets on-blocks to 10 minutes later, using the same rule
                // as the arrival picker. An empty box has nothing to work from.
                if (desttime.Text.Length == 0) return;
                onbt.Text = Convert.ToDateTime(desttime.Text).AddMinutes(10).ToString("HH:mm");
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                // The arrival, flight time and on-blocks columns are updated here, before
                // calcp1time resplits the time.
                dbfields[DESTTIME, 1] = desttime.Text;
                dbfields[FTIME, 1] = ftime.Text;
                dbfields[ONBT, 1] = onbt.Text;
                calcp1time();
            };
         
            // Editing off-blocks directly recomputes flight time but does not call calcp1time, so
            // P1 and P/UT keep their old split until a departure or arrival time is next set.
            offbt.FocusChange += (a, c) =>
            {
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                dbfields[FTIME, 1] = ftime.Text;
                dbfields[OFBT, 1] = offbt.Text;
                
            };
            // The same step for on-blocks; the on-blocks column is stored along with the new
            // flight time.
            onbt.FocusChange += (a, c) =>
            {
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                dbfields[FTIME, 1] = ftime.Text;
                dbfields[ONBT, 1] = onbt.Text;
                
            };
           
            //onBt also(?) for time duration
            onbt.FocusChange += (a, c) =>
            {
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                
            };

            // Before the picker opens, the box text is parsed into the seed fields. Text that is
            // not dd/MM/yyyy makes ParseExact throw. Android builds a managed dialog once per id
            // and reuses it, so the seed reaches the picker only on its first showing.
            logdepdate.Touch += (a, c) =>
            {
                curryy = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Year;
                currmm = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Month;
                currdd = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Day;
                ShowDialog((int)logdepdate.Tag);
            };
            // Both Touch and Click on the departure box open time picker 91, so the keyboard path
            // and the picker path both end in TimePickerCallbackdep.
            deptime.Touch += (a, c) =>
            {
                ShowDialog(91);
            };
            deptime.Click += (a, c) =>
            {
                    ShowDialog(91);
            };
            // Both Touch and Click on the arrival box open time picker 92, which is handled by
            // TimePickerCallbackdest.
            desttime.Touch += (a, c) =>
            {
                ShowDialog(92);
            };
            desttime.Click += (a, c) =>
            {
                ShowDialog(92);
            };
            // Same seeding as the Touch handler, for clicks delivered without a touch event.
            logdepdate.Click += (a, c) =>
            {
                curryy = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Year;
                currmm = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Month;
                currdd = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Day;
                ShowDialog((int)logdepdate.Tag);
            };

            // Airfield text is copied into dbfields on every keystroke and on every pick from the
            // autocomplete list.
            depfield.TextChanged += (a, c) =>
            {
                dbfields[DEPFIELD, 1] = depfield.Text;
            };

            destfield.TextChanged += (a, c) =>
            {
                
                dbfields[DESTFIELD, 1] = destfield.Text;
                
            };
            p1time.TextChanged += (a, c) =>
            {

                // Commas become dots for storage, because calcp1time formats with the device
                // culture and may write a comma decimal separator.
                dbfields[P1TIME, 1] = p1time.Text.Replace(",", ".");
            };
            p1time.EditorAction += (a, c) =>
            {
                // Replacing the text fires TextChanged again, which copies the dot form into
                // dbfields, and then the keyboard is hidden.
                p1time.Text = p1time.Text.Replace(",", ".");
                imm.HideSoftInputFromWindow(p1time.ApplicationWindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            };

            // Stored as typed, including values written by calcp1time.
            puttime.TextChanged += (a, c) =>
            {
                dbfields[PUTTIME, 1] = puttime.Text;
            };

            // Selecting all on focus lets a new percentage replace the old one. The percentage has
            // no dbfields column, and it takes effect only at the next calcp1time.
            percentp1.SetSelectAllOnFocus(true);
            percentp1.TextChanged += (a, c) =>
            {
            };
            percentp1.EditorAction += (a, c) =>
            {
                // Commas become dots so the next double.TryParse in calcp1time reads the value as
                // typed.
                percentp1.Text = percentp1.Text.Replace(",", ".");
                imm.HideSoftInputFromWindow(percentp1.ApplicationWindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            };
            
            // From here on, each handler mirrors its box into its own dbfields column on every
            // change.
            pic.TextChanged += (a, c) =>
            {
                dbfields[PIC, 1] = pic.Text;
            };
            areg.TextChanged += (a, c) =>
            {
                dbfields[AREG, 1] = areg.Text;
            };
            ntime.TextChanged += (a, c) =>
            {
                dbfields[NTIME, 1] = ntime.Text;
            };
            vftime.TextChanged += (a, c) =>
            {
                dbfields[VFTIME, 1] = vftime.Text;
            };
            iftime.TextChanged += (a, c) =>
            {
                dbfields[IFTIME, 1] = iftime.Text;
            };
            simtime.TextChanged += (a, c) =>
            {
                dbfields[SIMTIME, 1] = simtime.Text;
            };
            landoffs.TextChanged += (a, c) =>
            {
                dbfields[LANDOFFS, 1] = landoffs.Text;
            };
            apps.TextChanged += (a, c) =>
            {
                dbfields[APPS, 1] = apps.Text;
            };
            comments.TextChanged += (a, c) =>
            {
                dbfields[COMMENTS, 1] = comments.Text;
            };
            wxdetail.TextChanged += (a, c) =>
            {
                dbfields[WXDETAIL, 1] = wxdetail.Text;
            };
            
        }
        /// <summary>
        /// The pilot, registration, type, date and time columns are reread from the widgets here,
        /// and all other columns go out as the handlers left them. When ised is 0 a row is
        /// inserted; otherwise row cRow is updated.
        /// </summary>
        private void saveentry(int ised)
        {
            dbfields[PIC, 1] = pic.Text ;
            dbfields[AREG, 1] = areg.Text ;
            dbfields[ATYPE, 1] = atype.Text;
            // The dd/MM/yyyy box text becomes the sortable "u" pattern, yyyy-MM-dd 00:00:00Z, with
            // midnight as the time.
            dbfields[DEPDATE, 1] = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).ToString("u");

            //pre v6
            dbfields[DEPTIME, 1] = Convert.ToDateTime(deptime.Text).ToString("u");
            // The time boxes hold only HH:mm, so Convert.ToDateTime fills in today's date. A
            // deptime of 09:30 is stored as today's date followed by 09:30:00Z, whatever the date
            // box says.
            dbfields[DESTTIME, 1] = Convert.ToDateTime(desttime.Text).ToString("u");

  
            if (ised == 0) 
            {
              vineGar.insertitemdb(this, dbfields); 
            }
            else
            {
              vineGar.updatedb(this, cRow, dbfields);
            }
            // The toast is shown after the write call returns; a throwing write skips it and the
            // Ok result.
            Toast.MakeText(this, "log entry saved", ToastLength.Short).Show();
        }

        //~~~~~~~~~~~V11~~~~~~~~~~~~~
        protected override Dialog OnCreateDialog(int id)
        {
            // The ids come from ShowDialog: 1 from the date box Tag, 91 for departure and 92 for
            // arrival.
            switch (id)
            {
                case 1:
                    // DatePickerDialog months are 0-based, so a currmm of 3 is passed as 2.
                    return new DatePickerDialog(this,
                            DatePickerCallback,
                            curryy, currmm -1, currdd);
                case 91:
                    // Both time pickers open at 13:00 in 24-hour mode whatever the box currently
                    // shows.
                    return new TimePickerDialog(this,
                            TimePickerCallbackdep, 13, 0, true);
                case 92:
                    return new TimePickerDialog(this,
                            TimePickerCallbackdest, 13, 0, true);
                default:
                    // Any other id gets a date picker seeded with a fixed date and wired to the
                    // same callback.
                    return new DatePickerDialog(this,
                             DatePickerCallback,
                             2011, 01, 01);
            }
        }

        /// <summary>
        /// The picked date is shown and stored in "u" form; saveentry later recomputes the same
        /// column from the box.
        /// </summary>
        private void DatePickerCallback(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            DateTime newdate = e.Date;
            logdepdate.Text = newdate.ToString("dd/MM/yyyy");
            dbfields[DEPDATE, 1] = newdate.ToString("u");
        }
        private void TimePickerCallbackdep(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // The picked hour and minute are joined as text and parsed, and only the HH:mm form is
            // kept.
            DateTime newtimedep = Convert.ToDateTime(e.HourOfDay.ToString() + ":" + e.Minute.ToString());
           
            //OFBT 10 mins before
            int ofbtmin = Convert.ToInt16(e.Minute)-10;
            int ofbthr = Convert.ToInt16(e.HourOfDay);
            // Off-blocks is 10 minutes before departure, borrowing an hour when the minute goes
            // negative and wrapping to 23 before midnight. For example, 00:05 gives minute -5,
            // which becomes 55, and hour -1, which becomes 23, so off-blocks is 23:55.
            if (ofbtmin < 0)
            {
                ofbtmin = 60 + ofbtmin;
                ofbthr = ofbthr - 1;
                if (ofbthr < 0) { ofbthr = 23; }
            }
            DateTime newtimeofbt = Convert.ToDateTime(ofbthr.ToString() + ":" + ofbtmin.ToString());

            deptime.Text = newtimedep.ToString("HH:mm");
            offbt.Text = newtimeofbt.ToString("HH:mm");
            // Flight time is recomputed from the new off-blocks and the current on-blocks, and
            // then the three columns are stored before calcp1time resplits the time.
            ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
            dbfields[DEPTIME, 1] = deptime.Text;
            dbfields[OFBT, 1] = offbt.Text;
            dbfields[FTIME, 1] = ftime.Text;
            calcp1time();
        }
        private void TimePickerCallbackdest(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            DateTime newtimedest = Convert.ToDateTime(e.HourOfDay.ToString() + ":" + e.Minute.ToString());
            //ONBT 10 mins after
            int onbtmin = Convert.ToInt16(e.Minute) + 10;
            int onbthr = Convert.ToInt16(e.HourOfDay);
            // On-blocks is 10 minutes after arrival, carrying into the next hour and wrapping to 0
            // at 24. For example, 23:55 gives minute 65, which becomes 5, and hour 24, which
            // becomes 0, so on-blocks is 00:05.
            if (onbtmin >= 60)
            {
                onbtmin = onbtmin - 60;
                onbthr = onbthr + 1;
                if (onbthr >= 24) { onbthr = 0; }
            }
            DateTime newtimeonbt = Convert.ToDateTime(onbthr.ToString() + ":" + onbtmin.ToString());

            desttime.Text = newtimedest.ToString("HH:mm");
            onbt.Text = newtimeonbt.ToString("HH:mm");

            // Here calcp1time runs before the columns are written, and its p1time and puttime
            // changes reach dbfields through their TextChanged handlers.
            ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
            calcp1time();

            dbfields[DESTTIME, 1] = desttime.Text;
            dbfields[ONBT, 1] = onbt.Text;
            dbfields[FTIME, 1] = ftime.Text;
        }

        /// <summary>
        /// Returns Connected, Connecting or Disconnected for the Wi-Fi or mobile network; when
        /// anything throws, it returns the exception message instead.
        /// </summary>
        private string GetNetStateDescription2(bool mobile)
        {
            try
            {
                var cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
                NetworkInfo ni = cm.GetNetworkInfo(mobile ? ConnectivityType.Mobile : ConnectivityType.Wifi);
                if (ni.IsConnected) return "Connected";
                if (ni.IsConnectedOrConnecting) return "Connecting";
                return "Disconnected";
            }
            catch (System.Exception eeee)
            {
                return eeee.Message;
            }
        }
        /// <summary>
        /// Splits flight time into P1 and P/UT by the percentage box, and runs only from the
        /// departure and arrival time handlers. Parsing and formatting follow the device culture.
        /// </summary>
        private void calcp1time()
        {
            double ftimenum;
            bool val1 = double.TryParse(ftime.Text, out ftimenum);

            // An empty percentage becomes 100, so all the time goes to P1: a flight time of 1.5
            // gives 1.50 and 0.00.
            if (percentp1.Text == "") { percentp1.Text = "100"; }

            double percent1num;
            bool val2 = double.TryParse(percentp1.Text, out percent1num);
            // If either box does not parse, for example an empty flight time, both outputs keep
            // their old text.
            if (val1 && val2)
            {
                ftimenum = Convert.ToDouble(ftime.Text);
                percent1num = Convert.ToDouble(percentp1.Text);
                // For example, a flight time of 1.5 at 60 percent gives a p1time of 0.90 and a
                // puttime of 0.60, each with two decimals.
                p1time.Text = (ftimenum * percent1num / 100).ToString("F2");
                puttime.Text = (ftimenum * (100 - percent1num) / 100).ToString("F2");
            }
        }

    }
}
