/*
 * Tests validating and sending GARs: a two-way send and its logbook rows, a logbook failure that
 * does not stop validation, date and crew errors, overlap and same-day checks against earlier
 * GARs, and behaviour with no network. Journey fills the journey form from day offsets, times and
 * durations. SendGar returns text that holds the receipts of the sent legs.
 */
using System.Linq;
using Xunit;

namespace Lanvevio.Tests
{
    public class GarTests : PhoneTest
    {
        [Fact]
        public void BothLegsAreSentWithTheirReceiptsAndLogged()
        {
            Journey("G-ABCD", 1, "10:00", "1:00", 2, "14:00", "1:10");
            AddJohn();
            var sent = SendGar();
            Assert.Contains("TWO WAY GAR sent", sent);
            // Each logbook row holds the direction in column 5 and, after the bar in column 3, a
            // receipt that must appear in the sent text.
            var rows = vineGar.checklogbookforGAR(Android.App.Application.Instance, null, null, null, null, 2);
            Assert.Equal(new[] { "in", "out" }, rows.Select(r => r[5]));
            Assert.All(rows, r => Assert.Contains(r[3].Split('|')[1].Trim(), sent));
            // The oldest row's moddate must be a UTC time written during this test, within the
            // last five minutes.
            using (var db = vineGar.SQLITEconnectionJ(vineGar.getlogpath()))
                Assert.InRange(System.DateTime.Parse((string)vineGar.SQLITEcreatecommandJ(db, "select min(moddate) from logbooktable").ExecuteScalar()),
                    System.DateTime.UtcNow.AddMinutes(-5), System.DateTime.UtcNow);
        }

        [Fact]
        public void ALogbookErrorIsShownAndValidationGoesOn()
        {
            Journey("G-ABCD", 1, "10:00", "1:00");
            AddJohn();
            // Dropping the logbook table makes the logbook lookup during validation fail. The
            // error is shown, yet validation still reaches Ready to submit.
            DropTable(vineGar.getlogpath(), "logbooktable");
            Do("click validatebutton");
            Assert.Contains("no such table: logbooktable", screen);
            Assert.Contains("Ready to submit", screen);
        }

        [Fact]
        public void ErrorsListThePastDateButNotTodayAndTheMissingCrew()
        {
            // A day offset of -1 puts the outbound date in the past, and adding no people gives
            // the crew error.
            Journey("G-ABCD", -1, "10:00", "1:00");
            Do("click validatebutton");
            Assert.Contains("-- dialog: Errors --", screen);
            Assert.Contains("out jny date is in past", screen);
            Assert.Contains("no crew or pax declared - invalid", screen);

            Do("click Go Back");
            // Today at 23:00 does not count as past, and the return leg is also today, so only the
            // crew error remains.
            Journey("G-ABCD", 0, "23:00", "0:30", 0, "23:40", "0:10");
            Do("click validatebutton");
            Assert.Contains("no crew or pax declared - invalid", screen);
            Assert.DoesNotContain("jny date is in past", screen);
        }

        [Fact]
        public void OverlappingOutboundGarIsListedAndCancelledFromTheList()
        {
            Journey("G-ABCD", 1, "10:00", "1:00");
            AddJohn();
            SendGar();
            // 10:30 falls inside the hour of the outbound already sent, so validation warns and
            // hides Submit.
            Do("type deptime 10:30", "click validatebutton");
            Assert.Contains("Warning  - time overlap", screen);
            Assert.Contains("btnGARsubmit Button \"Submit GAR\" (invisible)", screen);
            // Cancelling the listed GAR marks its logbook row CANC. After that the same journey
            // validates cleanly.
            Do("item listgars 0", "click send cancel message");
            Assert.Contains("OK#GAR UKBF-GAR-", screen);
            Assert.Contains("CANC", vineGar.checklogbookforGAR(Android.App.Application.Instance, null, null, null, null, 2)[0][2]);
            Do("click OK", "click btnGARcanceNosub", "click validatebutton");
            Assert.Contains("Ready to submit", screen);
        }

        [Fact]
        public void SameDayGarIsACautionThatStillLetsOneSubmit()
        {
            Journey("G-ABCD", 1, "10:00", "1:00");
            AddJohn();
            SendGar();
            // 15:00 on the same day is after the earlier flight ends, so it only raises a caution
            // and the visible submit button still sends.
            Do("type deptime 15:00", "click validatebutton");
            Assert.Contains("Caution ....", screen);
            Assert.Contains("btnGARsubmit Button \"Submit GAR\"\n", screen);
            Do("click btnGARsubmit");
            Assert.Contains("Submission complete", screen);
        }

        [Fact]
        public void WithNoNetworkTheScreenSaysSoAndSendsNothing()
        {
            Journey("G-ABCD", 1, "10:00", "1:00");
            AddJohn();
            // With both networks off, validation warns and Submit sends nothing. The direct send
            // and cancel calls below each return a Bad# result.
            Do("net wifi off", "net mobile off", "click validatebutton");
            Assert.Contains("Connection warning", screen);
            Do("click btnGARsubmit");
            Assert.DoesNotContain("Submission", screen);
            var app = Android.App.Application.Instance;
            Assert.StartsWith("Bad#", vineGar.doGARsend(app, "<x/>", "u", "p")[0]);
            Assert.Equal("Bad#FAILED", vineGar.doGARcancel(app, "u", "p", "OUT", "REFERENCE", "UKBF-GAR-X")[0]);
            Assert.Equal("Bad#FAILED", vineGar.doGARcancela(app, "u", "p", "OUT", "REFERENCE", "UKBF-GAR-X", false)[0]);
        }
    }
}
