// Stand-in for Android.Content of Mono.Android: contexts, intents, preferences (kept as Android's
// shared_prefs XML in the phone folder), resources and assets read from the app's folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, Append = 32768, WorldReadable = 1, WorldWriteable = 2 }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity", InputMethodService = "input_method",
            LocationService = "location", TelephonyService = "phone";

        public Res.AssetManager Assets { get; } = new Res.AssetManager();
        public Res.Resources Resources { get; } = new Res.Resources();
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Java.IO.File GetFileStreamPath(string name) => new Java.IO.File(Path.Combine(ActivityThread.PhoneDir, "files", name).TrimEnd('/'));
        public string GetString(int resId) => Resources.GetString(resId);
        /// <summary>
        /// The mode is ignored and every call builds a new object that reads the file afresh, so
        /// two callers with the same name see each other's changes only after a commit, unlike
        /// Android, which hands back one shared instance per name.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(name);
        public virtual object GetSystemService(string name)
        {
            switch (name)
            {
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                case LocationService: return Android.Locations.LocationManager.Instance;
                case TelephonyService: return new Android.Telephony.TelephonyManager();
                default: return null;
            }
        }
        public void StartActivity(Intent intent) => ActivityThread.Launch(this, intent, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class ContextWrapper : Context { }

    public class ActivityNotFoundException : Exception { public ActivityNotFoundException(string m) : base(m) { } }


    public class Intent : Java.Lang.Object
    {
        public const string ActionPick = "android.intent.action.PICK", ActionSend = "android.intent.action.SEND",
            ActionView = "android.intent.action.VIEW", ActionSendto = "android.intent.action.SENDTO",
            ExtraEmail = "android.intent.extra.EMAIL", ExtraSubject = "android.intent.extra.SUBJECT",
            ExtraText = "android.intent.extra.TEXT", ExtraStream = "android.intent.extra.STREAM", ExtraCc = "android.intent.extra.CC";
        public Type ComponentType { get; private set; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public Bundle Extras { get; private set; } = new Bundle();
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context c, Type t) { ComponentType = t; }
        public Intent SetType(string t) { Type = t; return this; }
        public Intent SetData(Android.Net.Uri u) { Data = u; return this; }
        public Intent PutExtra(string k, string v) { Extras.Put(k, v); return this; }
        public Intent PutExtra(string k, string[] v) { Extras.Put(k, v); return this; }
        public Intent PutExtra(string k, int v) { Extras.Put(k, v); return this; }
        public Intent PutStringArrayListExtra(string k, IList<string> v) { Extras.Put(k, v?.ToList()); return this; }
        public string GetStringExtra(string k) => Extras.GetString(k);
        public string[] GetStringArrayExtra(string k) => Extras.Get(k) as string[];
        public IList<string> GetStringArrayListExtra(string k) => Extras.Get(k) as IList<string>;
        public int GetIntExtra(string k, int def) => Extras.Get(k) is int i ? i : def;
        public void RemoveExtra(string k) => Extras.Map.Remove(k);
        public override string ToString() => "Intent { act=" + Action + (Data != null ? " dat=" + Data : "") + (Type != null ? " typ=" + Type : "") + " }";
    }

    public interface IDialogInterface { void Dismiss(); void Cancel(); }

    public class DialogClickEventArgs : EventArgs
    {
        public int Which { get; }
        public DialogClickEventArgs(int which) { Which = which; }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }
    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>Preferences in &lt;phone&gt;/shared_prefs/&lt;name&gt;.xml, Android's own file format.</summary>
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string file;
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        public SharedPreferences(string name)
        {
            file = Path.Combine(ActivityThread.PhoneDir, "shared_prefs", name + ".xml");
            if (!File.Exists(file)) return;
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                string k = (string)e.Attribute("name"), v = (string)e.Attribute("value");
                // Only string and boolean entries are read; int, long, float and string-set
                // entries, which Android also writes, are dropped here.
                switch (e.Name.LocalName)
                {
                    case "string": map[k] = e.Value; break;
                    case "boolean": map[k] = v == "true"; break;
                }
            }
        }
        T Get<T>(string k, T d) => map.TryGetValue(k, out var v) ? (T)v : d;
        public string GetString(string k, string d) => Get(k, d);
        public bool GetBoolean(string k, bool d) => Get(k, d);
        /// <summary>
        /// Edit returns the preferences themselves, so a Put shows up in GetString and GetBoolean
        /// at once, before Commit, unlike Android, whose editor holds its changes apart until
        /// commit or apply.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;
        ISharedPreferencesEditor Put(string k, object v) { map[k] = v; return this; }
        public ISharedPreferencesEditor PutString(string k, string v) => Put(k, v);
        public ISharedPreferencesEditor PutBoolean(string k, bool v) => Put(k, v);
        public bool Commit()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var root = new XElement("map", map.Select(kv => kv.Value is string s
                ? new XElement("string", new XAttribute("name", kv.Key), s)
                : new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", (bool)kv.Value ? "true" : "false"))));
            File.WriteAllText(file, "<?xml version='1.0' encoding='utf-8' standalone='yes' ?>\n" + root);
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, Sensor = 4, Nosensor = 5 }
}
