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
			// Integer division: 1 / (short)Density is computed in int before converting, so a
			// density of 1 gives 1, and any density of 2 or more gives 0. Convert.ToInt16 rounds,
			// so a density of 1.5 becomes 2 and the result is 0.
			fontmultiplier = System.Convert.ToDecimal (1/System.Convert.ToInt16 (ddd));

			imm = (InputMethodManager)GetSystemService (InputMethodService);
			
			SetContentView (Resource.Layout.pref2);

			// Wifi and mobile data are probed separately. Both flags start false, so a probe that
			// throws (it returns the exception text, not "Connected") counts as no connection.
			if (GetNetStateDescription (false) == "Connected")
			{
				canwifi = true;
				message2 = "Wifi available ";
			}
			 // This runs after the wifi check on purpose: message2 depends on canwifi already
			 // being set when both networks are up.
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
			((TextView)mailuser).Text = vineGar.mailuser;
			this.mob2 = FindViewById<EditText> (Resource.Id.pmobile);
			this.mailpword = FindViewById<EditText> (Resource.Id.mailpword);
			((TextView)mailpword).Text = vineGar.mailpword;
			// fromemail is the same widget as mailuser, not a second field. Any text written to
			// fromemail overwrites what is shown for mailuser, and savemailprefs stores the same
			// text under both "frommail" and "mailuser".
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

			((TextView)mailuser).Text = vineGar.mailuser;

			((TextView)mailpword).Text = vineGar.mailpword;
			((TextView)fromemail).Text = vineGar.frommail;
			progressBar.Visibility=ViewStates.Invisible;

			
			// The key names below must match those written in savemailprefs. A missing string key
			// yields a single space, not an empty string, so a never-saved field shows " ".
			myPrefs = GetSharedPreferences("myPrefs",FileCreationMode.Private );

			((TextView)areg).Text = myPrefs.GetString("aircraftreg"," ");
			((TextView)atype).Text = myPrefs.GetString("aircrafttype"," ");
			((TextView)abase).Text = myPrefs.GetString("aircraftbase"," ");
			((TextView)aowner).Text = myPrefs.GetString("owneropname"," ");
			((TextView)aowneroptel).Text = myPrefs.GetString("owneroptel"," ");
			((TextView)mob2).Text = myPrefs.GetString("mobile"," ");
			((TextView)fltspeed).Text = myPrefs.GetString("fltspeed"," ");
			((TextView)fltalt).Text = myPrefs.GetString("fltalt"," ");
			((TextView)flttype).Text = myPrefs.GetString("flttype"," ");
			((TextView)aendure).Text = myPrefs.GetString("aendure"," ");
			((TextView)awake).Text = myPrefs.GetString("awake"," ");
			((TextView)aequip).Text = myPrefs.GetString("aequip"," ");
			((TextView)aowneroptel).Text = myPrefs.GetString("aowneroptel"," ");
			((CompoundButton)uhf).Checked = myPrefs.GetBoolean("uhf", false);
			((CompoundButton)vhf).Checked = myPrefs.GetBoolean("vhf", false);
			((CompoundButton)elba).Checked = myPrefs.GetBoolean("elba", false);
			((CompoundButton)polar).Checked = myPrefs.GetBoolean("polar", false);
			((CompoundButton)desert).Checked = myPrefs.GetBoolean("desert", false);
			((CompoundButton)maritime).Checked = myPrefs.GetBoolean("maritime", false);
			((CompoundButton)jungle).Checked = myPrefs.GetBoolean("jungle", false);
			((CompoundButton)jlights).Checked = myPrefs.GetBoolean("jlights", false);
			((CompoundButton)jflour).Checked = myPrefs.GetBoolean("jflour", false);
			((CompoundButton)juhf).Checked = myPrefs.GetBoolean("juhf", false);
			((CompoundButton)jvhf).Checked = myPrefs.GetBoolean("jvhf", false);
			((TextView)dinghyno).Text = myPrefs.GetString("dinghyno"," ");
			((TextView)dinghycap).Text = myPrefs.GetString("dinghycap"," ");
			((CompoundButton)cover).Checked = myPrefs.GetBoolean("cover", false);
			((TextView)dinghycolour).Text = myPrefs.GetString("dinghycolour"," ");
			((TextView)acolour).Text = myPrefs.GetString("acolour"," ");
			((TextView)apic).Text = myPrefs.GetString("apic"," ");
			// Re-applying the vineGar values after the preference loads leaves the mail fields
			// showing the in-memory globals, not stored preferences. fromemail is assigned last,
			// so frommail is what finally appears in the shared mailuser box.
			imm.HideSoftInputFromWindow(prefscroll.ApplicationWindowToken, 0);
			((TextView)mailuser).Text = vineGar.mailuser;
			((TextView)mailpword).Text = vineGar.mailpword;
			((TextView)fromemail).Text = vineGar.frommail;
			//button small font


			var b6 = credit;
			b6.Typeface = FontPath;
			b6.TextSize = 22 * Activity1.myfontsize;

			var b7 = FindViewById<Button>(Resource.Id.psave);
			b7.Typeface = FontPath;
			b7.TextSize = 22 * Activity1.myfontsize;

			// savemailprefs already calls Finish and copies the mail fields into vineGar. The
			// lines after it still run in this handler, repeating those copies and
			// re-authenticating before the second Finish.
			b7.Click += delegate {
				savemailprefs();
				SetResult (Result.Ok);	
				vineGar.frommail = ((TextView)mailuser).Text;
				vineGar.mailuser = ((TextView)mailuser).Text;
				vineGar.mailpword = ((TextView)mailpword).Text;
				vineGar.OGAuthenticate (vineGar.frommail, vineGar.mailpword);
				Finish ();
			};

			
			var b2 = FindViewById<Button>(Resource.Id.pcancel);
			b2.Typeface = FontPath;
			b2.TextSize = 22 * Activity1.myfontsize;

			b2.Click += delegate {
					SetResult(Result.Canceled);
					Finish();
			};


			
			//TOP UP button:
			int r = -1;//rtncode from authenticating
			  credit.Click +=  delegate {
				if(canwifi || can3g){
					// OGAuthenticate runs synchronously on the UI thread here. The dialog text
					// comes from vineGar.OGauthenticated2 and OGauthenticated3 after the call, not
					// from the returned code r.
					r = vineGar.OGAuthenticate (vineGar.frommail,vineGar.mailpword );	
					var builder = new AlertDialog.Builder(this);
					string x = "";
					// The three tests run in order so later ones override earlier ones: values of
					// 0 or less give "non subscriber", exactly 1 gives "subscriber(non premium)",
					// and 2 or more give "premium".
					if (vineGar.OGauthenticated2 <= 1)
						x = "non subscriber ";
					if (vineGar.OGauthenticated2 == 1)
						x = "subscriber(non premium)  ";
					if (vineGar.OGauthenticated2 > 1)
						x = "subscriber-  premium  ";
	          		builder.SetMessage( "Checked your membership of sitemembers.example\n"+
							x + "\nYou have " +
	          			((vineGar.OGauthenticated3).ToString())+ " credits" );
					builder.SetPositiveButton( "Top up",(e,i) =>	                 
		                                  {
			            // No purchase happens in the app. The button only tells the user to go to
			            // the secure site.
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
			((TextView)mailuser).Text = vineGar.mailuser;
			
			((TextView)mailpword).Text = vineGar.mailpword;
		}

		/// <summary>
		/// Writes every field on this screen to "myPrefs" in one Commit and copies the mail login
		/// into vineGar. If anything throws, nothing is committed and a toast shows the error. The
		/// activity finishes either way.
		/// </summary>
		private void savemailprefs()
		{

			try{
			ISharedPreferences aPrefs = GetSharedPreferences("myPrefs",FileCreationMode.Private);
			ISharedPreferencesEditor aEdit = aPrefs.Edit();

            // Stored values are upper-cased, but vineGar gets the text as typed. The in-memory
            // mail user can therefore differ in case from the saved one until the next load.
            aEdit.PutString("frommail",((TextView)fromemail).Text.ToUpper());
			vineGar.frommail = ((TextView)fromemail).Text;
			aEdit.PutString("mailuser",((TextView)mailuser).Text.ToUpper());
			vineGar.mailuser = ((TextView)mailuser).Text;
			// The password keeps its case, since upper-casing would change the credential.
			aEdit.PutString("mailpword",((TextView)mailpword).Text);	
			vineGar.mailpword = ((TextView)mailpword).Text;
			//it's important these are UPPER case with no changes at the saved extrance
			aEdit.PutString("aircraftreg",((TextView)areg).Text.ToUpper());
			aEdit.PutString("aircrafttype",((TextView)atype).Text.ToUpper());
			aEdit.PutString("aircraftbase",((TextView)abase).Text.ToUpper());
			aEdit.PutString("owneropname",((TextView)aowner).Text.ToUpper());
			// "owneroptel" and "aowneroptel" both come from the same widget, so both keys always
			// hold the same value.
			aEdit.PutString("owneroptel",((TextView)aowneroptel).Text);
			aEdit.PutString("fltspeed",((TextView)fltspeed).Text.ToUpper());
			// Altitude, endurance, phone numbers and the password are saved without ToUpper. Every
			// other text field is upper-cased.
			aEdit.PutString("fltalt",((TextView)fltalt).Text);
			aEdit.PutString("flttype",((TextView)flttype).Text.ToUpper());
			aEdit.PutString("aendure",((TextView)aendure).Text);
			aEdit.PutString("awake",((TextView)awake).Text.ToUpper());
			aEdit.PutString("aequip",((TextView)aequip).Text.ToUpper());
			aEdit.PutString("aowneroptel",((TextView)aowneroptel).Text);
			aEdit.PutString("mobile",((TextView)mob2).Text);
			aEdit.PutBoolean ("uhf",((CheckBox)uhf).Checked );
			aEdit.PutBoolean ("vhf",((CheckBox)vhf).Checked );
			aEdit.PutBoolean ("elba",((CheckBox)elba).Checked );
			aEdit.PutBoolean ("polar",((CheckBox)polar).Checked );
			aEdit.PutBoolean ("desert",((CheckBox)desert).Checked );
			aEdit.PutBoolean ("maritime",((CheckBox)maritime).Checked );
			aEdit.PutBoolean ("jungle",((CheckBox)jungle).Checked );
			aEdit.PutBoolean ("jlights",((CheckBox)jlights).Checked );
			aEdit.PutBoolean ("jflour",((CheckBox)jflour).Checked );
			aEdit.PutBoolean ("juhf",((CheckBox)juhf).Checked );
			aEdit.PutBoolean ("jvhf",((CheckBox)jvhf).Checked );
			aEdit.PutString("dinghyno",((TextView)dinghyno).Text.ToUpper());
			aEdit.PutString("dinghycap",((TextView)dinghycap).Text.ToUpper());
			aEdit.PutBoolean ("cover",((CheckBox)cover).Checked );
			aEdit.PutString("dinghycolour",((TextView)dinghycolour).Text.ToUpper());
			aEdit.PutString("acolour",((TextView)acolour).Text.ToUpper());
			aEdit.PutString("apic",((TextView)apic).Text.ToUpper());
			//add the globals
			aEdit.PutString("locairver",vineGar.OGlocairver);
			aEdit.PutString("actypesver",vineGar.OGactypesver);
			// Commit writes synchronously, so the values are on disk before Finish runs and
			// returns to the caller.
			aEdit.Commit();
			}
			catch(Exception e2){
				Toast.MakeText(this,"failed to save config prefs \n"+e2.Message,ToastLength.Short).Show();
			}
			Finish();
		}

		/// <summary>
		/// Returns "Connected", "Connecting" or "Disconnected" for the wifi network, or the mobile
		/// network when mobile is true. A null NetworkInfo counts as "Disconnected". On an
		/// exception it returns the exception message, which callers never treat as connected.
		/// </summary>
		private string GetNetStateDescription(bool mobile)
		{
			try
			{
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
