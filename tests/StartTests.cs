using System;
using System.IO;
using Xunit;

namespace Lanvevio.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartMakesTheDatabasesAndLoadsTheAirfields()
        {
            var phone = new Phone.Phone(fresh: true);
            Assert.StartsWith("== Activity1", phone.Screen());
            Assert.True(File.Exists(vineGar.getlogpath()));
            Assert.True(File.Exists(vineGar.getlocairpath()));
            Assert.Contains(vineGar.ALLairfSL, a => a.icao == "EGJJ" && a.country == "JEY");
            phone.Quit();
        }

        [Fact]
        public void JourneyFormIsKeptWithArrivalsAndComesBackAfterARestart()
        {
            var day = DateTime.Today.AddDays(3);
            var phone = new Phone.Phone(fresh: true);
            foreach (var c in new[] { "type aircraftreg G-ABCD", "type owneropname A Pilot", "type owneroptel 01234 567890",
                "type depfield EGKB", "type destfield LFAT", "type depdate " + day.ToString("dd/MM/yyyy"), "type deptime 22:00", "type outete 1.5",
                "type indepfield LFAT", "type indestfield EGKB", "type indepdate " + day.AddDays(1).ToString("dd/MM/yyyy"), "type indeptime 14:10", "type inete 1:20" })
                phone.Do(c);
            phone.Quit();
            Assert.Equal(day.AddHours(23.5), vineGar.desttime);
            Assert.Equal(day.AddDays(1).AddHours(15.5), vineGar.indesttime);
            Assert.Equal("A Pilot", vineGar.owneropnameTB.Text);

            phone = new Phone.Phone();
            var screen = phone.Do("type depdate 31/02/" + day.Year);
            phone.Quit();
            Assert.Contains("depfield EditText \"EGKB\"", screen);
            Assert.Contains("outete EditText \"1:30\"", screen);
            Assert.Contains("owneroptel EditText \"01234 567890\"", screen);
            Assert.Equal(day.AddHours(22), vineGar.deptime);
        }
    }
}
