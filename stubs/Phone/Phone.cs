// The phone: a stand-in for the Android device the app runs on. It starts the app's launcher
// activity on the host stand-in (stubs/Android), plays the user's commands, lets the app's work
// settle and prints the screen as text; it starts the replacement servers (stubs/Servers) that
// the hosts table routes the app's hosts to. The app's storage is the phone folder: Personal (the
// process's HOME) is <phone>/files, as on Android.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Locations;
using Android.Views;
using Android.Widget;
using HarmonyLib;

namespace Lanvevio.Phone
{
    public class Phone
    {
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string Folder = Path.GetDirectoryName(Home.TrimEnd('/'));
        static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
        static bool deviceReady;

        /// <summary>Switches the phone on and starts the app; a fresh phone has an empty phone folder but
        /// for the device's own files (stubs/Phone/phone: contacts, the geocoder's countries).</summary>
        public Phone(bool fresh = false)
        {
            if (Path.GetFileName(Home.TrimEnd('/')) != "files")
                throw new InvalidOperationException("HOME must be <phone folder>/files (it is " + Home + ")");
            if (fresh)
                foreach (var e in new DirectoryInfo(Folder).EnumerateFileSystemInfos())
                    if (e is DirectoryInfo d) d.Delete(true); else e.Delete();
            Directory.CreateDirectory(Home);
            foreach (var f in Directory.GetFiles(Path.Combine(Base, "phone")))
                if (!File.Exists(Path.Combine(Folder, Path.GetFileName(f)))) File.Copy(f, Path.Combine(Folder, Path.GetFileName(f)));
            Directory.CreateDirectory("/mnt/sdcard");
            var gb = new CultureInfo("en-GB");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = gb;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = gb;
            ReadyDevice();
            Servers.ReplacementServers.Start(Path.Combine(Base, "hosts"), Path.Combine(Base, "data"));
            var app = Assembly.Load("Lanvevio");
            NewProcess(app);
            ActivityThread.Init(app, Path.Combine(Base, "Resources"), Path.Combine(Base, "Assets"), Folder);
            ActivityThread.External = Apps.Handle;
            LocationManager.Reset();
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            ActivityThread.Launch(Application.Instance, new Intent(Application.Instance, main), -1);
            ActivityThread.Settle();
        }

        /// <summary>
        /// What the device gives every app: the hosts table as its name lookup, and
        /// IsolatedStorage laid out as Xamarin.Android lays it out (Personal/.config/.isolated-storage),
        /// which desktop Mono cannot do for an application store.
        /// </summary>
        static void ReadyDevice()
        {
            if (deviceReady) return;
            deviceReady = true;
            foreach (var line in File.ReadAllLines(Path.Combine(Base, "hosts")))
            {
                var p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length < 2 || p[0].StartsWith("#")) continue;
                var route = new Route(p[1]);
                WebRequest.RegisterPrefix("http://" + p[0] + "/", route);
                WebRequest.RegisterPrefix("https://" + p[0] + "/", route);
            }
            new Harmony("phone").Patch(typeof(IsolatedStorageFile).GetMethod("GetUserStoreForApplication"),
                prefix: new HarmonyMethod(typeof(Phone).GetMethod(nameof(UserStore), BindingFlags.NonPublic | BindingFlags.Static)));
        }

        static bool UserStore(ref IsolatedStorageFile __result)
        {
            var store = (IsolatedStorageFile)Activator.CreateInstance(typeof(IsolatedStorageFile), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { IsolatedStorageScope.User | IsolatedStorageScope.Application }, null);
            var dir = new DirectoryInfo(Path.Combine(Home, ".config/.isolated-storage"));
            dir.Create();
            typeof(IsolatedStorageFile).GetField("directory", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(store, dir);
            __result = store;
            return false;
        }

        /// <summary>A host of the table: requests go to its replacement server on this machine, over http,
        /// while the phone has a network.</summary>
        class Route : IWebRequestCreate
        {
            readonly string port;
            public Route(string port) { this.port = port; }
            public WebRequest Create(Uri uri) => ActivityThread.Wifi || ActivityThread.Mobile
                ? WebRequest.CreateDefault(new UriBuilder(uri) { Scheme = "http", Host = "127.0.0.1", Port = int.Parse(port) }.Uri)
                : throw new WebException("Unable to resolve host \"" + uri.Host + "\": no network", WebExceptionStatus.NameResolutionFailure);
        }

        /// <summary>A new app process: the app's static fields start again from their initial values.</summary>
        static void NewProcess(Assembly app)
        {
            foreach (var t in app.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            {
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                t.TypeInitializer?.Invoke(null, null);
            }
        }

        /// <summary>Runs one command as the user gives it and returns the screen after it.</summary>
        public string Do(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return Screen();
            string verb = parts[0], arg = parts.Length > 1 ? parts[1] : null, rest = parts.Length > 2 ? parts[2] : null;
            var top = ActivityThread.Top;
            var dialog = top?.Dialogs.LastOrDefault();
            switch (verb)
            {
                case "click":
                    var all = (arg + (rest != null ? " " + rest : "")).Trim();
                    var button = dialog?.Buttons.FirstOrDefault(b => b.text.Trim() == all);
                    if (button?.press != null) button.Value.press();
                    else
                    {
                        var tapped = Find(all, true);
                        if (tapped is EditText) tapped.RequestFocus();
                        tapped.PerformClick();
                    }
                    break;
                case "longclick": Find(arg).PerformLongClick(); break;
                case "type":
                    var box = (TextView)Find(arg);
                    box.RequestFocus();
                    box.Text = rest ?? "";
                    break;
                case "done": ((TextView)Find(arg)).OnEditorAction(Android.Views.InputMethods.ImeAction.Done); break;
                case "focus": Find(arg).RequestFocus(); break;
                case "blur": Find(arg).ClearFocus(); break;
                case "check":
                    var cb = (CompoundButton)Find(arg);
                    if (cb.Checked != (rest == "on")) cb.PerformClick();
                    break;
                case "select": ((Spinner)Find(arg)).SetSelection(int.Parse(rest)); break;
                case "item":
                    int n = int.Parse(rest);
                    if (Find(arg) is AutoCompleteTextView ac) ac.PickItem(n);
                    else ((AdapterView)Find(arg)).PerformItemClick(n);
                    break;
                case "date":
                    ((DatePickerDialog)dialog).Answer(DateTime.ParseExact(arg, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                    break;
                case "time":
                    var hm = arg.Split(':');
                    ((TimePickerDialog)dialog).Answer(int.Parse(hm[0]), int.Parse(hm[1]));
                    break;
                case "back":
                    if (dialog != null) dialog.Back();
                    else top?.OnBackPressed();
                    break;
                case "home": top?.Home(); break;
                case "wait": Thread.Sleep((int)(double.Parse(arg ?? "1", CultureInfo.InvariantCulture) * 1000)); break;
                case "net":
                    if (arg == "wifi") ActivityThread.Wifi = rest == "on"; else ActivityThread.Mobile = rest == "on";
                    break;
                case "gps":
                    var g = (arg + " " + rest).Split(' ').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                    LocationManager.Report(g[0], g[1], g[2], (float)g[3]);
                    break;
                case "marker":
                    var map = Map();
                    map.TapMarker(map.Markers.First(m => m.Title == (arg + (rest != null ? " " + rest : ""))));
                    break;
                case "mapclick":
                    Map().TapMap(new Android.Gms.Maps.Model.LatLng(double.Parse(arg, CultureInfo.InvariantCulture), double.Parse(rest, CultureInfo.InvariantCulture)));
                    break;
                case "quit": Quit(); return "phone off";
                default: throw new ArgumentException("unknown command: " + verb);
            }
            ActivityThread.Settle();
            return Screen();
        }

        /// <summary>The phone is switched off: the app pauses and stops as Android stops it.</summary>
        public void Quit() => ActivityThread.Shutdown();

        static GoogleMap Map() => ActivityThread.Top.ContentView.All().OfType<MapView>().First().Map;

        /// <summary>A view that the user can see on the open dialog or else on the top activity, by its id
        /// name, by its type where it has no id, or, for a button, by its text.</summary>
        static View Find(string name, bool byText = false)
        {
            var top = ActivityThread.Top;
            var roots = new List<View>();
            var d = top?.Dialogs.LastOrDefault();
            if (d?.View != null) roots.Add(d.View);
            if (d == null && top?.ContentView != null) roots.Add(top.ContentView);
            var views = roots.SelectMany(r => r.All()).Where(Shown).ToList();
            return views.FirstOrDefault(v => Screens.IdName(v.Id) == name)
                ?? views.FirstOrDefault(v => v.Id == 0 && v.GetType().Name == name)
                ?? (byText ? views.FirstOrDefault(v => v is Button b && b.Text.Trim() == name) : null)
                ?? throw new ArgumentException("no view '" + name + "' on the screen");
        }

        /// <summary>An invisible view, or one inside a hidden group, cannot be touched.</summary>
        static bool Shown(View v) => v == null || v.Visibility == ViewStates.Visible && Shown(v.Parent);

        public string Screen() => Screens.Print();
    }

    /// <summary>The console: commands from the keyboard or a piped file, one a line.</summary>
    static class Program
    {
        static int Main()
        {
            Phone phone;
            try { phone = new Phone(); }
            catch (InvalidOperationException e) { Console.Error.WriteLine(e.Message); return 1; }
            Console.WriteLine(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                try
                {
                    var screen = phone.Do(line);
                    Console.WriteLine(screen);
                    if (line.Trim() == "quit") return 0;
                }
                catch (Exception e) when (!(e is TargetInvocationException))
                {
                    Console.WriteLine("! " + e.Message);
                }
            }
            phone.Quit();
            return 0;
        }
    }
}
