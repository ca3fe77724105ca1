/*
 * Tests the weather screens: what each menu button fetches and shows, METAR and TAF for picked
 * airfields and for the journey's route, the gazetteer, chart paging and its file cache, the
 * cross-section picker, map marker colours, help, and the forecast epoch list. Images are checked
 * by the size the screen reports for them. Network failures are checked by the toast or dialog
 * text they produce.
 */
using System;
using System.Linq;
using Xunit;

namespace Lanvevio.Tests
{
    public class WeatherTests : PhoneTest
    {
        [Fact]
        public void EachMenuButtonOpensAScreenWithWhatItFetched()
        {
            // The flight briefing shows a single 800x600 image.
            Do("click wxbutton", "click flightbriefingbutton");
            Assert.Contains("synopsimage ImageView image 800x600", screen);
            Do("click wxback2", "click jetbutton");
            Assert.Contains("titleV TextView \"Jet stream 250 hPa", screen);
            Assert.Contains("synopsimage ImageView image 480x528", screen);
            Do("click wxback2", "click allsigmetbutton");
            Assert.Contains("EGTT SIGMET", screen);
            Do("click wxback2", "click fbriefroutebutton");
            Assert.StartsWith("== WeatherActivity", screen);
            Do("click button2", "click flightbriefradarroutebutton", "select spinner1 1");
            Assert.Contains("Clouds/wind", screen);
            Assert.Contains("imgV2 ImageView image 480x528", screen);
            Do("click btnQuit2", "click flightbriefbyroutebutton", "select spinner1 1");
            Assert.Contains("Convective", screen);
            Assert.Contains("imgV2 ImageView image 480x528", screen);

            // With both networks off, one button shows a toast and another a dialog.
            Do("click btnQuit2", "net wifi off", "net mobile off", "click flightbriefingbutton");
            Assert.Contains("toast: no wiFi or Mobile connections available", screen);
            Do("click allsigmetbutton");
            Assert.Contains("check settings or connection", screen);
        }

        [Fact]
        public void MetarAndTafForPickedAirfieldsAndForTheGarRoute()
        {
            // Two letters are not enough to pick an airfield, so the screen stays where it was; a
            // full code then shows its name.
            Do("type depfield EGKB", "type destfield LFAT", "click wxbutton", "click fbriefroutebutton", "click button4", "type myairfField1 EG", "done myairfField1");
            Assert.StartsWith("== WeatherActivity", screen);
            Do("type myairfField1 EGKB", "done myairfField1");
            Assert.Contains("EGKB - Biggin Hill", screen);
            // Three letters list the matching airfields as suggestions, and picking one shows its
            // name.
            Do("click button4", "type myairfField1 EGK");
            Assert.Contains("suggestions: [0] EGKA Shoreham | [1] EGKB Biggin Hill", screen);
            Do("item myairfField1 0");
            Assert.Contains("EGKA - Shoreham", screen);
            Do("click button4", "type myairfField1 EHA", "item myairfField1 0");
            Assert.Contains("EHAM - Amsterdam", screen);
            // button3 takes both route ends from the departure and destination typed on the
            // journey form.
            Do("click button3");
            Assert.Contains("EGKB - Biggin Hill", screen);
            Assert.Contains("LFAT - Le Touquet", screen);
        }

        [Fact]
        public void GazetteerShowsTheAirfieldWithItsWeatherAndNotams()
        {
            // Picks the third suggestion for the typed letters.
            Do("click airfG", "click button4", "type myairfField1 EGJ", "item myairfField1 2");
            Assert.Contains("St Peter, Jersey", screen);
            Assert.Contains("Jersey Tower > 119.455", screen);
            Assert.Contains("EGJJ 1", screen);
            Assert.Contains("NOTAMN", screen);

            // Without the airfield table the data fields fail with a toast, while the frequencies
            // still show.
            DropTable(vineGar.getlocairpath(), "airftable");
            Do("item myairfField1 2");
            Assert.Contains("toast: could not get airfield datafields", screen);
            Assert.Contains("Jersey Tower > 119.455", screen);
        }

        [Fact]
        public void ChartsFetchOnEachChangeAndComeFromTheCacheOnASecondVisit()
        {
            // A pick after a button that leaves the time as it was fetches too.
            Do("click wxbutton", "click flightbriefradarroutebutton", "click btnMvup", "select spinner1 2");
            Assert.Contains("tv1 TextView \"3000ft\"", screen);
            Do("click btnUp", "select spinner1 3");
            Assert.Contains("tv1 TextView \"5000ft\"", screen);
            Do("click btnMvdown");
            Assert.Contains("spinner1 Spinner selected [4]", screen);
            // Each of the five changes above writes its own wmap png next to the logbook, so
            // exactly five files exist.
            Assert.Equal(5, System.IO.Directory.GetFiles(vineGar.getlogpath().Replace("logbook.db3", ""), "wmap*.png").Length);

            // Offline, moving back to a time already fetched is served from the cache without a
            // dialog, while a level not yet fetched shows Error.
            Do("net wifi off", "net mobile off", "click btnMvup");
            Assert.Contains("tv1 TextView \"5000ft\"", screen);
            Assert.DoesNotContain("dialog", screen);
            Do("click btnDown");
            Assert.Contains("tv1 TextView \"Error\"", screen);
        }

        [Fact]
        public void CrossSectionFromTheJourneyAndFromThePicker()
        {
            // Use GAR jny takes the cross-section route from the fields typed on the journey form.
            Do("type depfield EGKB", "type destfield LFAT", "click wxbutton", "click flightbriefradarroutebutton", "click btnxsec",
               "click PART1but2", "click Use GAR jny");
            Assert.Contains("PART1progress TextView \"OK\"", screen);
            Assert.Contains("PART1imageView ImageView image 480x528", screen);
            Do("click PART1butcalcxsection");
            Assert.Contains("PART1spin1 Spinner selected [1]", screen);
            Assert.Contains("PART1progress TextView \"OK\"", screen);
            // The three spinner picks set originicao and destinationicao.
            Do("click PART1but2", "click Select from list", "select spinner2 3", "select spinner3 1", "select spinner4 4", "click OK");
            Assert.Equal(("EGKK", "EGJB"), (vineGar.originicao, vineGar.destinationicao));
            Assert.Contains("PART1progress TextView \"OK\"", screen);

            // Without the airfield table, the country list cannot load and a toast says so.
            DropTable(vineGar.getlocairpath(), "airftable");
            Do("click PART1but2", "click Select from list");
            Assert.Contains("toast: could not get list of countries", screen);
        }

        [Fact]
        public void MapColoursAirfieldsByCategoryAndOneTapOpensOneDialog()
        {
            Do("click wxbutton", "click fbriefroutebutton", "click button5", "click wgo");
            Assert.Contains("marker \"Jersey\" EGJJ green", screen);
            // A second wgo recolours the markers by another category, so the same airfield turns
            // from green to rose.
            Do("click wgo");
            Assert.Contains("marker \"Jersey\" EGJJ rose", screen);
            Assert.Contains("marker \"Cardiff\" EGFF red", screen);
            Assert.Contains("marker \"Manchester\" EGCC cyan", screen);
            Assert.Contains("marker \"London Heathrow\" EGLL blue", screen);
            // A tap moves the view: markers near the tapped point appear and the earlier ones are
            // gone.
            Do("mapclick 48.5 2.3");
            Assert.Contains("marker \"Paris Le Bourget\" LFPB", screen);
            Assert.DoesNotContain("EGJJ", screen);
            Do("click wgo");
            Assert.Contains("marker \"Paris Le Bourget\" LFPB green", screen);
            // Going home and tapping a marker must open exactly one gazetteer dialog.
            Do("home", "marker Dinard");
            Assert.Single(screen.Split('\n'), l => l == "-- dialog: Airfield Gazetteer --");
            Assert.Contains("Dinard Pleurtuit", screen);
        }

        [Fact]
        public void HelpShowsItsPage()
        {
            Do("click helpdocs");
            Assert.Contains("webViewhelp WebView file:///android_asset/garhelpmob.htm", screen);
            Assert.Contains("28-character passport line", screen);
        }

        [Fact]
        public void EpochsAreThirtySixForecastTimesThreeHoursApart()
        {
            // The epochs must start on a three-hour boundary between three and seven hours before
            // now, then step forward three hours at a time, 36 in all.
            var epochs = WXclass5.getepochsstatic().Select(e => DateTime.ParseExact(e, "yyyy-MM-dd HH:mm:ss", null)).ToList();
            Assert.Equal(36, epochs.Count);
            Assert.All(epochs.Skip(1).Zip(epochs, (a, b) => a - b), d => Assert.Equal(TimeSpan.FromHours(3), d));
            Assert.Equal(0, epochs[0].Hour % 3);
            Assert.InRange(DateTime.Now - epochs[0], TimeSpan.FromHours(3), TimeSpan.FromHours(7));
        }
    }
}
