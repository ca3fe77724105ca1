/*
 * Tests start-up and how the journey form survives restarts. At launch the databases and airfield
 * list must exist, typed times become departure and arrival DateTimes, and a new Phone brings back
 * the form as it was saved, without invalid edits.
 */
using System;
using System.IO;
using Xunit;

namespace Lanvevio.Tests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void StartMakesTheDatabasesAndLoadsTheAirfields()
        {
            Assert.StartsWith("== Activity1", screen);
            Assert.True(File.Exists(vineGar.getlogpath()));
            Assert.True(File.Exists(vineGar.getlocairpath()));
            Assert.Contains(vineGar.ALLairfSL, a => a.icao == "EGJJ" && a.country == "JEY");
        }

        [Fact]
        public void JourneyFormIsKeptWithArrivalsAndComesBackAfterARestart()
        {
            var day = DateTime.Today.AddDays(3);
            Do("type aircraftreg G-ABCD", "type owneropname A Pilot", "type owneroptel 01234 567890");
            // 22:00 plus 1.5 hours lands at 23:30 on day 3. The return at 14:10 plus 1:20 lands at
            // 15:30 on day 4, and the decimal 1.5 is shown as 1:30.
            Journey("G-ABCD", 3, "22:00", "1.5", 4, "14:10", "1:20");
            phone.Quit();
            Assert.Equal(day.AddHours(23.5), vineGar.desttime);
            Assert.Equal(day.AddDays(1).AddHours(15.5), vineGar.indesttime);
            Assert.Equal("A Pilot", vineGar.owneropnameTB.Text);

            phone = new Phone.Phone();
            // 31 February is not a date, so after the restart the saved day 3 departure is still
            // in place.
            Do("type depdate 31/02/" + day.Year);
            phone.Quit();
            Assert.Contains("depfield EditText \"EGKB\"", screen);
            Assert.Contains("outete EditText \"1:30\"", screen);
            Assert.Contains("owneroptel EditText \"01234 567890\"", screen);
            Assert.Equal(day.AddHours(22), vineGar.deptime);
        }

        [Fact]
        public void DateEditsKeepTheTimeOfDayAndALegInTheNextYearComesBackAfterARestart()
        {
            // Counts the days from today to 2 January next year, so that this leg falls in the
            // following year.
            int nextYear = (new DateTime(DateTime.Today.Year + 1, 1, 2) - DateTime.Today).Days;
            Journey("G-ABCD", 3, "14:30", "1:00", 4, "15:45", "2.25");
            Do("click helpdocs", "back");
            // 15:45 plus 2.25 hours gives an arrival at 18:00 on day 4.
            Assert.Equal(DateTime.Today.AddDays(4).AddHours(18), vineGar.indesttime);
            // 25:00 is not a time, so the time boxes keep their old values and the new dates take
            // the old time of day, for example 14:30 on day 5.
            Do("type depdate " + Day(5), "type deptime 25:00", "type indepdate " + Day(nextYear), "type indeptime 25:00", "click helpdocs", "back");
            Assert.Contains("deptime EditText \"14:30\"", screen);
            Assert.Contains("indeptime EditText \"15:45\"", screen);
            Assert.Equal(DateTime.Today.AddDays(5).AddHours(14.5), vineGar.deptime);

            phone.Quit();
            phone = new Phone.Phone();
            screen = phone.Screen();
            Assert.Contains("indepdate EditText \"" + Day(nextYear) + "\"", screen);
            Assert.Contains("indeptime EditText \"15:45\"", screen);
        }
    }
}
