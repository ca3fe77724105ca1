/*
 * Lets the user pick a time slot from WXclass5.epochs and a route, then fetches and shows a bitmap
 * for that route and time. The route is put into the wps list from one of three sources: a navlog
 * XML file on external storage, two airfields picked in a spinner dialog, or the outbound or
 * inbound fields held in vineGar, with coordinates looked up through vineGar's database helpers.
 * Each source ends by queuing SlowMethod on the thread pool, which calls WXclass5.getxsection and
 * then posts the image and status text back to the UI thread. The count field makes the spinner,
 * the previous and next buttons and the navlog loader skip work until it is above zero.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Locations;

using Java.Net;
using Java.Lang;
using Java.IO;
using System.Collections.Generic;

using System.Net.Http;
using System.Threading;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Xml.Serialization;

using Path = System.IO.Path;
using Environment = Android.OS.Environment;
using Uri = Android.Net.Uri;
using Object = Java.Lang.Object;
namespace Lanvevio
{
	/// <summary>
	/// Registers the class as an Android activity with the label shown in its title.
	/// </summary>
	[Activity (Label = "xsection")]			
	public class xsection : Activity
	{
		public Typeface myfont;
		/// <summary>
		/// Epoch string taken from WXclass5.epochs at the spinner position; the airfield dialog's
		/// OK handler reads it when it queues a request.
		/// </summary>
		public string selectedEpoch = "";
		/// <summary>
		/// Handed to GestureListener2 together with the image view and both matrices.
		/// </summary>
		float[] xx1 = new float[4];
		/// <summary>
		/// Route waypoints as strings, one per point; the spinner and the previous and next buttons
		/// only request when it holds at least two.
		/// </summary>
		List<string> wps = new System.Collections.Generic.List<string> ();
		/// <summary>
		/// Starts at zero. Each handler that reads it adds one, so the first spinner selection
		/// event, which Android raises when the adapter is attached, does not start a fetch.
		/// </summary>
		int count;
		/// <summary>
		/// Status text put into t11 while a request is running.
		/// </summary>
		string conntype = "loading";
		public Spinner epochSpinner;
		public ImageView sectionImage;
		public ImageView keyImage;
		public Bitmap sectionBitmap2;
		public static Bitmap sectionBitmap;
		GestureDetector gestureScanner;
		public static float multiplier;
		public static float scaleFactor;
		ProgressBar pb;
		TextView t11;
		Matrix mm;
		public XDocument routeDocument;
		public static List<string> metlatlongarray;
		public ProgressDialog progressDialog;
		/// <summary>
		/// Country and airfield spinners of the airfield dialog: spa1 and spa2 for origin, spa3 and
		/// spa4 for destination. They are rebuilt on each doairfdialog call and read by
		/// airfalertItemClickHandler.
		/// </summary>
		Spinner spa1;Spinner spa2;Spinner spa3;Spinner spa4;
		private bool canwifi;
		private bool can3g;
		#region oncreate
		/// <summary>
		/// Builds the screen, shows a sample image, fills the epoch spinner and wires the close,
		/// route, previous and next buttons.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
			myfont = Typeface.CreateFromAsset (Assets, "Roboto-Light.ttf");

			SetContentView (Resource.Layout.xsection);
			sectionImage = FindViewById<ImageView> (Resource.Id.PART1imageView);
			keyImage = FindViewById<ImageView> (Resource.Id.PART1imageView1);
			t11 = FindViewById<TextView> (Resource.Id.PART1progress);

			Button b3 = FindViewById<Button> (Resource.Id.PART1but1);
			b3.Typeface = myfont; b3.TextSize = 18 * Activity1.myfontsize;

			Button b4 = FindViewById<Button> (Resource.Id.PART1but2);
			b4.Typeface = myfont; b4.TextSize = 18 * Activity1.myfontsize;

			Button b5 = FindViewById<Button> (Resource.Id.PART1but3);
			b5.Typeface = myfont; b5.TextSize = 18 * Activity1.myfontsize;

			Button bcalc = FindViewById<Button> (Resource.Id.PART1butcalcxsection);
			bcalc.Typeface = myfont; bcalc.TextSize = 18 * Activity1.myfontsize;

			ArrayAdapter<string> adapter11 = new ArrayAdapter<string> (this, Resource.Layout.SpinnerItem);

			string epochvalue = "";
			mm = new Matrix ();
			// A sample image from the assets is shown until a fetch replaces WXclass5.xsectionmap.
			// The matrix maps it centered into a rectangle twice the screen size, so on a 1080 by
			// 1920 screen the target is 2160 by 3840.
			var ab2 = Assets.Open ("xsectionsample.png");
			BitmapFactory.Options opts = new BitmapFactory.Options (); 
			opts.InSampleSize = 1;
			Bitmap samplebmp = BitmapFactory.DecodeStream (ab2, null, opts);

			float myx = Activity1.scrw;
			float myy = (float)(Convert.ToInt16 (Activity1.scrh));
			RectF drawableScaleRect = new RectF (0.0f, 0.0f, myx * 2, myy * 2);
			RectF drawableRect = new RectF (0.0f, 0.0f, (float)samplebmp.Width, (float)samplebmp.Height);
			mm.SetRectToRect (drawableRect, drawableScaleRect, Android.Graphics.Matrix.ScaleToFit.Center);
			sectionImage.ImageMatrix.Set (mm);
			WXclass5.xsectionmap = samplebmp; 
			sectionImage.SetImageBitmap (WXclass5.xsectionmap);
			// Fills WXclass5.epochs; ElementAt(0) throws if it comes back empty.
			WXclass5.getepochsstatic ();
			selectedEpoch = WXclass5.epochs.ElementAt (0);
			foreach(string item in WXclass5.epochs)
			{
				// Rebuilds each label from characters 8 to 9, 5 to 6 and 11 to 12, then adds "h".
				// Any entry shorter than 13 characters makes Substring throw.
				epochvalue= item.Substring(8,2) +  "/"  + item.Substring(5,2) + " "  + item.Substring(11,2) + "h";
				adapter11.Add(epochvalue);
			}

			epochSpinner = FindViewById < Spinner> (Resource.Id.PART1spin1);
			epochSpinner.Adapter = adapter11; 

			xx1 [0] = -75;
			xx1 [0] = -165;
			xx1 [0] = 300;
			xx1 [0] = 400;

			Matrix m1 = new Matrix ();
			float p1x = Convert.ToSingle (2);
			float p1y = Convert.ToSingle (2);
			// Resets mm to a plain 2x scale, replacing the fit mapping set above; m1 is a separate
			// 2x scale for the gesture listener.
			mm.SetScale (p1x, p1y);

			float p2x = Convert.ToSingle (2);
			float p2y = Convert.ToSingle (2);
			m1.SetScale (p2x, p2y);

			sectionImage.SetBackgroundColor (Android.Graphics.Color.WhiteSmoke);
			sectionImage.SetMinimumWidth (WindowManager.DefaultDisplay.Width);
			sectionImage.SetMinimumHeight (WindowManager.DefaultDisplay.Height);

			sectionImage.ImageMatrix.Set (mm);
			// Matrix scale type makes the view draw with its image matrix instead of fitting the
			// bitmap itself.
			sectionImage.SetScaleType (ImageView.ScaleType.Matrix);

			multiplier = Convert.ToSingle (2);
			scaleFactor = Convert.ToSingle (1.2);

			// Touches reach this detector through OnTouchEvent; the listener gets the view and the
			// matrices.
			gestureScanner = new GestureDetector (this, new GestureListener2 (sectionImage, mm, m1, xx1));

			pb=FindViewById<ProgressBar>(Resource.Id.progressBar1);
			sectionImage.SetBackgroundColor (Android.Graphics.Color.AliceBlue);

			// Route button: saves the spinner's epoch and offers the route sources that are
			// available.
			b4.Click += delegate {
					int yui = 0;
					yui=epochSpinner.SelectedItemPosition;
					selectedEpoch=WXclass5.epochs.ElementAt(yui);

					AlertDialog.Builder doalert = new AlertDialog.Builder(this);
					doalert.SetTitle ("choose source");
					doalert.SetMessage ("select how to set route\nfor the cross section");
					doalert.SetInverseBackgroundForced(true);

					// The navlog option only appears when the navlog file exists at its fixed
					// path.
					if(ispfms()){doalert.SetPositiveButton ("PFMS", delegate {loadPFMS(mm);
					});}
					doalert.SetNeutralButton ("Select from list", delegate {doairfdialog(this,1);
					});

					// 1 means only the outbound pair is filled, 2 the inbound pair (this wins over
					// 1), 3 both pairs. With depfield and destfield set but indepfield empty,
					// garfields stays 1.
					int garfields=0;
					if(vineGar.depfield.Length>0 && vineGar.destfield.Length>0)
					{garfields=1;}
					if(vineGar.indepfield.Length>0 && vineGar.indestfield.Length>0)
					{garfields=2;}
					if(vineGar.depfield.Length>0 && vineGar.destfield.Length>0 && vineGar.indepfield.Length>0 && vineGar.indestfield.Length>0)
					{garfields=3;}



					// The button exists only when some pair is filled; case 3 asks a second
					// question to pick the direction.
					if(garfields>0) doalert.SetNegativeButton ("Use GAR jny", delegate {
	

						switch(garfields){
						case 1: dooutboundxsection(mm,selectedEpoch);break;
						case 2: doinboundxsection(mm,selectedEpoch);break;
						case 3:
							AlertDialog.Builder doalert2 = new AlertDialog.Builder(this);
							doalert2.SetTitle ("Select trip");
							doalert2.SetMessage ("select outbound/inbound GAR journey \nfor the cross section");
							doalert2.SetPositiveButton("OUT", delegate {dooutboundxsection(mm,selectedEpoch);});
							doalert2.SetNeutralButton("IN", delegate {doinboundxsection(mm,selectedEpoch);});
							doalert2.Show();
							break;										
						}

					});

					doalert.Show ();
					};


			// Close button: clears the shared metlatlongarray, then ends the activity.
			b3.Click += delegate {
				metlatlongarray=null;
				Finish();
			};

			sectionImage.ImageMatrix.Set (mm);

		// cross section calculation
			epochSpinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs> (delegate {
				// Skips the event while count is zero, which is the selection Android raises when
				// the adapter is attached.
				if (count>0)
				{				
					if(wps.Count>1)
					{	int yui = 0;
						yui=epochSpinner.SelectedItemPosition;
						selectedEpoch=WXclass5.epochs.ElementAt(yui);	
						t11.Text=conntype;
						t11.SetBackgroundColor (Android.Graphics.Color.DarkRed);
						t11.TextSize=14;
						pb.Visibility=ViewStates.Visible;
						pb.KeepScreenOn=true;
						pb.SetBackgroundColor (Android.Graphics.Color.DarkRed);
						// The fetch runs on a pool thread so the UI stays responsive; SlowMethod
						// posts its results back.
						System.Threading.ThreadPool.QueueUserWorkItem (new WaitCallback (delegate {SlowMethod(selectedEpoch,wps,mm);}));
					}else{MessageBox.Show(this,"no route waypoints \n select a departure and destination \n or import a route log \n select route button");}
				}
				count=count+1;

					});
			// Previous button: steps the spinner back one epoch and fetches, stopping at the
			// first.
			b5.Click += delegate {
				if(count>0)
				{if(wps.Count>1)
					{	int yui = 0;int yui1=0;
						yui1=epochSpinner.SelectedItemPosition;
						// Position 3 gives 2, and position 0 stays 0.
						if(yui1==0){yui=yui1;}else{yui=yui1-1;}

						selectedEpoch=WXclass5.epochs.ElementAt(yui);	
						epochSpinner.SetSelection(yui);	
						t11.Text=conntype;
						t11.SetBackgroundColor (Android.Graphics.Color.DarkRed);
					t11.TextSize=14;
						pb.Visibility=ViewStates.Visible;
						pb.KeepScreenOn=true;
						pb.SetBackgroundColor (Android.Graphics.Color.DarkRed);
						System.Threading.ThreadPool.QueueUserWorkItem (new WaitCallback (delegate {SlowMethod(selectedEpoch,wps,mm);}));
				}else{MessageBox.Show(this,"no route waypoints \n select a departure and destination \n or import a route log \n select route button");}
				}
				count=count+1;
				};

			// Next button: steps one epoch forward and fetches, stopping at the last spinner item.
			bcalc.Click += delegate {
				if(count>0)
				{if(wps.Count>1)
					{	int yui = 0;	int yui1=0;
						yui1=epochSpinner.SelectedItemPosition;
						// With 5 items, position 2 gives 3, and position 4 stays 4.
						if(yui1>=epochSpinner.Count-1){yui=yui1;}else{yui=yui1+1;}
						selectedEpoch=WXclass5.epochs.ElementAt(yui);	
						epochSpinner.SetSelection(yui);	
						t11.Text=conntype;
						t11.SetBackgroundColor (Android.Graphics.Color.DarkRed);
						t11.TextSize=14;
						pb.Visibility=ViewStates.Visible;
						pb.KeepScreenOn=true;
						pb.SetBackgroundColor (Android.Graphics.Color.DarkRed);
						System.Threading.ThreadPool.QueueUserWorkItem (new WaitCallback (delegate {SlowMethod(selectedEpoch,wps,mm);}));
				}else{MessageBox.Show(this,"no route waypoints \n select a departure and destination \n or import a route log \n select route button");}
				}
				count=count+1;
				};


		}
		#endregion

		/// <summary>
		/// Builds a two-point route from the first four characters of the outbound departure and
		/// destination fields. If a lookup returns nothing, that point is left out, but the request
		/// is still queued.
		/// </summary>
		void dooutboundxsection(Matrix mm, string ds)
		{
			string mystr="";
			wps.Clear();
			metlatlongarray=null;
			List<string> dd = new List<string>();
			// Both fields need at least four characters, or Substring throws.
			dd.Add (vineGar.depfield.Substring(0,4));
			List<string> myicaos = vineGar.getlatlongfromDB (this, dd);
			if(myicaos.Count>0)
			{mystr=vineGar.ConvertLatLong2PFMS(myicaos[0]);
				wps.Add(mystr);
			}
			dd.Clear ();
			dd.Add (vineGar.destfield.Substring(0,4));
			List<string> myicaos2 = vineGar.getlatlongfromDB (this, dd);
			if(myicaos2.Count>0)
			{mystr=vineGar.ConvertLatLong2PFMS(myicaos2[0]);
				wps.Add(mystr);
			}
			t11.Text=conntype;
			t11.SetBackgroundColor (Android.Graphics.Color.DarkRed);
			t11.TextSize=14 * Activity1.myfontsize;
			pb.Visibility=ViewStates.Visible;
			pb.KeepScreenOn=true;
			pb.SetBackgroundColor (Android.Graphics.Color.DarkRed);
			System.Threading.ThreadPool.QueueUserWorkItem (new WaitCallback (delegate {SlowMethod(ds,wps,mm);}));
		
		}

		/// <summary>
		/// Same as the outbound version, but uses the inbound fields and leaves metlatlongarray as
		/// it is.
		/// </summary>
		void doinboundxsection(Matrix mm, string ds)
		{
			string mystr="";
			wps.Clear();
			List<string> dd = new List<string>();
			dd.Add (vineGar.indepfield.Substring(0,4));
			List<string> myicaos = vineGar.getlatlongfromDB (this, dd);
			if(myicaos.Count>0)
			{mystr=vineGar.ConvertLatLong2PFMS(myicaos[0]);
				wps.Add(mystr);
			}
			dd.Clear ();
			dd.Add (vineGar.indestfield.Substring(0,4));
			List<string> myicaos2 = vineGar.getlatlongfromDB (this, dd);
			if(myicaos2.Count>0)
			{mystr=vineGar.ConvertLatLong2PFMS(myicaos2[0]);
				wps.Add(mystr);
			}
			t11.Text=conntype;
			t11.SetBackgroundColor (Android.Graphics.Color.DarkRed);
			t11.TextSize=14 * Activity1.myfontsize;
			pb.Visibility=ViewStates.Visible;
			pb.KeepScreenOn=true;
			pb.SetBackgroundColor (Android.Graphics.Color.DarkRed);
			System.Threading.ThreadPool.QueueUserWorkItem (new WaitCallback (delegate {SlowMethod(ds,wps,mm);}));

		}

		#region cross section requests
		/// <summary>
		/// Runs on a pool thread and blocks it until getxsection returns. Afterward it shows
		/// whatever WXclass5.xsectionmap then holds, along with the returned text.
		/// </summary>
		private void SlowMethod(string ds, List<string> wps2,Matrix mm2) {
			string tmpstr=WXclass5.getxsection(ds,wps2);
			// Views may only be touched on the UI thread, so each change is posted there. The
			// posts run in order, so the status text is set last.
			RunOnUiThread (() => {	t11.SetBackgroundColor (Android.Graphics.Color.Transparent); });
			RunOnUiThread (() => {t11.TextSize=16;});
			// Reapplies the matrix the caller passed in, so the new image is drawn at that scale.
			RunOnUiThread (() => {sectionImage.ImageMatrix.Set(mm2);}); 	
			RunOnUiThread (() => {	sectionImage.SetImageBitmap (WXclass5.xsectionmap);	});
			RunOnUiThread (() => { pb.Visibility=ViewStates.Invisible;});
			RunOnUiThread (() => {pb.KeepScreenOn=false;});
			RunOnUiThread (() => {t11.Text=tmpstr;});
		}



		/// <summary>
		/// Reads the whole URL stream synchronously. Android rejects network access on the main
		/// thread, so callers must run this on a worker thread.
		/// </summary>
		public static Bitmap loadBitmap3(string url,Context cntxt)
		{
			return BitmapFactory.DecodeStream (new URL (url).OpenStream ());
		}

		#endregion

		/// <summary>
		/// Passes every touch to the gesture detector and returns its result as handled or not.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{ return gestureScanner.OnTouchEvent(e); }


		/// <summary>
		/// Builds the origin and destination picker. Choosing a country loads its airfields,
		/// choosing an airfield stores its code and name in vineGar, and OK starts the request.
		/// </summary>
		public void doairfdialog(Android.Content.Context cntxt, int whichone)
		{   
			AlertDialog.Builder alert = new AlertDialog.Builder(cntxt);
			string mytitle = "";
			if (whichone == 1) {
				mytitle = "Select origin country/airfield click OK";
			} else {
				mytitle = "Select destination country/airfield click OK";
			}
			alert.SetTitle(mytitle);
			alert.SetPositiveButton ("OK",airfalertItemClickHandler);
			View view = LayoutInflater.From (cntxt).Inflate (Resource.Layout.countryairfields2, null);
			spa1 = view.FindViewById<Spinner> (Resource.Id.spinner2);
			spa2 = view.FindViewById<Spinner> (Resource.Id.spinner3);
			spa3 = view.FindViewById<Spinner> (Resource.Id.spinner4);
			spa4 = view.FindViewById<Spinner> (Resource.Id.spinner5);

			spa1.Adapter = new ArrayAdapter<string> (cntxt, Resource.Layout.CountryAirf, vineGar.getCountryListfromDB(this,"",1));
			// The destination country spinner shares the origin spinner's adapter instance, so
			// both list the same countries.
			spa3.Adapter = spa1.Adapter;

			string mystr = "";
			spa1.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs> (delegate (object sender, AdapterView.ItemSelectedEventArgs ee) {
				mystr = spa1.Adapter.GetItem (Convert.ToInt16 (ee.Id)).ToString ();
				int x = mystr.LastIndexOf ("_") + 1;
				spa2.Adapter = null;
				// Takes the first three characters of the country entry as the query key, as the
				// destination side does.
				mystr = mystr.Substring (0, 3);
				spa2.Adapter = new ArrayAdapter<string> (cntxt, Resource.Layout.CountryAirf,vineGar.getCountryAirfieldsfromDB(this,mystr,1));
			});
			// now load airfields based on country
			string mystr2 = "";
			spa3.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs> (delegate (object sender, AdapterView.ItemSelectedEventArgs ee) {
				mystr2 = spa3.Adapter.GetItem (Convert.ToInt16 (ee.Id)).ToString ();
				mystr2 = mystr2.Substring (0, 3);
				spa4.Adapter = null;
				spa4.Adapter = new ArrayAdapter<string> (cntxt, Resource.Layout.CountryAirf,vineGar.getCountryAirfieldsfromDB(this,mystr2,1));
}); 
			// now load from list
			spa2.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs> (delegate (object sender, AdapterView.ItemSelectedEventArgs e2) {
				// Airfield entries are read as a four-character code, a separator, then the name:
				// "ABCD Fieldname" gives "ABCD" and "Fieldname".
				vineGar.currentselectedairfield = spa2.SelectedItem.ToString ().Substring (0, 4);
				vineGar.currentselectedicao = spa2.SelectedItem.ToString ().Substring (0, 4);
				vineGar.origin = spa2.SelectedItem.ToString ().Substring (5);
				vineGar.originicao = vineGar.currentselectedairfield;
			});
			// now load to list
			spa4.ItemSelected +=	  new EventHandler<AdapterView.ItemSelectedEventArgs> (delegate (object sender, AdapterView.ItemSelectedEventArgs e4) {
				vineGar.currentselectedairfield = spa4.SelectedItem.ToString ().Substring (0, 4);    
				vineGar.destination = spa4.SelectedItem.ToString ().Substring (5);
				vineGar.destinationicao = vineGar.currentselectedairfield;
				vineGar.currentselectedicao = vineGar.currentselectedairfield;
			});

			// OK runs airfalertItemClickHandler, which reads both airfield spinners.
			alert.SetView(view);
			alert.Show();
		}

		private void getairfadapter(string mystr)
		{
			// Keeps the Airports entries whose country starts with the given three characters and
			// whose latitude does not start with "000". Each kept entry becomes "icao airfield".
			string[] myf44 = vineGar.AirportsDocument.Descendants ("Airports").Where (data => data.Element ("country").Value.Substring (0, 3) == mystr && data.Element ("lat").Value.Substring (0, 3) != "000").Select (data => data.Element ("icao").Value + " " + data.Element ("airfield").Value).ToArray ();
			spa2.Adapter=null;
			spa2.Adapter=vineGar.toAAAfromarray(this,myf44);
		}
		/// <summary>
		/// Turns the dialog's choices into a route and queues a fetch. It uses the selectedEpoch
		/// field as it was set when the route button was pressed.
		/// </summary>
		public void airfalertItemClickHandler(object sender, Android.Content.DialogClickEventArgs args)
		{
			string thisstr2 = vineGar.currentselectedairfield;
			string thisstr3 = thisstr2.Substring (0, 1);
			string depicao = thisstr2.Substring (0, 4);
			// Both airfield spinners need a selected item at least six characters long to supply a
			// name here.
			vineGar.origin = spa2.SelectedItem.ToString ().Substring (5);
			vineGar.destination = spa4.SelectedItem.ToString ().Substring (5);
			string mystr="";
			wps.Clear();
			List<string> dd = new List<string>();

			// Origin goes in before destination, so the waypoints follow the same order.
			dd.Add (vineGar.originicao);
			dd.Add (vineGar.destinationicao);
			// Only the origin code is checked; if it is empty, nothing is queued and the progress
			// bar stays hidden.
			if(vineGar.originicao.Length>0){
			List<string> myicaos = vineGar.getlatlongfromDB (this, dd);

			if(myicaos.Count>0)
			{				
				for(int c=0;c<myicaos.Count;c++)
				{mystr=vineGar.ConvertLatLong2PFMS(myicaos[c]);
					wps.Add(mystr);
				}
			}
			t11.Text=conntype;
			t11.SetBackgroundColor (Android.Graphics.Color.DarkRed);
			pb.Visibility=ViewStates.Visible;
			pb.KeepScreenOn=true;
			pb.SetBackgroundColor (Android.Graphics.Color.DarkRed);
			System.Threading.ThreadPool.QueueUserWorkItem (new WaitCallback (delegate {SlowMethod(selectedEpoch,wps,mm);}));
			}
		}


		/// <summary>
		/// Reports whether the navlog file exists at the fixed external storage path.
		/// </summary>
		private bool ispfms()
		{bool found=false;
			var state = Android.OS.Environment.ExternalStorageState;
			string file3="/mnt/sdcard/tmp/pocketfmsnavlog.xml";
			if(System.IO.File.Exists(file3)){found=true;}
			return found;
		}

		/// <summary>
		/// Loads the waypoints from the navlog file and queues a fetch for the epoch now selected
		/// in the spinner.
		/// </summary>
		private void loadPFMS(Matrix imageMatrix)
		{bool canRead = false;
			var state = Android.OS.Environment.ExternalStorageState;
			string file3="/mnt/sdcard/tmp/pocketfmsnavlog.xml";
			// This local copy hides the field, so the field's selectedEpoch is not changed here.
			string selectedEpoch = "";
			using (var myFile = new Java.IO.File("/mnt/sdcard/tmp", "pocketfmsnavlog.xml"))
			{		    
				// Storage mounted either read-write or read-only counts as readable.
				if (Android.OS.Environment.MediaMounted.Equals(state))
				{
					canRead = true;
				}
				else if (Android.OS.Environment.MediaMountedReadOnly.Equals(state))
				{
					canRead = true;
				}
				else {canRead = false;}
				if(canRead==true)
				{   if (myFile.Exists() && myFile.CanRead () && myFile.Length()>0)
					{
						// A valid file raises count even when the load is skipped because count
						// was zero.
						if (count > 0) {
							XDocument myxt =  XDocument.Load (file3);
							// Puts a new list in wps rather than clearing the old one. Each
							// FromPoint becomes "lat,long#shortname" and must have all three child
							// elements, or .Value throws on a missing element.
							wps = (from c in myxt.Descendants ("FromPoint") select c.Element("Latitude").Value+","+c.Element("Longitude").Value+ "#"+ c.Element("FriendlyShortname").Value).ToList ();

							int tmpvalue=0;
							tmpvalue=epochSpinner.SelectedItemPosition;
							selectedEpoch=WXclass5.epochs.ElementAt(tmpvalue);	
							t11.Text=conntype;
							t11.SetBackgroundColor (Android.Graphics.Color.DarkRed);
							t11.TextSize=14;
							pb.Visibility=ViewStates.Visible;
							pb.KeepScreenOn=true;
							pb.SetBackgroundColor (Android.Graphics.Color.DarkRed);
							// The caller's matrix goes on to SlowMethod and is applied once the
							// image arrives.
							System.Threading.ThreadPool.QueueUserWorkItem (new WaitCallback (delegate {SlowMethod(selectedEpoch,wps,imageMatrix);}));

						}

						count=count+1;
					}else{MessageBox.Show (this,"cannot find PFMS log file in correct folder");}
				}else{MessageBox.Show (this,"cannot read external storage");}
			}
		}

	}
}
