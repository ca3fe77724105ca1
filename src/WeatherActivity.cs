/*
 * Shows aviation weather for airfields on a portrait screen that holds a web view, a hidden
 * autocomplete search field and a bar of buttons. OnCreate wires everything: a pool thread picks a
 * location provider, then the UI thread fills the search field's suggestions from the shared
 * airfield list. Choosing a code by the Done key or from the suggestions builds either a local
 * gazetteer page with METAR and TAF text (mode 4) or fetches a report page from the weather
 * server, saves it as a local file and shows it. The route button fetches reports for the
 * departure and destination codes held in vineGar, and distVincenty2 gives ellipsoidal distances
 * in kilometres.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Locations;
using System.Collections.Generic;
using Android.Util;
using Android.Graphics;

namespace Lanvevio
{
	[Activity (Label = "")]			
		public class WeatherActivity : Activity,ILocationListener{
		/// <summary>
		/// Text of the last downloaded report page; it is written from pool threads by whichever
		/// lookup ran last.
		/// </summary>
		private	string wxpage = "";
		/// <summary>
		/// Display mode taken from the launching intent, -1 when absent; 4 selects the gazetteer
		/// page, no sample image and a disabled route button.
		/// </summary>
		int typechoice=-1;
		private LocationManager _locMgr;
		Xamarin.Geolocation.Geolocator locator;
		DisplayMetrics mm;
		/// <summary>
		/// Set by the background task in OnCreate to the best enabled provider with fine accuracy.
		/// </summary>
		public string bestProvider;
		public WebView webView;
		/// <summary>
		/// Dialog used by the lookups; it is reused and only hidden or dismissed between them.
		/// </summary>
		public ProgressDialog progressDialog;
	/// <summary>
	/// Copies the list into an array, so the adapter shows one line per item and does not follow
	/// later changes to the list.
	/// </summary>
	public ArrayAdapter toAAAfromlist(	Android.Content.Context mythis, List<string> thisarray) {
		ArrayAdapter aa = new ArrayAdapter(this,Android.Resource.Layout.SimpleListItem1, thisarray.ToArray());
		return aa;
		}
		public void OnProviderDisabled(string provider)
		{ }
		/// <summary>
		/// Asks for updates with zero minimum time and distance, so every fix is delivered to the
		/// empty OnLocationChanged.
		/// </summary>
		public void OnProviderEnabled(string provider)
		{
			_locMgr.RequestLocationUpdates(provider, 0, (float)0.0, this);
		}
	public void OnStatusChanged(string provider, Availability status, Bundle extras)
		{ }
		public void OnLocationChanged(Location location)
{}
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// The Roboto Light asset is applied to every button, each sized at 18 scaled by
			// Activity1.myfontsize.
			Typeface tfbl = Typeface.CreateFromAsset(Assets, "Roboto-Light.ttf");
this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
mm = new Android.Util.DisplayMetrics();
this.progressDialog=new ProgressDialog(this);
this.progressDialog.Hide();
			_locMgr = GetSystemService(Context.LocationService) as LocationManager;
locator=new Xamarin.Geolocation.Geolocator(this);
// Geolocator listening starts here with a minimum time and distance between updates and must be
// paired with StopListening in OnDestroy.
locator.StartListening(1000,1);
			InputMethodManager inputMethodManager = GetSystemService(Context.InputMethodService) as InputMethodManager;
// This local dialog shadows the field; it is the one shown while the suggestion list loads and
// dismissed once the list is ready.
ProgressDialog progressDialog=new ProgressDialog(this);
			typechoice = Intent.GetIntExtra("typechoice",-1);
			List<List<string>> acts=new List<List<string>>();

		// These locals are captured by the click handlers below, so a value such as icsels
		// persists between lookups for the life of the screen.
		string departureCode = "";
	string destinationCode = "";
	string inDepartureCode = "";
	string inDestinationCode = "";
string icsels ="";
string mytemp= "";
string gazentry= "";
	
			SetContentView (Resource.Layout.wx23);
			SetDefaultKeyMode (Android.App.DefaultKey.Disable);

		webView = FindViewById<WebView> (Resource.Id.webView1);

			Button but2 = FindViewById<Button> (Resource.Id.button3);
but2.SetTypeface(tfbl,TypefaceStyle.Normal);
			but2.TextSize = 18*(Activity1.myfontsize);
			// In every mode except 4 a placeholder image from the assets is shown; the asset base
			// URL lets the relative image name resolve.
			if (typechoice != 4)
			{
				string	samplepage = "<body><img src=\"Metsample.png\" width =\"320\" height=\"480\" /></body>";
				webView.LoadDataWithBaseURL("file:///android_asset/", samplepage, "text/html", "utf-8", null);
			}
			LinearLayout buttonBar = FindViewById<LinearLayout>(Resource.Id.l60);

			Button but1 = FindViewById<Button> (Resource.Id.button2);
				but1.SetTypeface(tfbl,TypefaceStyle.Normal);
			but1.TextSize = 18*(Activity1.myfontsize);
			Button but3 =FindViewById<Button>(Resource.Id.button4);
but3.SetTypeface(tfbl,TypefaceStyle.Normal);
			but3.TextSize = 18*(Activity1.myfontsize);
			but3.Text = "Search";
			Button but2m = FindViewById<Button> (Resource.Id.button5);
			but2m.Typeface = tfbl;
			but2m.TextSize = 18 * (Activity1.myfontsize);
			but2m.Text = "Map";
			AutoCompleteTextView Airfsel = FindViewById<AutoCompleteTextView>(Resource.Id.myairfField1);
progressDialog.SetTitle("Please wait");
progressDialog.SetMessage("Loading ..");
progressDialog.Show();
			// Provider selection runs off the UI thread, while all view changes are posted back
			// through RunOnUiThread.
			ThreadPool.QueueUserWorkItem(o =>
			  {
				  // set up location priority
				  _locMgr = GetSystemService(Context.LocationService) as LocationManager;
				  Criteria c = new Criteria();
				  c.Accuracy = Accuracy.Fine;
				  bestProvider = _locMgr.GetBestProvider(c, true);
				  RunOnUiThread(() =>
				   {
				
					   // Suggestions appear only after three typed characters.
					   Airfsel.Threshold = 3;
					   // The shared airfield list is read from the database on first use only, so
					   // later visits reuse the loaded copy.
					   if (vineGar.ALLairfSL == null)
					   {
						   vineGar.ALLairfSL = vineGar.getALLlatlongicaofromDB(this, "");
					   }
					   Airfsel.Adapter = new ArrayAdapter<String>(this, Resource.Layout.lvl1, vineGar.convertALLairfs().ToArray());
					   if (progressDialog != null)
					   {
						   progressDialog.Dismiss();
					   }
				   });
			  });
			// The search field starts disabled and hidden; only the Search button makes it usable.
			Airfsel.ClearFocus();
			Airfsel.Enabled = false;
			// Search enables, shows and clears the field, then forces the soft keyboard up so a
			// code can be typed at once.
			but3.Click += (object a, EventArgs c) => {
					Airfsel.Enabled=true;
					Airfsel.RequestFocus();
					Airfsel.Visibility=ViewStates.Visible;
					Airfsel.Text="";
					inputMethodManager.ShowSoftInput(Airfsel, Android.Views.InputMethods.ShowFlags.Forced);
					inputMethodManager.ShowSoftInputFromInputMethod(Airfsel.WindowToken, 0);
					buttonBar.RefreshDrawableState();
			};
			but1.Text = "Go back";
			// Map hides the search field and opens MapActivity with request code 8088.
			but2m.Click += (object a, EventArgs c) => {
					Airfsel.Visibility=ViewStates.Invisible;
				List<String> irls=new List<string>();
			 webView.Visibility =ViewStates.Visible;
			 Android.Content.Intent i2 = new Android.Content.Intent(this, typeof(MapActivity));
				StartActivityForResult(i2, 8088);
				ThreadPool.QueueUserWorkItem(o => {
				});
			};
			but1.Click += (object a, EventArgs c) => {
				Finish();
			};
			Airfsel.Visibility = ViewStates.Invisible;

			Airfsel.LongClick += (object sender, View.LongClickEventArgs e) => {
				// close virtual keyboard
							
				EditText v = sender as EditText;
				InputMethodManager imm2 = GetSystemService(Context.InputMethodService) as InputMethodManager;
				imm2.HideSoftInputFromWindow(v.WindowToken, 0);
			};
Airfsel.EditorAction+= (object sender, TextView.EditorActionEventArgs e) => {
				// Done acts on a full four-letter code and waits for more text before it.
				if (e.ActionId == Android.Views.InputMethods.ImeAction.Done && Airfsel.Text.Length >= 4)
				{
					this.progressDialog.SetTitle("fetching data");
					this.progressDialog.SetMessage("checking nearest  airfield data");
					this.progressDialog.Show();
					EditText v = sender as EditText;
					InputMethodManager imm3 = GetSystemService(Context.InputMethodService) as InputMethodManager;
					imm3.HideSoftInputFromWindow(v.WindowToken, 0);
					// The length check above guarantees four characters, so the first four become
					// the station code; for "egll heathrow" that is "egll".
					icsels = Airfsel.Text.Substring(0, 4);
					// In mode 4 the page is built locally from the gazetteer lines plus METAR and
					// TAF text instead of fetched as a whole.
					if (typechoice == 4)
					{
						// The typed code is upper-cased for the gazetteer lookup, while the METAR
						// and TAF calls receive it as typed.
						List<string> gazlines = vineGar.getairfGazettefromDB(this, icsels.Substring(0, 4).ToUpper());
						// The code is HTML-encoded for the heading, but gazetteer lines are
						// appended as they come, each followed by a line break.
						string gz0 = "<html>\r<head>\r<meta content=\"text/html; charset=ISO-8859-1\"\rhttp-equiv=\"content-type\">\r<title>my page</title>\r</head>\r<body>\r<h3 style=\"color: rgb(102, 0, 204);\" ><font face=\"verdana\">\r" + Android.Text.TextUtils.HtmlEncode(icsels) + "</font></h3>\r";

						gazentry = gz0 + "<font face=\"verdana\">";
						for (int i = 0; i < gazlines.Count; i++)
						{
							gazentry = gazentry + gazlines[i] + "<br>";
						}
						// These messages stay in the page when the connectivity check reports no
						// connection.
						string wxstr = "no connection - cannot get metar";
						string tafstr = "no connection - cannot get taf";

						// The second value from vineGar.chkwifi is read as a number, and any value
						// above zero counts as connected.
						var hasInternet = System.Convert.ToInt32(vineGar.chkwifi().ElementAt(1));
						if (hasInternet > 0)
						{
							wxstr = Android.Text.TextUtils.HtmlEncode(WXclass5.getmetar(icsels) ?? "");
							tafstr = Android.Text.TextUtils.HtmlEncode(WXclass5.gettaf(icsels) ?? "");
						}
						// This path appends mytemp without resetting it, so it carries whatever
						// the last suggestion-list lookup stored there.
						gazentry = gazentry + "<br><hr><br><div><b> WEATHER </b><br></div>" + wxstr + "<br<hr><br>" + tafstr + "<br><hr><br><br><br>" + mytemp + "</body></html>";
						RunOnUiThread(() =>
						 {
							 webView.LoadData(gazentry, "text/html", "UTF-8");  //load the data
							 this.progressDialog.Hide();
						 });
					}
					else
					{
						this.progressDialog.SetTitle("contacting wx server");
						this.progressDialog.SetMessage("getting Metar & Taf");
						this.progressDialog.Show();
						// The station code is placed straight into the query string, which asks
						// for both TAFs and METARs in translated form.
						string fnm = "http://aviationweather.gov/adds/tafs/index.php?station_ids=";
						fnm = fnm + icsels;
						fnm = fnm + "&std_trans=translated&submit_both=Get+TAFs+and+METARs";
						// The download blocks, so it runs on a pool thread and only view updates
						// return to the UI thread.
						ThreadPool.QueueUserWorkItem(o =>
						{
							GZWebClient wc = new GZWebClient();
							try
							{
								// Timeout value handed to GZWebClient before the download.
								wc.TimeOut = 20000;
								wxpage = wc.DownloadString(fnm);
								// The page is saved as metar.htm in the app's files directory,
								// replacing the previous report, and then shown through a file
								// URL.
								string fname = this.GetFileStreamPath("").ToString() + "/metar.htm";
								StreamWriter fileout12 = new StreamWriter(fname);
								// Source banner text and server links are stripped before the page
								// is saved.
								wxpage = wxpage.Replace(("Aviation Digital Data Service"), "");
								wxpage = wxpage.Replace(("found at"), "");
								wxpage = wxpage.Replace(("(ADDS)"), "");
								wxpage = wxpage.Replace(("Output produced by METARs form"), "");
								wxpage = wxpage.Replace(("Aviation Digital Data Service"), "");
								wxpage = wxpage.Replace(("http://www.aviationweather.gov/adds/metars/index.php"), "");
								wxpage = wxpage.Replace(("http://aviationweather.gov/adds/tafs/"), "");
								fileout12.WriteLine(wxpage);
								fileout12.Close();
								RunOnUiThread(() =>
								 {
									 webView.LoadUrl("file:///" + fname);
								 });
							}
							catch (Exception excc)
							{
								RunOnUiThread(() =>
								 {
									 Toast.MakeText(this, "weather server not responding \n try again later\n" + excc.Message, ToastLength.Long).Show();
								 });
								RunOnUiThread(() =>
								 {
									 if (this.progressDialog != null)
									 {
										 progressDialog.Hide();
									 }
								 });
								RunOnUiThread(() =>
								 {
									 webView.KeepScreenOn = false;
								 });
							}
							// These run after both success and failure, so the dialog is always
							// hidden and the screen may sleep again.
							RunOnUiThread(() =>
							 {
								 this.progressDialog.Hide();
							 });
							RunOnUiThread(() =>
							 {
								 webView.KeepScreenOn = false;
							 });
						});
					}
				}
			};
			// Picking a suggestion performs the same lookup as the Done key; the first four
			// characters of the chosen entry are taken as the code.
			Airfsel.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) => {
				this.progressDialog.SetTitle("fetching data");
				this.progressDialog.SetMessage("checking nearest  airfield data");
				this.progressDialog.Show();
				EditText v = sender as EditText;
				InputMethodManager imm4 = GetSystemService(Context.InputMethodService) as InputMethodManager;
				imm4.HideSoftInputFromWindow(v.WindowToken, 0);
				icsels = Airfsel.Text.Substring(0, 4);
				if (typechoice == 4)
				{
					// Unlike the Done path, the code goes to the gazetteer lookup without
					// upper-casing.
					List<string> gazlines = vineGar.getairfGazettefromDB(this, icsels.Substring(0, 4));
					string gz0 = "<html>\r<head>\r<meta content=\"text/html; charset=ISO-8859-1\"\rhttp-equiv=\"content-type\">\r<title>my page</title>\r</head>\r<body>\r<h3 style=\"color: rgb(102, 0, 204);\" ><font face=\"verdana\">\r" + Android.Text.TextUtils.HtmlEncode(icsels) + "</font></h3>\r";
					gazentry = gz0 + "<font face=\"verdana\">";
					for (int i = 0; i < gazlines.Count; i++)
					{
						gazentry = gazentry + gazlines[i] + "<br>";
					}
					string wxstr = "metar not available: no connection";
					string tafstr = "taf not available: no connection";
					// check internet connection
					mytemp = "";
					var hasInternet = System.Convert.ToInt32(vineGar.chkwifi().ElementAt(1));
					if (hasInternet > 0)
					{
						wxstr = Android.Text.TextUtils.HtmlEncode(WXclass5.getmetar(icsels) ?? "");
						tafstr = Android.Text.TextUtils.HtmlEncode(WXclass5.gettaf(icsels) ?? "");
						// Only this path adds airfield NOTAM text, followed by blank lines.
						mytemp =Android.Text.TextUtils.HtmlEncode(WXclass5.getairfnotam(icsels) ?? "")+"\n\n\n";
					}
					gazentry = gazentry + "<br><hr><br><div><b> WEATHER </b><br></div>" + wxstr + "<br<hr><br>" + tafstr + "<br><hr><br><br><br>" + mytemp + "</body></html>";
					RunOnUiThread(() =>
					 {
						 webView.LoadData(gazentry, "text/html", "UTF-8");  //load the data
						 this.progressDialog.Dismiss();
					 });
				}
				else
				{
					this.progressDialog.SetTitle("contacting wx server");
					this.progressDialog.SetMessage("getting Metar & Taf");
					this.progressDialog.Show();
					string fnm = "http://aviationweather.gov/adds/tafs/index.php?station_ids=";
					fnm = fnm + icsels;
					fnm = fnm + "&std_trans=translated&submit_both=Get+TAFs+and+METARs";
					ThreadPool.QueueUserWorkItem(o => {
						GZWebClient wc = new GZWebClient();
						try
						{
							wc.TimeOut = 20000;
							wxpage = wc.DownloadString(fnm);
							string fname = this.GetFileStreamPath("").ToString() + "/metar.htm";
							StreamWriter fileout12 = new StreamWriter(fname);
							wxpage = wxpage.Replace(("Aviation Digital Data Service"), "");
							wxpage = wxpage.Replace(("found at"), "");
							wxpage = wxpage.Replace(("(ADDS)"), "");
							wxpage = wxpage.Replace(("Output produced by METARs form"), "");
							wxpage = wxpage.Replace(("Aviation Digital Data Service"), "");
							wxpage = wxpage.Replace(("http://www.aviationweather.gov/adds/metars/index.php"), "");
							wxpage = wxpage.Replace(("http://aviationweather.gov/adds/tafs/"), "");
							fileout12.WriteLine(wxpage);
							fileout12.Close();
							RunOnUiThread(() =>
							 {
								 // Here the dialog is hidden before the saved page loads, as well
								 // as after the thread's work finishes.
								 this.progressDialog.Hide();
								 webView.LoadUrl("file:///" + fname);
							 });
						}
						catch (Exception excc)
						{
							RunOnUiThread(() =>
							 {
								 Toast.MakeText(this, "weather server not responding \n try again later\n" + excc.Message, ToastLength.Long).Show();
							 });
							RunOnUiThread(() =>
							 {
								 if (this.progressDialog != null)
								 {
									 this.progressDialog.Hide();
								 }
							 });
							RunOnUiThread(() =>
							 {
								 webView.KeepScreenOn = false;
							 });
						}
						RunOnUiThread(() =>
						 {
							 this.progressDialog.Hide();
						 });
						RunOnUiThread(() =>
						 {
							 webView.KeepScreenOn = false;
						 });
					});
				}
			};
			// Mode 4 has no route lookup, so its button is blanked and disabled.
			if (typechoice == 4)
			{
				but2.Enabled = false;
				but2.Text = "";
			}
			// Builds a comma-separated station list from the four shared route fields, cutting
			// each field to its first four characters or trimming it if shorter.
			but2.Click += (object a, EventArgs c) => {
				// For example a depfield of "EGLL London" gives "EGLL", and "LFPG " gives "LFPG".
				if (vineGar.depfield.Length >= 4)
				{
					departureCode = vineGar.depfield.Substring(0, 4);
				}
				else
				{
					departureCode = vineGar.depfield.Trim();
				}
				if (vineGar.destfield.Length >= 4)
				{
					destinationCode = vineGar.destfield.Substring(0, 4);
				}
				else
				{
					destinationCode = vineGar.destfield.Trim();
				}
				if (vineGar.indepfield.Length >= 4)
				{
					inDepartureCode = vineGar.indepfield.Substring(0, 4);
				}
				else
				{
					inDepartureCode = vineGar.indepfield.Trim();
				}
				if (vineGar.indestfield.Length >= 4)
				{
					inDestinationCode = vineGar.indestfield.Substring(0, 4);
				}
				else
				{
					inDestinationCode = vineGar.indestfield.Trim();
				}
				// Empty fields leave extra commas: "EGLL", "", "EGKK", "" gives "EGLL,,EGKK,",
				// which the steps below turn into "EGLL,EGKK".
				icsels = departureCode + "," + destinationCode + "," + inDepartureCode + "," + inDestinationCode;
				// Doubled commas collapse to one, then a leading and a trailing comma are cut.
				icsels = icsels.Replace(",,", ",");
				if (icsels.Substring(0, 1) == ",")
				{
					icsels = icsels.Substring(1);
				}
				if (icsels.Substring(icsels.Length - 1) == ",")
				{
					icsels = icsels.Substring(0, icsels.Length - 1);
				}
				progressDialog.SetTitle("contacting wx server");
				progressDialog.SetMessage("getting Metar & Taf");
				progressDialog.Show();
				string fnm = "http://aviationweather.gov/adds/tafs/index.php?station_ids=";
				fnm = fnm + icsels;
				fnm = fnm + "&std_trans=translated&submit_both=Get+TAFs+and+METARs";
				ThreadPool.QueueUserWorkItem(o => {
					GZWebClient wc = new GZWebClient();
					try
					{
						wc.TimeOut = 20000;
						wxpage = wc.DownloadString(fnm);
						string fname = this.GetFileStreamPath("").ToString() + "/metar.htm";
						StreamWriter fileout12 = new StreamWriter(fname);
						wxpage = wxpage.Replace(("Aviation Digital Data Service"), "");
						wxpage = wxpage.Replace(("found at"), "");
						wxpage = wxpage.Replace(("(ADDS)"), "");
						wxpage = wxpage.Replace(("Output produced by METARs form"), "");
						wxpage = wxpage.Replace(("Aviation Digital Data Service"), "");
						wxpage = wxpage.Replace(("http://www.aviationweather.gov/adds/metars/index.php"), "");
						wxpage = wxpage.Replace(("http://aviationweather.gov/adds/tafs/"), "");
						fileout12.WriteLine(wxpage);
						fileout12.Close();
						RunOnUiThread(() =>
						 {
							 webView.LoadUrl("file:///" + fname);
						 });
					}
					catch (Exception excc)
					{
						RunOnUiThread(() =>
						 {
							 Toast.MakeText(this, "weather server not responding \n try again later\n" + excc.Message, ToastLength.Long).Show();
						 });
						// The failure path dismisses the dialog here, and the lines after the
						// catch dismiss it again.
						RunOnUiThread(() =>
						 {
							 progressDialog.Dismiss();
						 });
						RunOnUiThread(() =>
						 {
							 webView.KeepScreenOn = false;
						 });
					}
					RunOnUiThread(() =>
			 {
			 	progressDialog.Dismiss();
			 	});
					RunOnUiThread(() =>
		 {
		 	
		 		webView.KeepScreenOn = false;
		 		});
				});
			};

		}
		protected override void OnDestroy()
		{
			// Location listening started in OnCreate ends with the screen.
			locator.StopListening();
			base.OnDestroy();
		}
		/// <summary>
		/// Vincenty's iterative inverse formula on the WGS-84 ellipsoid, with inputs in degrees; it
		/// returns the distance in kilometres, or -1 for coincident points or no convergence.
		/// </summary>
		public double distVincenty2(double lat1, double lon1, double lat2, double lon2) {
			List<double> outs = new List<double>();
			// Semi-major and semi-minor axes in metres, and flattening.
			double a = 6378137, b = 6356752.314245, f = 1 / 298.257223563;
			double L = ConvertToRadians(lon2) - ConvertToRadians(lon1);
			// Reduced latitudes on the auxiliary sphere; their sines and cosines are reused
			// throughout the loop.
			double U1 = Math.Atan((1 - f)* Math.Tan(ConvertToRadians(lat1)));
			double U2 = Math.Atan((1 - f) * Math.Tan(ConvertToRadians(lat2)));
			double sinU1 = Math.Sin(U1), cosU1 = Math.Cos(U1);
			double sinU2 = Math.Sin(U2), cosU2 = Math.Cos(U2);
			// lambda starts at the longitude difference and is refined until it changes by no more
			// than 1e-12 radians or 100 passes are used.
			double lambda = L, lambdaP, iterLimit = 100, sinLambda,
			 cosLambda, sinSigma, cosSigma, sigma, sinAlpha, cosSqAlpha,
			cos2SigmaM, C, uSq, A, B, deltaSigma, s;
			do
			{
				sinLambda = Math.Sin(lambda);
				cosLambda = Math.Cos(lambda);
				sinSigma = Math.Sqrt((cosU2 * sinLambda) * (cosU2 * sinLambda) +
					 (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));
				// sinSigma is zero when the two points coincide, and returning -1 avoids dividing
				// by it in the next lines.
				if (sinSigma == 0) return -1;
				cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
				sigma = Math.Atan2(sinSigma, cosSigma);

				sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
				cosSqAlpha = 1 - sinAlpha * sinAlpha;
				cos2SigmaM = cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;
 // On an equatorial line cosSqAlpha is zero and the division gives NaN, so the term is set to
 // zero.
 if (Double.IsNaN(cos2SigmaM)) {
					cos2SigmaM = 0;
				}
				
				double C2 = f / 16 * cosSqAlpha * (4 + f * (4 - 3 * cosSqAlpha));
				lambdaP = lambda;
				lambda = L + (1 - C2) * f * sinAlpha *
					(sigma + C2 * sinSigma * (cos2SigmaM + C2 * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
			} while (Math.Abs(lambda - lambdaP) > 1e-12 && --iterLimit > 0);

			if (iterLimit == 0) return -1;  // formula failed to converge

			// The series coefficients A and B correct the spherical arc sigma for the ellipsoid's
			// shape.
			uSq = cosSqAlpha * (a * a - b * b) / (b * b);
			A = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
			B = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
			deltaSigma = B * sinSigma * (cos2SigmaM + B / 4
				* (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) - B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));

			s = b * A * (sigma - deltaSigma);

			// Metres become kilometres rounded to one decimal: 123456.78 m gives 123.5.
			s = Math.Round(s / 1000, 1);

			// Forward and reverse azimuths in radians are computed and added to the list, but only
			// the distance is returned.
			double fwdAz = Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda);
			double revAz = Math.Atan2(cosU1 * sinLambda, -sinU1 * cosU2 + cosU1 * sinU2 * cosLambda);

			outs.Add(s);
			outs.Add(fwdAz);
			outs.Add(revAz);
			return s;
		}
		/// <summary>
		/// Degrees to radians, for example 180 gives pi.
		/// </summary>
		public double ConvertToRadians(double angle)
			{
				return (Math.PI / 180) * angle;
			}

			/// <summary>
			/// Radians to degrees, the inverse of ConvertToRadians.
			/// </summary>
			private double ConvertToDegree(double angle)
			{
				return angle * (180.0 / Math.PI);
			}

	}
}
