/*
 * Runs the app's main screen, where an aircraft and its outbound and inbound legs are edited.
 * OnCreate loads the mail login, prepares the logbook and airfield databases and loads the last
 * stored journey. It then binds the views, keeping the aircraft widgets in vineGar's static fields
 * and the leg fields here. OnResume copies vineGar's values into every widget and rebuilds the
 * crew list; OnPause sends the widget text back through vineGar.replacefield and saves with
 * writemyxml. Buttons and crew taps only open other activities, and vineGar.CrewSelected tells
 * Addpax which crew row was picked.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Lanvevio
{
    /// <summary>
    /// The main screen: the aircraft and both legs of the journey. Whenever it is left the values
    /// go to vineGar and the journey is saved; whenever it comes back it shows them again.
    /// </summary>
    [Activity(Label = "Lanvevio", MainLauncher = true, Icon = "@drawable/icon")]
    public class Activity1 : Activity
    {
        /// <summary>
        /// Static values for the whole screen; scrw and scrh are filled in OnCreate, and un1 takes
        /// vineGar.EnvironmentCode once, when the class is first used.
        /// </summary>
        public static float myfontsize = 1;
        public static int scrw;
        public static int scrh;
        public static string un1 = vineGar.EnvironmentCode;
        public static string appsource = "android";

        /// <summary>
        /// The leg fields stay private to this activity, unlike the aircraft widgets, which are
        /// kept on vineGar; OnResume fills them and OnPause reads them back.
        /// </summary>
        EditText depfield, destfield, depdate, deptime, outete;
        EditText indepfield, indestfield, indepdate, indeptime, inete;
        ListView crewlist;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Config.Context = this;
            SetContentView(Resource.Layout.main);
            // Screen width and height in pixels from the default display, refreshed each time the
            // activity is created.
            scrw = WindowManager.DefaultDisplay.Width;
            scrh = WindowManager.DefaultDisplay.Height;

            // Setup runs in order: the login, then the logbook database, then the airfield
            // database, whose contents getALLlatlongicaofromDB reads next, and last the stored
            // journey. This puts every value OnResume shows in place before the screen first
            // appears.
            LoadLogin(this);
            vineGar.CheckForLog3(this, 0);
            vineGar.CheckForLog5(this, 0);
            vineGar.ALLairfSL = vineGar.getALLlatlongicaofromDB(this, "");
            vineGar.LoadLastStoredXml(this, 0);

            // The aircraft widgets are kept on vineGar rather than here, and OnResume and OnPause
            // reach them only through those shared fields.
            vineGar.aircraftregTB = FindViewById<EditText>(Resource.Id.aircraftreg);
            vineGar.aircrafttypeTB = FindViewById<AutoCompleteTextView>(Resource.Id.aircrafttype);
            vineGar.aircraftbaseTB = FindViewById<AutoCompleteTextView>(Resource.Id.aircraftbase);
            vineGar.owneropnameTB = FindViewById<EditText>(Resource.Id.owneropname);
            vineGar.owneroptelTB = FindViewById<EditText>(Resource.Id.owneroptel);
            vineGar.aircraftfreecircCB = FindViewById<CheckBox>(Resource.Id.freecirc);
            depfield = FindViewById<EditText>(Resource.Id.depfield);
            destfield = FindViewById<EditText>(Resource.Id.destfield);
            depdate = FindViewById<EditText>(Resource.Id.depdate);
            deptime = FindViewById<EditText>(Resource.Id.deptime);
            outete = FindViewById<EditText>(Resource.Id.outete);
            indepfield = FindViewById<EditText>(Resource.Id.indepfield);
            indestfield = FindViewById<EditText>(Resource.Id.indestfield);
            indepdate = FindViewById<EditText>(Resource.Id.indepdate);
            indeptime = FindViewById<EditText>(Resource.Id.indeptime);
            inete = FindViewById<EditText>(Resource.Id.inete);

            crewlist = FindViewById<ListView>(Resource.Id.peoplepedit);
            // The tapped row's position goes to vineGar.CrewSelected before Addpax opens;
            // positions follow the order of myCrew.getcrewlist, which OnResume binds to this list.
            crewlist.ItemClick += (sender, e) =>
            {
                vineGar.CrewSelected = e.Position;
                StartActivity(typeof(Addpax));
            };
            FindViewById<Button>(Resource.Id.addpax1).Click += delegate
            {
                // -1 marks that no listed crew row was chosen.
                vineGar.CrewSelected = -1;
                StartActivity(typeof(Addpax));
            };
            FindViewById<Button>(Resource.Id.validatebutton).Click += delegate { StartActivity(typeof(garwarning1)); };
            FindViewById<Button>(Resource.Id.reviewbutton).Click += delegate { StartActivity(typeof(manageGar)); };
            FindViewById<Button>(Resource.Id.logbookbutton).Click += delegate { StartActivity(typeof(logB)); };
            FindViewById<Button>(Resource.Id.wxbutton).Click += delegate { StartActivity(typeof(WXmainmenu)); };
            FindViewById<Button>(Resource.Id.airfG).Click += delegate
            {
                Intent gazetteer = new Intent(this, typeof(WeatherActivity));
                gazetteer.PutExtra("typechoice", 4);
                StartActivity(gazetteer);
            };
            FindViewById<Button>(Resource.Id.backup).Click += delegate { StartActivity(typeof(backup)); };
            FindViewById<Button>(Resource.Id.utilbutton).Click += delegate { StartActivity(typeof(pref2)); };
            FindViewById<Button>(Resource.Id.fpbutton).Click += delegate { StartActivity(typeof(FPentry)); };
            FindViewById<Button>(Resource.Id.helpdocs).Click += delegate { StartActivity(typeof(HelpActivity)); };
        }

        /// <summary>
        /// Reads the mail login saved by Settings, at the start and after a restore.
        /// </summary>
        public static void LoadLogin(Context c)
        {
            // Keys missing from myPrefs give empty strings, so this call never leaves the three
            // login fields null.
            var prefs = c.GetSharedPreferences("myPrefs", FileCreationMode.Private);
            vineGar.frommail = prefs.GetString("frommail", "");
            vineGar.mailuser = prefs.GetString("mailuser", "");
            vineGar.mailpword = prefs.GetString("mailpword", "");
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs after OnCreate and each time another screen closes over this one, so changes
            // made elsewhere, such as in Addpax, show here.
            vineGar.aircraftregTB.Text = vineGar.aircraftreg;
            vineGar.aircrafttypeTB.Text = vineGar.aircrafttype;
            vineGar.aircraftbaseTB.Text = vineGar.aircraftbase;
            vineGar.owneropnameTB.Text = vineGar.owneropname;
            vineGar.owneroptelTB.Text = vineGar.owneroptel;
            vineGar.aircraftfreecircCB.Checked = vineGar.aircraftfreecirc;
            depfield.Text = vineGar.depfield;
            destfield.Text = vineGar.destfield;
            // Dates show as dd/MM/yyyy and times as HH:mm; OnPause sends that text back as the
            // user left it.
            depdate.Text = vineGar.depdate.ToString("dd/MM/yyyy");
            deptime.Text = vineGar.deptime.ToString("HH:mm");
            // The ETE is arrival time minus departure time: departing 09:15 and arriving 11:05
            // shows 1:50.
            outete.Text = Ete(vineGar.desttime - vineGar.deptime);
            indepfield.Text = vineGar.indepfield;
            indestfield.Text = vineGar.indestfield;
            indepdate.Text = vineGar.indepdate.ToString("dd/MM/yyyy");
            indeptime.Text = vineGar.indeptime.ToString("HH:mm");
            inete.Text = Ete(vineGar.indesttime - vineGar.indeptime);
            // A new adapter on each resume keeps the list in step with crew added or removed while
            // another screen was open.
            crewlist.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, myCrew.getcrewlist());
        }

        /// <summary>
        /// The values go to vineGar in a fixed order, each date before its time and the time
        /// before its ETE, since each is applied to the one before. A value that cannot be read
        /// leaves the stored one as it was.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            // aircraftfreecirc is sent as the text of bool.ToString, "True" or "False".
            var fields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("aircraftreg", vineGar.aircraftregTB.Text),
                new KeyValuePair<string, string>("aircrafttype", vineGar.aircrafttypeTB.Text),
                new KeyValuePair<string, string>("aircraftbase", vineGar.aircraftbaseTB.Text),
                new KeyValuePair<string, string>("owneropname", vineGar.owneropnameTB.Text),
                new KeyValuePair<string, string>("owneroptel", vineGar.owneroptelTB.Text),
                new KeyValuePair<string, string>("aircraftfreecirc", vineGar.aircraftfreecircCB.Checked.ToString()),
                new KeyValuePair<string, string>("depfield", depfield.Text),
                new KeyValuePair<string, string>("destfield", destfield.Text),
                new KeyValuePair<string, string>("depdate", depdate.Text),
                new KeyValuePair<string, string>("deptime", deptime.Text),
                new KeyValuePair<string, string>("outete", outete.Text),
                new KeyValuePair<string, string>("indepfield", indepfield.Text),
                new KeyValuePair<string, string>("indestfield", indestfield.Text),
                new KeyValuePair<string, string>("indepdate", indepdate.Text),
                new KeyValuePair<string, string>("indeptime", indeptime.Text),
                new KeyValuePair<string, string>("inete", inete.Text),
            };
            // Each field is tried on its own, so an unreadable date or time skips only that field
            // and the later ones are still applied; any exception other than FormatException
            // leaves OnPause early.
            foreach (var f in fields)
            {
                try
                {
                    vineGar.replacefield(f.Key, f.Value);
                }
                catch (FormatException) { }
            }
            // The journey is written only after every field has been applied, so the saved file
            // holds this screen's latest values.
            vineGar.writemyxml(0);
        }

        /// <summary>
        /// Formats a duration as hours:minutes with the minutes always two digits. A negative span
        /// shows 0:00, and the hours count the whole span, so 1 h 50 min gives 1:50 and 26 h 5 min
        /// gives 26:05.
        /// </summary>
        static string Ete(TimeSpan t)
        {
            if (t < TimeSpan.Zero)
                t = TimeSpan.Zero;
            return (int)t.TotalHours + ":" + t.Minutes.ToString("D2");
        }
    }
}
