/*
 * Builds a portrait menu screen whose buttons open weather screens, four of them only when Wi-Fi
 * or mobile data is connected. OnCreate loads one font from the app's assets, gives every button
 * that font and a size of 22 times Activity1.myfontsize, then wires each click handler.
 * Connectivity checks go through GetNetStateDescription, which returns a status word, and callers
 * treat only the exact string "Connected" as usable. Screens opened with StartActivityForResult
 * get an int "typechoice" extra. The return button only finishes this activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Widget;

namespace Lanvevio
{
    [Activity(Label = "My Activity")]
    public class WXmainmenu : Activity
    {
        /// <summary>
        /// Null until OnCreate loads it. It is then shared by every button on this screen.
        /// </summary>
        public Typeface myfont;


        private const int METS = 101;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Must run before the FindViewById calls below, because they search the view tree this
            // layout creates.
            SetContentView(Resource.Layout.wxmainmenu);

            RequestedOrientation = ScreenOrientation.Portrait;

            myfont = Android.Graphics.Typeface.CreateFromAsset(this.Assets, "Roboto-Light.ttf");

            Button btnreturn = FindViewById<Button>(Resource.Id.returntohome);
            btnreturn.Typeface = myfont;
            // The number is scaled by the shared factor, and TextSize is read in scaled pixels.
            // For example, a factor of 1.2 gives 26.4 sp.
            btnreturn.TextSize = 22 * Activity1.myfontsize;
            btnreturn.Click += delegate
            {

                Finish();

            };

            var btnbrief = FindViewById<Button>(Resource.Id.flightbriefingbutton);
            btnbrief.Typeface = myfont;
            btnbrief.TextSize = 22 * Activity1.myfontsize;
            btnbrief.Click += delegate
            {
                // Wi-Fi is tried first, and mobile data is queried only when Wi-Fi is not
                // "Connected". A network that is still "Connecting" counts as unavailable, so it
                // falls through to the toast.
                if (GetNetStateDescription(false)=="Connected")
                {
                    StartActivity(typeof(wx));
                }
                else
                {
                    if (GetNetStateDescription(true) == "Connected")
                    {
                        StartActivity(typeof(wx));
                    }
                    else
                    {
                        Toast.MakeText(this, "no wiFi or Mobile connections available\n to make this synpsis image ",
                            ToastLength.Long).Show();
                    }
                }
                
            };

            var btnloadsurfw = FindViewById<Button>(Resource.Id.jetbutton);
            btnloadsurfw.Typeface = myfont;
            btnloadsurfw.TextSize = 22 * Activity1.myfontsize;
            btnloadsurfw.Click += delegate
            {
                // Opens its screen without any connectivity check.
                StartActivity(typeof(wxa));

            };

            var btnoptionbriefx = FindViewById<Button>(Resource.Id.flightbriefbyroutebutton);
            btnoptionbriefx.Typeface = myfont;
            btnoptionbriefx.TextSize = 22 * Activity1.myfontsize;
            btnoptionbriefx.Click += delegate
            {
                // The string is both the status flag and the message text. The final decision is
                // only whether it still equals its starting value. For example, Wi-Fi "Connecting"
                // with mobile "Connected" gives "only mobile data available", and the map screen
                // opens. The two success texts are never displayed.
                String nettype="no wifi or mobile";
                bool wifiok = false;
                if (GetNetStateDescription(false) == "Connected")
                {
                    wifiok = true;
                    nettype = "Wifi available ";
                };
                // Mobile data is queried even when Wi-Fi is already connected, only to pick
                // between the two success texts.
                if (GetNetStateDescription(true) == "Connected")
                {
                    if (wifiok) nettype = "Wifi and mobile data available";
                    else nettype = "only mobile data available";
                };
                if (nettype =="no wifi or mobile")
                {
                    MessageBox.Show(this, nettype + "\n check settings or connection");
                }
                else
                {
                    Intent myIntent = new Intent(this, typeof(WeatherMapActivity));
                    // The same map activity is opened here with typechoice 1 and from the
                    // radar-route button with typechoice 0. The request codes also differ: 5518
                    // here, 5517 there.
                    myIntent.PutExtra("typechoice", 1);
                    StartActivityForResult(myIntent, 5518);
                }
            };

            var btnoptions = FindViewById<Button>(Resource.Id.fbriefroutebutton);
            btnoptions.Typeface = myfont;
            btnoptions.TextSize = 22 * Activity1.myfontsize;
            btnoptions.Click += delegate
            {
                // No connectivity check is made before this screen opens.
                Intent myIntent = new Intent(this, typeof(WeatherActivity));
                myIntent.PutExtra("typechoice", 0);
                this.StartActivityForResult(myIntent, 5551);

            };

            var btnradarroute = FindViewById<Button>(Resource.Id.flightbriefradarroutebutton);
            btnradarroute.Typeface = myfont;
            btnradarroute.TextSize = 22 * Activity1.myfontsize;
            btnradarroute.Click += delegate
            {
                // The same availability test as the route-briefing button. Only the activity,
                // extra and request code that follow differ.
                String nettype="no wifi or mobile";
                bool wifiok = false;
                if (GetNetStateDescription(false) == "Connected")
                {
                    wifiok = true;
                    nettype = "Wifi available ";
                };
                if (GetNetStateDescription(true) == "Connected")
                {
                    if (wifiok) nettype = "Wifi and mobile data available";   
                    else nettype = "only mobile data available";   
                };
                if (nettype =="no wifi or mobile")
                {
                    MessageBox.Show(this, nettype + "\n check settings or connection");
                }
                else
                {
                    Intent myIntent = new Intent(this, typeof(WeatherMapActivity));
                    myIntent.PutExtra("typechoice", 0);
                    StartActivityForResult(myIntent, 5517);
                }  
            };

            var btnsigmet = FindViewById<Button>(Resource.Id.allsigmetbutton);
            btnsigmet.Typeface = myfont;
            btnsigmet.TextSize = 22 * Activity1.myfontsize;
            btnsigmet.Click += delegate
            {
                // The same availability test again. Success opens wx3a with request code 5517, the
                // code the radar-route button also uses.
                String nettype="no wifi or mobile";
                bool wifiok = false;
                if (GetNetStateDescription(false) == "Connected")
                {
                    wifiok = true;
                    nettype = "Wifi available ";
                };
                if (GetNetStateDescription(true) == "Connected")
                {
                    if (wifiok) nettype = "Wifi and mobile data available";   
                    else nettype = "only mobile data available";   
                };
                if (nettype =="no wifi or mobile")
                {
                    MessageBox.Show(this, nettype + "\n check settings or connection");
                }
                else
                {
                    Intent myIntent = new Intent(this, typeof(wx3a));
                    myIntent.PutExtra("typechoice", 0);
                    StartActivityForResult(myIntent, 5517);
                };
            };
        }

        /// <summary>
        /// Queries ConnectivityManager for one network type: mobile when the flag is true, Wi-Fi
        /// otherwise. It returns "Connected" when IsConnected is true. Otherwise it returns
        /// "Connecting" when IsConnectedOrConnecting is true, and "Disconnected" when neither is.
        /// </summary>
        private string GetNetStateDescription(bool mobile)
        {
            try
            {
                var connectivityManager = (ConnectivityManager) GetSystemService(ConnectivityService);
                var networkInfo =
                    connectivityManager.GetNetworkInfo(mobile ? ConnectivityType.Mobile : ConnectivityType.Wifi);
                if (networkInfo.IsConnected)
                    return "Connected";
                else
                {
                    if (networkInfo.IsConnectedOrConnecting)
                        return "Connecting";
                    else
                        return "Disconnected";
                }
            }
            catch (Exception e)
            {
                // Any exception is turned into its message text. Every caller compares against
                // "Connected", so such a message counts as no connection instead of crashing the
                // click handler.
                return e.Message;
            }
        }
    }
}
