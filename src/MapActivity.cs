/*
 * Shows a Google map of one country's airfields as markers coloured by the flight category of each
 * airfield's report in vineGar.ALLmet, plus a route polyline passed in through the intent.
 * OnCreate reads the route into lls2, makes sure ALLmet holds a list, wires the two buttons and
 * adds the map fragment. OnResume then takes the map through SetupMapIfNeeded and attaches the tap
 * handlers. A map tap reverse-geocodes the point, turns its two-letter country code into three
 * letters with getccode and redraws through AddAllAirfToMap. A marker tap fills an HTML asset's
 * placeholders and shows it in a dialog; airfstatus switches between report-coloured markers and
 * all airfields in green.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Json;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Text;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.V4.App;

using Debug = System.Diagnostics.Debug;

using Environment = System.Environment;

using Uri = Android.Net.Uri;
using Android.Telephony;




namespace Lanvevio
{
    /// <summary>
    /// Fields mix per-instance state with static lists; the statics outlive a single activity
    /// instance and are shared by all of them.
    /// </summary>
    [Activity(Label = "map1")]
    public class MapActivity : FragmentActivity
    {

        /// <summary>
        /// Changed only in mapclick, and only when getccode returns a non-empty code, so a tap on
        /// an unknown country keeps the previous value.
        /// </summary>
        public string currcnt = "GBR";
        /// <summary>
        /// 0 draws only airfields that have a report in vineGar.ALLmet, coloured by category; 1
        /// draws every airfield with a position in green and makes marker taps skip the report
        /// lookup. As an int field it starts at 0.
        /// </summary>
        public int airfstatus;
        /// <summary>
        /// Stays null until SetupMapIfNeeded gets it from the fragment; AddAllAirfToMap and
        /// OnResume return early while it is null.
        /// </summary>
        GoogleMap _map;
        /// <summary>
        /// Looked up by the tag "map", so a fragment the fragment manager already holds is reused
        /// rather than added a second time.
        /// </summary>
        SupportMapFragment _mapFragment;
        /// <summary>
        /// Set once by PositionPolarBearGroundOverlay; every later call finds it non-null and
        /// returns without changing it.
        /// </summary>
        GroundOverlay _polarBearOverlay;



        /// <summary>
        /// Made visible around redraws and lookups, then hidden again when each finishes.
        /// </summary>
        public ProgressBar ProgressBar;
        static List<LatLng> ll5 = new List<LatLng>();
        static List<List<string>> ll4 = new List<List<string>>();

        /// <summary>
        /// Static, so it keeps points between launches until OnCreate clears it.
        /// </summary>
        static List<LatLng> lls2 = new List<LatLng>();
        /// <summary>
        /// Gazetteer fields of the last tapped airfield; MapOnMarkerClick reads them by position,
        /// from index 1 to 11.
        /// </summary>
        static List<string> ll3 = new List<string>();
        static List<Taf> ll7 = new List<Taf>();
        static Dictionary<string, string> cCodesMap = new Dictionary<string, string>();
        public string TafHtmlTemplate = "<BODY BGCOLOR=\"#FFFFF\"><TABLE SUMMARY=\"\" BORDER=0 CELLPADDING=3 CELLSPACING=0><TR VALIGN=\"top\">#<TD ALIGN=\"left\" COLSPAN=\"2\"><TR VALIGN=\"top\"><TD ALIGN=\"right\"><FONT COLOR=\"#9999CC\"><STRONG>Taf:</STRONG></FONT></TD><TD ALIGN=\"left\" BGCOLOR=\"#CDCDCD\"><STRONG>raw</STRONG></TD></TR></TABLE></BODY>";

        /// <summary>
        /// Reused as the loop variable of AddAllAirfToMap, so after a redraw it holds the match for
        /// the last airfield drawn.
        /// </summary>
        static Metar met1;
       

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // lls2 is static, so without this Clear the points of an earlier launch would remain
            // in the polyline. Each point text is split on commas and only parts 0 and 1 are read,
            // with the invariant culture, so "51.5,-0.1,300" gives 51.5 and -0.1 even where the
            // device locale uses a decimal comma.
            lls2.Clear();
            // The route handed on by the log entry, as "lat,lon,alt" texts.
            foreach (string p in Intent.GetStringArrayListExtra("lls") ?? new List<string>())
                lls2.Add(new LatLng(Convert.ToDouble(p.Split(',')[0], System.Globalization.CultureInfo.InvariantCulture), Convert.ToDouble(p.Split(',')[1], System.Globalization.CultureInfo.InvariantCulture)));
            SetContentView(Resource.Layout.Main2);
            var lp = FindViewById<FrameLayout>(Resource.Id.location_map).LayoutParameters;
        
            // The second element of vineGar.chkwifi() is run through Convert.ToInt32 and decides
            // whether WXclass5.getmet1 is called. A null list is never left in place: with a value
            // of zero or below it becomes an empty list, so later Find and Where calls have a list
            // to work on. A list that is present but empty is refetched only when the value is
            // above zero.
            if (vineGar.ALLmet == null)
            {
                if (Convert.ToInt32(vineGar.chkwifi().ElementAt(1)) <= 0)
                {
                    vineGar.ALLmet = new List<Metar>();
                }
                else
                {
                    vineGar.ALLmet = WXclass5.getmet1();
                }
            }
            else
            {
                if ((vineGar.ALLmet.Count == 0)&&(Convert.ToInt32(vineGar.chkwifi().ElementAt(1))> 0))
                {
                    vineGar.ALLmet = WXclass5.getmet1();
                }
            }
         


    

            List<string> cs6 = new List<string>();
            cs6.Add("GBR");
            cs6.Add("GGY");
            cs6.Add("JEY");

            
            Button dButton = FindViewById<Button>(Resource.Id.dgo);
            Button dButton1 = FindViewById<Button>(Resource.Id.wgo);

            // Closes this activity and returns to the one that started it.
            dButton.Click += delegate
            {
                Finish();

                return;
            };

            // Flips airfstatus between 0 and 1 and redraws at once, so the markers switch mode
            // without another map tap.
            dButton1.Click += delegate
            {
                if (airfstatus == 0)
                {
                    airfstatus = 1;
                }
                else
                {
                    airfstatus = 0;
                }
                // Toggling redraws currcnt, the country last tapped ("GBR" until a tap).
                AddAllAirfToMap(currcnt);
                return;
            };
            // This lookup has to come before InitMapFragment, which sets the bar's visibility.
            ProgressBar = FindViewById<ProgressBar>(Resource.Id.dprogressbar1);

            // The bar ends up hidden; KeepScreenOn stays set until mapclick clears it.
            ProgressBar.Visibility = ViewStates.Visible;
            ProgressBar.Visibility = ViewStates.Invisible;
            ProgressBar.KeepScreenOn = true;
            ProgressBar.RefreshDrawableState();


           
             
            // Errors from adding the fragment or taking the map are caught and dropped, so the
            // activity still opens; OnResume runs both steps again.
            try
            {

                InitMapFragment();
            }
            catch (Exception ex) { }
            try
            {
               
                SetupMapIfNeeded();
                
            }
            catch (Exception ex)
            {
                String err = ex.Message;
                
            }

          
              


            return;


        }
        protected override void OnPause()
        {


            // Only the base behaviour runs; handlers and map state stay as they are while paused.
            base.OnPause();

        }
        protected override void OnResume()
        {
            base.OnResume();

            // InitMapFragment finds the fragment added in OnCreate by its tag, so nothing is added
            // twice; SetupMapIfNeeded then takes the map if the fragment has it ready by now.
            InitMapFragment();
            SetupMapIfNeeded();






            // OnResume runs after OnCreate and on every return to the activity. While the map is
            // not yet available nothing is set up; a later resume does it. The handlers are taken
            // off before they are added again, so one tap fires each handler once.
            if (_map == null) return;
            // Set again on every resume, so the location layer is on whenever the activity is
            // shown.
            _map.MyLocationEnabled = true;

            _map.MarkerClick -= MapOnMarkerClick;
            _map.MapClick -= mapclick;
            _map.MarkerClick += MapOnMarkerClick;
            _map.MapClick += mapclick;
          
          
           
           

        }

        /// <summary>
        /// Redraws the markers for one three-letter country code. _map.Clear removes everything
        /// drawn so far, the route polyline from SetupMapIfNeeded included, so only the new markers
        /// remain after any redraw.
        /// </summary>
        void AddAllAirfToMap(string ccode)
        {
            if (_map == null) return;
            ProgressBar.Visibility = ViewStates.Visible;
            _map.Clear();
            IEnumerable<airfo> cf = null;
           
            // "GBR" also takes in "GGY" and "JEY", so a tap on Great Britain shows those airfields
            // too, while a tap on Guernsey (getccode gives "GGY") shows only its own. The Length >
            // 2 filter runs first so Substring(0, 3) never sees a shorter country text in this
            // branch.
            if (ccode=="GBR")
            {
               cf = vineGar.ALLairfSL.Where(ob => ob.country.Length > 2).Where(ob => ob.country.Substring(0, 3) == (ccode) ||( ob.country.Substring(0, 3) == "GGY")||(ob.country.Substring(0, 3) == "JEY"));
            }
            else
            {
               // Other countries compare only the first three characters of the airfield's country
               // text with ccode.
               cf = vineGar.ALLairfSL.Where(ob => ob.country.Substring(0,3) == (ccode));
            }

            // cf is a deferred query, so the filters run while this loop enumerates it.
            foreach (airfo ob in cf)
            {
                BitmapDescriptorFactory.FromResource(Resource.Drawable.cpoint);
                string ai1 = ob.icao;
                // Airfields whose latitude is exactly 0 get no marker.
                if (ob.Location.Latitude != 0)
                {
                    // In report mode the first report whose icao equals the airfield's is used; in
                    // all-airfields mode met1 is forced to null so that only the green branch
                    // below draws the airfield.
                    if (airfstatus == 0)
                    {
                      met1 = vineGar.ALLmet.Find(x => x.icao ==ai1);
                    }
                    else
                    {
                        met1 = null;
                    }
                  
                   
                        if (met1 != null)
                        {

                            // The snippet carries the ICAO code; MapOnMarkerClick reads its first
                            // four characters back from here.
                            var b4 = new MarkerOptions().SetPosition(ob.Location).SetSnippet(ai1).SetTitle(ob.airfname);
                            var ab4 = _map.AddMarker(b4);
                            if (met1 != null)
                            {
                                // The category checks are independent ifs, not else-ifs; the
                                // catch-all below excludes every listed category.
                                if (met1.flight_category == "VFR")
                                {
                                    ab4.SetIcon(BitmapDescriptorFactory.DefaultMarker(BitmapDescriptorFactory.HueBlue));

                                }
                                if (met1.flight_category == "MVFR")
                                {
                                    ab4.SetIcon(BitmapDescriptorFactory.DefaultMarker(BitmapDescriptorFactory.HueCyan));

                                }
                                if (met1.flight_category == "LIFR")
                                {
                                    ab4.SetIcon(BitmapDescriptorFactory.DefaultMarker(BitmapDescriptorFactory.HueRose));

                                }
                                if (met1.flight_category == "IFR")
                                {
                                    ab4.SetIcon(BitmapDescriptorFactory.DefaultMarker(BitmapDescriptorFactory.HueRed));

                                }
                                // A null, empty or unlisted category, for example "UNK", passes
                                // all four tests and gives an azure marker.
                                if (met1.flight_category != "IFR"&&
                                    met1.flight_category != "LIFR"&&
                                    met1.flight_category != "MVFR"&&
                                    met1.flight_category != "VFR" )
                                {

                                    ab4.SetIcon(BitmapDescriptorFactory.DefaultMarker(BitmapDescriptorFactory.HueAzure));
                                }
                            }
                        }
                    // Reached only in all-airfields mode, since met1 is null there; in report mode
                    // an airfield without a matching report gets no marker at all.
                    if (met1 == null && airfstatus == 1)
                    {
                        var b4 = new MarkerOptions().SetPosition(ob.Location).SetSnippet(ai1).SetTitle(ob.airfname);
                       
                       _map.AddMarker(b4).SetIcon(BitmapDescriptorFactory.DefaultMarker(BitmapDescriptorFactory.HueGreen));
                        
                    }
                }

            }
 
            ProgressBar.Visibility = ViewStates.Invisible;
        }
        /// <summary>
        /// Adds a SupportMapFragment into the location_map frame under the tag "map" only when none
        /// is found, with normal map type, zoom controls and compass switched on. Commit schedules
        /// the transaction rather than running it at once, so the fragment's map may not exist yet
        /// when SetupMapIfNeeded runs straight after. Any exception is caught and dropped.
        /// </summary>
        void InitMapFragment()
        {
            try
            {
                ProgressBar.Visibility = ViewStates.Visible;
                _mapFragment =
                    this.SupportFragmentManager.FindFragmentByTag("map") as SupportMapFragment;
                if (_mapFragment == null)
                {
                    GoogleMapOptions mapOptions = new GoogleMapOptions()
                    
                        .InvokeMapType(GoogleMap.MapTypeNormal)
                        .InvokeZoomControlsEnabled(true)
                        .InvokeCompassEnabled(true);

                    Android.Support.V4.App.FragmentTransaction fragTx = this.SupportFragmentManager.BeginTransaction();
                    _mapFragment = SupportMapFragment.NewInstance(mapOptions);
                    fragTx.Add(Lanvevio.Resource.Id.location_map, _mapFragment, "map");
                    fragTx.Commit();
                }
            }
            catch (Exception ex)
            {
                String err1 = ex.Message;
                
            }
            ProgressBar.Visibility = ViewStates.Invisible;
        }



/// <summary>
/// Reverse-geocodes the tapped point, asking for one address, and redraws that country's airfields.
/// Example: a tap in France gives "FR", getccode returns "FRA", currcnt becomes "FRA" and
/// AddAllAirfToMap("FRA") runs. If the geocoder returns no address the [0] index throws, and if
/// getccode returns null the Length check throws; either way the empty catch leaves the map and
/// currcnt as they were.
/// </summary>
private void mapclick(object sender,GoogleMap.MapClickEventArgs mapclickargs)
        {
            ProgressBar.Visibility = ViewStates.Visible;
            ProgressBar.SetBackgroundColor(Color.OrangeRed);
            ProgressBar.KeepScreenOn = true;
            ProgressBar.RefreshDrawableState();

         
            try
            {
                Geocoder geo = new Geocoder(this);
                Address adf = geo.GetFromLocation(mapclickargs.P0.Latitude, mapclickargs.P0.Longitude, 1)[0];
               string cc1 = adf.CountryCode;

                String se1 = getccode(cc1);

                if (se1.Length>0)
                {
                    currcnt = se1;
                    AddAllAirfToMap(se1);
                }

            }
            catch { }
        
            // Runs whether or not the lookup succeeded, hiding the bar and clearing KeepScreenOn.
            ProgressBar.Visibility = ViewStates.Invisible;
            ProgressBar.KeepScreenOn = false;
        }

        /// <summary>
        /// Builds and shows the airfield dialog for a tapped marker. The snippet, set to the ICAO
        /// code by AddAllAirfToMap, must hold at least four characters, since its first four are
        /// taken as the code.
        /// </summary>
        void MapOnMarkerClick(object sender, GoogleMap.MarkerClickEventArgs markerClickEventArgs)
        {
            
            Marker marker = markerClickEventArgs.P0;
            String ii1 = marker.Snippet.Substring(0, 4);
            ll3.Clear();
            // The static list is replaced by the gazetteer row that vineGar.getairfGazettefromDB
            // returns for the code.
            ll3 = vineGar.getairfGazettefromDB(this, ii1);
             string dat = "";
            
            IEnumerable<Metar> ra = null;
            // In all-airfields mode no report or forecast is fetched, ra stays null and the whole
            // weather block including notices is skipped; only the gazetteer is shown.
            if (airfstatus == 0)
            {
                // dat is the forecast HTML for wv21; ra is a deferred query over ALLmet that is
                // run when it is counted below.
                dat = WXclass5.gettaf3(ii1);
                ra = vineGar.ALLmet.Where(o => o.icao == ii1);
            }
                AlertDialog.Builder ally = new AlertDialog.Builder(this);
            ally.SetTitle("Airfield Gazetteer");
           
            View view7 = LayoutInflater.From(this).Inflate(Resource.Layout.WXV2, null);
          
            ally.SetView(view7);
            WebView wv25 = view7.FindViewById<WebView>(Resource.Id.WV25);
            WebView wv20 = view7.FindViewById<WebView>(Resource.Id.WV20);
            WebView wv21 = view7.FindViewById<WebView>(Resource.Id.WV21);
            TextView tv3 = view7.FindViewById<TextView>(Resource.Id.TextView1);
            view7.SetMinimumWidth(400);
            // Cancel closes the dialog; no positive button is set.
            ally.SetNegativeButton("Cancel", delegate { ally.Dispose(); return; });
            tv3.Text = marker.Snippet + " " + marker.Title;


           


           



            // The asset text holds placeholders that are replaced in turn: ~00 to ~09 for
            // gazetteer fields, then l10 to l21 for labels and ~10 to ~21 for report values. Each
            // gazetteer guard checks Count against the highest index it reads, so a short row
            // leaves its later placeholders untouched; index 0 is never read.
            string radmod7 = new System.IO.StreamReader(Assets.Open("airfgmodel.html")).ReadToEnd();
            if (ll3.Count > 1)
            {
                // The order is not one to one: ~02 takes index 1, ~00 index 2 and ~01 index 3.
                radmod7 = radmod7.Replace("~02", ll3[1]??"");
            }
            if (ll3.Count > 2)
            {
                radmod7 = radmod7.Replace("~00", ll3[2]??"");
            }
            if (ll3.Count > 3)
            {
                radmod7 = radmod7.Replace("~01", ll3[3]??"");
            }
            if (ll3.Count > 5)
            {
                // ~03 joins indexes 4 and 5 with a space, hence the Count > 5 guard; string
                // concatenation turns a null part into empty text, so no ?? is needed.
                radmod7 = radmod7.Replace("~03", ll3[4] + " " + ll3[5]);
            }
            if (ll3.Count > 6)
            {
                // From here ~04 to ~09 take indexes 6 to 11 in order.
                radmod7 = radmod7.Replace("~04", ll3[6]??"");
            }
            if (ll3.Count > 7)
            {
                radmod7 = radmod7.Replace("~05", ll3[7]??"");
            }
            if (ll3.Count > 8)
            {
                radmod7 = radmod7.Replace("~06", ll3[8]??"");
            }
            if (ll3.Count > 9)
            {
                radmod7 = radmod7.Replace("~07", ll3[9]??"");
            }
            if (ll3.Count > 10)
            {
                radmod7 = radmod7.Replace("~08", ll3[10]??"");
            }
            if (ll3.Count > 11)
            {
                radmod7 = radmod7.Replace("~09", ll3[11]??"");
            }
                
            // ra stays null in all-airfields mode, so this whole block is skipped there.
            if  (ra != null)
                {

                // Count and ElementAt each enumerate the query; mt1 is the first report whose icao
                // matches.
                if (System.Linq.Enumerable.Count(ra) > 0)
                {
                    Metar mt1 = ra.ElementAt(0);
                    radmod7 = radmod7.Replace("l10", "Flight Condition");
                    radmod7 = radmod7.Replace("~10", mt1.flight_category);
                    radmod7 = radmod7.Replace("l11", "QNH  hp");
                    // F0 rounds to a whole number, so a value of 1013.6 prints as "1014".
                    radmod7 = radmod7.Replace("~11", mt1.qnh.ToString("F0"));
                    radmod7 = radmod7.Replace("l12", "RAW Metar");
                    radmod7 = radmod7.Replace("~12", mt1.raw_text);
                    radmod7 = radmod7.Replace("l13", "Wind velocity");
                    // Direction and speed are joined by two spaces, so 270 and 15 give "270  15".
                    radmod7 = radmod7.Replace("~13", mt1.wind_dir_degrees + "  " + mt1.wind_speed_kt);
                    radmod7 = radmod7.Replace("l14", "Visibilit s.m.");
                    radmod7 = radmod7.Replace("~14", mt1.visibility_statute_mi);
                    radmod7 = radmod7.Replace("l15", "Weather");
                    radmod7 = radmod7.Replace("~15", mt1.wx_string);
                    radmod7 = radmod7.Replace("l16", "Temp and dewpoint");
                    radmod7 = radmod7.Replace("~16", mt1.temp_c + "  " + mt1.dewpoint_c);
                    // ~17 shows the first sky layer. When SkyLayers is null only l17 and ~17 are
                    // filled with "none reported"; l18, ~18, l19 and ~19 are replaced only when
                    // the list exists.
                    if (mt1.SkyLayers != null)
                    {
                        radmod7 = radmod7.Replace("l17", "sky conditions");
                        radmod7 = radmod7.Replace("~17", mt1.SkyLayers[0]);
                    }
                    else
                    {
                        radmod7 = radmod7.Replace("l17", "sky conditions");
                        radmod7 = radmod7.Replace("~17", "none reported");
                    }
                    if (mt1.SkyLayers != null)
                    {
                        if (mt1.SkyLayers.Count > 1)
                        {
                            radmod7 = radmod7.Replace("l18", "sky conditions");
                            radmod7 = radmod7.Replace("~18", mt1.SkyLayers[1]);
                        }
                        else
                        {
                            radmod7 = radmod7.Replace("l18", "sky conditions");
                            radmod7 = radmod7.Replace("~18", "none reported");
                        }
                    }
                    if (mt1.SkyLayers != null)
                    {
                        if (mt1.SkyLayers.Count > 2)
                        {
                            radmod7 = radmod7.Replace("l19", "sky conditions");
                            radmod7 = radmod7.Replace("~19", mt1.SkyLayers[2]);
                        }
                        else
                        {
                            radmod7 = radmod7.Replace("l19", "sky conditions");
                            radmod7 = radmod7.Replace("~19", "none reported");
                        }
                    }
                    radmod7 = radmod7.Replace("l20", "Cloudbase feet");
                    // A null cloud base becomes empty text instead of being passed to Replace.
                    radmod7 = radmod7.Replace("~20", mt1.cloudbase1??"");
                    radmod7 = radmod7.Replace("l21", "Cloudbase feet");
                    radmod7 = radmod7.Replace("~21", mt1.cloudbase2??"");
                    }
                    // These two loads sit outside the Count check, so the forecast and notices
                    // show for an airfield even when no report matched.
                    wv21.LoadData(dat, "text/html; charset=UTF-8", null);
                    // Notices come from WXclass5.getairfnotam for the same four-character code and
                    // go into wv25.
                    string notam78 = WXclass5.getairfnotam(ii1);
                    wv25.LoadData(notam78, "text/html; charset=UTF-8", null);
                
            }
            // The gazetteer page is shown with or without a report.
            wv20.LoadData(radmod7, "text/html; charset=UTF-8", null);
            

           
            // The dialog opens with the three web views filled as far as the mode allows.
            ally.Show();

        }

        /// <summary>
        /// Adds a ground overlay of the red32 drawable at position, with 150 and 200 as the width
        /// and height that GroundOverlayOptions.Position takes in metres. Once added it is never
        /// moved, since later calls return at the null check. _map is used without a check, so the
        /// map must already be set when this is called.
        /// </summary>
        private void PositionPolarBearGroundOverlay(LatLng position)
        {
            if (_polarBearOverlay == null)
            {
                var image = BitmapDescriptorFactory.FromResource(Resource.Drawable.red32);
                var groundOverlayOptions = new GroundOverlayOptions().Position(position, 150f, 200f).InvokeImage(image);
                _polarBearOverlay = _map.AddGroundOverlay(groundOverlayOptions);
                return;
            }
        }
          
      
           
        
        void SetupMapIfNeeded()
        {
            

            try
            {
                  // _map is only initialised once. The polyline and camera move are applied only
                  // when the map first becomes available. lls2 holds the route handed on in
                  // OnCreate, and no points when none was.
                  if (_map == null)
                {
                    // The fragment may not have its map yet right after InitMapFragment's commit;
                    // then _map stays null, nothing is drawn and the next call tries again. A null
                    // _mapFragment throws here and is caught below.
                    _map = _mapFragment.Map;
                    var tcOptions = new PolylineOptions();
                    if (_map != null)
                    {
                        for (int n4 = 0; n4 < lls2.Count; n4++)
                        {
                            tcOptions.Add(lls2[n4]);
                        }
                        // With an empty lls2 the polyline has no points and nothing shows.
                        _map.AddPolyline(tcOptions);
                        // The camera starts at zoom 5 on the fixed point (49.6, -2.6), not on the
                        // route.
                        CameraUpdate camera2 = CameraUpdateFactory.NewCameraPosition(
                        new CameraPosition.Builder().Target(new LatLng(49.6, -2.6)).Zoom(5).Build());
                        _map.MoveCamera(camera2);
                    }
                }
            }
            catch (Exception ex2)
            {
                String err = ex2.Message;
                
            }
        }
        /// <summary>
        /// Converts an ISO 3166-1 two-letter code, as Address.CountryCode gives it, into the
        /// three-letter code compared with airfield country texts; for example "GB" gives "GBR" and
        /// "JE" gives "JEY". The dictionary is rebuilt on every call, and the lookup is
        /// case-sensitive.
        /// </summary>
        private string getccode(string cc)
        {
            Dictionary<string, string> myDict = new Dictionary<string, string>();
            myDict.Add("AF", "AFG");
            myDict.Add("AX", "ALA");
            myDict.Add("AL", "ALB");
            myDict.Add("DZ", "DZA");
            myDict.Add("AS", "ASM");
            myDict.Add("AD", "AND");
            myDict.Add("AO", "AGO");
            myDict.Add("AI", "AIA");
            myDict.Add("AQ", "ATA");
            myDict.Add("AG", "ATG");
            myDict.Add("AR", "ARG");
            myDict.Add("AM", "ARM");
            myDict.Add("AW", "ABW");
            myDict.Add("AU", "AUS");
            myDict.Add("AT", "AUT");
            myDict.Add("AZ", "AZE");
            myDict.Add("BS", "BHS");
            myDict.Add("BH", "BHR");
            myDict.Add("BD", "BGD");
            myDict.Add("BB", "BRB");
            myDict.Add("BY", "BLR");
            myDict.Add("BE", "BEL");
            myDict.Add("BZ", "BLZ");
            myDict.Add("BJ", "BEN");
            myDict.Add("BM", "BMU");
            myDict.Add("BT", "BTN");
            myDict.Add("BO", "BOL");
            myDict.Add("BA", "BIH");
            myDict.Add("BW", "BWA");
            myDict.Add("BV", "BVT");
            myDict.Add("BR", "BRA");
            myDict.Add("VG", "VGB");
            myDict.Add("IO", "IOT");
            myDict.Add("BN", "BRN");
            myDict.Add("BG", "BGR");
            myDict.Add("BF", "BFA");
            myDict.Add("BI", "BDI");
            myDict.Add("KH", "KHM");
            myDict.Add("CM", "CMR");
            myDict.Add("CA", "CAN");
            myDict.Add("CV", "CPV");
            myDict.Add("KY", "CYM");
            myDict.Add("CF", "CAF");
            myDict.Add("TD", "TCD");
            myDict.Add("CL", "CHL");
            myDict.Add("CN", "CHN");
            myDict.Add("HK", "HKG");
            myDict.Add("MO", "MAC");
            myDict.Add("CX", "CXR");
            myDict.Add("CC", "CCK");
            myDict.Add("CO", "COL");
            myDict.Add("KM", "COM");
            myDict.Add("CG", "COG");
            myDict.Add("CD", "COD");
            myDict.Add("CK", "COK");
            myDict.Add("CR", "CRI");
            myDict.Add("CI", "CIV");
            myDict.Add("HR", "HRV");
            myDict.Add("CU", "CUB");
            myDict.Add("CY", "CYP");
            myDict.Add("CZ", "CZE");
            myDict.Add("DK", "DNK");
            myDict.Add("DJ", "DJI");
            myDict.Add("DM", "DMA");
            myDict.Add("DO", "DOM");
            myDict.Add("EC", "ECU");
            myDict.Add("EG", "EGY");
            myDict.Add("SV", "SLV");
            myDict.Add("GQ", "GNQ");
            myDict.Add("ER", "ERI");
            myDict.Add("EE", "EST");
            myDict.Add("ET", "ETH");
            myDict.Add("FK", "FLK");
            myDict.Add("FO", "FRO");
            myDict.Add("FJ", "FJI");
            myDict.Add("FI", "FIN");
            myDict.Add("FR", "FRA");
            myDict.Add("GF", "GUF");
            myDict.Add("PF", "PYF");
            myDict.Add("TF", "ATF");
            myDict.Add("GA", "GAB");
            myDict.Add("GM", "GMB");
            myDict.Add("GE", "GEO");
            myDict.Add("DE", "DEU");
            myDict.Add("GH", "GHA");
            myDict.Add("GI", "GIB");
            myDict.Add("GR", "GRC");
            myDict.Add("GL", "GRL");
            myDict.Add("GD", "GRD");
            myDict.Add("GP", "GLP");
            myDict.Add("GU", "GUM");
            myDict.Add("GT", "GTM");
            myDict.Add("GG", "GGY");
            myDict.Add("GN", "GIN");
            myDict.Add("GW", "GNB");
            myDict.Add("GY", "GUY");
            myDict.Add("HT", "HTI");
            myDict.Add("HM", "HMD");
            myDict.Add("VA", "VAT");
            myDict.Add("HN", "HND");
            myDict.Add("HU", "HUN");
            myDict.Add("IS", "ISL");
            myDict.Add("IN", "IND");
            myDict.Add("ID", "IDN");
            myDict.Add("IR", "IRN");
            myDict.Add("IQ", "IRQ");
            myDict.Add("IE", "IRL");
            myDict.Add("IM", "IMN");
            myDict.Add("IL", "ISR");
            myDict.Add("IT", "ITA");
            myDict.Add("JM", "JAM");
            myDict.Add("JP", "JPN");
            myDict.Add("JE", "JEY");
            myDict.Add("JO", "JOR");
            myDict.Add("KZ", "KAZ");
            myDict.Add("KE", "KEN");
            myDict.Add("KI", "KIR");
            myDict.Add("KP", "PRK");
            myDict.Add("KR", "KOR");
            myDict.Add("KW", "KWT");
            myDict.Add("KG", "KGZ");
            myDict.Add("LA", "LAO");
            myDict.Add("LV", "LVA");
            myDict.Add("LB", "LBN");
            myDict.Add("LS", "LSO");
            myDict.Add("LR", "LBR");
            myDict.Add("LY", "LBY");
            myDict.Add("LI", "LIE");
            myDict.Add("LT", "LTU");
            myDict.Add("LU", "LUX");
            myDict.Add("MK", "MKD");
            myDict.Add("MG", "MDG");
            myDict.Add("MW", "MWI");
            myDict.Add("MY", "MYS");
            myDict.Add("MV", "MDV");
            myDict.Add("ML", "MLI");
            myDict.Add("MT", "MLT");
            myDict.Add("MH", "MHL");
            myDict.Add("MQ", "MTQ");
            myDict.Add("MR", "MRT");
            myDict.Add("MU", "MUS");
            myDict.Add("YT", "MYT");
            myDict.Add("MX", "MEX");
            myDict.Add("FM", "FSM");
            myDict.Add("MD", "MDA");
            myDict.Add("MC", "MCO");
            myDict.Add("MN", "MNG");
            myDict.Add("ME", "MNE");
            myDict.Add("MS", "MSR");
            myDict.Add("MA", "MAR");
            myDict.Add("MZ", "MOZ");
            myDict.Add("MM", "MMR");
            myDict.Add("NA", "NAM");
            myDict.Add("NR", "NRU");
            myDict.Add("NP", "NPL");
            myDict.Add("NL", "NLD");
            myDict.Add("AN", "ANT");
            myDict.Add("NC", "NCL");
            myDict.Add("NZ", "NZL");
            myDict.Add("NI", "NIC");
            myDict.Add("NE", "NER");
            myDict.Add("NG", "NGA");
            myDict.Add("NU", "NIU");
            myDict.Add("NF", "NFK");
            myDict.Add("MP", "MNP");
            myDict.Add("NO", "NOR");
            myDict.Add("OM", "OMN");
            myDict.Add("PK", "PAK");
            myDict.Add("PW", "PLW");
            myDict.Add("PS", "PSE");
            myDict.Add("PA", "PAN");
            myDict.Add("PG", "PNG");
            myDict.Add("PY", "PRY");
            myDict.Add("PE", "PER");
            myDict.Add("PH", "PHL");
            myDict.Add("PN", "PCN");
            myDict.Add("PL", "POL");
            myDict.Add("PT", "PRT");
            myDict.Add("PR", "PRI");
            myDict.Add("QA", "QAT");
            myDict.Add("RE", "REU");
            myDict.Add("RO", "ROU");
            myDict.Add("RU", "RUS");
            myDict.Add("RW", "RWA");
            myDict.Add("BL", "BLM");
            myDict.Add("SH", "SHN");
            myDict.Add("KN", "KNA");
            myDict.Add("LC", "LCA");
            myDict.Add("MF", "MAF");
            myDict.Add("PM", "SPM");
            myDict.Add("VC", "VCT");
            myDict.Add("WS", "WSM");
            myDict.Add("SM", "SMR");
            myDict.Add("ST", "STP");
            myDict.Add("SA", "SAU");
            myDict.Add("SN", "SEN");
            myDict.Add("RS", "SRB");
            myDict.Add("SC", "SYC");
            myDict.Add("SL", "SLE");
            myDict.Add("SG", "SGP");
            myDict.Add("SK", "SVK");
            myDict.Add("SI", "SVN");
            myDict.Add("SB", "SLB");
            myDict.Add("SO", "SOM");
            myDict.Add("ZA", "ZAF");
            myDict.Add("GS", "SGS");
            myDict.Add("SS", "SSD");
            myDict.Add("ES", "ESP");
            myDict.Add("LK", "LKA");
            myDict.Add("SD", "SDN");
            myDict.Add("SR", "SUR");
            myDict.Add("SJ", "SJM");
            myDict.Add("SZ", "SWZ");
            myDict.Add("SE", "SWE");
            myDict.Add("CH", "CHE");
            myDict.Add("SY", "SYR");
            myDict.Add("TW", "TWN");
            myDict.Add("TJ", "TJK");
            myDict.Add("TZ", "TZA");
            myDict.Add("TH", "THA");
            myDict.Add("TL", "TLS");
            myDict.Add("TG", "TGO");
            myDict.Add("TK", "TKL");
            myDict.Add("TO", "TON");
            myDict.Add("TT", "TTO");
            myDict.Add("TN", "TUN");
            myDict.Add("TR", "TUR");
            myDict.Add("TM", "TKM");
            myDict.Add("TC", "TCA");
            myDict.Add("TV", "TUV");
            myDict.Add("UG", "UGA");
            myDict.Add("UA", "UKR");
            myDict.Add("AE", "ARE");
            myDict.Add("GB", "GBR");
            myDict.Add("US", "USA");
            myDict.Add("UM", "UMI");
            myDict.Add("UY", "URY");
            myDict.Add("UZ", "UZB");
            myDict.Add("VU", "VUT");
            myDict.Add("VE", "VEN");
            myDict.Add("VN", "VNM");
            myDict.Add("VI", "VIR");
            myDict.Add("WF", "WLF");
            myDict.Add("EH", "ESH");
            myDict.Add("YE", "YEM");
            myDict.Add("ZM", "ZMB");
            myDict.Add("ZW", "ZWE");

            string cod7 = "";
            // On a miss TryGetValue sets cod7 to null, overwriting the "" above, so an unknown
            // code returns null; a null cc makes TryGetValue throw.
            myDict.TryGetValue(cc, out cod7);


            return cod7;
        }

    }
}
