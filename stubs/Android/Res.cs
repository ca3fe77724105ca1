// Stand-in for Android.Content.Res, Android.OS, Android.Net, Android.Database, Android.Provider,
// Android.Telephony and Android.Runtime of Mono.Android. Resources come from the app's
// Resources/values XML, assets from its Assets folder, contacts and the device id from small files
// in the phone folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Mono.Data.Sqlite;

namespace Android.Content.Res
{
    public class AssetManager
    {
        public Stream Open(string name) => File.OpenRead(Path.Combine(ActivityThread.AssetsDir, name));
        public string[] List(string path) => Directory.GetFileSystemEntries(Path.Combine(ActivityThread.AssetsDir, path)).Select(Path.GetFileName).ToArray();
    }

    public class Resources
    {
        static XElement Value(string kind, int id)
        {
            string name = Android.Runtime.ResourceIdManager.Name(kind, id);
            var dir = Path.Combine(ActivityThread.ResDir, "values");
            foreach (var f in Directory.GetFiles(dir, "*.xml"))
                foreach (var e in XDocument.Load(f).Root.Elements())
                    if ((string)e.Attribute("name") == name) return e;
            throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }
        /// <summary>
        /// This returns the element's text exactly as written in the XML, whereas Android's
        /// resource compiler also resolves backslash escapes, which this stub leaves as they are.
        /// </summary>
        public string GetString(int id) => Value("String", id).Value;
        public string[] GetStringArray(int id) => Value("Array", id).Elements("item").Select(e => e.Value).ToArray();
        public class NotFoundException : Exception { public NotFoundException(string m) : base(m) { } }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();
        public void Put(string k, object v) => Map[k] = v;
        public object Get(string k) => Map.TryGetValue(k, out var v) ? v : null;
        public string GetString(string k) => Get(k) as string;
        public void PutString(string k, string v) => Put(k, v);
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted", MediaMountedReadOnly = "mounted_ro";
        /// <summary>
        /// Only the presence of /mnt/sdcard on this machine is checked, and MediaMountedReadOnly is
        /// never returned, whereas Android reports the actual state of shared storage.
        /// </summary>
        public static string ExternalStorageState => Directory.Exists("/mnt/sdcard") ? MediaMounted : "removed";
    }


    public class Message : Java.Lang.Object { }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string s;
        Uri(string s) { this.s = s; }
        public static Uri Parse(string s) => new Uri(s);
        public static Uri WithAppendedPath(Uri u, string seg) => new Uri(u.s.TrimEnd('/') + "/" + seg);
        /// <summary>
        /// The raw string is split, so any query or fragment stays in the last segment and nothing
        /// is decoded, whereas Android's LastPathSegment returns the decoded path segment only.
        /// </summary>
        public string LastPathSegment => s.TrimEnd('/').Split('/').Last();
        public override string ToString() => s;
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; internal set; }
        public bool IsConnectedOrConnecting => IsConnected;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo GetNetworkInfo(ConnectivityType t) =>
            new NetworkInfo { IsConnected = t == ConnectivityType.Wifi ? ActivityThread.Wifi : ActivityThread.Mobile };
    }
}

namespace Android.Database
{
    public class SQLException : Exception { public SQLException(string m = null) : base(m) { } }

    public interface ICursor : IDisposable
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string name);
        bool IsNull(int column);
        string GetString(int column);
        void Close();
    }

    /// <summary>Rows read into memory, as a cursor window holds them.</summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] cols;
        readonly List<object[]> rows = new List<object[]>();
        int pos = -1;
        public MatrixCursor(string[] columns) { cols = columns; }
        public void AddRow(object[] row) => rows.Add(row);
        public int Count => rows.Count;
        public bool MoveToFirst() { pos = 0; return rows.Count > 0; }
        public bool MoveToNext() => ++pos < rows.Count;
        public int GetColumnIndex(string name) => Array.IndexOf(cols, name);
        /// <summary>
        /// A column index of -1, which comes from an unknown name, reads as null here, whereas
        /// Android's MatrixCursor throws CursorIndexOutOfBoundsException.
        /// </summary>
        public bool IsNull(int c) => c < 0 || rows[pos][c] == null || rows[pos][c] is DBNull;
        public string GetString(int c) => IsNull(c) ? null : Convert.ToString(rows[pos][c]);
        public void Close() { }
    }
}

namespace Android.Provider
{
    public static class ContactsContract
    {
        public static class Contacts { public static Android.Net.Uri ContentUri = Android.Net.Uri.Parse("content://com.android.contacts/contacts"); }
        public static class Data { public static Android.Net.Uri ContentUri = Android.Net.Uri.Parse("content://com.android.contacts/data"); }
        public static class CommonDataKinds
        {
            public static class StructuredPostal { public static Android.Net.Uri ContentUri = Android.Net.Uri.Parse("content://com.android.contacts/data/postals"); }
        }
    }

    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";
            /// <summary>
            /// The resolver is ignored and every name other than AndroidId gives null, whereas
            /// Android reads any secure setting from its settings provider.
            /// </summary>
            public static string GetString(Android.Content.ContentResolver r, string name) =>
                name == AndroidId ? Android.Telephony.TelephonyManager.ReadId() : null;
        }
    }
}

namespace Android.Content
{
    /// <summary>
    /// The contacts provider. Its store is &lt;phone&gt;/contacts.txt: a contact is a line "contact &lt;id&gt;",
    /// followed by its data rows "mimetype|data1|data2|...". Queries run as SQL on those rows.
    /// </summary>
    public class ContentResolver
    {
        public const string Postal = "vnd.android.cursor.item/postal-address_v2";
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var cols = new[] { "_id", "contact_id", "display_name", "mimetype" }.Concat(Enumerable.Range(1, 15).Select(i => "data" + i)).ToArray();
            using (var db = new SqliteConnection("Data Source=:memory:"))
            {
                db.Open();
                Exec(db, "CREATE TABLE data (" + string.Join(",", cols) + ")");
                string id = null, name = null; int n = 0;
                var file = Path.Combine(ActivityThread.PhoneDir, "contacts.txt");
                foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    if (line.StartsWith("contact ")) { var p = line.Substring(8).Split(new[] { ' ' }, 2); id = p[0]; name = p.Length > 1 ? p[1] : ""; continue; }
                    if (id == null || line.Trim().Length == 0) continue;
                    var f = line.Split('|');
                    var row = new object[] { ++n, id, name, f[0] }.Concat(Enumerable.Range(1, 15).Select(i => i < f.Length ? f[i] : null)).ToArray();
                    Exec(db, "INSERT INTO data VALUES (" + string.Join(",", cols.Select((c, i) => "@p" + i)) + ")", row);
                }
                string u = uri.ToString(), where = selection ?? "1";
                if (u.EndsWith("/postals")) where = "(" + where + ") AND mimetype = '" + Postal + "'";
                // Projection and sortOrder are never used: every data query returns all columns
                // ordered by _id, and a contacts query ignores the selection, whereas Android's
                // provider honours all three.
                string sql = u.EndsWith("/contacts")
                    ? "SELECT contact_id AS _id, display_name FROM data GROUP BY contact_id"
                    : "SELECT * FROM data WHERE " + where.Replace("?", "@a") + " ORDER BY _id";
                int k = 0;
                sql = System.Text.RegularExpressions.Regex.Replace(sql, "@a", m => "@a" + k++);
                using (var cmd = new SqliteCommand(sql, db))
                {
                    for (int i = 0; i < (selectionArgs?.Length ?? 0); i++) cmd.Parameters.AddWithValue("@a" + i, selectionArgs[i]);
                    using (var r = cmd.ExecuteReader())
                    {
                        var cur = new Android.Database.MatrixCursor(Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToArray());
                        while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); cur.AddRow(row); }
                        return cur;
                    }
                }
            }
        }
        static void Exec(SqliteConnection db, string sql, object[] args = null)
        {
            using (var c = new SqliteCommand(sql, db))
            {
                for (int i = 0; i < (args?.Length ?? 0); i++) c.Parameters.AddWithValue("@p" + i, args[i]);
                c.ExecuteNonQuery();
            }
        }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>The device id, from &lt;phone&gt;/deviceid.txt (null where the phone has none).</summary>
        public string DeviceId => ReadId();
        internal static string ReadId()
        {
            var f = Path.Combine(ActivityThread.PhoneDir, "deviceid.txt");
            return File.Exists(f) ? File.ReadAllText(f).Trim() : null;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        static bool done;
        static Dictionary<(string, int), string> names;
        internal static void Reset() { names = null; }
        /// <summary>As on Android: the app's Resource.UpdateIdValues hands its ids to the libraries' Resource classes.</summary>
        public static void UpdateIdValues()
        {
            if (done) return; done = true;
            var attr = ActivityThread.AppAssembly?.GetCustomAttribute<ResourceDesignerAttribute>();
            ActivityThread.AppAssembly?.GetType(attr.FullName)?.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
        static Type Designer => ActivityThread.AppAssembly.GetType(ActivityThread.AppAssembly.GetCustomAttribute<ResourceDesignerAttribute>().FullName);
        /// <summary>The name of a resource id of one kind (Id, Layout, String, Array...), from the app's Resource class.</summary>
        public static string Name(string kind, int id)
        {
            if (names == null)
            {
                var d = new Dictionary<(string, int), string>();
                foreach (var k in Designer.GetNestedTypes())
                    foreach (var f in k.GetFields(BindingFlags.Public | BindingFlags.Static))
                        if (f.FieldType == typeof(int)) d[(k.Name, (int)f.GetValue(null))] = f.Name;
                names = d;
            }
            return names.TryGetValue((kind, id), out var n) ? n : null;
        }
        public static int Id(string kind, string name)
        {
            var f = Designer.GetNestedType(kind)?.GetField(name);
            return f == null ? 0 : (int)f.GetValue(null);
        }
    }
}
