using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanvevio.Tests
{
    /// <summary>A fresh phone for each test, driven by the user's commands.</summary>
    public abstract class PhoneTest : IDisposable
    {
        public const string JohnsPassport = "1234567897GBR7503153M3006014";
        protected Phone.Phone phone;
        protected string screen;

        /// <summary>The replacement servers start with empty stores in each test run.</summary>
        static PhoneTest()
        {
            var state = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "state");
            if (Directory.Exists(state)) Directory.Delete(state, true);
        }

        protected PhoneTest(string contacts = null)
        {
            phone = new Phone.Phone(fresh: true);
            if (contacts != null) File.WriteAllText(Path.Combine(Phone.Phone.Folder, "contacts.txt"), contacts);
            screen = phone.Screen();
        }

        protected string Do(params string[] commands)
        {
            foreach (var c in commands)
            {
                try { screen = phone.Do(c); }
                catch (ArgumentException e) { throw new InvalidOperationException(c + ": " + e.Message + " on\n" + screen, e); }
            }
            return screen;
        }

        /// <summary>Breaks one of the app's databases, as a damaged file would.</summary>
        protected static void DropTable(string dbpath, string table)
        {
            using (var db = vineGar.SQLITEconnectionJ(dbpath))
                vineGar.SQLITEcreatecommandJ(db, "drop table " + table).ExecuteNonQuery();
        }

        protected static string Day(int days) => DateTime.Today.AddDays(days).ToString("dd/MM/yyyy");

        /// <summary>The aircraft and the legs on the main screen; a leg without a departure day is left empty.</summary>
        protected void Journey(string reg, int? outDay, string outTime, string outEte, int? inDay = null, string inTime = null, string inEte = null)
        {
            Do("type aircraftreg " + reg);
            if (outDay != null)
                Do("type depfield EGKB", "type destfield LFAT", "type depdate " + Day(outDay.Value), "type deptime " + outTime, "type outete " + outEte);
            else
                Do("type depfield ", "type destfield ");
            if (inDay != null)
                Do("type indepfield LFAT", "type indestfield EGKB", "type indepdate " + Day(inDay.Value), "type indeptime " + inTime, "type inete " + inEte);
            else
                Do("type indepfield ", "type indestfield ");
        }

        /// <summary>John Smith, through the 28-character passport line, on both legs.</summary>
        protected void AddJohn() =>
            Do("click addpax1", "type Fnamepedit John", "type Snamepedit Smith", "click Bfullppno",
               "type EditText1 " + JohnsPassport, "click OK", "check outCB on", "check inCB on", "click paxadd");

        /// <summary>Sends the journey from the main screen and comes back; returns the send screen.</summary>
        protected string SendGar()
        {
            Do("click validatebutton", "click btnGARsubmit", "click OK");
            var sent = screen;
            Do("click btnGARcanceNosub");
            return sent;
        }

        public void Dispose() => phone.Quit();
    }
}
