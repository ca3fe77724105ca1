/*
 * Exercises the backup screen end to end: copying the logbook and settings to the SD card and
 * restoring them into a fresh install, the failure messages when there is no backup or no card
 * folder, and cloud backup and restore allowed only by credits granted through ReplacementServers.
 * Each test drives the app with Do commands from the PhoneTest base, then checks the rendered
 * screen text, files left on disk or rows read back through vineGar. Tests that grant credits set
 * them back to zero as their last step, so the next test again sees a non-subscriber.
 */
using System;
using System.IO;
using System.Linq;
using Lanvevio.Servers;
using Xunit;

namespace Lanvevio.Tests
{
    public class BackupTests : PhoneTest
    {
        /// <summary>
        /// Builds paths inside the phone's home folder, which is where the restore must put the
        /// place database back.
        /// </summary>
        static string Personal(string name) => Path.Combine(Phone.Phone.Home, name);

        [Fact]
        public void SdCardBackupIsRestoredAndTheLogbookCanBeReset()
        {
            // Removes the card folder first, so the copy below has to create it and no backup from
            // an earlier test can satisfy the asserts.
            if (Directory.Exists("/mnt/sdcard/tmp")) Directory.Delete("/mnt/sdcard/tmp", true);
            Do("click utilbutton", "type areg G-ABCD", "type mailuser sd@example.org", "click psave", "type depfield EGKB", "click backup", "click recoverbutton");
            Assert.Contains("copied logbook/prefs to SD card", screen);
            Assert.True(File.Exists("/mnt/sdcard/tmp/myPrefs.xml"));
            Assert.Contains("<depfield>EGKB</depfield>", File.ReadAllText("/mnt/sdcard/tmp/LastGar.xml"));

            // The card folder outlives the restart. The restore below therefore reads what the
            // copy wrote, and the departure field typed after the restart has to be overwritten by
            // the saved value.
            phone.Quit();
            phone = new Phone.Phone(fresh: true);
            Do("type depfield LFAT", "click backup");
            // Deleting the place database shows that the restore copies it back rather than
            // finding the file already there.
            File.Delete(Personal("locair.db3"));
            Do("click srecoverbutton");
            Assert.Contains("restored logbook/prefs from SD card", screen);
            Assert.True(File.Exists(Personal("locair.db3")));
            Do("click OK", "back");
            Assert.Contains("depfield EditText \"EGKB\"", screen);
            Do("click utilbutton");
            Assert.Contains("areg EditText \"G-ABCD\"", screen);
            // The mail address comes back upper-cased after the restore, so the check uses the
            // upper-case form.
            Assert.Contains("mailuser EditText \"SD@EXAMPLE.ORG\"", screen);

            // Saves one logbook entry and then runs killinstall. The empty result from
            // getlogfromdb shows that the logbook was cleared.
            Do("click pcancel", "click logbookbutton", "click buttonnextlog", "click saveloge", "back", "click backup", "click killinstall", "click OK");
            Assert.Empty(vineGar.getlogfromdb(Android.App.Application.Instance, 0));
        }

        [Fact]
        public void SdCardRestoreWithoutABackupAndBackupWithoutTheCardSaySo()
        {
            if (Directory.Exists("/mnt/sdcard/tmp")) Directory.Delete("/mnt/sdcard/tmp", true);
            // Without a card folder, restore has nothing to read and reports that it failed.
            Do("click backup", "click srecoverbutton");
            Assert.Contains("could not restore logbook/prefs from SD card", screen);
            // The card's folder cannot be made where a file holds its name, as on a card that is not there.
            Directory.Delete("/mnt/sdcard/tmp", true);
            // A plain file at the folder's path makes both the SD copy and the cloud upload fail.
            // The finally removes it so that later tests can use the card again.
            File.WriteAllText("/mnt/sdcard/tmp", "");
            try
            {
                Do("click OK", "click recoverbutton");
                Assert.Contains("could not copy logbook/prefs to SD card", screen);
                Do("click OK", "click loadcloud");
                Assert.Contains("could not back up to cloud", screen);
            }
            finally { File.Delete("/mnt/sdcard/tmp"); }
        }

        [Fact]
        public void CloudBackupAndRestoreAreForSubscribersOnly()
        {
            // The mail address saved here is the account whose credits decide subscriber status.
            // The one GAR sent below gives the logbook a single record to upload.
            Do("click utilbutton", "type mailuser cloud@example.org", "click psave");
            Journey("G-CLOU", 1, "10:00", "1:00");
            AddJohn();
            SendGar();
            // With no credits, both the upload and the download are refused with the same message.
            Do("click backup", "click loadcloud");
            Assert.Contains("You do not appear to be a subcriber", screen);
            Do("click OK", "click loadcloudr");
            Assert.Contains("You do not appear to be a subcriber", screen);

            // Five credits make the account a subscriber. The upload then lands in the account's
            // own folder under the test state directory.
            ReplacementServers.GiveCredits("cloud@example.org", 5);
            Do("click OK", "click loadcloud");
            Assert.Contains("Successfully backed up to cloud", screen);
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/state/uploads/cloud@example.org/logbook.db3")));
            // killinstall empties the local logbook, so the record count in the success message
            // can only come from the cloud copy.
            Do("click OK", "click OK", "click killinstall", "click OK", "click loadcloudr");
            Assert.True(screen.Contains("success - restored 1records"), screen);
            Assert.Contains("G-CLOU", vineGar.checklogbookforGAR(Android.App.Application.Instance, null, null, null, null, 2).Single()[2]);

            // With the logbook table dropped, the restore cannot write its rows and shows a
            // problem message instead of a count.
            DropTable(vineGar.getlogpath(), "logbooktable");
            Do("click OK", "click loadcloudr");
            Assert.Contains("problem restoring", screen);
            ReplacementServers.GiveCredits("cloud@example.org", 0);
        }

        [Fact]
        public void CloudRestoreGivesEachOutboundLegItsOwnPeople()
        {
            Do("click utilbutton", "type mailuser legs@example.org", "click psave");
            Journey("G-LEGS", 1, "10:00", "1:00", 2, "14:00", "1:10");
            AddJohn();
            Do("click addpax1", "type Fnamepedit Anna", "type Snamepedit Jones", "click Bfullppno", "type EditText1 9876543213FRA8501019F2912316",
               "click OK", "check outCB on", "check inCB off", "click paxadd");
            SendGar();
            Journey("G-LEGS", 5, "09:00", "1:00");
            SendGar();
            ReplacementServers.GiveCredits("legs@example.org", 5);
            Do("click backup", "click killinstall", "click OK", "click loadcloudr");
            Assert.True(screen.Contains("success - restored 3records"), screen);
            Do("click OK", "back");
            // Newest first: [0] the outbound-only GAR, [1] and [2] the inbound and outbound legs of the other.
            foreach (var (row, people) in new[] { (0, 2), (1, 1), (2, 2) })
            {
                Do("click reviewbutton", "item listView21 " + row, "click button4");
                Assert.Contains("peoplepedit ListView " + people + " rows", screen);
            }
            Assert.Contains("Anna Jones", screen);
            ReplacementServers.GiveCredits("legs@example.org", 0);
        }

        [Fact]
        public void SettingsAreShownSavedAndLeftByCancel()
        {
            Do("click utilbutton", "type areg G-ABCD", "type fltspeed 105", "check uhf on", "click psave", "click utilbutton");
            Assert.Contains("areg EditText \"G-ABCD\"", screen);
            Assert.Contains("fltspeed EditText \"105\"", screen);
            Assert.Contains("uhf CheckBox [x]", screen);
            Do("click credit");
            Assert.Contains("non subscriber", screen);
            Assert.Contains("You have 0 credits", screen);
            Do("click Cancel", "type areg G-XXXX", "click pcancel", "click utilbutton");
            Assert.Contains("areg EditText \"G-ABCD\"", screen);
        }

        [Fact]
        public void FlightPlanFillsFromTheSettingsAndFinaliseIsAPrototype()
        {
            Do("click utilbutton", "type areg G-ABCD", "type atype C172", "click psave", "click fpbutton");
            Assert.Contains("fpareg EditText \"G-ABCD\"", screen);
            Assert.Contains("fpatype EditText \"C172\"", screen);
            Do("type fpdepfield EGJ");
            Assert.Contains("[2] EGJJ Jersey", screen);
            Do("click fpsave");
            Assert.Contains("This is prototype facility", screen);
        }
    }
}
