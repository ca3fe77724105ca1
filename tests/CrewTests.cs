/*
 * Tests the people editor: filling a person from a passport line, editing from the list, the
 * twenty-person limit, clearing of per-slot check flags, the date pickers and importing a phone
 * contact. The constructor gives the PhoneTest base a contact record in text form, which the last
 * test imports. Assertions read both the screen and myCrew's parallel arrays, where index n is the
 * person shown in list row n.
 */
using System;
using System.Linq;
using Xunit;

namespace Lanvevio.Tests
{
    public class CrewTests : PhoneTest
    {
        /// <summary>
        /// Each line of the contact holds a mime type followed by pipe-separated columns. The name
        /// row carries the middle name in its own column, and the note holds a 28-character
        /// passport line; the last test checks how both are used.
        /// </summary>
        public CrewTests() : base("contact 7 Anna Maria Jones\n" +
            "vnd.android.cursor.item/name|Anna Maria Jones|Anna|Jones||Maria\n" +
            "vnd.android.cursor.item/note|9876543213FRA8501019F2912316\n" +
            "vnd.android.cursor.item/postal-address_v2||||1 High Street||Flat 2|Shoreham|West Sussex|BN43 5FF|UK\n") { }

        [Fact]
        public void PassportLineFillsAPersonWhoCanBeEditedFromTheList()
        {
            AddJohn();
            Assert.Contains("[0] John Smith#Pilot/skipper", screen);
            // The passport line that AddJohn enters must split into number, nationality, birth
            // date, expiry and gender.
            Assert.Equal(("123456789", "GBR", new DateTime(1975, 3, 15), new DateTime(2030, 6, 1), "M"),
                (myCrew.Pportno[0], myCrew.Nationality[0], myCrew.DatesOfBirth[0], myCrew.Pportexpiry[0], myCrew.Gender[0]));

            Do("item peoplepedit 0");
            Assert.Contains("Snamepedit EditText \"Smith\"", screen);
            Do("type townpedit Shoreham", "click paxadd");
            Assert.Equal("Shoreham", myCrew.Town[0]);
            // Saving an edit opened from the list rewrites slot 0 and does not append a new
            // person, so slot 1 stays null.
            Assert.Null(myCrew.Fname[1]);

            Do("click addpax1", "type Fnamepedit Jane", "click paxadd");
            // A surname is required, so a person with only a first name is refused.
            Assert.Contains("You cannot save - you have not entered valid names", screen);
        }

        [Fact]
        public void TwentyPeopleFitAndATwentyFirstIsRefused()
        {
            // These nineteen plus the one added below make twenty. Reopening row 18 and saving it
            // again must not count as a new person.
            for (int i = 0; i < 19; i++)
                Do("click addpax1", "type Fnamepedit P" + i, "type Snamepedit Smith", "click paxadd");
            Do("item peoplepedit 18");
            Assert.Contains("Fnamepedit EditText \"P18\"", screen);
            Do("click paxadd", "click addpax1", "type Fnamepedit Jane", "type Snamepedit Doe", "click paxadd");
            Assert.DoesNotContain("cannot add more than 20", screen);
            Assert.Contains("[19] Jane Doe", screen);

            Do("click addpax1", "type Fnamepedit Joe", "type Snamepedit Bloggs", "click paxadd");
            // The twenty-first person is refused with a message rather than an error, and both the
            // list and Crewnumber stay at twenty.
            Assert.Contains("cannot add more than 20 pax/crew in this version", screen);
            Assert.DoesNotContain("error", screen);
            Assert.Contains("[0] P0 Smith", screen);
            Assert.Equal(20, vineGar.Crewnumber);
        }

        [Fact]
        public void PeopleDroppedByATemplateOrARestoreTakeTheirCheckFlagsAlong()
        {
            Journey("G-ABCD", 1, "10:00", "1:00");
            AddJohn();
            SendGar();
            Do("click backup", "click recoverbutton", "click OK", "back");
            Action addAnna = () => Do("click addpax1", "type Fnamepedit Anna", "type Snamepedit Jones", "click Bfullppno",
                "type EditText1 9876543213FRA8501019F2912316", "click OK", "click paxadd");
            // thiscrewvalidates holds six check flags for each slot. slot1Clear is true only when
            // every flag of the second person is zero.
            Func<bool> slot1Clear = () => Enumerable.Range(0, 6).All(k => myCrew.thiscrewvalidates[1, k] == 0);

            // Adding a second person sets its flags. Reusing the sent GAR, which had only one
            // person, drops that second person and must also zero its flags.
            addAnna();
            Assert.False(slot1Clear());
            Do("click reviewbutton", "item listView21 0", "click button4");
            Assert.Contains("peoplepedit ListView 1 rows", screen);
            Assert.True(slot1Clear());

            addAnna();
            // The same holds after restoring from the SD backup made above, which also had only
            // one person.
            Do("click backup", "click srecoverbutton", "click OK", "back");
            Assert.Contains("peoplepedit ListView 1 rows", screen);
            Assert.True(slot1Clear());
        }

        [Fact]
        public void DatePickersFillTheBoxesAndRefuseAnExpiredPassport()
        {
            // Leaving the expiry box holding month 13 raises the date error.
            Do("click addpax1", "type pportexpirypedit 31/13/2030", "focus dobpedit");
            Assert.Contains("PassPort expiry is not a valid date", screen);
            // An expiry date picked in the past is refused.
            Do("click OK", "click paxdoexpirybtn", "date 01/06/2020");
            Assert.Contains("This passport/ID is out of date", screen);
            Do("click OK", "click paxdoexpirybtn", "date 01/06/2031");
            // Picked dates are written as day/month/year without leading zeros.
            Assert.Contains("pportexpirypedit EditText \"1/6/2031\"", screen);
            Do("click dobbtn", "date 07/03/1970");
            Assert.Contains("dobpedit EditText \"7/3/1970\"", screen);
        }

        [Fact]
        public void ContactKeepsItsMiddleNameAndIts28CharacterNote()
        {
            Do("click addpax1", "click addcontacts");
            Assert.Contains("[0] Anna Maria Jones", screen);
            Do("item list 0");
            Assert.Contains("Fnamepedit EditText \"Anna Maria\"", screen);
            Assert.Contains("paxpportnedit EditText \"987654321\"", screen);
            Assert.Contains("pcodepedit EditText \"BN43 5FF\"", screen);
            Do("click paxadd");
            // The gender and nationality come from the note's passport line. The first name joins
            // the given name with the middle name.
            Assert.Equal(("Anna Maria", "Jones", "F", "FRA"), (myCrew.Fname[0], myCrew.Sname[0], myCrew.Gender[0], myCrew.Nationality[0]));
        }
    }
}
