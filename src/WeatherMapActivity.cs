/*
 * Holds four types: a help screen that shows a bundled HTML page, a weather map screen, a gesture
 * listener that zooms and pans that screen's image, and a WebClient with a timeout. The map screen
 * checks Wi-Fi and mobile data, fills a spinner from WXclass5.epochs, and starts on a sample image
 * from the assets. Each spinner change, level button or epoch button sets ds and WXclass5.altsel
 * and queues GetWind on the thread pool. GetWind loads a cached PNG or calls WXclass5.getwindmap,
 * then posts the result to the UI thread. The screen and the gesture listener share the Matrix mm,
 * the static multiplier and the static WXclass5.windmap, so a change made in one is seen by the
 * other.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.IO;
using System.Net;
using System.Threading;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.Res;

using Message = Android.OS.Message;
using System.Net.Http;

namespace Lanvevio {
	/// <summary>
	/// Portrait-only screen that shows the help page from the assets in a WebView; its button only
	/// finishes the activity.
	/// </summary>
	[Activity (Label = "")]			
	public class HelpActivity : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
			SetContentView (Resource.Layout.help);

			var webview = FindViewById<WebView>(Resource.Id.webViewhelp);
			var b3 = FindViewById<Button>(Resource.Id.btnQuit);
			b3.Typeface = Typeface.CreateFromAsset (Assets, "Roboto-Light.ttf");
			// The base size of 18 is scaled by Activity1.myfontsize, so a factor of 1.2 gives
			// 21.6.
			b3.TextSize = (float)(18) * Activity1.myfontsize;
			b3.Text = "Go back";

			b3.Click += delegate {
				Finish();
			};

			webview.LoadUrl("file:///android_asset/garhelpmob.htm");
				}
	}



	/// <summary>
	/// Portrait map viewer; typechoice from the starting Intent picks convective maps (1) or
	/// cloud/wind maps (0, or -1 when the extra is absent).
	/// </summary>
	[Activity (Label = "wx4",  MainLauncher = false, Icon = "@drawable/icon")]			
	public  class WeatherMapActivity : Activity
	{
		/// <summary>
		/// Label shown in t1 while a fetch runs; OnCreate sets it to "WiFi....", "3g connect" or
		/// "no connect", so "loading" is seen only before that.
		/// </summary>
		private string conntype = "loading";
		/// <summary>
		/// The same instance is handed to GestureListener, so pans and zooms made there change the
		/// matrix that GetWind reapplies when a new map arrives.
		/// </summary>
		private Matrix mm;
		private int typechoice;
		private Stream bitmap;
		private ImageView i1;
		private TextView t1,t2;
		/// <summary>
		/// Static zoom factor that OnLongPress reads and then cycles; OnCreate sets it to 1.3 each
		/// time the screen opens.
		/// </summary>
		public static float multiplier = 1.4f;

		private bool can3g;
		private bool canwifi;
		/// <summary>
		/// Counts ItemSelected events: while it is zero the handler only increments it, so the
		/// event that follows a reset does not queue a second fetch.
		/// </summary>
		private int count;
		/// <summary>
		/// Short-lived holder for a bitmap decoded from the cache; it is cleared before each fetch
		/// and again after the bitmap moves into WXclass5.windmap.
		/// </summary>
		public static Bitmap CurrentWindBitmap;

		private GestureDetector gestureScanner;
		private ProgressBar pb;

		protected override void OnCreate (Bundle bundle) {
			base.OnCreate (bundle);

			int ids=0;
			string ds = "";


			bool isconvective = false;
			SetContentView(Resource.Layout.wx4);

			RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
			i1  = FindViewById<ImageView>(Resource.Id.imgV2); 

			typechoice = Intent.GetIntExtra("typechoice", -1);
			if (typechoice == 0) {isconvective = false;}
			if (typechoice == 1) {isconvective = true;}


			mm = new Matrix();
			var bMvup = FindViewById<Button>(Resource.Id.btnMvup);
			var bMvdown = FindViewById<Button>(Resource.Id.btnMvdown);
			var bxsec = FindViewById<Button>(Resource.Id.btnxsec);
			t2 = FindViewById<TextView>(Resource.Id.tv2);
			if (isconvective) {
				bxsec.Visibility = ViewStates.Invisible; //invisible 
				t2.Text = "Convective @ alt(press&hold cycle thro Zoom levels";
			} else {
				bxsec.Visibility = ViewStates.Visible; //allow xsec.
				t2.Text = "Clouds/wind @ alt(press&hold cycle thro Zoom levels";
			}

			var b1 = FindViewById<Button>(Resource.Id.btnDown);
			var b2 = FindViewById<Button>(Resource.Id.btnUp);
			var b3 = FindViewById<Button>(Resource.Id.btnQuit2);

			// Starting level for every visit; the level buttons cycle through 908, 843, 766, 696,
			// 634 and 571.
			WXclass5.altsel = 908;
			//zap stale files if 1st time (and pnglist null)
			if (WXclass5.pnglist == null) {
		        WXclass5.pnglist = WXclass5.getlistpngs(this);
		        WXclass5.cleanpnglist();
			}

			// A sample map from the assets is shown until a real one is fetched, so the gesture
			// handlers have a non-null WXclass5.windmap from the start.
			if (isconvective) {
				bitmap = Assets.Open("Convectivesample.png");
			} else {
				bitmap = Assets.Open("Cloudtopsample.png");
			}
			BitmapFactory.Options op = new BitmapFactory.Options();
			op.InSampleSize =1;

			WXclass5.windmap = BitmapFactory.DecodeStream(bitmap, null, op);
	        // For a 400×300 sample, r1 is 0,0,400,300 and r2 is 0,0,1200,900, so ScaleToFit.Start
	        // gives a 3× scale anchored at the top-left corner.
	        float w=Convert.ToSingle(WXclass5.windmap.Width *3 );
	        float h=Convert.ToSingle(WXclass5.windmap.Height *3);
	        RectF r2 = new RectF(0, 0,w, h); 
	        RectF r1 = new RectF(0,0, (float)WXclass5.windmap.Width, (float)WXclass5.windmap.Height);

		     mm.SetRectToRect(r1, r2, Matrix.ScaleToFit.Start); 

		    i1.SetImageBitmap(WXclass5.windmap); 
		    i1.ImageMatrix.Set(mm); 
		    i1.RefreshDrawableState(); 


		bxsec.Click += delegate {

				StartActivity (typeof(xsection));
		};
		b3.Click += delegate {
				Finish();
			};


			t1 = FindViewById<TextView>(Resource.Id.tv1);
			pb = FindViewById<ProgressBar>(Resource.Id.progressBar1);
		    i1.SetBackgroundColor(Color.WhiteSmoke);
		    i1.SetMinimumWidth(WindowManager.DefaultDisplay.Width);
		    i1.SetMinimumHeight(WindowManager.DefaultDisplay.Height);

			Spinner sp1 = FindViewById<Spinner>(Resource.Id.spinner1);
			ArrayAdapter<string> Adapter1 = new ArrayAdapter<string>
				(this, Resource.Layout.spin1);

			canwifi=false;
			can3g=false;
			string _str = "no wifi or mobile";
			// Wi-Fi is checked first, so when both networks are up conntype stays "WiFi....". Any
			// other return value, including an exception message, counts as unavailable.
			if (GetNetStateDescription(false)=="Connected"){canwifi = true;_str = "Wifi available ";conntype="WiFi....";}
			if (GetNetStateDescription(true)=="Connected"){
				can3g = true;
				if (canwifi) {
					_str = "Wifi and mobile data available";
				}else {
					_str = "only mobile data available";
				}
				if (!canwifi){conntype = "3g connect";}
			}

			// With no network the alert's OK button closes the screen and the spinner gets no
			// items, so ids stays -1.
			if (_str=="no wifi or mobile")
			{
				conntype = "no connect";
				Android.App.AlertDialog.Builder alert = new  
					Android.App.AlertDialog.Builder(this);  
				alert.SetMessage("no wifi or mobile data \n" +
					" cannot do weather  \n" +
					" check connections or data roaming settings");
					alert.SetPositiveButton("OK", (a, v) => { Finish (); });
					alert.Show();
			}
			else { //get combined epochs list
				//message EPOCH: 2014-02-19T09:00:00+0000
				WXclass5.getepochsstatic();
				string str1="";
				foreach(string x in WXclass5.epochs ){
					// Characters 8–9 give the day, 5–6 the month and 11–12 the hour of each
					// ISO-style epoch, so each spinner item reads as "dd/MM HHh".
					str1= x.Substring(8,2)+ "/"+
					x.Substring(5,2)+" "+x.Substring(11,2)+"h";

					Adapter1.Add(str1);
				}
			}

			//begin gesture scan bits
			Matrix scalemat = new Matrix();
			float w1 = Convert.ToSingle(1.5);
			float h1 = Convert.ToSingle(1.5);
			// SetScale replaces the earlier 3× mapping in mm with a plain 1.5× scale, and GetWind
			// applies this to the view when a map arrives.
			mm.SetScale(w1,h1);
			float scaleheight=Convert.ToSingle(1.2);
			float scaleWidth=Convert.ToSingle(1.2);
		i1.SetScaleType(ImageView.ScaleType.Matrix);
			//spinner stuff below
			ids = sp1.SelectedItemPosition;
			// This reads WXclass5.epochs even on the no-connection path, where getepochsstatic was
			// never called; with no entry ds stays null while the alert closes the screen.
			ds=WXclass5.epochs.ElementAtOrDefault(0);
			multiplier = Convert.ToSingle(1.3);
	// The listener gets i1 and mm themselves, not copies, so its PostTranslate and SetRectToRect
	// calls act on this screen's view and matrix.
	gestureScanner = new GestureDetector (this, new GestureListener(i1,mm,scalemat));
	sp1.Adapter = Adapter1;


			// Handles a spinner change by fetching the chosen epoch at the current level. The
			// count test skips the event that follows a reset made by the buttons, which already
			// queued their own fetch.
			sp1.ItemSelected+= delegate(object a, Spinner.ItemSelectedEventArgs c)
			{

				if (count > 0) {
					CurrentWindBitmap=null;
					ids = sp1.SelectedItemPosition;
					ds = WXclass5.epochs.ElementAt(ids);

					t1.Text = conntype;
					t1.SetBackgroundColor(Color.DarkRed);
					t1.TextSize = (float) (14) * Activity1.myfontsize; 
					pb.Visibility=ViewStates.Visible;
					pb.KeepScreenOn=true;
					pb.SetBackgroundColor(Color.DarkRed);
					ThreadPool.QueueUserWorkItem(o => GetWind(ds,
						WXclass5.altsel.ToString(),
						isconvective));
					string temp = this.GetFileStreamPath("").ToString();
					string picture = temp + "/wmap"+WXclass5.altsel+"#"+ds+
						"$"+
						WXclass5.windmapexpires+
						".png";
					picture = picture.Replace(":", "_");
					picture = picture.Replace(" ", "_");
				}
				count += 1; 
			};

			b2.Click += delegate {
				// The position is recorded before SetSelection so that count is reset only when
				// the selection actually moves.
				int was = sp1.SelectedItemPosition;
				sp1.SetSelection(ids);
				ids = sp1.SelectedItemPosition;
				// SelectedItemPosition is -1 when the spinner has no items, such as after the
				// no-network alert, so the level change and fetch are skipped then.
				if (ids >= 0)
				{
					 // Steps up through the levels: 908→843→766→696→634→571, then 571 wraps back
					 // to 908; any other value restarts at 908.
					 switch (WXclass5.altsel) {
					case 908 :  WXclass5.altsel=843; break;
					case 843 :  WXclass5.altsel=766; break;
					case 766 :  WXclass5.altsel=696; break;
					case 696 :  WXclass5.altsel=634; break;
					case 634 :  WXclass5.altsel=571; break;
					case 571 :  WXclass5.altsel=908; break;
					default: WXclass5.altsel=908; break;
					}
					t1.Text = WXclass5.altsel.ToString();
					CurrentWindBitmap = null;
					// Only a change of selection fires ItemSelected; only that event is skipped.
					if (ids != was) count = 0;

					ds = WXclass5.epochs.ElementAt(ids);
					t1.Text = conntype;
					t1.SetBackgroundColor(Color.DarkRed);
					t1.TextSize = (float)(14) * Activity1.myfontsize; 
					pb.Visibility=ViewStates.Visible;
					pb.KeepScreenOn=true;
					pb.SetBackgroundColor(Color.DarkRed);
					
					ThreadPool.QueueUserWorkItem(o => GetWind(ds, 
						WXclass5.altsel.ToString(),
						isconvective));
					string temp = this.GetFileStreamPath("").ToString();
					string picture = temp + "/wmap"+WXclass5.altsel+"#"+ds+
						"$"+
						WXclass5.windmapexpires+
						".png";
					picture = picture.Replace(":", "_");
					picture = picture.Replace(" ", "_");

				}
			};

			b1.Click += delegate {
				int was = sp1.SelectedItemPosition;
				sp1.SetSelection(ids);
				ids = sp1.SelectedItemPosition;
				if (ids >= 0)
				{
					// This is the reverse cycle of the other button: 908→571, 571→634 and on up to
					// 843→908.
					switch (WXclass5.altsel) {
					case 908 :  WXclass5.altsel=571; break;
					case 843 :  WXclass5.altsel=908; break;
					case 766 :  WXclass5.altsel=843; break;
					case 696 :  WXclass5.altsel=766; break;
					case 634 :  WXclass5.altsel=696; break;
					case 571 :  WXclass5.altsel=634; break;
					default: WXclass5.altsel=908; break;
					}
					t1.Text = WXclass5.altsel.ToString();
					CurrentWindBitmap = null;
					// Only a change of selection fires ItemSelected; only that event is skipped.
					if (ids != was) count = 0;

					ds = WXclass5.epochs.ElementAt(ids);

					t1.Text = conntype;
					t1.SetBackgroundColor(Color.DarkRed);
					t1.TextSize = (float) (14) * Activity1.myfontsize; 
					pb.Visibility=ViewStates.Visible;
					pb.KeepScreenOn=true;
					pb.SetBackgroundColor(Color.DarkRed);
					ThreadPool.QueueUserWorkItem(o => GetWind(ds, 
						WXclass5.altsel.ToString(),
						isconvective));
					string temp = this.GetFileStreamPath("").ToString();
					string picture = temp + "/wmap"+WXclass5.altsel+"#"+ds+
						"$"+
						WXclass5.windmapexpires+
						".png";
					picture = picture.Replace(":", "_");
					picture = picture.Replace(" ", "_");
				}
			};

			bMvup.Click += delegate {
				int temp1=0;
				t1.Text = WXclass5.altsel.ToString();
				CurrentWindBitmap=null;
				ids = sp1.SelectedItemPosition;
				// Moves to the previous epoch; on the first item it stays at 0 and fetches that
				// epoch again.
				if (ids == 0)temp1=0;else {temp1=ids-1;}
				if (temp1 != ids) count=0;
				sp1.SetSelection(temp1);
				ds = WXclass5.epochs.ElementAt(temp1);
				t1.Text = conntype;
				t1.SetBackgroundColor(Color.DarkRed);
				t1.TextSize =(float) (14) ;
				pb.Visibility=ViewStates.Visible;
				pb.KeepScreenOn=true;
				pb.SetBackgroundColor(Color.DarkRed);
				ThreadPool.QueueUserWorkItem(o => GetWind(ds,
					WXclass5.altsel.ToString(),
					isconvective));
				string temp = this.GetFileStreamPath("").ToString();
				string picture = temp + "/wmap"+WXclass5.altsel+"#"+ds+
					"$"+
					WXclass5.windmapexpires+
					".png";
				picture = picture.Replace(":", "_");
				picture = picture.Replace(" ", "_");
			};

			bMvdown.Click += delegate {
				int temp1=0;
				t1.Text = WXclass5.altsel.ToString();
				ids = sp1.SelectedItemPosition;
				// Moves to the next epoch and wraps to item 0 after the last one.
				if (ids< sp1.Count-1)temp1=ids+1;else {temp1=0;}
				count=0;
				sp1.SetSelection(temp1);
				ds = WXclass5.epochs.ElementAt(temp1);

				t1.Text = conntype;
				t1.SetBackgroundColor(Color.DarkRed);
				t1.TextSize = (float) (14) * Activity1.myfontsize; 
				pb.Visibility=ViewStates.Visible;
				pb.KeepScreenOn=true;
				pb.SetBackgroundColor(Color.DarkRed);
				string temp = this.GetFileStreamPath("").ToString();
				ThreadPool.QueueUserWorkItem(o => GetWind(ds,
					WXclass5.altsel.ToString(),
					isconvective));
				string picture = temp + "/wmap"+WXclass5.altsel+"#"+ds+
					"$"+
					WXclass5.windmapexpires+
					".png";
				picture = picture.Replace(":", "_");
				picture = picture.Replace(" ", "_");
			};

		}


		/// <summary>
		/// Runs on a pool thread, so it touches views only through RunOnUiThread. checksavedwindmap
		/// returns an index into WXclass5.pnglist, or a negative value on a miss. On a miss, or
		/// when the listed file has gone, it downloads through WXclass5.getwindmap; on a hit it
		/// decodes the file into WXclass5.windmap. Any exception turns into an error message shown
		/// in a MessageBox.
		/// </summary>
		private void GetWind(string ds,string nowalt,bool convect) {

			//nowalt is altitude in hPa as string

			string rtnstr = "OK";
			//get saved "picture" name and alt
			string filename = "";
			string temp = this.GetFileStreamPath("").ToString();
			// For level "908", epoch ds and expiry E, the name is temp + "/wmap908#" + ds + "$" +
			// E + ".png", with every ':' and ' ' then changed to '_'.
			filename = temp + "/wmap"+nowalt+"#"+ds+
				"$"+
				WXclass5.windmapexpires+
				".png";
			filename = filename.Replace(":", "_");
			filename = filename.Replace(" ", "_");
			int found = WXclass5.checksavedwindmap(this,filename,nowalt);
			try {
				if(found < 0 ) {
					rtnstr = WXclass5.getwindmap(ds,nowalt,convect);
					//if rtnstr is OK then file saved so set picturepath
					filename = temp + "/wmap"+nowalt+"#"+ds+
						"$"+
						WXclass5.windmapexpires+
						".png";
					filename = filename.Replace(":", "_");
					filename = filename.Replace(" ", "_");
				} else {
					//its in cache! 
					filename = temp + "/"+WXclass5.pnglist[found];
					if (File.Exists(filename))
					{
						// The decoded bitmap replaces WXclass5.windmap, the map the UI-thread
						// callbacks below display.
						using (FileStream fileWindmap = new FileStream(filename, FileMode.Open, FileAccess.Read))
						{
							BufferedStream bufferedWindmap = new BufferedStream(fileWindmap);
							CurrentWindBitmap = BitmapFactory.DecodeStream(bufferedWindmap);
							if (null != fileWindmap)  {fileWindmap.Close();  }
							if (null != bufferedWindmap) { bufferedWindmap.Close();}
							WXclass5.windmap=null;
							WXclass5.windmap=CurrentWindBitmap;
							CurrentWindBitmap=null;
							fileWindmap.Close();
						}
						// Clearing the name on a cache hit stops the file from being saved again
						// at the end.
						filename = "";
					}else { 
						//not found, had problem at some stage
						rtnstr = WXclass5.getwindmap(ds,nowalt,convect);
						//if rtnstr is OK then file saved so set picturepath
						filename = temp + "/wmap"+nowalt+"#"+ds+
							"$"+
							WXclass5.windmapexpires+
							".png";
						filename = filename.Replace(":", "_");
						filename = filename.Replace(" ", "_");
					}
				}
			} catch (Exception exr) {
				rtnstr = "Server not responing\n" +exr.Message;
			}
			if (rtnstr=="OK") {
				RunOnUiThread(() => t1.Text = (WXclass5.getaltstring(nowalt)));
				RunOnUiThread(() => t1.SetBackgroundColor(Color.Transparent));
				// mm is reapplied so a newly fetched map keeps the zoom and pan the listener has
				// built up in it.
				RunOnUiThread(() =>{i1.ImageMatrix.Set(mm);});
				RunOnUiThread(() => i1.SetImageBitmap(WXclass5.windmap));
				RunOnUiThread(() => pb.Visibility=ViewStates.Invisible);
				RunOnUiThread(() => pb.KeepScreenOn=false);
			} else { 
				RunOnUiThread(() => t1.Text = ("Error"));
				RunOnUiThread(() => t1.SetBackgroundColor(Color.Transparent));
				RunOnUiThread(() => pb.Visibility=ViewStates.Invisible);
				RunOnUiThread(() => pb.KeepScreenOn=false);
				RunOnUiThread(() => MessageBox.Show(this,rtnstr));
			}

			// A save happens only after a successful download, because a cache hit leaves the name
			// empty.
			if (filename.Length > 0 & rtnstr=="OK"){ 
				WXclass5.saveBMP (this,filename);
			}//end if filename..(else abort save as already exists)
		}
		/// <summary>
		/// All touches on the activity go to the gesture detector, and its result becomes the
		/// handled flag.
		/// </summary>
		public override bool OnTouchEvent(MotionEvent e){
			return gestureScanner.OnTouchEvent(e);
		}


		/// <summary>
		/// mobile picks the mobile or Wi-Fi network type. It returns "Connected", "Connecting" or
		/// "Disconnected"; if the lookup throws, the exception message is returned instead.
		/// </summary>
		private string GetNetStateDescription(bool mobile)
		{
			try
			{
				var activeNetwork = ((Android.Net.ConnectivityManager)GetSystemService(
					Context.ConnectivityService)).GetNetworkInfo(mobile ? Android.Net.ConnectivityType.Mobile : Android.Net.ConnectivityType.Wifi);

				if (activeNetwork.IsConnected) return "Connected";
				if (activeNetwork.IsConnectedOrConnecting) return "Connecting";

				return "Disconnected";
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}


	}


	/// GestureListener for winds
	public class GestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
	{
		 /// <summary>
		 /// Thresholds are in pixels, and the velocity threshold in pixels per second: a drag must
		 /// move more than 100 px to pan.
		 /// </summary>
		 private static readonly int SWIPE_MAX_OFF_PATH = 250;
		 private static readonly int SWIPE_MIN_DISTANCE = 100;
		 private static readonly int SWIPE_THRESHOLD_VELOCITY = 150;
		 
		 private readonly ImageView iview11;
		 /// <summary>
		 /// The constructor replaces this initial matrix with the activity's mm.
		 /// </summary>
		 readonly Matrix mm1 = new Matrix ();
		private Matrix mmold1 = new Matrix();

		public GestureListener (ImageView iview1a,Matrix mm1,Matrix mmold1){

			this.iview11 = iview1a;
			this.mm1 = mm1;
			this.mmold1 = mmold1;
		}
		
		public bool OnDown (MotionEvent e)
		{
			//doc ref says enough was done to handle the event so just return true
			return true;
		}
		
		/// <summary>
		/// Drops flings that drift more than 250 px vertically; the horizontal branches do nothing,
		/// and every path returns false.
		/// </summary>
		public bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) {
			
			if (Math.Abs(e1.GetY() - e2.GetY()) > SWIPE_MAX_OFF_PATH)
				return false;
			
			// right to left swipe
			if (e1.GetX() - e2.GetX() > SWIPE_MIN_DISTANCE && Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY) 
			{
			}  
			else if (e2.GetX() - e1.GetX() > SWIPE_MIN_DISTANCE && Math.Abs(velocityX) > SWIPE_THRESHOLD_VELOCITY) 
			{
			}
			return false;
		}
		
		/// <summary>
		/// The new size is worked out from the current multiplier before the multiplier is cycled,
		/// so each press applies the old value. Starting from 1.3, the presses apply 1.3, 1.69,
		/// 2.197 and 2.856. The next product, 3.71, is over 3 and resets the multiplier to 0.9.
		/// Presses then apply 0.9 and 0.81, and 0.729 falls below 0.75 and resets it to 1.4.
		/// </summary>
		public void OnLongPress(MotionEvent e) {
			if (WXclass5.windmap != null) {
				float w=Convert.ToSingle(WXclass5.windmap.Width *WeatherMapActivity.multiplier );
				float h=Convert.ToSingle(WXclass5.windmap.Height *WeatherMapActivity.multiplier );
				if (WeatherMapActivity.multiplier > 1) {
					WeatherMapActivity.multiplier=Convert.ToSingle(WeatherMapActivity.multiplier*1.3 ); //1.3
					if (WeatherMapActivity.multiplier >3) {
						WeatherMapActivity.multiplier = Convert.ToSingle(0.9);
					}
				} else {
					WeatherMapActivity.multiplier=Convert.ToSingle(WeatherMapActivity.multiplier*.9 ); //.9
					if (WeatherMapActivity.multiplier <0.75 ){WeatherMapActivity.multiplier = Convert.ToSingle(1.4);}
				}

				//new Size  w,h
     			RectF r2 = new RectF(0, 0,w, h); 
		    	RectF r1 = new RectF(0, 0,WXclass5.windmap.Width, WXclass5.windmap.Height);

					// SetRectToRect replaces the whole matrix, so any pan built up by OnScroll is
					// lost on a long press.
					mm1.SetRectToRect(r1, r2, Matrix.ScaleToFit.Start); 

		    	iview11.ImageMatrix.Set(mm1); 
		    	iview11.SetImageBitmap(WXclass5.windmap); 
			}
		}
		
		/// <summary>
		/// e1 is the down event and e2 the current one, so each scroll callback moves the map by
		/// 1/50 of the total drag from the start point, and the moves add up over the gesture. A
		/// 200 px drag to the left gives x1 = -4 on every callback. A drag that passes both tests,
		/// such as left 200 px and down 120 px, is translated twice.
		/// </summary>
		public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) {
			//nb ! make sure the wx map is loaded else we get crash
			if (WXclass5.windmap != null) {
				float x1 = (float)0.0;
				float y1 = (float)0.0;
				//dont seem to be able to change matrix for <>push so will only go up
				//and left! use custom push to get orig back
				//can get out of range this next bit perhaps add a fiddle factor
				if ((e1.GetX() - e2.GetX() > SWIPE_MIN_DISTANCE) ||
				    (e1.GetY() - e2.GetY() > SWIPE_MIN_DISTANCE))
				{
					
			        x1=(e1.GetX() - e2.GetX())*(-1)/50; 
					y1=(e1.GetY() - e2.GetY())*(-1)/50; 
					mm1.PostTranslate(x1,y1); 
					iview11.ImageMatrix.Set(mm1); 
					iview11.SetImageBitmap(WXclass5.windmap); 
					iview11.RefreshDrawableState();
					
		    }
				
				// The second test takes a drag to the right or downward.
				if ((e2.GetX() - e1.GetX() > SWIPE_MIN_DISTANCE) ||
				    (e2.GetY() - e1.GetY() > SWIPE_MIN_DISTANCE))
				{
					
			        x1=(e2.GetX() - e1.GetX())*(1)/50; 
					y1=(e2.GetY() - e1.GetY())*(1)/50; 
					mm1.PostTranslate(x1,y1); 
					iview11.ImageMatrix.Set(mm1); 
					iview11.SetImageBitmap(WXclass5.windmap); 
					iview11.RefreshDrawableState();
					
			
				}
				
				// It returns true whenever a map is loaded, even when neither test passes, so the
				// scroll is consumed.
				return true;
			}
			return false;
		}
		
		public void OnShowPress (MotionEvent e)
		{
		}
		
		public bool OnSingleTapUp (MotionEvent e)
		{
			//Did Single Tap Up here
			return true;
		}
		
	}

	//end gesturelistener
	public class GZWebClient : WebClient
	{

		/// <summary>
		/// Milliseconds, applied to each request this client creates.
		/// </summary>
		public int TimeOut
		{
			get { return _timeOut; }
			set { _timeOut = value; }
		}

		protected override WebRequest GetWebRequest(Uri address)
		{
			// The cast to HttpWebRequest means only http or https addresses work here; other
			// schemes give an InvalidCastException.
			HttpWebRequest wr = (HttpWebRequest)base.GetWebRequest(address);
			wr.Timeout = _timeOut;  
			// Gzip or deflate responses are decompressed transparently before the caller sees the
			// data.
			wr.AutomaticDecompression =DecompressionMethods.GZip | DecompressionMethods.Deflate;
			return wr;
		}

		// Timeout of 55s
		private int _timeOut = 55000;
	}
}
