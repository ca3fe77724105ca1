/*
 * Shows the flight log one month at a time, reading rows from a SQLite logbook file. From the list
 * it opens an entry screen for a new row or for a tapped one, and it runs an auto log that watches
 * GPS speed and saves a flight record by itself. Position updates write myspeed and the
 * coordinates; a 3 s poll timer reads them to detect taxi, takeoff, landing and stop, and a 10 s
 * timer records the track. Entry values pass through the static dbfields array, whose rows are
 * picked by the const indices below; the whole array is handed to vineGar to insert or update.
 * List loads run on pool threads and post their view changes back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Timers;
using System.Text;
using System.Globalization;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Locations;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Android.OS;
using Android.Views.InputMethods;
using Mono.Data.Sqlite;

using System.Data;
using Android.Net;
using Xamarin.Geolocation;

namespace Lanvevio
{
    /// <summary>
    /// Not the launcher activity, so it is reached from another screen.
    /// </summary>
    [Activity(Label = "flight log", MainLauncher = false, Icon = "@drawable/icon")]
    public class logB : Activity, ILocationListener
    {
        private LocationManager _locMgr;
        public ListView loglist;
        /// <summary>
        /// Month offset from the current month that the list shows: 0 is this month and -1 the
        /// month before. The next button never takes it above 0.
        /// </summary>
        public int displayperiod;
        /// <summary>
        /// Rows shown in the list, each a list of strings as returned by vineGar.getlogfromdb.
        /// </summary>
        public List<List<string>> myl;
        public jmAdapter lvadapter;
        /// <summary>
        /// Opened in OnCreate only when the database file already exists; otherwise it stays null
        /// until the new entry button opens it.
        /// </summary>
        public SqliteConnection Sconnection;
        public TextView logcountmonth;
        public ProgressBar pb1;
        public AlertDialog.Builder ally;
        /// <summary>
        /// Set to 1 while the dialog built by donewlogentry is open, and back to 0 on OK or Cancel.
        /// </summary>
        public int logeditinprog;
        public EditText logdepdate;
        public EditText deptime;
        public EditText desttime, ftime, offbt, onbt, pic, p1time, puttime, percentp1;
        /// <summary>
        /// Smoothed speed, written by the position callbacks and read by each auto log poll tick.
        /// </summary>
        public double myspeed;
        public double lastspeed;
        public double lastspeed2;
        /// <summary>
        /// Scaled speed of the previous fix, averaged with the next fix's speed in
        /// OnPositionChanged.
        /// </summary>
        public double lastspeed3;
        public double Latitude;
        public double Longitude;
        public ISharedPreferences myPrefs;
        /// <summary>
        /// Thresholds compared with myspeed: taxi starts above 5, takeoff above 18, and landing is
        /// detected at or below 5.
        /// </summary>
        public double triggerspeedtaxi = 5.0, triggerflight = 18.0, triggerland = 5.0;
        /// <summary>
        /// Start values for the date picker; the month is 1-based here and made 0-based in
        /// OnCreateDialog.
        /// </summary>
        public int curryy = DateTime.Now.Year, currmm = DateTime.Now.Month, currdd = DateTime.Now.Day;
        /// <summary>
        /// Row id passed to the entry screen: "0" until a list row has been tapped, then that row's
        /// id.
        /// </summary>
        public string currRowID = "0";
        public DateTime Ddepdate = DateTime.Now;
        public DateTime Ddeptime = DateTime.Now;
        public DateTime Ddesttime = DateTime.Now;
        public string depfield = "";
        public string destfield = "";
        public DateTime offblock = DateTime.Now;
        public DateTime onblock = DateTime.Now;
        public string flighttime = "";
        /// <summary>
        /// Transition found on the current poll tick: -1 for none, 1 taxi, 2 takeoff, 3 landing, 4
        /// stopped.
        /// </summary>
        public int PhaseCode = -1;
        public double alt = -1.0;
        public int secelap = -1;
        /// <summary>
        /// KML text for the recorded track: kml is the header, kml3 collects coordinate lines and
        /// kml2 closes the document.
        /// </summary>
        public string kml = "";
        public string kml2 = "";
        public string kml3 = "";
        /// <summary>
        /// Each constant is the row of its column in dbfields; DBFIELDSNO is the row count that
        /// resetdbfields clears.
        /// </summary>
        const int KEY = 0;
        const int AREG = 1;
        const int ATYPE = 2;
        const int ABASE = 3;
        const int AOWNER = 4;
        const int AOPTEL = 5;
        const int FREECIRC = 6;
        const int PIC = 7;
        const int PICSTATUS = 8;
        const int DEPDATE = 9;
        const int DEPFIELD = 10;
        const int DESTFIELD = 11;
        const int DEPTIME = 12;
        const int OFBT = 13;
        const int DESTTIME = 14;
        const int ONBT = 15;
        const int FTIME = 16;
        const int P1TIME = 17;
        const int PUTTIME = 18;
        const int IFTIME = 19;
        const int VFTIME = 20;
        const int NTIME = 21;
        const int SIMTIME = 22;
        const int LANDOFFS = 23;
        const int APPS = 24;
        const int COMMENTS = 25;
        const int WXDETAIL = 26;
        const int GARID = 27;
        const int GARRECEIPT = 28;
        const int GARCANCELLED = 29;
        const int GARSENTTIME = 30;
        const int GARDEPFIELD = 31;
        const int GARDESTFIELD = 32;
        const int GARDEPDATE = 33;
        const int GARDEPTIME = 34;
        const int GARDESTDATE = 35;
        const int GARDESTTIME = 36;
        const int GARETE = 37;
        const int GARPICNAMEADDRESS = 38;
        const int CREW1NAMEADDRESS = 39;
        const int CREW2NAMEADDRESS = 40;
        const int PAX1NAMEADDRESS = 41;
        const int PAX2NAMEADDRESS = 42;
        const int PAX3NAMEADDRESS = 43;
        const int PAX4NAMEADDRESS = 44;
        const int PAX5NAMEADDRESS = 45;
        const int PAX6NAMEADDRESS = 46;
        const int PAX7NAMEADDRESS = 47;
        const int PAX8NAMEADDRESS = 48;
        const int PAX9NAMEADDRESS = 49;
        const int PAX10NAMEADDRESS = 50;
        const int PAX11NAMEADDRESS = 51;
        const int PAX12NAMEADDRESS = 52;
        const int PAX13NAMEADDRESS = 53;
        const int PAX14NAMEADDRESS = 54;
        const int PAX15NAMEADDRESS = 55;
        const int PAX16NAMEADDRESS = 56;
        const int PAX17NAMEADDRESS = 57;
        const int GARINOUT = 58;
        const int MODDATE = 59;
        const int DELFLAG = 60;
        const int KML = 61;
        const int UID = 62;
        const int DBFIELDSNO = 63;

        const int LOGBOOKFIELDSNO = 29;

        /// <summary>
        /// Static, so it is shared by every instance of this activity. Column 0 holds the database
        /// column name and column 1 the value to save. resetdbfields empties every value, including
        /// the four that start as a single space.
        /// </summary>
        public static string[,] dbfields = {{"Key",""},{"areg",""},{"atype",""},{"abase",""},{"aowner",""},{"aoptel",""},{"freecirc",""},{"pic",""},{"picstatus",""},{ "depdate", ""},{ "depfield",""},{ "destfield",""},{ "deptime",""},{ "ofbt",""},{ "desttime",""},{ "onbt",""},{ "ftime",""},{ "p1time" , ""},{ "puttime" , ""},{"iftime",""},{"vftime",""},{"ntime",""},{"simtime",""},{"landoffs",""},{"apps",""},{"comments",""},{"wxdetail",""},{"garID",""},{"garreceipt",""},{"garcancelled",""},{"garsenttime",""},{"gardepfield",""},{"gardestfield",""},{"gardepdate",""},{"gardeptime",""},{"gardestdate",""},{"gardesttime",""},{"garete" ,""},{"garpicnameaddress" ,""},{"crew1nameaddress",""},{"crew2nameaddress",""},{"pax1nameaddress",""},{"pax2nameaddress",""},{"pax3nameaddress",""},{"pax4nameaddress",""},{"pax5nameaddress",""},{"pax6nameaddress",""},{"pax7nameaddress",""},{"pax8nameaddress",""},{"pax9nameaddress",""},{"pax10nameaddress",""},{"pax11nameaddress",""},{"pax12nameaddress",""},{"pax13nameaddress",""},{"pax14nameaddress",""},{"pax15nameaddress",""},{"pax16nameaddress",""},{"pax17nameaddress",""},{"garINOUT" , ""},{"moddate" ," "},{"delflag"," "},{ "KML", " "},{ "UID", " "} };
        public InputMethodManager imm;
        public ArrayAdapter<string> airf;
        public ProgressDialog pd;
        private Geolocator geolocator;
        /// <summary>
        /// The three flags hold the auto log state between poll ticks; they are reset at the start
        /// of each run and when the run is abandoned.
        /// </summary>
        public bool taxying = false;
        public bool flying = false;
        public bool flightcomplete = false;
        public List<List<string>> NearbyAirfields;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestedOrientation = ScreenOrientation.Portrait;
            // Aircraft registration, type and pilot names are read from these private preferences.
            myPrefs = GetSharedPreferences("myPrefs", FileCreationMode.Private);
            imm = (InputMethodManager) GetSystemService(Context.InputMethodService);
            SetContentView(Resource.Layout.logbooklist);
            loglist = FindViewById<ListView>(Resource.Id.listViewlog);
            Button bprev = FindViewById<Button>(Resource.Id.buttonprevlog);
            Button bnextmonth = FindViewById<Button>(Resource.Id.buttonnewlog);
            Button bnewentry = FindViewById<Button>(Resource.Id.buttonnextlog);
            var bautolog = FindViewById<Button>(Resource.Id.exit1);
            var xyz = FindViewById<TextView>(Resource.Id.textViewlogbook);
            pb1 = FindViewById<ProgressBar>(Resource.Id.pB1);
            var exit = FindViewById<Button>(Resource.Id.exit);
            geolocator = new Geolocator(this)
               {
                   DesiredAccuracy = 000
               };
            exit.Click += delegate
            {
                  Finish();
            };
            logcountmonth = FindViewById<TextView>(Resource.Id.logcountmonth);
            TextView logmonth = FindViewById<TextView>(Resource.Id.logmonthyear);
            // The database lives in the app's Personal folder. A missing file is not created here,
            // so Sconnection can remain null.
            string dbPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "logbook.db3");
            if (File.Exists(dbPath))
            {
                Sconnection = new SqliteConnection("Data Source=" + dbPath);
                Sconnection.Open();
            }

            bautolog.Click += delegate
            {
                // These flags, the count and the timers are captured by the lambdas below, so
                // each run of auto log gets fresh once-only guards, its own count and timers.
                int ff1done = 0, ff2done = 0, ff3done = 0, onbdone = 0;
                int countt = 0;
                System.Timers.Timer PollTimer = new System.Timers.Timer();
                // Each tick of this timer checks speed for a phase change.
                PollTimer.Interval = 3000;  // ms
                System.Timers.Timer ElapsedTimer = new System.Timers.Timer();
                // Each tick of this timer appends the current position to the track.
                ElapsedTimer.Interval = 10000;  // ms
                // The handlers are taken off before they are added, so repeated presses attach
                // them once.
                geolocator.PositionError -= OnListeningError;
                geolocator.PositionChanged -= OnPositionChanged;
                geolocator.PositionError += OnListeningError;
                geolocator.PositionChanged += OnPositionChanged;
                // Listening starts only if it is not already running. Without geolocation the run
                // ends here, before any timer starts or the dialog shows.
                if (!geolocator.IsListening)
                {
                    if (!geolocator.IsGeolocationAvailable || !geolocator.IsGeolocationEnabled)
                    {
                        MessageBox.Show(this, "Geolocation is unavailable");
                        return;
                    }
                    // Asks for updates about every 3000 ms with no distance threshold.
                    geolocator.StartListening(3000, 0);
                }
                PollTimer.Start();
                ElapsedTimer.Start();
                flying = false;
                taxying = false;
                // The dialog cannot be cancelled by back or an outside touch. It closes only
                // through its Abandon button or when phase 4 saves the flight.
                ProgressDialog autopd = new ProgressDialog(this);
                autopd.SetCancelable(false);
                pb1.Visibility = ViewStates.Visible;
                pb1.SetBackgroundColor(Color.OrangeRed);
                if (geolocator.IsGeolocationEnabled)
                {
                    autopd.SetTitle("Detecting movement");
                    autopd.SetMessage("Auto log in operation, do not quit this page");
                }
                else
                {
                    autopd.SetTitle("GPS not enabled");
                    autopd.SetMessage("Auto log cannot function no GPS");
                }
                autopd.SetInverseBackgroundForced(true);
                autopd.SetCanceledOnTouchOutside(false);
                // Abandoning stops the timers and the geolocator; the next run starts it again.
                autopd.SetButton("Abandon autolog", (s, arg) =>
                {
                    autopd.Dismiss();
                    flying = false;
                    taxying = false;
                    PollTimer.Stop();
                    ElapsedTimer.Stop();
                    geolocator.StopListening();
                    pb1.Visibility = ViewStates.Invisible;
                    pb1.SetBackgroundColor(Color.RoyalBlue);
                });
                autopd.Show();
                // Local list, captured by the phase 1 and phase 3 callbacks, which fill it with
                // the airfields nearest the current position.
                List<List<string>> NearbyAirfields = null;
                // The work item resets this run's state and attaches the timer handlers, then
                // returns; the handlers themselves run on timer threads.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    DateTime start = DateTime.Now;
                    TimeSpan elapsed = new TimeSpan();
                    secelap = 0;
                    flying = false;
                    taxying = false;
                    flightcomplete = false;
                    lastspeed = 0;
                    lastspeed2 = 0;
                    lastspeed3 = 0;
                    kml3 = "";
                    string tmpstr = "";
                    // Opening of a KML document whose coordinates element is left open; at phase 4
                    // the header, the collected coordinates and kml2 are joined into one document.
                    kml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<kml xmlns=\"http://www.opengis.net/kml/2.2\">\n  <Document>\n    <name>Paths</name>\n" +
                          "    <description>Examples of paths. Note that the tessellate tag is by default\n      set to 0. If you want to create tessellated lines, they must be authored\n      (or edited) directly in KML.</description>\n" +
                          "    <Style id=\"yellowLineGreenPoly\">\n      <LineStyle>\n        <color>7f00ffff</color>\n        <width>4</width>\n      </LineStyle>\n      <PolyStyle>\n        <color>7f00ff00</color>\n      </PolyStyle>\n    </Style>\n" +
                          "    <Placemark>\n      <name>Absolute Extruded</name>\n      <description>Transparent green wall with yellow outlines</description>\n      <styleUrl>#yellowLineGreenPoly</styleUrl>\n" +
                          "      <LineString>\n        <extrude>1</extrude>\n        <tessellate>1</tessellate>\n        <altitudeMode>absolute</altitudeMode>\n        <coordinates> ";
                    kml2 = "  </coordinates>\n      </LineString>\n    </Placemark>\n  </Document>\n</kml>";

                    // Appends one line per tick as longitude, latitude and altitude, with
                    // invariant culture so the decimal mark is always a point. Example: longitude
                    // -1.5, latitude 51.2 and altitude 120 give "-1.5,51.2,120".
                    ElapsedTimer.Elapsed += (sender, e) =>
                    {
                        tmpstr = "";
                        tmpstr = Longitude.ToString(CultureInfo.InvariantCulture) + "," + Latitude.ToString(CultureInfo.InvariantCulture) + "," + alt.ToString(CultureInfo.InvariantCulture);
                        kml3 = kml3 + tmpstr + "\n";
                    };

                    // Each tick compares myspeed with the thresholds and follows the phases in
                    // order.
                    PollTimer.Elapsed += (sender, e) =>
                    {
                        countt++;
                        // Reset on every tick, so the switch below only acts on ticks where a
                        // transition sets a phase. The ffNdone counters keep each phase's work to
                        // a single run.
                        PhaseCode = -1;
                        RunOnUiThread(() => autopd.SetTitle("Speed = " + myspeed.ToString("N1")));
                        // Measured from the moment the work item ran, using the tick's signal
                        // time.
                        elapsed = e.SignalTime.Subtract(start);
                        // Holds the total elapsed time in seconds. Example: 1 h 2 min
                        // 3 s gives 3600 + 120 + 3 = 3723.
                        secelap = elapsed.Hours * 60 * 60 + elapsed.Minutes * 60 + elapsed.Seconds;
                        // Taxi starts only from rest: for example, a speed of 10 with nothing set
                        // gives phase 1. A first reading of 20 fails this test, because takeoff
                        // needs taxying to be set already.
                        if (myspeed > triggerspeedtaxi && !taxying && myspeed <= triggerflight && !flying)
                        {
                            taxying = true;
                            PhaseCode = 1;
                        }
                        // Example: after taxi, a tick at 20 exceeds 18 and gives phase 2.
                        // flightcomplete blocks a second takeoff in the same run.
                        if (myspeed > triggerspeedtaxi && taxying && !flying && myspeed > triggerflight && !flightcomplete)
                        {
                            taxying = true;
                            flying = true;
                            PhaseCode = 2;
                        }
                        // Example: while flying, a tick at 4 is at or below 5, so the flight
                        // counts as landed and flightcomplete is set.
                        if (taxying && flying && myspeed <= triggerland && !flightcomplete)
                        {
                            taxying = true;
                            flying = false;
                            flightcomplete = true;
                            PhaseCode = 3;
                        }
                        // Needs exactly zero. myspeed is the mean of two fixes, so it reaches zero
                        // only after two fixes in a row report zero speed.
                        if (myspeed == 0 && taxying && !flying && flightcomplete)
                        {
                            taxying = false;
                            flying = false;
                            flightcomplete = true;
                            PhaseCode = 4;
                        }
                        // System.Timers callbacks run on pool threads, so every view and dialog
                        // change, above and in the cases below, is marshalled through RunOnUiThread.
                        switch (PhaseCode)
                        {
                            case 1:
                                if (ff1done == 0)
                                {
                                    ff1done++;
                                    RunOnUiThread(() =>
                                    {
                                        // The first string of the first returned row is taken as
                                        // the departure field; an empty result gives the fallback
                                        // text.
                                        NearbyAirfields = vineGar.getnearestfromDB(this, Latitude, Longitude, 4);
                                        if (NearbyAirfields.Count > 0) depfield = NearbyAirfields[0][0];
                                        else depfield = "Unknown dep";
                                        // Departure date and off-block are both the time of the
                                        // tick that detected taxi.
                                        Ddepdate = e.SignalTime;
                                        offblock = e.SignalTime;
                                        autopd.SetMessage("taxying  \n" + e.SignalTime.ToShortTimeString() + "\nSpeed    " + myspeed.ToString() + "\nDepdate" + Ddepdate.ToShortDateString() + "\noffB" + offblock.ToShortTimeString());
                                    });
                                }
                                break;
                            case 2:
                                if (ff2done == 0)
                                {
                                    ff2done++;
                                    RunOnUiThread(() =>
                                    {
                                        // Departure time is the time of the tick that detected
                                        // takeoff.
                                        Ddeptime = e.SignalTime;
                                        autopd.SetMessage("flying  \n" + e.SignalTime.ToShortTimeString() + "\nSpeed  " + myspeed.ToString() + "\nDepdate" + Ddepdate.ToShortDateString() + "\noffB" + offblock.ToShortTimeString() + "\nDeptime" + Ddeptime.ToShortTimeString());
                                    });
                                }
                                break;
                            case 3:
                                if (ff3done == 0)
                                {
                                    ff3done++;
                                    RunOnUiThread(() =>
                                    {
                                        // Arrival time is the landing tick; the destination is
                                        // found the same way as the departure in phase 1.
                                        Ddesttime = e.SignalTime;
                                        NearbyAirfields = vineGar.getnearestfromDB(this, Latitude, Longitude, 4);
                                        if (NearbyAirfields.Count > 0) destfield = NearbyAirfields[0][0];
                                        else destfield = "Unknown dep";
                                        autopd.SetMessage("taxying again \n" + e.SignalTime.ToShortTimeString() + "\nSpeed " + myspeed.ToString() + "\nDepdate " + Ddepdate.ToShortDateString() + "\noffB " + offblock.ToShortTimeString() + "\nDeptime " + Ddeptime.ToShortTimeString() + "\nDesttime " + Ddesttime.ToShortTimeString());
                                        autopd.SetInverseBackgroundForced(false);
                                    });
                                }
                                break;
                            case 4:
                                if (onbdone == 0)
                                {
                                    onbdone++;
                                    RunOnUiThread(() =>
                                    {
                                        // Saving happens here, inside the UI-thread callback, so
                                        // the shared dbfields array is filled and inserted without
                                        // other UI handlers running in between. It is cleared first,
                                        // so nothing from an earlier entry is saved with the flight.
                                        resetdbfields();
                                        autopd.Dismiss();
                                        // On-block is the time of the tick at which the aircraft
                                        // stopped.
                                        onblock = e.SignalTime;
                                        MessageBox.Show(this, "flight complete \n" + e.SignalTime.ToShortTimeString() + "\nSpeed " + myspeed.ToString("##.##") + "\nDepdate " + Ddepdate.ToShortDateString() + "\noffB " + offblock.ToShortTimeString() + "\nDeptime " + Ddeptime.ToShortTimeString() + "\nDesttime " + Ddesttime.ToShortTimeString() + "\nOnblock " + onblock.ToShortTimeString());
                                        pb1.Visibility = ViewStates.Invisible;
                                        pb1.SetBackgroundColor(Color.Navy);
                                        PollTimer.Stop();
                                        ElapsedTimer.Stop();
                                        geolocator.StopListening();
                                        myPrefs = GetSharedPreferences("myPrefs", FileCreationMode.Private);
                                        // Only the HH:mm clock times are passed, so dates play no
                                        // part in the difference that vineGar computes.
                                        flighttime = vineGar.timedifferencedecimal(offblock.ToString("HH:mm"), onblock.ToString("HH:mm")).ToString(CultureInfo.InvariantCulture);
                                        dbfields[PIC, 1] = myPrefs.GetString("apic", " ");
                                        dbfields[AREG, 1] = myPrefs.GetString("aircraftreg", " ");
                                        dbfields[ATYPE, 1] = myPrefs.GetString("aircrafttype", " ");
                                        dbfields[DEPFIELD, 1] = depfield;
                                        dbfields[DESTFIELD, 1] = destfield;
                                        // Date and times are stored in the sortable "u" form,
                                        // yyyy-MM-dd HH:mm:ssZ.
                                        dbfields[DEPDATE, 1] = Ddepdate.ToString("u");
                                        dbfields[DEPTIME, 1] = Ddeptime.ToString("u");
                                        dbfields[DESTTIME, 1] = Ddesttime.ToString("u");
                                        dbfields[OFBT, 1] = offblock.ToString("HH:mm");
                                        dbfields[ONBT, 1] = onblock.ToString("HH:mm");
                                        dbfields[FTIME, 1] = flighttime;
                                        // The same difference is stored again, so the whole block
                                        // time is logged as P1.
                                        dbfields[P1TIME, 1] = vineGar.timedifferencedecimal(offblock.ToString("HH:mm"), onblock.ToString("HH:mm")).ToString(CultureInfo.InvariantCulture);
                                        // Weather is fetched for whatever depfield and destfield
                                        // hold, including the fallback text when no airfield was
                                        // found.
                                        dbfields[WXDETAIL, 1] = WXclass5.getmetar(depfield) + "\n" + WXclass5.getmetar(destfield);
                                        kml = kml + kml3 + kml2;
                                        dbfields[KML, 1] = kml;
                                        // Saves the filled array as a new row; the list is not
                                        // reloaded here.
                                        vineGar.insertitemdb(this, dbfields);
                                    });
                                }
                                break;
                        }
                    };
                });
            };

            bnextmonth.Click += delegate
            {
                pb1.Visibility = ViewStates.Visible;
                // Example: at -2 one press gives -1, the previous month; at 0 the press leaves the
                // view on the current month.
                if (displayperiod < 0) displayperiod++;
                int yy = DateTime.Now.AddMonths(displayperiod).Year;
                int mm = DateTime.Now.AddMonths(displayperiod).Month;
                logmonth.Text = new DateTime(yy, mm, 1).ToString("MMM,yyyy");
                // The load runs off the UI thread; filladapter hides pb1 once the list is set.
                ThreadPool.QueueUserWorkItem(o => filladapter(Sconnection, displayperiod));
            };

            // Moves one month back with no lower limit and reloads the list for that month.
            bprev.Click += delegate
            {
                displayperiod--;
                int yy = DateTime.Now.AddMonths(displayperiod).Year;
                int mm = DateTime.Now.AddMonths(displayperiod).Month;
                logmonth.Text = new DateTime(yy, mm, 1).ToString("MMM,yyyy");
                pb1.Visibility = ViewStates.Visible;
                ThreadPool.QueueUserWorkItem(o => filladapter(Sconnection, displayperiod));
            };

            bnewentry.Click += delegate
            {
                List<string> loglist2 = new List<string>();
                // With no open connection, the database is opened and the list loaded on a pool
                // thread behind a progress dialog. The entry screen is started straight away
                // without waiting for the load.
                if (Sconnection == null)
                {
                    pd = new ProgressDialog(this);
                    pd.SetTitle("checking data");
                    pd.SetMessage("fetching log details");
                    pd.Show();
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        Sconnection = new SqliteConnection("Data Source=" + dbPath);
                        Sconnection.Open();
                        filladapter(Sconnection, displayperiod);
                        RunOnUiThread(() => { pd.Dismiss(); });
                    });
                    // An empty list is passed for a new entry, along with currRowID as it stands.
                    donewlogentry2(loglist2, currRowID);
                }
                else donewlogentry2(loglist2, currRowID);
            };

            loglist.ItemClick += new EventHandler<Android.Widget.AdapterView.ItemClickEventArgs>(loglist_ItemClick);

            // The screen opens on the current month.
            logmonth.Text = DateTime.Now.ToString("MMM,yyyy");
            // filladapter reads through vineGar.getlogfromdb and does not use the connection it is
            // given, so this first load runs even when Sconnection is null.
            ThreadPool.QueueUserWorkItem(o => filladapter(Sconnection, displayperiod));
        }

        /// <summary>
        /// The entry screen (request 5518) has saved or cancelled: the list is loaded again.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Any result code for this request reloads the current month.
            if (requestCode == 5518)
                ThreadPool.QueueUserWorkItem(o => filladapter(Sconnection, displayperiod));
        }

        /// <summary>
        /// Leaving the page ends auto log's listening, as Abandon does.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            geolocator.StopListening();
        }

        void OnListeningError(object sender, PositionErrorEventArgs e)
        {
            this.RunOnUiThread(() =>
            {
            });
        }

        /// <summary>
        /// Runs its body on the UI thread, where the position fields are written before the poll
        /// timer reads them.
        /// </summary>
        void OnPositionChanged(object sender, PositionEventArgs e)
        {
            this.RunOnUiThread(() =>
            {
                alt = e.Position.Altitude;
                Latitude = e.Position.Latitude;
                Longitude = e.Position.Longitude;
                // Mean of the previous fix's scaled speed and this one. Example: previous speed 10
                // gives 19.4, new speed 12 gives 23.28, so myspeed is (19.4 + 23.28) / 2 = 21.34.
                myspeed = (lastspeed3 + (e.Position.Speed * 1.94)) / 2;
                lastspeed3 = e.Position.Speed * 1.94;
                lastspeed2 = lastspeed;
                lastspeed = myspeed;
            });
        }

        /// <summary>
        /// Opens the logentry screen, passing the row values as "loglist2" and the row id as
        /// "cRow". Request code 5518 makes OnActivityResult reload the list afterwards.
        /// </summary>
        void donewlogentry2(List<string> loglist2, string cRow)
        {
            var ly = new Intent(this, typeof(logentry));
            ly.PutStringArrayListExtra("loglist2", loglist2);
            ly.PutExtra("cRow", cRow);

            StartActivityForResult(ly, 5518);
         }

        /// <summary>
        /// Builds the entry form as a dialog. dbfields is cleared first, and the change handlers
        /// below copy each box into it as the user types.
        /// </summary>
        void donewlogentry()
        {
            resetdbfields();
            logeditinprog = 1;
            ally = new AlertDialog.Builder(this);
            ally.SetTitle("Edit your log book entry");
            var view = LayoutInflater.From(this).Inflate(Resource.Layout.alerttextdacentry, null);
            ally.SetView(view);
            view.SetMinimumWidth(400);
            ally.SetPositiveButton("OK", logentryClickHandler2);
            ally.SetNegativeButton("Cancel", (s, arg) => { logeditinprog = 0; ally.Dispose(); });
            logdepdate = view.FindViewById<EditText>(Resource.Id.etdepdate);
            // Dates are handled as dd/MM/yyyy text, and parsed later in that exact form.
            logdepdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            logdepdate.Tag = 1;
            deptime = view.FindViewById<EditText>(Resource.Id.edeptime);
            desttime = view.FindViewById<EditText>(Resource.Id.edesttime);
            var depfield = view.FindViewById<AutoCompleteTextView>(Resource.Id.etdepfield);
            var destfield = view.FindViewById<AutoCompleteTextView>(Resource.Id.etdestfield);
            var areg = view.FindViewById<EditText>(Resource.Id.etareg);
            var atype = view.FindViewById<EditText>(Resource.Id.etatype);
            p1time = view.FindViewById<EditText>(Resource.Id.etcost1);
            percentp1 = view.FindViewById<EditText>(Resource.Id.etp1perc);
            puttime = view.FindViewById<EditText>(Resource.Id.etcost2);
            ftime = view.FindViewById<EditText>(Resource.Id.etcost3);
            offbt = view.FindViewById<EditText>(Resource.Id.etofbt);
            onbt = view.FindViewById<EditText>(Resource.Id.etonbt);
            var tt = view.FindViewById<EditText>(Resource.Id.etpic);   //the pic name

            var bgetmetars = view.FindViewById<Button>(Resource.Id.bgetmetars);
            // A stored value must be longer than one character, so the single-space default leaves
            // the box empty.
            string jj = myPrefs.GetString("aircraftreg", " ");
            if (jj.Length > 1) areg.Text = jj;
            jj = myPrefs.GetString("owneropname", " ");
            if (jj.Length > 1) tt.Text = jj;
            jj = myPrefs.GetString("aircrafttype", " ");
            if (jj.Length > 1) atype.Text = jj;
            var iftime = view.FindViewById<EditText>(Resource.Id.etiftime);
            var vftime = view.FindViewById<EditText>(Resource.Id.etvftime);
            var ntime = view.FindViewById<EditText>(Resource.Id.etnighttime);
            var simtime = view.FindViewById<EditText>(Resource.Id.etsimtime);
            var landoffs = view.FindViewById<EditText>(Resource.Id.etlandoffs);
            var apps = view.FindViewById<EditText>(Resource.Id.etapps);
            var comments = view.FindViewById<EditText>(Resource.Id.etcomments);
            var wxdetail = view.FindViewById<EditText>(Resource.Id.etmetar);

         
            bgetmetars.Click += delegate
            {
                // Only the first four characters of each field box are sent. Example: "ABCD field"
                // gives "ABCD"; a shorter text gives an empty code.
                string depicao = "", desticao = "";
                if (depfield != null)
                {
                   if (depfield.Text.Length > 3) depicao = depfield.Text.Substring(0, 4);
                   if (destfield.Text.Length > 3) desticao = destfield.Text.Substring(0, 4);
                }
                // Counts as online when either wifi or mobile reports "Connected"; otherwise the
                // weather box is left unchanged.
                bool isonline = false;
                if (GetNetStateDescription2(false) == "Connected") isonline = true;
                if (GetNetStateDescription2(true) == "Connected") isonline = true;
                if (isonline)
                {
                    string jk = WXclass5.getmetar(depicao);
                    jk = jk + "\n\n" + WXclass5.getmetar(desticao);
                    wxdetail.SetTextSize(Android.Util.ComplexUnitType.Sp, 10);
                    wxdetail.Text = jk;
                }
            };


            deptime.FocusChange += delegate
            {
                // Off-block is taken as 10 minutes before departure. Example: departure 09:30
                // gives off-block 09:20. An empty box has nothing to work from.
                if (deptime.Text.Length == 0) return;
                offbt.Text = Convert.ToDateTime(deptime.Text).AddMinutes(-10).ToString("HH:mm");
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                calcp1time();
            };
            // These copy the boxes as they are when the dialog is built; the focus and picker
            // handlers overwrite them later.
            dbfields[DEPTIME, 1] = deptime.Text;
            dbfields[FTIME, 1] = ftime.Text;
            dbfields[OFBT, 1] = offbt.Text;

            desttime.FocusChange += delegate
            {
                // On-block is taken as 10 minutes after arrival. Example: arrival 10:45 gives
                // on-block 10:55. An empty box has nothing to work from.
                if (desttime.Text.Length == 0) return;
                onbt.Text = Convert.ToDateTime(desttime.Text).AddMinutes(10).ToString("HH:mm");
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                dbfields[DESTTIME, 1] = desttime.Text;
                dbfields[FTIME, 1] = ftime.Text;
                dbfields[ONBT, 1] = onbt.Text;
                calcp1time();
            };
            offbt.FocusChange += delegate
            {
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                dbfields[FTIME, 1] = ftime.Text;
                dbfields[OFBT, 1] = offbt.Text;
            };
            onbt.FocusChange += delegate
            {
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
                dbfields[FTIME, 1] = ftime.Text;
                dbfields[ONBT, 1] = onbt.Text;     
            };
            onbt.FocusChange += delegate
            {
                ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
            };
            // Ids 91 and 92 open the departure and arrival time pickers in OnCreateDialog.
            deptime.Click += delegate
            {
                ShowDialog(91);
            };
            desttime.Click += delegate
            {
                ShowDialog(92);
            };
            logdepdate.Click += delegate
                                    {
                                        // The box is parsed in the dd/MM/yyyy form it was written
                                        // in, so the picker opens on the date it shows.
                                        curryy = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Year;
                                        currmm = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Month;
                                        currdd = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).Day;
                                        ShowDialog(1);
                                    };

            depfield.TextChanged += delegate { dbfields[DEPFIELD,1] = depfield.Text; };
            destfield.TextChanged += delegate { dbfields[DESTFIELD, 1] = destfield.Text; };
            // Commas become points so that decimal hours are stored with one separator.
            p1time.TextChanged += delegate { dbfields[P1TIME,1] = p1time.Text.Replace(",", "."); };
            p1time.EditorAction += delegate { p1time.Text = p1time.Text.Replace(",", "."); imm.HideSoftInputFromWindow(p1time.ApplicationWindowToken, 0); };

            percentp1.SetSelectAllOnFocus(true);
            percentp1.TextChanged += delegate { };
            percentp1.EditorAction += delegate { percentp1.Text = percentp1.Text.Replace(",", "."); imm.HideSoftInputFromWindow(percentp1.ApplicationWindowToken, 0); };
            tt.TextChanged += delegate { dbfields[PIC,1] = tt.Text; };
            areg.TextChanged += delegate { dbfields[AREG, 1] = areg.Text; };
            ntime.TextChanged += delegate { dbfields[NTIME, 1] = ntime.Text; };
            vftime.TextChanged += delegate { dbfields[VFTIME, 1] = vftime.Text; };
            iftime.TextChanged += delegate { dbfields[IFTIME, 1] = iftime.Text; };
            simtime.TextChanged += delegate { dbfields[SIMTIME, 1] = simtime.Text; };
            landoffs.TextChanged += delegate { dbfields[LANDOFFS, 1] = landoffs.Text; };
            apps.TextChanged += delegate { dbfields[APPS, 1] = apps.Text; };
            comments.TextChanged += delegate { dbfields[COMMENTS, 1] = comments.Text; };
            wxdetail.TextChanged += delegate { dbfields[WXDETAIL, 1] = wxdetail.Text; };
            ally.Show();
        }

        /// <summary>
        /// Maps dialog ids to pickers. An unknown id falls back to a date picker.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 1:
                    // DatePickerDialog months are zero-based, so currmm is lowered by one.
                    // Example: currmm 3 opens the picker on month index 2.
                    return new DatePickerDialog(this, DatePickerCallback, curryy, currmm - 1, currdd);
                case 91:
                    // Both time pickers open at 13:00 in 24-hour mode.
                    return new TimePickerDialog(this, TimePickerCallbackdep, 13, 0, true);
                case 92:
                    return new TimePickerDialog(this, TimePickerCallbackdest, 13, 0, true);
            }
            return new DatePickerDialog(this, DatePickerCallback, 2011, 1, 1);
        }
        /// <summary>
        /// The date is shown as dd/MM/yyyy and stored in "u" form.
        /// </summary>
        void DatePickerCallback(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            DateTime time = e.Date;
            logdepdate.Text = time.ToString("dd/MM/yyyy");
            dbfields[DEPDATE, 1] = time.ToString("u");
            
        }
        /// <summary>
        /// Sets departure and an off-block 10 minutes earlier, wrapping across the hour and
        /// midnight. Example: 00:05 gives minutes -5, so 55 and hour -1, which becomes 23, for
        /// 23:55.
        /// </summary>
        void TimePickerCallbackdep(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Convert.ToDateTime parses the H:m text in the current culture and supplies today's
            // date.
            var time = Convert.ToDateTime(e.HourOfDay.ToString() + ":" + e.Minute.ToString());
            int min1 = Convert.ToInt16(e.Minute);
            int hour = Convert.ToInt16(e.HourOfDay);
            min1 = min1 - 10;
            if (min1 < 0)
            {
                min1 = 60 + min1;
                hour--;
                if (hour < 0) hour = 23;
            }
                    var time2 = Convert.ToDateTime(hour.ToString() + ":" + min1.ToString());

            deptime.Text = time.ToString("HH:mm");
            offbt.Text = time2.ToString("HH:mm");
            ftime.Text = vineGar.timedifferencedecimal(offbt.Text,onbt.Text).ToString();
            dbfields[DEPTIME, 1] = deptime.Text;
            dbfields[OFBT, 1] = offbt.Text;
            dbfields[FTIME, 1] = ftime.Text;
            calcp1time();
        }

        /// <summary>
        /// Sets arrival and an on-block 10 minutes later, wrapping the same way. Example: 23:55
        /// gives minutes 65, so 5 and hour 24, which becomes 0, for 00:05.
        /// </summary>
        void TimePickerCallbackdest(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            var time = Convert.ToDateTime(e.HourOfDay.ToString() + ":" + e.Minute.ToString());
            int min1 = Convert.ToInt16(e.Minute);
            int hour = Convert.ToInt16(e.HourOfDay);
            min1 = min1 + 10;
            if (min1 >= 60)
            {
                min1 = min1 - 60;
                hour++;
                if (hour > 23) hour = 0;
            }
            var time2 = Convert.ToDateTime(hour.ToString() + ":" + min1.ToString());
            desttime.Text = time.ToString("HH:mm");
            onbt.Text = time2.ToString("HH:mm");
            ftime.Text = vineGar.timedifferencedecimal(offbt.Text, onbt.Text).ToString();
            calcp1time();
            dbfields[DESTTIME, 1] = desttime.Text;
            dbfields[ONBT, 1] = onbt.Text;
            dbfields[FTIME, 1] = ftime.Text;

        }


        /// <summary>
        /// Only updates the box; unlike DatePickerCallback it stores nothing in dbfields.
        /// </summary>
        void LogbookDatePickerCallback(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            DateTime time = e.Date;
            logdepdate.Text = time.ToString("dd/MM/yyyy");
        }


        void resetdbfields()
        {
            for (int i = 0; i < DBFIELDSNO; i++)  dbfields[i, 1] = "";
        }

        /// <summary>
        /// On OK, the date and times are converted from their boxes to "u" form and inserted as a
        /// new row. The list is then moved back by the age of the entry in months.
        /// </summary>
        void logentryClickHandler2(object sender, DialogClickEventArgs args)
        {
            dbfields[DEPDATE, 1] = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).ToString("u");
            dbfields[DEPTIME, 1] = Convert.ToDateTime(deptime.Text).ToString("u");
            dbfields[DESTTIME, 1] = Convert.ToDateTime(desttime.Text).ToString("u");
            vineGar.insertitemdb(this, dbfields);
            logeditinprog = 0;
            ally.Dispose();
            TimeSpan ddd = DateTime.Now.Subtract(DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture));
            // ddd.Days / 30 is integer division before the ceiling. Example: 45 days gives 1, so
            // displayperiod is -1; 29 days gives 0.
            displayperiod = Convert.ToInt16(Math.Ceiling(Convert.ToDecimal(ddd.Days / 30))) * -1;
            Toast.MakeText(this, "log entry saved", ToastLength.Short).Show();
        }


        void loglist_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            // The row to open is looked up by the item id. The first entry of that adapter row is
            // the database row id.
            int pos = Convert.ToInt32(e.Id);
            int pos2 = e.Position;
            string thisRow = (pos + 1).ToString();
            string cRow = lvadapter.GetItem(pos)[0].ToString();
            currRowID = cRow;
            // Loads that row's stored values and opens the entry screen with them.
            List<string> loglist2 = vineGar.getlogitemfromdb(this, cRow);
            donewlogentry2(loglist2, currRowID);
        }


        /// <summary>
        /// Same conversion as logentryClickHandler2, but it updates the row currRowID and reloads
        /// the list on the calling thread.
        /// </summary>
        void logeditClickHandler(object sender, DialogClickEventArgs args)
        {
            dbfields[DEPDATE, 1] = DateTime.ParseExact(logdepdate.Text, "dd/MM/yyyy", CultureInfo.CurrentCulture).ToString("u");
            dbfields[DEPTIME, 1] = Convert.ToDateTime(deptime.Text).ToString("u");
            dbfields[DESTTIME, 1] = Convert.ToDateTime(desttime.Text).ToString("u");
            vineGar.updatedb(this, currRowID, dbfields);
            ally.Dispose();
            filladapter(Sconnection, displayperiod);
            Toast.MakeText(this, "log entry saved", ToastLength.Short).Show();
        }

        /// <summary>
        /// Splits the flight time into P1 and P/UT by the percentage in percentp1. Example: 1.5 at
        /// 60 gives 0.90 and 0.60. An empty percentage becomes 100; if either box fails to parse,
        /// both results are left as they are.
        /// </summary>
        void calcp1time()
        {
            double daf;
            bool dafdone = Double.TryParse(ftime.Text, out daf);
            if (percentp1.Text == "") percentp1.Text = "100";
            double daf1;
            bool daf1done = Double.TryParse(percentp1.Text, out daf1);
            if (dafdone & daf1done)
            {
                daf = Convert.ToDouble(ftime.Text);
                daf1 = Convert.ToDouble(percentp1.Text);
                p1time.Text = ((daf * daf1) / 100).ToString("F2");
                puttime.Text = ((daf * (100 - daf1)) / 100).ToString("F2");
            }
        }

        /// <summary>
        /// Runs on a pool thread: the rows and adapter are built here, and each view change is
        /// posted to the UI thread.
        /// </summary>
        void filladapter(SqliteConnection Sconnection, int displayperiod)
        {
            myl = vineGar.getlogfromdb(this, displayperiod);
            lvadapter = new jmAdapter(this, Resource.Layout.loglineview, myl);
            this.RunOnUiThread(() => { loglist.Adapter = lvadapter; });
            this.RunOnUiThread(() => { loglist.RefreshDrawableState(); });
            this.RunOnUiThread(() => { logcountmonth.Text = lvadapter.Count.ToString(); });
            this.RunOnUiThread(() => { pb1.Visibility = ViewStates.Invisible; });
            this.RunOnUiThread(() => { loglist.SetBackgroundColor(Color.BlanchedAlmond); });
            if (lvadapter.Count == 0) this.RunOnUiThread(() => { loglist.SetBackgroundColor(Color.BlanchedAlmond); });

        }

        /// <summary>
        /// Returns "Connected", "Connecting" or "Disconnected" for wifi, or for mobile when asked.
        /// Any exception, including a null network info, returns its message instead; callers only
        /// test for "Connected".
        /// </summary>
        string GetNetStateDescription2(bool mobile)
        {
            try
            {
                ConnectivityManager connectivity = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
                NetworkInfo info = connectivity.GetNetworkInfo(mobile ? ConnectivityType.Mobile : ConnectivityType.Wifi);
                if (info.IsConnected)
                {
                    return "Connected";
                }
                if (info.IsConnectedOrConnecting)
                {
                    return "Connecting";
                }
                return "Disconnected";
            }
            catch (Exception e1)
            {
                return e1.Message;
            }
        }


        /// <summary>
        /// Averages the running speed with this fix's scaled speed. Example: myspeed 10 and a speed
        /// of 10 give (10 + 19.4) / 2 = 14.7.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            myspeed = (myspeed + (location.Speed * 1.94)) / 2;
        }
        public void OnProviderDisabled(string provider)
        {

        }
        /// <summary>
        /// Asks the provider for updates with no minimum time or distance.
        /// </summary>
        public void OnProviderEnabled(string provider)
        {
            _locMgr.RequestLocationUpdates(provider, 0, 0, this);

        }
        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }
    }
}
