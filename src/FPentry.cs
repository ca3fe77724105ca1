/*
 * Builds a portrait flight-plan entry form from the fpEntry layout and prefills its aircraft,
 * flight and survival-equipment fields from the private "myPrefs" preferences. Everything happens
 * in OnCreate in a fixed order: the layout is loaded, then each control is looked up, then values
 * are copied into those controls, and then button handlers and the departure autocomplete are
 * attached. The finalise button only shows a notice, and cancel closes the screen without reading
 * any field.
 */
using System.Linq;
using System.Text;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System.Data;
using Mono.Data.Sqlite;
using System.Data.SqlClient;
using Android.Content;
using Android.Provider;

namespace Lanvevio
{
    /// <summary>
    /// The empty Label leaves the activity without title text.
    /// </summary>
    [Activity(Label = "")]
    public class FPentry : Activity
    {
        /// <summary>
        /// Soft-keyboard service handle, fetched once in OnCreate.
        /// </summary>
        private InputMethodManager imm;
        
        Button fpcancel;
        Button fpsave;  //fpsave is used for the finalise button - currently only shows a prototype notice

        EditText areg, fltrules, flttype, atype, awake, aequip;
        /// <summary>
        /// Airfield fields that can suggest entries while the user types, once they are given an
        /// adapter.
        /// </summary>
        AutoCompleteTextView fpdepfield, fpdestfield, fpaltdest1, fpaltdest2;
        EditText fpdeptime,fpete;
        EditText fltspeed, fltalt ;
        EditText route, fpother, aendure, pob;

        /// <summary>
        /// Each checkbox is restored from a boolean preference whose key matches the field name,
        /// for example "uhf" or "jvhf".
        /// </summary>
        CheckBox uhf,vhf,elba,polar,desert,maritime,jungle,jlights,jflour,juhf,jvhf;


        EditText dinghyno, dinghycap ;
        CheckBox cover;
        EditText dinghycolour ;
        EditText acolour, apic;

        public SqliteConnection sql_con;

        /// <summary>
        /// Opened in OnCreate and only read in this class, to seed field defaults.
        /// </summary>
        ISharedPreferences myPrefs;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Locks the form to portrait, so rotating the device does not switch it to a landscape
            // layout.
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

            imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);

            // The layout must be set before the FindViewById calls below, because those lookups
            // search this content view and would otherwise find no controls.
            SetContentView(Resource.Layout.fpEntry);

            fpcancel = FindViewById<Button>(Resource.Id.fpcancel);
            fpsave = FindViewById<Button>(Resource.Id.fpsave);

            // get all the controls on the layout
            areg = FindViewById<EditText>(Resource.Id.fpareg);
            fltrules = FindViewById<EditText>(Resource.Id.fpfltrules);
            flttype = FindViewById<EditText>(Resource.Id.fpflttype);
            atype = FindViewById<EditText>(Resource.Id.fpatype);
            awake = FindViewById<EditText>(Resource.Id.fpawake);
            aequip = FindViewById<EditText>(Resource.Id.fpaequip);

            fpdepfield = FindViewById<AutoCompleteTextView>(Resource.Id.fpdepfield);
            fpdeptime = FindViewById<EditText>(Resource.Id.fpdeptime);
            fltspeed = FindViewById<EditText>(Resource.Id.fpfltspeed);
            fltalt = FindViewById<EditText>(Resource.Id.fpfltalt);
            route = FindViewById<EditText>(Resource.Id.fproute);
            fpdestfield = FindViewById<AutoCompleteTextView>(Resource.Id.fpdestfield);
            fpaltdest1 = FindViewById<AutoCompleteTextView>(Resource.Id.fpaltdest1);
            fpaltdest2 = FindViewById<AutoCompleteTextView>(Resource.Id.fpaltdest2);
            fpete = FindViewById<EditText>(Resource.Id.fpfltete);
            fpother = FindViewById<EditText>(Resource.Id.fpfltother);
            aendure = FindViewById<EditText>(Resource.Id.fpaendure);

            uhf = FindViewById<CheckBox>(Resource.Id.fpuhf);
            vhf = FindViewById<CheckBox>(Resource.Id.fpvhf);
            elba = FindViewById<CheckBox>(Resource.Id.fpelba);
            polar = FindViewById<CheckBox>(Resource.Id.fppolar);
            desert = FindViewById<CheckBox>(Resource.Id.fpdesert);
            maritime = FindViewById<CheckBox>(Resource.Id.fpmaritime);
            jungle = FindViewById<CheckBox>(Resource.Id.fpjungle);
            jlights = FindViewById<CheckBox>(Resource.Id.fpjlights);
            jflour = FindViewById<CheckBox>(Resource.Id.fpjflour);
            juhf = FindViewById<CheckBox>(Resource.Id.fpjuhf);
            jvhf = FindViewById<CheckBox>(Resource.Id.fpjvhf);
            dinghyno = FindViewById<EditText>(Resource.Id.fpdinghyno);
            dinghycap = FindViewById<EditText>(Resource.Id.fpdcapacity);
            cover = FindViewById<CheckBox>(Resource.Id.fpdcover);
            dinghycolour = FindViewById<EditText>(Resource.Id.fpdcolour);
            acolour = FindViewById<EditText>(Resource.Id.fpacolour);
            apic = FindViewById<EditText>(Resource.Id.fppic);

            pob = FindViewById<EditText>(Resource.Id.fppob);

            //get SharedPreferences
            myPrefs = GetSharedPreferences("myPrefs", FileCreationMode.Private);

            // set the values read from SharedPreferences
            areg.Text = myPrefs.GetString("aircraftreg", " ");
            // A missing key yields a single space rather than an empty string, so a field never
            // saved, such as "aircrafttype", shows " " and any later check for emptiness must trim
            // first.
            atype.Text = myPrefs.GetString("aircrafttype", " ");
            fltspeed.Text = myPrefs.GetString("fltspeed", " ");
            fltalt.Text = myPrefs.GetString("fltalt", " ");
            flttype.Text = myPrefs.GetString("flttype", " ");
            aendure.Text = myPrefs.GetString("aendure", " ");
            awake.Text = myPrefs.GetString("awake", " ");
            aequip.Text = myPrefs.GetString("aequip", " ");
            // A missing boolean key defaults to false, so equipment with no saved setting starts
            // unchecked.
            uhf.Checked = myPrefs.GetBoolean("uhf",false);
            vhf.Checked = myPrefs.GetBoolean("vhf", false);
            elba.Checked = myPrefs.GetBoolean("elba", false);
            polar.Checked = myPrefs.GetBoolean("polar", false);
            desert.Checked = myPrefs.GetBoolean("desert", false);
            maritime.Checked = myPrefs.GetBoolean("maritime", false);
            jungle.Checked = myPrefs.GetBoolean("jungle", false);
            jlights.Checked = myPrefs.GetBoolean("jlights", false);
            jflour.Checked = myPrefs.GetBoolean("jflour", false);
            juhf.Checked = myPrefs.GetBoolean("juhf", false);
            jvhf.Checked = myPrefs.GetBoolean("jvhf", false);
            dinghyno.Text = myPrefs.GetString("dinghyno", " ");
            dinghycap.Text = myPrefs.GetString("dinghycap", " ");
            cover.Checked = myPrefs.GetBoolean("cover", false);
            dinghycolour.Text = myPrefs.GetString("dinghycolour", " ");
            acolour.Text = myPrefs.GetString("acolour", " ");
            apic.Text = myPrefs.GetString("apic", " ");

            // get Airport details for Auto completion (all with type airfield)
            ArrayAdapter airadapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, vineGar.convertALLairfs().ToArray());

            // Handle Finalise Button event
            fpsave.Click += delegate
                {
                    // Runs on every tap, and no field values are read or stored here.
                    MessageBox.Show(this, "  This is prototype facility - currently under development");
                };

            // Only the departure field gets the adapter in this method. Each suggestion row uses
            // the platform's single-line list item, showing the string form of one item from the
            // airfield list built above, so the destination and alternate fields offer no
            // suggestions from this code.
            fpdepfield.Adapter = airadapter;// set the Auto Complete adapters
           

            // Handle Cancel Button event (simply return to home page)
            fpcancel.Click += delegate
            {
                
                // Ends this activity, and what was typed into the form is dropped because nothing
                // is saved first.
                Finish();
            };
        }

    }
}
