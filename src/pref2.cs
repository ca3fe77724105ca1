/*
 * Lets the user edit and store mail-account, aircraft, flight, survival-equipment and dinghy
 * settings in the private "myPrefs" shared preferences. OnCreate checks Wi-Fi and mobile
 * connectivity once, binds every widget, fills the text boxes and checkboxes from the preferences
 * and the mail boxes from vineGar, then wires three buttons. Save calls savemailprefs, copies the
 * mail boxes into vineGar, calls OGAuthenticate and closes with Result.Ok. Cancel closes with
 * Result.Canceled and saves nothing. The credit button needs connectivity seen at creation; it
 * re-authenticates and shows the tier and credit count read from vineGar. Load and save must use
 * the same preference keys.
 */
using System;
using System.Data;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Locations;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Database;
using Android.Util;
using Mono.Data.Sqlite;
using Object = Java.Lang.Object;
using Lanvevio.com.uk.fenrorio;

namespace Lanvevio
{
	[Activity (Label = "")]public class pref2 : Activity
	{
		InputMethodManager imm;
		/// <summary>
		/// Assigned the mailuser box itself in OnCreate, so any write to fromemail.Text replaces
		/// the text of mailuser, and the reverse.
		/// </summary>
		private EditText fromemail;
		private EditText mailuser;
		private EditText mob2;
		private EditText mailpword;
		private EditText areg;
		private EditText atype;
		private EditText abase;
		private EditText aowner;
		private EditText fltspeed;
		private EditText fltalt;
		private EditText flttype;
		private EditText aendure;
		private EditText awake;
		private EditText aequip;
		private EditText aowneroptel;
		private CheckBox uhf;
		private CheckBox vhf;
		private CheckBox elba;
		private CheckBox polar;
		private CheckBox desert;
		private CheckBox maritime;
		private CheckBox jungle;
		private CheckBox jlights;
		private CheckBox jflour;
		private CheckBox juhf;
		private CheckBox jvhf;
		private EditText dinghyno;
		private EditText dinghycap;
		private CheckBox cover;
		private EditText dinghycolour;
		private EditText acolour;
		private EditText apic;
		private ScrollView prefscroll;
		private Button credit;
		public string rtnstring2 = "";
		public decimal fontmultiplier = decimal.One;
		private ISharedPreferences myPrefs;
		public SqliteConnection sql_con;
		public string gorder1 = "";
		private string xxweb;
		private com.uk.fenrorio.jms csc;
		public string imeino = "";
		public string regdate = "";
		public int duration = 12;
		private int done3 = 0;
		public ProgressBar progressBar;
		/// <summary>
		/// Both flags are set only in OnCreate, so the credit button does not see connectivity that
		/// changes after the screen opens.
		/// </summary>
		private bool canwifi;
		private bool can3g;
		private string message2;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			var FontPath = Android.Graphics.Typeface.CreateFromAsset (Assets,"Roboto-Light.ttf");
	
			var m = new DisplayMetrics();
			WindowManager.DefaultDisplay.GetMetrics(m);
		    var ddd = m.Density;
			fontmultiplier = System.Convert.ToDecimal (1/System.Convert.ToInt16 (ddd));

			imm = (InputMethodManager)GetSystemService (InputMethodService);
			
			SetContentView (Resource.Layout.pref2);

			// Only an exact "Connected" sets a flag; "Connecting", "Disconnected" or a returned
			// exception message leave it false.
			if (GetNetStateDescription (false) == "Connected")
			{
				canwifi = true;
				message2 = "Wifi available ";
			}
			 // The mobile check has no else, so it runs after the Wi-Fi check. Wi-Fi alone gives
			 // "Wifi available ", both give the combined text, and mobile alone gives the third
			 // text.
			 if (GetNetStateDescription (true) == "Connected")
			{
				can3g = true;
				if (canwifi)
					message2 = "Wifi and mobile data available";
				else {
					message2 = "only mobile data available";
				}
			}
			this.mailuser = FindViewById<EditText> (Resource.Id.mailuser);
			mailuser.Text = vineGar.mailuser;
			this.mob2 = FindViewById<EditText> (Resource.Id.pmobile);
			this.mailpword = FindViewById<EditText> (Resource.Id.mailpword);
			mailpword.Text = vineGar.mailpword;
			// From here on fromemail and mailuser are one widget.
			this.fromemail = mailuser;
			this.areg = FindViewById<EditText> (Resource.Id.areg);
			this.atype = FindViewById<EditText> (Resource.Id.atype);
			this.abase = FindViewById<EditText> (Resource.Id.abase);
			this.aowner = FindViewById<EditText> (Resource.Id.aowner);
			this.prefscroll = FindViewById<ScrollView> (Resource.Id.prefscroll);
			this.aowneroptel = FindViewById<EditText> (Resource.Id.aowneroptel);

			this.credit = FindViewById<Button> (Resource.Id.credit);
			this.fltspeed = FindViewById<EditText>(Resource.Id.fltspeed);
			this.fltalt = FindViewById<EditText>(Resource.Id.fltalt);
			this.flttype = FindViewById<EditText>(Resource.Id.flttype);
			this.aendure = FindViewById<EditText>(Resource.Id.aendure);
			this.awake = FindViewById<EditText>(Resource.Id.awake);
			this.aequip = FindViewById<EditText>(Resource.Id.aequip);
			this.uhf = FindViewById<CheckBox>(Resource.Id.uhf);
			this.vhf = FindViewById<CheckBox>(Resource.Id.vhf);
			this.elba = FindViewById<CheckBox>(Resource.Id.elba);
			this.polar = FindViewById<CheckBox>(Resource.Id.polar);
			this.desert = FindViewById<CheckBox>(Resource.Id.desert);
			this.maritime = FindViewById<CheckBox>(Resource.Id.maritime);
			this.jungle = FindViewById<CheckBox>(Resource.Id.jungle);
			this.jlights = FindViewById<CheckBox>(Resource.Id.jlights);
			this.jflour = FindViewById<CheckBox>(Resource.Id.jflour);
			this.juhf = FindViewById<CheckBox>(Resource.Id.juhf);
			this.jvhf = FindViewById<CheckBox>(Resource.Id.jvhf);
			this.dinghyno = FindViewById<EditText>(Resource.Id.dinghyno);
			this.dinghycap = FindViewById<EditText>(Resource.Id.dinghycap);
			this.cover = FindViewById<CheckBox>(Resource.Id.dinghycover);
			this.dinghycolour = FindViewById<EditText>(Resource.Id.dinghycolour);
			this.acolour = FindViewById<EditText>(Resource.Id.acolour);
			this.apic = FindViewById<EditText>(Resource.Id.apic);

			progressBar = FindViewById<ProgressBar>(Resource.Id.ProgressBar1);

			mailuser.Text = vineGar.mailuser;

			mailpword.Text = vineGar.mailpword;
			// This replaces the mailuser text set just above, because both fields are the same
			// box.
			fromemail.Text = vineGar.frommail;
			progressBar.Visibility=ViewStates.Invisible;

			
			// The same file name and mode are used in savemailprefs, so loading and saving share
			// one store.
			myPrefs = GetSharedPreferences("myPrefs",FileCreationMode.Private );

			// The default is a single space, so a field that was never saved shows " ", and the
			// next save writes that space back.
			areg.Text = myPrefs.GetString("aircraftreg"," ");
			atype.Text = myPrefs.GetString("aircrafttype"," ");
			abase.Text = myPrefs.GetString("aircraftbase"," ");
			aowner.Text = myPrefs.GetString("owneropname"," ");
			aowneroptel.Text = myPrefs.GetString("owneroptel"," ");
			mob2.Text = myPrefs.GetString("mobile"," ");
			fltspeed.Text = myPrefs.GetString("fltspeed"," ");
			fltalt.Text = myPrefs.GetString("fltalt"," ");
			flttype.Text = myPrefs.GetString("flttype"," ");
			aendure.Text = myPrefs.GetString("aendure"," ");
			awake.Text = myPrefs.GetString("awake"," ");
			aequip.Text = myPrefs.GetString("aequip"," ");
			// This overwrites the value loaded under "owneroptel" into the same box. savemailprefs
			// writes that box under both keys, so the two keys match after any save.
			aowneroptel.Text = myPrefs.GetString("aowneroptel"," ");
			uhf.Checked = myPrefs.GetBoolean("uhf", false);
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
			dinghyno.Text = myPrefs.GetString("dinghyno"," ");
			dinghycap.Text = myPrefs.GetString("dinghycap"," ");
			cover.Checked = myPrefs.GetBoolean("cover", false);
			dinghycolour.Text = myPrefs.GetString("dinghycolour"," ");
			acolour.Text = myPrefs.GetString("acolour"," ");
			apic.Text = myPrefs.GetString("apic"," ");
			// Uses the scroll view's window token to keep the soft keyboard closed when the form
			// opens.
			imm.HideSoftInputFromWindow(prefscroll.ApplicationWindowToken, 0);
			// Sets the mail boxes again after the preferences load. Because fromemail is mailuser,
			// the shared box holds vineGar.frommail until the final reassignment at the end of
			// OnCreate.
			mailuser.Text = vineGar.mailuser;
			mailpword.Text = vineGar.mailpword;
			fromemail.Text = vineGar.frommail;
			//button small font


			var b6 = credit;
			b6.Typeface = FontPath;
			// Each button scales a base size of 22 by Activity1.myfontsize.
			b6.TextSize = 22 * Activity1.myfontsize;

			var b7 = FindViewById<Button>(Resource.Id.psave);
			b7.Typeface = FontPath;
			b7.TextSize = 22 * Activity1.myfontsize;

			// The order of steps is: persist all widgets (savemailprefs also calls Finish), set
			// the result, copy the box text into vineGar, then authenticate with the values just
			// copied.
			b7.Click += delegate {
				savemailprefs();
				SetResult (Result.Ok);	
				// frommail and mailuser both take the text of the single shared box.
				vineGar.frommail = ((TextView)mailuser).Text;
				vineGar.mailuser = ((TextView)mailuser).Text;
				vineGar.mailpword = ((TextView)mailpword).Text;
				vineGar.OGAuthenticate (vineGar.frommail, vineGar.mailpword);
				Finish ();
			};

			
			var b2 = FindViewById<Button>(Resource.Id.pcancel);
			b2.Typeface = FontPath;
			b2.TextSize = 22 * Activity1.myfontsize;

			// Cancel leaves both the preferences and vineGar untouched.
			b2.Click += delegate {
					SetResult(Result.Canceled);
					Finish();
			};


			
			//TOP UP button:
			int r = -1;//rtncode from authenticating
			  // The handler runs only if Wi-Fi or mobile data was connected when the screen was
			  // created; otherwise it shows a message and does nothing else.
			  credit.Click +=  delegate {
				if(canwifi || can3g){
					r = vineGar.OGAuthenticate (vineGar.frommail,vineGar.mailpword );	
					var builder = new AlertDialog.Builder(this);
					string x = "";
					// These three ifs are not exclusive, and a later match overwrites an earlier
					// one. For 0 or less the result is "non subscriber ". For 1, the first test
					// sets "non subscriber " and the second replaces it with the non-premium text.
					// For 3, only the last test applies and gives premium.
					if (vineGar.OGauthenticated2 <= 1)
						x = "non subscriber ";
					if (vineGar.OGauthenticated2 == 1)
						x = "subscriber(non premium)  ";
					if (vineGar.OGauthenticated2 > 1)
						x = "subscriber-  premium  ";
	          		builder.SetMessage( "Checked your membership of sitemembers.example\n"+
							x + "\nYou have " +
	          			((vineGar.OGauthenticated3).ToString())+ " credits" );
					// "Top up" only shows a message that points to another site; this screen makes
					// no purchase.
					builder.SetPositiveButton( "Top up",(e,i) =>	                 
		                                  {
			            MessageBox.Show(this,"For security reasons \nplease go to the secure site \n https://www.sitemembers.example to top up or subscribe");			
			                                  	builder.Dispose();
		                                  }                                    
		                                 );
					builder.SetNegativeButton( "Cancel",(l,n) =>	
		                                	{                                 	
				                                 	builder.Dispose();
				                                 }
			                                  );      
					builder.Show(); 
				}else{
					MessageBox.Show(this,"No connectivity rightnow, try later");
				}
			};		
			// This is the last write to the shared box, so the form finally shows
			// vineGar.mailuser, not frommail.
			mailuser.Text = vineGar.mailuser;
			
			mailpword.Text = vineGar.mailpword;
		}

		/// <summary>
		/// Writes every widget through one editor and stores it with Commit. Most text is stored in
		/// upper case, but the telephone fields, password, altitude, endurance and mobile number
		/// keep the case as typed. It also stores the OGlocairver and OGactypesver values from
		/// vineGar. If an exception is thrown before Commit, the edits are not stored and a short
		/// toast shows the message.
		/// </summary>
		private void savemailprefs()
		{

			try{
			ISharedPreferences aPrefs = GetSharedPreferences("myPrefs",FileCreationMode.Private);
			ISharedPreferencesEditor aEdit = aPrefs.Edit();

            // The "frommail" and "mailuser" keys receive the same upper-cased text, while vineGar
            // receives the text in its typed case.
            aEdit.PutString("frommail",fromemail.Text.ToUpper());
			vineGar.frommail = fromemail.Text;
			aEdit.PutString("mailuser",mailuser.Text.ToUpper());
			vineGar.mailuser = mailuser.Text;
			aEdit.PutString("mailpword",mailpword.Text);	
			vineGar.mailpword = mailpword.Text;
			//it's important these are UPPER case with no changes at the saved extrance
			aEdit.PutString("aircraftreg",areg.Text.ToUpper());
			aEdit.PutString("aircrafttype",atype.Text.ToUpper());
			aEdit.PutString("aircraftbase",abase.Text.ToUpper());
			aEdit.PutString("owneropname",aowner.Text.ToUpper());
			aEdit.PutString("owneroptel",aowneroptel.Text);
			aEdit.PutString("fltspeed",fltspeed.Text.ToUpper());
			aEdit.PutString("fltalt",fltalt.Text);
			aEdit.PutString("flttype",flttype.Text.ToUpper());
			aEdit.PutString("aendure",aendure.Text);
			aEdit.PutString("awake",awake.Text.ToUpper());
			aEdit.PutString("aequip",aequip.Text.ToUpper());
			aEdit.PutString("aowneroptel",aowneroptel.Text);
			aEdit.PutString("mobile",mob2.Text);
			aEdit.PutBoolean ("uhf",uhf.Checked );
			aEdit.PutBoolean ("vhf",vhf.Checked );
			aEdit.PutBoolean ("elba",elba.Checked );
			aEdit.PutBoolean ("polar",polar.Checked );
			aEdit.PutBoolean ("desert",desert.Checked );
			aEdit.PutBoolean ("maritime",maritime.Checked );
			aEdit.PutBoolean ("jungle",jungle.Checked );
			aEdit.PutBoolean ("jlights",jlights.Checked );
			aEdit.PutBoolean ("jflour",jflour.Checked );
			aEdit.PutBoolean ("juhf",juhf.Checked );
			aEdit.PutBoolean ("jvhf",jvhf.Checked );
			aEdit.PutString("dinghyno",dinghyno.Text.ToUpper());
			aEdit.PutString("dinghycap",dinghycap.Text.ToUpper());
			aEdit.PutBoolean ("cover",cover.Checked );
			aEdit.PutString("dinghycolour",dinghycolour.Text.ToUpper());
			aEdit.PutString("acolour",acolour.Text.ToUpper());
			aEdit.PutString("apic",apic.Text.ToUpper());
			//add the globals
			aEdit.PutString("locairver",vineGar.OGlocairver);
			aEdit.PutString("actypesver",vineGar.OGactypesver);
			aEdit.Commit();
			}
			catch(Exception e2){
				Toast.MakeText(this,"failed to save config prefs \n"+e2.Message,ToastLength.Short).Show();
			}
			// Runs after either success or failure, so the screen closes in both cases. The save
			// handler's remaining steps still run after this returns.
			Finish();
		}

		/// <summary>
		/// Passing true queries the Mobile network and false queries Wi-Fi. IsConnected gives
		/// "Connected", IsConnectedOrConnecting gives "Connecting", and any other state or a null
		/// network gives "Disconnected". An exception returns its message instead of propagating,
		/// which callers treat as not connected.
		/// </summary>
		private string GetNetStateDescription(bool mobile)
		{
			try
			{
				// "connectivity" is the Android system-service name for ConnectivityManager.
				var connectivityManager = (Android.Net.ConnectivityManager)this.GetSystemService("connectivity");
				NetworkInfo activeConnection = (mobile) ? connectivityManager.GetNetworkInfo(Android.Net.ConnectivityType.Mobile) : connectivityManager.GetNetworkInfo(Android.Net.ConnectivityType.Wifi);

				if ((null != activeConnection) && (activeConnection.IsConnected))
				{
					return "Connected";
				}
				if ((null != activeConnection) && (activeConnection.IsConnectedOrConnecting))
				{
					return "Connecting";
				}
				return "Disconnected";
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}
	}
}
