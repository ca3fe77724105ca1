/*
 * Tests the logbook screens: month paging, entering a flight with its block and split times,
 * editing an entry inserted straight into the database, automatic logging from GPS fixes, database
 * errors, and two vineGar helpers. NewEntry fills a whole entry through the date and time pickers
 * and saves it, leaving the screen on the logbook list. Rows from getlogitemfromdb are read by
 * column index; the edit test shows that column 25 holds the comments and column 27 the KML track.
 */
using System;
using System.Linq;
using Xunit;

namespace Lanvevio.Tests
{
    public class LogbookTests : PhoneTest
    {
        /// <summary>A new entry from the logbook screen, through the pickers; the screen is back at the logbook.</summary>
        void NewEntry(DateTime day, string p1percent = "100")
        {
            // The percentage box splits flight time between p1 and the rest, and 100 gives all of
            // it to p1.
            Do("click buttonnextlog", "type editpercentp1 " + p1percent, "click logdepdate", "date " + day.ToString("dd/MM/yyyy"),
               "click deptime", "time 10:00", "click desttime", "time 11:30", "type editfrom EGKB", "type editto LFAT", "type editatype C172", "click saveloge");
        }

        [Fact]
        public void LogbookOpensOnThisMonthAndPagesBackButNotPastNow()
        {
            // The entry is dated last month, so this month's count stays 0 until the list is paged
            // back once.
            var lastMonth = DateTime.Today.AddMonths(-1);
            Do("click logbookbutton");
            NewEntry(lastMonth);
            Do("back", "click logbookbutton");
            Assert.Contains("logmonthyear TextView \"" + DateTime.Today.ToString("MMM,yyyy") + "\"", screen);
            Assert.Contains("logcountmonth TextView \"0\"", screen);
            Do("click buttonprevlog");
            Assert.Contains("logcountmonth TextView \"1\"", screen);
            Assert.Contains("[0] 1 | " + lastMonth.ToString("dd,MMM yyyy"), screen);
            // Two presses of next bring the list back to this month and stop there, never going
            // past the present.
            Do("click buttonnewlog", "click buttonnewlog");
            Assert.Contains("logmonthyear TextView \"" + DateTime.Today.ToString("MMM,yyyy") + "\"", screen);
        }

        [Fact]
        public void NewEntryIsSplitSavedAndListedAndTheNextOneStartsEmpty()
        {
            // 10:00 to 11:30 gives block times ten minutes either side, 09:50 and 11:40. Flight
            // time is 1:50, or 1.83 hours; 60% of it, 1.10, goes to p1 and the remaining 0.73 to
            // the rest.
            Do("click logbookbutton", "click buttonnextlog", "type editpercentp1 60", "click deptime", "time 10:00", "click desttime", "time 11:30");
            Assert.Contains("editoffbt EditText \"09:50\"", screen);
            Assert.Contains("editonbt EditText \"11:40\"", screen);
            Assert.Contains("editftime EditText \"1.83\"", screen);
            Assert.Contains("editp1time EditText \"1.10\"", screen);
            Assert.Contains("editputtime EditText \"0.73\"", screen);
            Do("type editfrom EGKB", "type editto LFAT", "type editcomments first", "click saveloge");
            Assert.Contains("[0] 1 | " + DateTime.Today.ToString("dd,MMM yyyy") + " |", screen);
            Assert.Contains("| EGKB LFAT | 10:00  | 11:30 | 1.83", screen);
            // Column 18 of the saved row holds the share that is not p1's.
            Assert.Equal("0.73", vineGar.getlogitemfromdb(Android.App.Application.Instance, "1")[18]);

            // Emptied time boxes leave their focus without harm.
            Do("click buttonnextlog", "type deptime ", "blur deptime", "type desttime ", "blur desttime", "type deptime 00:00", "type desttime 00:00", "click saveloge");
            // With both times at 00:00 and no comments, columns 10 and 25 are stored empty.
            var second = vineGar.getlogitemfromdb(Android.App.Application.Instance, "2");
            Assert.Equal(("", ""), (second[10], second[25]));
        }

        [Fact]
        public void EditShowsTheEntryAndKeepsItsRouteAndUid()
        {
            // Starts from a copy of dbfields with every value blanked, so only the fields set
            // below are stored. Column 1 of each row holds that field's value.
            var f = (string[,])logB.dbfields.Clone();
            for (int i = 0; i < f.GetLength(0); i++) f[i, 1] = "";
            // The times are today's, written as UTC strings, so the entry falls in the month the
            // logbook opens on.
            f[2, 1] = "PA28"; f[9, 1] = DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00Z"; f[10, 1] = "EGKA"; f[11, 1] = "EGJJ";
            f[12, 1] = f[9, 1]; f[14, 1] = DateTime.Today.ToString("yyyy-MM-dd") + " 10:00:00Z";
            // Field 61 is a KML track of three lon,lat,alt points, and field 62 is the UID that an
            // edit must keep.
            f[61, 1] = "<kml><coordinates> -0.29,50.83,10\n-1.2,49.8,900\n-2.19,49.2,20\n </coordinates></kml>"; f[62, 1] = "U-77";
            vineGar.insertitemdb(Android.App.Application.Instance, f);

            Do("type aircraftreg G-ABCD", "click logbookbutton", "item listViewlog 0");
            Assert.Contains("editatype EditText \"PA28\"", screen);
            Do("type editcomments landed long", "click saveloge");
            var row = vineGar.getlogitemfromdb(Android.App.Application.Instance, "1");
            // The edited row keeps its type and track and takes the new comments. The UID
            // survives, while moddate is refreshed to now.
            Assert.Equal(("PA28", "landed long", f[61, 1]), (row[2], row[25], row[27]));
            using (var db = vineGar.SQLITEconnectionJ(vineGar.getlogpath()))
            {
                Assert.Equal("U-77", vineGar.SQLITEcreatecommandJ(db, "select UID from logbooktable where Key=1").ExecuteScalar());
                Assert.InRange(DateTime.Parse((string)vineGar.SQLITEcreatecommandJ(db, "select moddate from logbooktable where Key=1").ExecuteScalar()),
                    DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow);
            }

            // Weather for the entry fetches reports for both route ends. The map then draws the
            // track as lat,lon pairs, the reverse of the KML order.
            Do("item listViewlog 0", "click getWX");
            Assert.Contains("editMETAR EditText \"EGKA", screen);
            Assert.Contains("\nEGJJ", screen);
            Do("click mapit");
            Assert.Contains("line 50.83,-0.29 -> 49.8,-1.2 -> 49.2,-2.19", screen);
        }

        [Fact]
        public void AutoLogLogsOneFlightWithItsTrackAndNothingStandingStill()
        {
            Do("click logbookbutton", "click exit1");
            // Seven fixes at one spot with no speed never start taxying. Abandoning stops autolog,
            // so the later fix does not change the activity's latitude.
            for (int i = 0; i < 7; i++) Do("gps 51.4706 -0.4619 25 0", "wait 3.1");
            Assert.DoesNotContain("taxying", screen);
            Do("click Abandon autolog", "gps 10 20 30 0");
            Assert.Equal(51.4706, ((logB)Android.App.ActivityThread.Top).Latitude);
            Do("click exit1");
            // The last number of each fix rises from 0 near the departure, holds through the
            // cruise and falls back to 0 at the destination. The waits space the fixes a little
            // over three seconds apart.
            foreach (var fix in new[] { "51.3308 0.0325 180 0", "51.331 0.033 180 6", "51.332 0.034 190 40", "51.0 0.8 900 50", "50.9 1.2 800 45",
                                        "50.5175 1.6206 10 2", "50.5175 1.6206 10 2", "50.5175 1.6206 10 0", "50.5175 1.6206 10 0" })
                Do("gps " + fix, "wait 3.1");
            Do("wait 1");
            Assert.Contains("flight complete", screen);
            Do("click OK", "click buttonnewlog");
            Assert.Contains("logcountmonth TextView \"1\"", screen);
            Assert.Contains("| EGKB LFAT |", screen);
            var row = vineGar.getlogitemfromdb(Android.App.Application.Instance, "1");
            // The stored track holds the last fix in lon,lat order and no point from the abandoned
            // attempt.
            Assert.Contains("1.6206,50.5175", row[27]);
            Assert.DoesNotContain("-0.4619", row[27]);
        }

        [Fact]
        public void ADatabaseErrorIsShownAndTheScreensStayUsable()
        {
            Do("click logbookbutton");
            NewEntry(DateTime.Today);
            // With the table dropped after saving, opening the entry and reopening the list both
            // show the SQLite error. The screens still open, and the month count reads 0.
            DropTable(vineGar.getlogpath(), "logbooktable");
            Do("item listViewlog 0");
            Assert.StartsWith("== logentry", screen);
            Assert.Contains("no such table: logbooktable", screen);
            Do("back", "back", "click logbookbutton");
            Assert.Contains("no such table: logbooktable", screen);
            Assert.Contains("logcountmonth TextView \"0\"", screen);
        }

        [Fact]
        public void TimeDifferencesAreDecimalHours()
        {
            Assert.Equal(-1, vineGar.timedifferencedecimal("0945", "12:15"));
        }

        [Fact]
        public void ATrackOfOnePointKeepsIt()
        {
            // A single coordinate comes back as lat,lon,alt, with the first two KML values
            // swapped.
            Assert.Equal(new[] { "49.8,-1.2,900" }, vineGar.getlistfromKML("<kml><coordinates>-1.2,49.8,900</coordinates></kml>"));
        }
    }
}
