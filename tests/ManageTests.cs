/*
 * Walks the sent-GAR list. Two two-way journeys give four legs, listed newest first, and each
 * action is then tried in turn: cancel from a row, refusal to cancel twice, delete, cancel by a
 * typed receipt, mailing a GAR ID, and reusing a GAR to refill the journey form and people.
 */
using System.Linq;
using Xunit;

namespace Lanvevio.Tests
{
    public class ManageTests : PhoneTest
    {
        [Fact]
        public void SentGarsAreListedNewestFirstAndCanBeCancelledDeletedMailedAndReused()
        {
            Journey("G-ABCD", 1, "10:00", "1:00", 2, "14:00", "1:10");
            AddJohn();
            SendGar();
            Journey("G-ABCD", 5, "09:00", "1:00", 6, "16:00", "1:00");
            SendGar();
            // A second person is added here so that the reuse at the end can show the extra person
            // is dropped.
            Do("click addpax1", "type Fnamepedit Anna", "type Snamepedit Jones", "click Bfullppno", "type EditText1 9876543213FRA8501019F2912316", "click OK", "click paxadd");
            Assert.Contains("[1] Anna Jones", screen);
            Do("type aircraftreg G-XXXX", "click reviewbutton");
            // The list rows are the screen lines that start with four spaces and a bracket, and
            // column 1 of each holds its date.
            var rows = screen.Split('\n').Where(l => l.StartsWith("    [")).ToList();
            Assert.Equal(4, rows.Count);
            Assert.Equal(new[] { Day(6), Day(5), Day(2), Day(1) }.Select(d => System.DateTime.ParseExact(d, "dd/MM/yyyy", null).ToString("dd,MMM yyyy")),
                rows.Select(r => r.Split('|')[1].Trim()));

            Do("item listView21 0", "click button1", "click Send cancel message");
            Assert.Contains("OK#GAR UKBF-GAR-", screen);
            Do("click OK", "click Quit");
            Assert.Contains("| G-ABCD CANC |", screen.Split('\n').First(l => l.StartsWith("    [0]")));
            Do("item listView21 0", "click button1", "click Back");
            Assert.Contains("You already cancelled this one", screen);
            Do("click OK", "click Quit");

            Do("item listView21 1", "click button5", "click Yes Delete", "click Quit");
            Assert.Contains("listView21 ListView 3 rows", screen);

            // Takes the receipt of the oldest leg from the rows captured before the delete, so it
            // can be typed in by hand.
            var receipt = System.Text.RegularExpressions.Regex.Match(rows[3], "UKBF-GAR-\\S+").Value;
            Do("item listView21 0", "click button2", "type EditText " + receipt, "click Send cancel message");
            Assert.Contains("OK#GAR " + receipt, screen);
            Do("click OK", "click Quit");

            Do("item listView21 0", "click button3", "type EditText ops@example.org", "click Email this gar ID");
            Assert.Contains("mail: to=ops@example.org", screen);
            Do("click Quit");

            // Reusing an older leg restores the registration that was typed over above and only
            // the one person that leg was sent with.
            Do("item listView21 2", "click button4");
            Assert.Contains("aircraftreg EditText \"G-ABCD\"", screen);
            Assert.Contains("depfield EditText \"EGKB\"", screen);
            Assert.Contains("[0] John Smith#Pilot/skipper", screen);
            Assert.Contains("peoplepedit ListView 1 rows", screen);
        }
    }
}
