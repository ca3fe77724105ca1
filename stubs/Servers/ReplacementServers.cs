// Stands in for the internet itself: reads the phone's hosts table and starts one local HTTP
// listener per port, each handing its requests to the replacement service of the hosts on that
// port. Requests are served on dedicated threads, never on the ThreadPool.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace Lanvevio.Servers
{
    /// <summary>The entry point the phone uses to bring the replacement servers up and down.</summary>
    public static class ReplacementServers
    {
        static readonly object Gate = new object();
        static readonly List<HttpListener> Listeners = new List<HttpListener>();
        static bool started;

        /// <summary>Starts a listener on http://127.0.0.1:port/ for every port in the hosts table
        /// that names a known host. A second call does nothing; a port already in use stops the start.</summary>
        public static void Start(string hostsFile, string dataDir)
        {
            lock (Gate)
            {
                if (started) return;
                dataDir = Path.GetFullPath(dataDir);
                Store.DataDir = dataDir;
                GarStore.Load();
                var services = new Dictionary<string, Func<Req, Reply>>(StringComparer.OrdinalIgnoreCase)
                {
                    ["uat.flightreports.example"] = GarService.Handle,
                    ["www.flightreports.example"] = GarService.Handle,
                    ["uat.flightreport.example"] = AccountService.Handle,
                    ["www.flightreport.example"] = AccountService.Handle,
                    ["nwx.example"] = NwxService.Handle,
                    ["aviationweather.gov"] = AddsService.Handle,
                    ["www.aviationweather.gov"] = AddsService.Handle,
                    ["weather.aero"] = AddsService.Handle,
                    ["pilotweb.nas.faa.gov"] = NotamService.Handle,
                };
                var byPort = new Dictionary<int, Func<Req, Reply>>();
                foreach (var line in File.ReadAllLines(hostsFile))
                {
                    var t = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (t.Length >= 2 && int.TryParse(t[1], out int port) && services.TryGetValue(t[0], out var h) && !byPort.ContainsKey(port))
                        byPort[port] = h;
                }
                foreach (var kv in byPort)
                {
                    var listener = new HttpListener();
                    listener.Prefixes.Add("http://127.0.0.1:" + kv.Key + "/");
                    try { listener.Start(); }
                    catch (Exception)
                    {
                        // nothing stays up, so the next start checks every port again
                        foreach (var l in Listeners) l.Close();
                        Listeners.Clear();
                        throw new InvalidOperationException("port " + kv.Key + " on 127.0.0.1 is held by another program; stop it and start again");
                    }
                    Listeners.Add(listener);
                    var handler = kv.Value;
                    new Thread(() => Accept(listener, handler)) { IsBackground = true, Name = "server:" + kv.Key }.Start();
                }
                started = true;
            }
        }

        /// <summary>Sets the account's credit balance. Only a test's own in-process call can do this:
        /// no request, setting or file gives credits.</summary>
        public static void GiveCredits(string username, int credits) => AccountService.SetCredits(username, credits);

        static void Accept(HttpListener listener, Func<Req, Reply> handler)
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); }
                catch (Exception) { break; }
                new Thread(() => Serve(c, handler)) { IsBackground = true }.Start();
            }
        }

        static void Serve(HttpListenerContext c, Func<Req, Reply> handler)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Reply reply;
            try
            {
                var body = new MemoryStream();
                if (c.Request.HasEntityBody) c.Request.InputStream.CopyTo(body);
                reply = handler(new Req
                {
                    Method = c.Request.HttpMethod,
                    Path = c.Request.Url.AbsolutePath,
                    Query = HttpUtility.ParseQueryString(c.Request.Url.Query),
                    Headers = c.Request.Headers,
                    ContentType = c.Request.ContentType ?? "",
                    Body = body.ToArray(),
                }) ?? Reply.Text("not found", status: 404);
            }
            catch (Exception e) { reply = Reply.Text("server error: " + e.Message, status: 500); }
            try
            {
                c.Response.StatusCode = reply.Status;
                c.Response.ContentType = reply.Type;
                c.Response.ContentLength64 = reply.Body.Length;
                c.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                c.Response.Close();
            }
            catch (Exception) { try { c.Response.Abort(); } catch (Exception) { } }
        }
    }

    /// <summary>Where the stores live: shipped files in the data folder, written state under state/.</summary>
    internal static class Store
    {
        public static string DataDir;
        public static string Path(string file) => System.IO.Path.Combine(DataDir, file);
        public static string StateDir(string sub) => System.IO.Path.Combine(DataDir, "state", sub);

        /// <summary>The store file's lines, without blank lines and '#' comments.</summary>
        public static IEnumerable<string> Lines(string file) =>
            File.ReadAllLines(Path(file)).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"));

        /// <summary>Accounts are named case-insensitively; this is the account's file name.</summary>
        public static string AccountKey(string user) => user.Trim() == "" ? "-" :
            new string(user.Trim().ToLowerInvariant().Select(ch => char.IsLetterOrDigit(ch) || "@._-".IndexOf(ch) >= 0 ? ch : '_').ToArray());
    }

    /// <summary>A request as the services see it.</summary>
    internal sealed class Req
    {
        public string Method, Path, ContentType;
        public NameValueCollection Query, Headers;
        public byte[] Body;
        public string Text => Reply.Utf8.GetString(Body);
        public string Header(string name) => (Headers[name] ?? "").Trim();
        public bool Is(string path) => string.Equals(Path.TrimEnd('/'), path, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>An answer: status, content type and body bytes.</summary>
    internal sealed class Reply
    {
        public static readonly Encoding Utf8 = new UTF8Encoding(false);
        public int Status = 200;
        public string Type;
        public byte[] Body;

        public static Reply Text(string s, string type = "text/plain; charset=utf-8", int status = 200) =>
            new Reply { Status = status, Type = type, Body = Utf8.GetBytes(s) };

        public static Reply Xml(XElement root, bool indent = true) =>
            Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + root.ToString(indent ? SaveOptions.None : SaveOptions.DisableFormatting), "text/xml; charset=utf-8");

        /// <summary>The flat JSON the app's ParseJSON reads: it splits on ',' and the first ':' and
        /// drops quotes and braces, so values must not carry those characters.</summary>
        public static Reply Json(params string[] keyValues)
        {
            var parts = new List<string>();
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
                parts.Add("\"" + keyValues[i] + "\":\"" + new string((keyValues[i + 1] ?? "").Select(ch => ",{}\"\r\n".IndexOf(ch) >= 0 ? ' ' : ch).ToArray()).Trim() + "\"");
            return Text("{" + string.Join(",", parts) + "}", "application/json; charset=utf-8");
        }
    }
}
