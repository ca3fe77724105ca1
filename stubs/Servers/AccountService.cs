// Stands in for the account and sync service at uat/www.flightreport.example: authenticate.olg
// (the paid-subscription check), syncdbup.olg (keeps the account's uploaded logbook under
// dataDir/state/uploads/<account>/) and syncXML.olg (the account's GARs kept by the GAR service, in
// the XML the app's readlogbook reads). The app's other .olg downloads (syncdbdown, locair,
// syncactypes) have no reachable caller and are not served.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanvevio.Servers
{
    internal static class AccountService
    {
        static readonly Dictionary<string, int> Balances = new Dictionary<string, int>();

        internal static void SetCredits(string user, int credits) { lock (Balances) Balances[Store.AccountKey(user ?? "")] = credits; }

        /// <summary>Every account is unpaid (no credits, not premium) unless a test gave it credits.</summary>
        internal static int Credits(string user) { lock (Balances) return Balances.TryGetValue(Store.AccountKey(user), out var n) ? n : 0; }

        public static Reply Handle(Req r)
        {
            string user = r.Header("username");
            if (r.Is("/authenticate.olg"))
                return Reply.Json("exists", user != "" ? "true" : "false", "credits", Credits(user).ToString(), "premium", "false",
                    "airfieldsversion", "0", "actypesversion", "0");
            if (r.Is("/syncdbup.olg"))
            {
                if (user == "") return Reply.Text("Bad#no account user name was sent", status: 403);
                var (name, data) = UploadedFile(r);
                var dir = Store.StateDir(Path.Combine("uploads", Store.AccountKey(user)));
                Directory.CreateDirectory(dir);
                File.WriteAllBytes(Path.Combine(dir, name), data);
                return Reply.Text("OK");
            }
            if (r.Is("/syncXML.olg"))
                return user == "" ? Reply.Text("Bad#no account user name was sent", status: 403) : Reply.Xml(GarStore.List(user));
            return null;
        }

        /// <summary>The file part of a multipart/form-data upload (what WebClient.UploadFile sends),
        /// or the whole body when the upload is not multipart.</summary>
        static (string name, byte[] data) UploadedFile(Req r)
        {
            var m = Regex.Match(r.ContentType, "boundary=\"?([^\";]+)");
            if (!m.Success) return ("upload.bin", r.Body);
            byte[] body = r.Body, delimiter = Reply.Utf8.GetBytes("\r\n--" + m.Groups[1].Value);
            int start = IndexOf(body, Reply.Utf8.GetBytes("\r\n\r\n"), 0);
            if (start < 0) return ("upload.bin", body);
            var head = Reply.Utf8.GetString(body, 0, start);
            start += 4;
            int end = IndexOf(body, delimiter, start);
            var fn = Regex.Match(head, "filename=\"([^\"]*)\"");
            var name = fn.Success ? Path.GetFileName(fn.Groups[1].Value.Replace('\\', '/')) : "";
            return (name.Trim('.') == "" ? "upload.bin" : name, body.Skip(start).Take((end < 0 ? body.Length : end) - start).ToArray());
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j]) j++;
                if (j == needle.Length) return i;
            }
            return -1;
        }
    }
}
