// Stands in for the border-reporting service's record of submitted GARs: each account's GARs, kept
// in memory and written to dataDir/state/gars/<account>.xml in the shape the app's readlogbook reads.
// The GAR service adds and cancels them; the account service hands them back for a restore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Lanvevio.Servers
{
    internal static class GarStore
    {
        static readonly object Gate = new object();
        static readonly Dictionary<string, XElement> Accounts = new Dictionary<string, XElement>();
        static int lastId;

        /// <summary>Reads every account's kept GARs from the state folder.</summary>
        public static void Load()
        {
            lock (Gate)
            {
                Accounts.Clear();
                lastId = 0;
                var dir = Store.StateDir("gars");
                if (!Directory.Exists(dir)) return;
                foreach (var f in Directory.GetFiles(dir, "*.xml"))
                {
                    var root = XElement.Load(f);
                    Accounts[Path.GetFileNameWithoutExtension(f)] = root;
                    foreach (var g in root.Elements("GAR")) lastId = Math.Max(lastId, (int?)g.Element("gar_id") ?? 0);
                }
            }
        }

        /// <summary>Keeps a new GAR under the account; make builds it from its new id.</summary>
        public static XElement Add(string user, Func<int, XElement> make)
        {
            lock (Gate)
            {
                var key = Store.AccountKey(user);
                if (!Accounts.TryGetValue(key, out var root)) Accounts[key] = root = new XElement("GARs", new XAttribute("account", user));
                var gar = make(++lastId);
                root.Add(gar);
                Save(key);
                return new XElement(gar);
            }
        }

        /// <summary>A copy of the account's GARs, oldest first (an empty list for a new account).</summary>
        public static XElement List(string user)
        {
            lock (Gate)
                return new XElement("GARs", Accounts.TryGetValue(Store.AccountKey(user), out var root) ? root.Elements("GAR").Select(g => new XElement(g)) : null);
        }

        /// <summary>Cancels the leg with this reference, among the account's GARs or, when user is
        /// null, among every account's. leg IN or OUT must name the reference's leg; any other value
        /// lets the reference decide. Returns null on success, else why it was refused.</summary>
        public static string Cancel(string user, string leg, string reference, out string done)
        {
            done = "";
            lock (Gate)
            {
                var keys = user == null ? Accounts.Keys.ToList() : new List<string> { Store.AccountKey(user) };
                foreach (var key in keys)
                {
                    if (!Accounts.TryGetValue(key, out var root)) continue;
                    var found = root.Elements("GAR").SelectMany(g => g.Elements("LegOut").Concat(g.Elements("LegIn")))
                        .FirstOrDefault(l => string.Equals((string)l.Element("garleg_confcode"), reference, StringComparison.OrdinalIgnoreCase));
                    if (found == null) continue;
                    string direction = found.Name == "LegIn" ? "IN" : "OUT";
                    if ((leg == "IN" || leg == "OUT") && leg != direction)
                        return "reference " + reference + " is for the " + direction + " leg not the " + leg + " leg";
                    if ((string)found.Element("garleg_status") == "CANCELLED")
                        return "GAR " + reference + " was already cancelled at " + (string)found.Element("garleg_cancelled");
                    found.SetElementValue("garleg_status", "CANCELLED");
                    found.SetElementValue("garleg_cancelled", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + " UTC");
                    Save(key);
                    done = "GAR " + reference + " (" + direction + " leg " + (string)found.Element("garleg_from") + " to " + (string)found.Element("garleg_to") + ") cancelled";
                    return null;
                }
                return "no GAR with reference " + reference + (user == null ? "" : " for account " + user);
            }
        }

        static void Save(string key)
        {
            var dir = Store.StateDir("gars");
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, key + ".xml");
            Accounts[key].Save(file + ".tmp");
            if (File.Exists(file)) File.Delete(file);
            File.Move(file + ".tmp", file);
        }
    }
}
