// Stand-in for Android.Webkit, Android.Locations, the Play-services maps binding
// (Android.Gms.Maps), Android.Support.V4.App, Xamarin.Mobile (Xamarin.Geolocation,
// Xamarin.Contacts) and ModernHttpClient. The map keeps its markers, lines and camera and draws
// nothing; positions come from the phone's gps command; contacts from the phone's contacts.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        public WebView(Context c) : base(c) { }
        public string Url { get; private set; }
        /// <summary>The page's HTML as loaded.</summary>
        public string Html { get; private set; }
        public void LoadUrl(string url)
        {
            Url = url;
            const string asset = "file:///android_asset/";
            string path = url.StartsWith(asset) ? Path.Combine(ActivityThread.AssetsDir, url.Substring(asset.Length))
                : url.StartsWith("file://") ? url.Substring(7) : null;
            // The page is read or downloaded synchronously on the calling thread, whereas
            // Android's WebView loads asynchronously; a failure here becomes page text and not a
            // WebViewClient error callback.
            try { Html = path != null ? File.ReadAllText(path.Replace("//", "/")) : new WebClient().DownloadString(url); }
            catch (Exception e) { Html = "Web page not available: " + e.Message; }
        }
        public void LoadData(string data, string mime, string encoding) { Url = "data:"; Html = data; }
        public void LoadDataWithBaseURL(string baseUrl, string data, string mime, string encoding, string historyUrl) { Url = baseUrl; Html = data; }
    }
}

namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
    public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2 }
    public class Criteria : Java.Lang.Object { public Accuracy Accuracy { get; set; } }

    public class Location : Java.Lang.Object
    {
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public float Speed { get; set; }
        public Location(string provider) { Provider = provider; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    /// <summary>The device's GPS: the phone's gps command hands each fix to the listeners.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps", NetworkProvider = "network";
        public static LocationManager Instance { get; } = new LocationManager();
        readonly List<ILocationListener> listeners = new List<ILocationListener>();
        public static event Action<Location> Fix;
        /// <summary>
        /// Always gps here, whatever the criteria, unlike Android, which chooses a provider that
        /// matches them.
        /// </summary>
        public string GetBestProvider(Criteria c, bool enabledOnly) => GpsProvider;
        /// <summary>
        /// Provider, minTime and minDistance are ignored: every listener gets every reported fix,
        /// with none of the throttling that Android applies.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener l) { lock (listeners) if (!listeners.Contains(l)) listeners.Add(l); }
        /// <summary>A new fix from the GPS, delivered on the UI thread.</summary>
        public static void Report(double lat, double lon, double alt, float speed)
        {
            var loc = new Location(GpsProvider) { Latitude = lat, Longitude = lon, Altitude = alt, Speed = speed };
            Fix?.Invoke(loc);
            List<ILocationListener> ls; lock (Instance.listeners) ls = Instance.listeners.ToList();
            foreach (var l in ls) l.OnLocationChanged(loc);
        }
        public static void Reset() { lock (Instance.listeners) Instance.listeners.Clear(); Fix = null; }
    }

    public class Address : Java.Lang.Object
    {
        public string CountryCode { get; set; }
    }

    /// <summary>Reverse geocoding from the phone's countries.txt: "CC name latmin latmax lonmin lonmax" a line, first match wins.</summary>
    public class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context c) { }
        public IList<Address> GetFromLocation(double lat, double lon, int max)
        {
            var f = Path.Combine(ActivityThread.PhoneDir, "countries.txt");
            var r = new List<Address>();
            foreach (var line in File.Exists(f) ? File.ReadAllLines(f) : new string[0])
            {
                var p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length < 6 || line.StartsWith("#")) continue;
                double D(int i) => double.Parse(p[i], System.Globalization.CultureInfo.InvariantCulture);
                if (lat >= D(2) && lat <= D(3) && lon >= D(4) && lon <= D(5) && r.Count < max)
                    r.Add(new Address { CountryCode = p[0] });
            }
            // Here a lack of any matching line throws, whereas Android's Geocoder returns an empty
            // list when nothing matches and throws IOException only when the service or network
            // fails.
            if (r.Count == 0) throw new Java.IO.IOException("Service not Available");
            return r;
        }
    }
}

namespace Java.IO { public class IOException : Java.Lang.Exception { public IOException(string m) : base(m) { } } }

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object { public string Tag { get; internal set; } public Activity Activity { get; internal set; } internal virtual void Attach() { } }
    public class FragmentActivity : Activity
    {
        public FragmentManager SupportFragmentManager { get; } = new FragmentManager();
        /// <summary>As the support library does, pending fragment transactions run when the activity starts.</summary>
        protected override void OnStart() { SupportFragmentManager.ExecutePending(this); base.OnStart(); }
    }
    public class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> Fragments = new List<Fragment>();
        readonly List<Action<Activity>> pending = new List<Action<Activity>>();
        public Fragment FindFragmentByTag(string tag) => Fragments.FirstOrDefault(f => f.Tag == tag);
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        internal void Enqueue(Action<Activity> a) { pending.Add(a); }
        internal void ExecutePending(Activity a) { var p = pending.ToList(); pending.Clear(); foreach (var x in p) x(a); }
    }
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager m;
        readonly List<Action<Activity>> ops = new List<Action<Activity>>();
        internal FragmentTransaction(FragmentManager m) { this.m = m; }
        public FragmentTransaction Add(int containerViewId, Fragment f, string tag)
        {
            ops.Add(a =>
            {
                f.Tag = tag; f.Activity = a; m.Fragments.Add(f); f.Attach();
                // Only a SupportMapFragment's view goes into the container; other fragments get no
                // view here, whereas Android builds one through the fragment's OnCreateView.
                if (a.FindViewById(containerViewId) is ViewGroup g && f is Android.Gms.Maps.SupportMapFragment mf) g.AddView(mf.View);
            });
            return this;
        }
        /// <summary>Commit is asynchronous: the transaction runs when the activity starts or the looper gets to it.</summary>
        public int Commit()
        {
            var o = ops.ToList();
            m.Enqueue(a => { foreach (var x in o) x(a); });
            ActivityThread.Post(() => m.ExecutePending(ActivityThread.Top));
            // Always 0 here; Android returns the back-stack entry's id, or a negative number when
            // the transaction was not added to the back stack.
            return 0;
        }
    }
}

namespace Android.Gms.Maps
{
    public class GoogleMapOptions : Java.Lang.Object
    {
        public int MapType;
        public GoogleMapOptions InvokeMapType(int t) { MapType = t; return this; }
        /// <summary>
        /// Zoom and compass settings are ignored here; Android applies them to the map's controls.
        /// </summary>
        public GoogleMapOptions InvokeZoomControlsEnabled(bool b) => this;
        public GoogleMapOptions InvokeCompassEnabled(bool b) => this;
    }

    public class SupportMapFragment : Android.Support.V4.App.Fragment
    {
        public GoogleMap Map { get; private set; }
        internal MapView View;
        /// <summary>
        /// The options are dropped, so a map type set on them never reaches the map, unlike
        /// Android.
        /// </summary>
        public static SupportMapFragment NewInstance(GoogleMapOptions o) => new SupportMapFragment();
        internal override void Attach() { View = new MapView(Activity); Map = View.Map; }
    }

    /// <summary>The map as a view, so the phone prints it with the screen.</summary>
    public class MapView : ViewGroup
    {
        public GoogleMap Map { get; } = new GoogleMap();
        public MapView(Context c) : base(c) { }
    }

    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1, MapTypeSatellite = 2, MapTypeTerrain = 3, MapTypeHybrid = 4;
        public readonly List<Marker> Markers = new List<Marker>();
        public readonly List<Polyline> Polylines = new List<Polyline>();
        public readonly List<GroundOverlay> Overlays = new List<GroundOverlay>();
        public CameraPosition Camera { get; private set; }
        public bool MyLocationEnabled { get; set; }
        public event EventHandler<MarkerClickEventArgs> MarkerClick;
        public event EventHandler<MapClickEventArgs> MapClick;
        public Marker AddMarker(MarkerOptions o) { var m = new Marker(o); Markers.Add(m); return m; }
        public Polyline AddPolyline(PolylineOptions o) { var p = new Polyline(o.Points); Polylines.Add(p); return p; }
        public GroundOverlay AddGroundOverlay(GroundOverlayOptions o) { var g = new GroundOverlay(o.Location); Overlays.Add(g); return g; }
        public void Clear() { Markers.Clear(); Polylines.Clear(); Overlays.Clear(); }
        public void MoveCamera(CameraUpdate u) => Camera = u.Position;
        /// <summary>The user taps a marker: listeners run; unless one handles it, the info window opens.</summary>
        public void TapMarker(Marker m) => MarkerClick?.Invoke(this, new MarkerClickEventArgs(false, m));
        public void TapMap(LatLng p) => MapClick?.Invoke(this, new MapClickEventArgs(p));
        public class MarkerClickEventArgs : EventArgs { public bool Handled { get; set; } public Marker P0 { get; } public MarkerClickEventArgs(bool h, Marker m) { Handled = h; P0 = m; } }
        public class MapClickEventArgs : EventArgs { public LatLng P0 { get; } public MapClickEventArgs(LatLng p) { P0 = p; } }
    }

    public class CameraUpdate : Java.Lang.Object { internal CameraPosition Position; }
    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition(CameraPosition p) => new CameraUpdate { Position = p };
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public double Latitude { get; }
        public double Longitude { get; }
        /// <summary>
        /// Values are kept as given, unlike Android's LatLng, which clamps latitude to -90..90 and
        /// wraps longitude into -180..180.
        /// </summary>
        public LatLng(double lat, double lon) { Latitude = lat; Longitude = lon; }
        public override string ToString() => FormattableString.Invariant($"{Latitude:0.####},{Longitude:0.####}");
    }

    public class BitmapDescriptor : Java.Lang.Object { public float Hue = -1; public int Res; }
    public static class BitmapDescriptorFactory
    {
        public const float HueRed = 0, HueOrange = 30, HueYellow = 60, HueGreen = 120, HueCyan = 180,
            HueAzure = 210, HueBlue = 240, HueViolet = 270, HueMagenta = 300, HueRose = 330;
        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor { Hue = HueRed };
        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor { Hue = hue };
        public static BitmapDescriptor FromResource(int id) => new BitmapDescriptor { Res = id };
        public static string HueName(float h) =>
            new Dictionary<float, string> { [HueRed] = "red", [HueOrange] = "orange", [HueYellow] = "yellow", [HueGreen] = "green", [HueCyan] = "cyan",
                [HueAzure] = "azure", [HueBlue] = "blue", [HueViolet] = "violet", [HueMagenta] = "magenta", [HueRose] = "rose" }.TryGetValue(h, out var n) ? n : "hue " + h;
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng P; internal string T, S; internal BitmapDescriptor I = BitmapDescriptorFactory.DefaultMarker();
        public MarkerOptions SetPosition(LatLng p) { P = p; return this; }
        public MarkerOptions SetTitle(string t) { T = t; return this; }
        public MarkerOptions SetSnippet(string s) { S = s; return this; }
    }
    public class Marker : Java.Lang.Object
    {
        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public BitmapDescriptor Icon { get; private set; }
        internal Marker(MarkerOptions o) { Position = o.P; Title = o.T; Snippet = o.S; Icon = o.I; }
        public void SetIcon(BitmapDescriptor d) => Icon = d;
    }
    public class PolylineOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> Points = new List<LatLng>();
        public PolylineOptions Add(LatLng p) { Points.Add(p); return this; }
    }
    public class Polyline : Java.Lang.Object { public IList<LatLng> Points { get; } internal Polyline(List<LatLng> p) { Points = p.ToList(); } }
    public class GroundOverlayOptions : Java.Lang.Object
    {
        internal LatLng Location;
        /// <summary>
        /// Width and height are ignored; Android uses them to size the overlay on the ground.
        /// </summary>
        public GroundOverlayOptions Position(LatLng l, float w, float h) { Location = l; return this; }
        /// <summary>
        /// The image is ignored here; Android draws it as the overlay.
        /// </summary>
        public GroundOverlayOptions InvokeImage(BitmapDescriptor d) => this;
    }
    public class GroundOverlay : Java.Lang.Object { public LatLng Position { get; set; } internal GroundOverlay(LatLng l) { Position = l; } }
    public class CameraPosition : Java.Lang.Object
    {
        public LatLng Target { get; }
        public float Zoom { get; }
        public CameraPosition(LatLng t, float z) { Target = t; Zoom = z; }
        public class Builder : Java.Lang.Object
        {
            LatLng t; float z;
            public Builder Target(LatLng l) { t = l; return this; }
            public Builder Zoom(float f) { z = f; return this; }
            public CameraPosition Build() => new CameraPosition(t, z);
        }
    }
}

namespace Xamarin.Geolocation
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public double Speed { get; set; }
    }
    public class PositionEventArgs : EventArgs { public Position Position { get; } public PositionEventArgs(Position p) { Position = p; } }
    public enum GeolocationError { PositionUnavailable, Unauthorized }
    public class PositionErrorEventArgs : EventArgs { public GeolocationError Error { get; } public PositionErrorEventArgs(GeolocationError e) { Error = e; } }

    /// <summary>Xamarin.Mobile's geolocator over the device's GPS: positions come from the phone's gps command.</summary>
    public class Geolocator
    {
        public Geolocator(Context c) { }
        public double DesiredAccuracy { get; set; } = 100;
        public bool IsListening { get; private set; }
        /// <summary>
        /// Both availability checks are fixed at true here, whatever the device's state, where
        /// Xamarin.Mobile reports whether location providers exist and are enabled.
        /// </summary>
        public bool IsGeolocationAvailable => true;
        public bool IsGeolocationEnabled => true;
        public event EventHandler<PositionEventArgs> PositionChanged;
        public event EventHandler<PositionErrorEventArgs> PositionError;
        /// <summary>
        /// minTime and minDistance are ignored, and PositionError is never raised here: every fix
        /// from the gps command becomes a PositionChanged, with no throttling.
        /// </summary>
        public void StartListening(int minTime, double minDistance) { if (IsListening) return; IsListening = true; Android.Locations.LocationManager.Fix += OnFix; }
        public void StopListening() { if (!IsListening) return; IsListening = false; Android.Locations.LocationManager.Fix -= OnFix; }
        void OnFix(Android.Locations.Location l) => PositionChanged?.Invoke(this, new PositionEventArgs(new Position
        {
            Latitude = l.Latitude, Longitude = l.Longitude, Altitude = l.Altitude, Speed = l.Speed
        }));
    }
}

namespace Xamarin.Contacts
{
    public class Address { public string StreetAddress, City, Region, PostalCode, Country; }
    public class Note { public string Contents; }
    public class Contact
    {
        public string FirstName, MiddleName, LastName;
        public IEnumerable<Address> Addresses = new List<Address>();
        public IEnumerable<Note> Notes = new List<Note>();
    }
    /// <summary>Xamarin.Mobile's address book, read through the contacts provider.</summary>
    public class AddressBook
    {
        readonly Context ctx;
        public AddressBook(Context c) { ctx = c; }
        public Contact Load(string id)
        {
            var c = new Contact();
            var cur = (Android.Database.MatrixCursor)ctx.ContentResolver.Query(Android.Provider.ContactsContract.Data.ContentUri, null, "contact_id = ?", new[] { id }, null);
            string S(string col) => cur.GetString(cur.GetColumnIndex(col));
            var addrs = new List<Address>(); var notes = new List<Note>();
            if (cur.MoveToFirst())
                do
                {
                    switch (S("mimetype"))
                    {
                        case "vnd.android.cursor.item/name": c.FirstName = S("data2"); c.MiddleName = S("data5"); c.LastName = S("data3"); break;
                        case "vnd.android.cursor.item/note": notes.Add(new Note { Contents = S("data1") }); break;
                        case ContentResolver.Postal:
                            addrs.Add(new Address { StreetAddress = S("data4"), City = S("data7"), Region = S("data8"), PostalCode = S("data9"), Country = S("data10") }); break;
                    }
                } while (cur.MoveToNext());
            c.Addresses = addrs; c.Notes = notes;
            return c;
        }
    }
}

namespace ModernHttpClient
{
    /// <summary>ModernHttpClient's native handler, handing on to the BCL's HttpClientHandler; the
    /// request's host goes through the device's name lookup (the phone's hosts table) first.</summary>
    public class NativeMessageHandler : HttpClientHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
        {
            request.RequestUri = WebRequest.Create(request.RequestUri).RequestUri;
            return base.SendAsync(request, token);
        }
    }
    public class Resource { public class String { public static int library_name; } }
}

namespace SQLite
{
    /// <summary>The Resource class of the SQLite Android library, which the app's Resource.UpdateIdValues fills.</summary>
    public class Resource { public class String { public static int ApplicationName, Hello; } }
}
