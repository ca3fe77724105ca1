/*
 * Moves journey data between an XML form and the static state of vineGar and myCrew, and formats
 * coordinates. putxdocvaluesinvGar copies each JNY element's departure, destination, aircraft and
 * owner values into static fields. It then clears myCrew, refills its parallel arrays from the
 * crew elements and calls getcrewnumber. mylisttoxdocstring works the other way: it builds the
 * same element layout as a string from the first record of a list of string lists, splitting each
 * person's "#"-separated text into one crew element. lat2decimal and long2decimal turn
 * degree-minute strings into fixed-width decimal-degree text.
 */
using System;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Android.Telephony;
using System.Collections.Generic;
using Android.Content;

namespace Lanvevio
{
    public static partial class vineGar
    {
        public static void putxdocvaluesinvGar(Android.Content.Context cntxt, XDocument xt2)
        {
            //update all vGar values: dep/dest fields and crewlist.

            int i3 = 0;
            // Each JNY element overwrites the same static fields, so with several elements the
            // last one wins, and with none every field keeps its earlier value.
            foreach (var data1 in xt2.Descendants("JNY"))
            {
                // UID must hold an integer, as int.Parse throws on empty or non-numeric text.
                UID2 = int.Parse(data1.Element("UID").Value);

                if (data1.Element("depdate").Value.Length >= 10)
                {
                    depdate = DateTime.Parse(data1.Element("depdate").Value); //returns 'datetimeunspecified'
                }
                if (data1.Element("deptime").Value.Length >= 10)
                {
                    deptime = DateTime.Parse(data1.Element("deptime").Value);
                }
				// Text fields are copied as they stand, so an empty element sets the field to an
				// empty string, unlike the guarded dates.
				depfield = data1.Element("depfield").Value; 
				depcounty = data1.Element("depcounty").Value;
				destfield = data1.Element("destfield").Value;
                // desttime needs only 4 characters, so a short value such as 14:30 is parsed here,
                // giving today's date at that time, whereas deptime above needs 10.
                if (data1.Element("desttime").Value.Length >= 4)
                {
                    desttime = DateTime.Parse(data1.Element("desttime").Value);
                }
                if (data1.Element("destdate").Value.Length >= 10)
                {
                    destdate = DateTime.Parse(data1.Element("destdate").Value);
                }
                destcounty = data1.Element("destcounty").Value;

                // The inbound leg uses the same pattern as the outbound one: indeptime needs at
                // least 4 characters, and the other inbound dates and times need 10.
                if (data1.Element("indepdate").Value.Length >= 10)
                {
                    indepdate = DateTime.Parse(data1.Element("indepdate").Value);
                }
                if (data1.Element("indeptime").Value.Length >= 4)
                {
                    indeptime = DateTime.Parse(data1.Element("indeptime").Value);
                }
                indepfield = data1.Element("indepfield").Value;
				indepcounty = data1.Element("indepcounty").Value;
                indestfield = data1.Element("indestfield").Value;
                if (data1.Element("indesttime").Value.Length >= 10)
                {
                    indesttime = DateTime.Parse(data1.Element("indesttime").Value);
                }
                if (data1.Element("indestdate").Value.Length >= 10)
                {
                    indestdate = DateTime.Parse(data1.Element("indestdate").Value);
                }
				indestcounty = data1.Element("indestcounty").Value;

				aircraftreg = data1.Element("aircraftreg").Value;
				aircrafttype = data1.Element("aircrafttype").Value;
				aircraftbase = data1.Element("aircraftbase").Value;
				// bool.Parse accepts only true or false, ignoring letter case, so an empty or
				// other value throws here, unlike the ETE fields below.
				aircraftfreecirc = bool.Parse(data1.Element("aircraftfreecirc").Value);
				owneropname = data1.Element("owneropname").Value;
				owneroptel = data1.Element("owneroptel").Value;


                if (data1.Element("outete").Value.Length > 0)
                {
                    outete = Convert.ToDouble(data1.Element("outete").Value);
                }
                else
                {
                    outete = 0.0;
                }

                if (data1.Element("inete").Value.Length > 0)
                {
                    inete = Convert.ToDouble(data1.Element("inete").Value);
                }
                else
                {
                    inete = 0.0;
                }
            }

            //This is code to add the xml crew values into my static crew list.
            try
            {
                //if xdoc empty then have to use try catch
                // An empty or missing flag reads as false, and an empty or missing date as now,
                // the value of a cleared slot.
                var data2 = from query in xt2.Descendants("crew")
                            select new
                            {
                                // The XElement casts give null for a missing element. The flag and
                                // date casts are guarded by the empty-string checks because they
                                // would fail on missing or empty text.
                                ui = (string)query.Element("Ui"),
                                jnyno = (string)query.Element("JNYno"),
                                fname = (string)query.Element("fname"),
                                sname = (string)query.Element("sname"),
                                gender = (string)query.Element("gender"),
                                pportno = (string)query.Element("pportno"),
                                isid = !string.IsNullOrEmpty((string)query.Element("isid")) && (bool)query.Element("isid"),
                                issuing = (string)query.Element("issuing"),
                                dob = string.IsNullOrEmpty((string)query.Element("dob")) ? DateTime.Now : (DateTime)query.Element("dob"),
                                nationality = (string)query.Element("nationality"),
                                pportexpiry = string.IsNullOrEmpty((string)query.Element("pportexpiry")) ? DateTime.Now : (DateTime)query.Element("pportexpiry"),
                                address1 = (string)query.Element("address1"),
                                address2 = (string)query.Element("address2"),
                                town = (string)query.Element("town"),
                                county = (string)query.Element("county"),
                                postcode = (string)query.Element("postcode"),
                                country = (string)query.Element("country"),
                                inn = !string.IsNullOrEmpty((string)query.Element("in")) && (bool)query.Element("in"),
                                outt = !string.IsNullOrEmpty((string)query.Element("out")) && (bool)query.Element("out"),
                                fullpportno = (string)query.Element("fullpportno"),
                                iscrew = (string)query.Element("iscrew")
                            };

                // The query above runs only when ToList in the loop header is reached, so clearing
                // happens first. If a dob, expiry or flag value cannot be converted, the exception
                // reaches the catch with the list already cleared and no row written.
                myCrew.zeromycrew(cntxt);

                // Rows go into fixed slots from index 0 in document order. More crew entries than
                // the arrays hold throws inside the try, and the catch shows that the extra rows
                // were dropped.
                foreach (var d1 in data2.ToList())
                {
                    // One index i3 is used for every parallel array, so a row's fields stay
                    // aligned across them.
                    myCrew.UniqueIds[i3] = d1.ui;
                    myCrew.JourneyNumbers[i3] = d1.jnyno;
                    myCrew.Fname[i3] = d1.fname;
                    myCrew.Sname[i3] = d1.sname;
                    myCrew.Gender[i3] = d1.gender;
                    myCrew.Pportno[i3] = d1.pportno;
                    myCrew.DatesOfBirth[i3] = d1.dob;
                    myCrew.Isid[i3] = d1.isid;
                    myCrew.Issuing[i3] = d1.issuing;
                    myCrew.Nationality[i3] = d1.nationality;
                    myCrew.Pportexpiry[i3] = d1.pportexpiry;
                    myCrew.Address1[i3] = d1.address1;
                    myCrew.Address2[i3] = d1.address2;
                    myCrew.Town[i3] = d1.town;
                    myCrew.County[i3] = d1.county;
                    myCrew.Postcode[i3] = d1.postcode;
                    myCrew.Country[i3] = d1.country;
                    myCrew.CheckedIns[i3] = d1.inn;
                    myCrew.Out[i3] = d1.outt;
                    myCrew.Fullpportno[i3] = d1.fullpportno;
                    myCrew.iscrew[i3] = d1.iscrew;
                    i3 += 1;
                }
            }
            catch (Exception e)
            {
                // After the message is shown, execution continues, so getcrewnumber still runs on
                // whatever rows were stored.
                Android.Widget.Toast.MakeText(cntxt, "error in reading crew list" + "\n" + e.Message, Android.Widget.ToastLength.Long).Show();
            }

            // This runs whether or not the crew read failed, once the arrays hold their final
            // contents.
            getcrewnumber();
        }






        /// <summary>
        /// Reads a latitude laid out as two degree digits, two minute digits and four digits of
        /// minute fraction, with an optional leading N, and returns decimal degrees as text. Only N
        /// is removed, so the result carries no sign, and an empty input throws at the first
        /// Substring.
        /// </summary>
        public static string lat2decimal(string l1)
        {
            if (l1.Substring(0, 1) == "N")
                l1 = l1.Substring(1);

            int l = l1.Length;
            string a = "00";

            // Short inputs fall back to zeros piece by piece. Two or three characters give degrees
            // only, four to seven add the minutes, and eight or more add the fraction; characters
            // after the eighth are ignored.
            if (l > 1)
            {
                a = l1.Substring(0, 2);
            }
            else
            {
                a = "00";
            }
            string s2 = "00";
            string s3 = "0000";

            if (l > 3)
                s2 = l1.Substring(2, 2);
            if (l > 7)
                s3 = l1.Substring(4, 4);

            // Minutes and fraction are rejoined as decimal minutes and divided by 60. For example,
            // "N51301234" gives 51 degrees plus 30.1234 / 60 = 0.5020567, which is 51.502057
            // before the cut and "51.5020" after it.
            double d1 = (Convert.ToDouble(s2 + "." + s3)) / 60.0;
            // The result is written with six decimals and then cut to exactly 7 characters, so
            // whole-degree results still fill the width, e.g. 51 becomes "51.000000" then
            // "51.0000".
            return ((Convert.ToDouble(a) + d1).ToString("F6").Substring(0, 7));
        }

        /// <summary>
        /// Reads a longitude laid out as three degree digits, two minute digits and four fraction
        /// digits, after an optional W, E or minus prefix. It returns a minus sign or a space
        /// followed by 8 characters of decimal degrees.
        /// </summary>
        public static string long2decimal(string l1)
        {
            // b1 marks a negative (western) longitude. The three prefix checks run in turn on the
            // shortened string, so a later prefix overrides the sign set by an earlier one, and an
            // empty input throws at the first check.
            bool b1 = false;
            if (l1.Substring(0, 1) == "W")
            {
                l1 = l1.Substring(1);
                b1 = true;
            }
            if (l1.Substring(0, 1) == "E")
            {
                l1 = l1.Substring(1);
                b1 = false;
            }
            if (l1.Substring(0, 1) == "-")
            {
                l1 = l1.Substring(1);
                b1 = true;
            }
            // At least nine characters must remain after the prefix, or Substring throws; extra
            // characters are ignored. For "W00130000" the degrees are "001", the minutes "30" and
            // the fraction "0000", so d1 is 0.5 and d2 is 1.5.
            string s1 = l1.Substring(0, 3);
            string s2 = l1.Substring(3, 2);
            string s3 = l1.Substring(5, 4);

            double d1 = (Convert.ToDouble(s2 + "." + s3)) / 60.0;

            double d2 = Convert.ToDouble(s1) + d1;
            string s4 = "";

            // Degree values below 100 keep their leading zeros so the string width stays fixed.
            // Every branch writes six decimals and cuts to 8 characters, so a value with a short
            // text form, such as the 1.5 above ("001.5000") or a whole degree, fills the width.
            if (s1.Substring(0, 2) == "00")
            {
                s4 = ("00" + d2.ToString("F6")).Substring(0, 8);
            }
            else if (s1.Substring(0, 1) == "0")
            {
                // For "E01015000", d2 is 10.25, formatted as "10.250000". One added zero restores
                // the three-digit degree width, the cut gives "010.2500", and the returned value
                // is " 010.2500".
                s4 = ("0" + d2.ToString("F6")).Substring(0, 8);
            }
            else
            {
                // Three-digit degrees already give at least 8 characters; for example, 179.5
                // becomes "179.5000".
                s4 = d2.ToString("F6").Substring(0, 8);
            }
            //add back W sign, or a space to make line up with latitude
            if (b1)
                s4 = "-" + s4;
            else
                s4 = " " + s4;
            return s4;
        }










        /// <summary>
        /// Builds the report XML by joining strings from the first record only (myl[0]). Text
        /// values are escaped, so a field holding "&lt;" or "&amp;" reads back as written. UID and
        /// JNYno are always written as fixed placeholder values.
        /// </summary>
        public static string mylisttoxdocstring(Android.Content.Context ctxt, List<List<string>> myl)
        {

            // Only the first inner list is read. It must have at least 40 entries, or
            // ElementAt(39) throws, and an empty outer list throws at myl[0].
            string s1 = "";
            s1 = "<?xml version=\"1.0\" encoding=\"utf-8\"?><!--sample GAR XML document--><JNY><UID>9999</UID>";
            // The leg direction stored at 39, garINOUT, decides whether the record fills the
            // outbound or the inbound elements. The other leg is written empty, which the loader
            // above treats as "leave unchanged" for dates and 0 for ETE.
            if (myl[0].ElementAt(39) == "out")
            {
                s1 += "<depdate>" + myl[0].ElementAt(14) + "</depdate>";
                s1 += "<deptime>" + myl[0].ElementAt(15) + "</deptime>";
                s1 += "<depfield>" + SecurityElement.Escape(myl[0].ElementAt(12)) + "</depfield>";
                s1 += "<depcounty></depcounty>";
                s1 += "<destfield>" + SecurityElement.Escape(myl[0].ElementAt(13)) + "</destfield>";
                s1 += "<desttime>" + myl[0].ElementAt(17) + "</desttime>";
                s1 += "<destdate>" + myl[0].ElementAt(16) + "</destdate>";
                s1 += "<destcounty></destcounty>";
                s1 += "<indepdate></indepdate>";
                s1 += "<indeptime></indeptime>";
                s1 += "<indepfield></indepfield>";
                s1 += "<indepcounty></indepcounty>";
                s1 += "<indestfield></indestfield>";
                s1 += "<indesttime></indesttime>";
                s1 += "<indestdate></indestdate>";
                s1 += "<indestcounty></indestcounty>";
                s1 += "<inete></inete>";
                s1 += "<outete>" + myl[0].ElementAt(18) + "</outete>";
            }
            else
            {
				// Any value at 39 other than exactly "out", including a different letter case or
				// an empty string, lands here and fills the inbound elements from the same slots
				// 12 to 18.
				s1 += "<depdate></depdate>";
                s1 += "<deptime></deptime>";
                s1 += "<depfield></depfield>";
                s1 += "<depcounty></depcounty>";
                s1 += "<destfield></destfield>";
                s1 += "<desttime></desttime>";
                s1 += "<destdate></destdate>";
                s1 += "<destcounty></destcounty>";
                s1 += "<indepdate>" + myl[0].ElementAt(14) + "</indepdate>";
                s1 += "<indeptime>" + myl[0].ElementAt(15) + "</indeptime>";
                s1 += "<indepfield>" + SecurityElement.Escape(myl[0].ElementAt(12)) + "</indepfield>";
                s1 += "<indepcounty></indepcounty>";
                s1 += "<indestfield>" + SecurityElement.Escape(myl[0].ElementAt(13)) + "</indestfield>";
                s1 += "<indesttime>" + myl[0].ElementAt(17) + "</indesttime>";
                s1 += "<indestdate>" + myl[0].ElementAt(16) + "</indestdate>";
                s1 += "<indestcounty></indestcounty>";
                s1 += "<inete>" + myl[0].ElementAt(18) + "</inete>";
                s1 += "<outete></outete>";
            }
            s1 += "<aircraftreg>" + SecurityElement.Escape(myl[0].ElementAt(1)) + "</aircraftreg>";
            s1 += "<aircrafttype>" + SecurityElement.Escape(myl[0].ElementAt(2)) + "</aircrafttype>";
            s1 += "<aircraftbase>" + SecurityElement.Escape(myl[0].ElementAt(3)) + "</aircraftbase>";
            // Slot 6 is written unescaped and must be text that bool.Parse in the loader accepts,
            // such as True or False; anything else makes the loader throw.
            s1 += "<aircraftfreecirc>" + myl[0].ElementAt(6) + "</aircraftfreecirc>";
            s1 += "<owneropname>" + SecurityElement.Escape(myl[0].ElementAt(4)) + "</owneropname>";
            s1 += "<owneroptel>" + SecurityElement.Escape(myl[0].ElementAt(5)) + "</owneroptel>";

            // For each person, a1 holds the text not yet split, s2 the field just cut off, and i3
            // the position of the next "#".
            string a1 = "";
            string s2 = "";
            int i3 = 0;
            // Each person is stored as one "#"-separated string in consecutive slots starting at
            // 19, garpicnameaddress. The loop stops at the first null or empty slot or after 21 slots.
            for (int i1 = 0; i1 <= 20; i1++)
            {
                a1 = "";
                s2 = "";
                // Because the loop ends at the first empty slot, a gap hides every person stored
                // after it.
                if (myl[0].ElementAt(i1 + 19) == null || myl[0].ElementAt(i1 + 19).Length == 0)
                    break;
                // The whole entry is escaped before splitting. "#" is not among the characters
                // SecurityElement.Escape replaces, so the separators survive and each field is
                // written already escaped.
                a1 = SecurityElement.Escape(myl[0].ElementAt(i1 + 19));
                // Each person gets a crew element of their own, as the loader reads one person
                // per element.
                s1 += "<crew><Ui>99990</Ui><JNYno>9999</JNYno>";

                i3 = 0;
                // Each step cuts the text before the first "#" as one field and keeps the text
                // after it. For "F#S#P1#Male#...", fname is "F", a1 becomes "S#P1#Male#...", and
                // the next IndexOf returns 1, so sname is "S".
                i3 = a1.IndexOf("#");
                // The checks test for 0, so an empty field stops the chain or, for an optional
                // field, writes an empty element. A missing "#" gives -1, and Substring(0, -1)
                // throws.
                if (i3 != 0)
                {
                    s2 = a1.Substring(0, i3);
                    s1 += "<fname>" + s2 + "</fname>";
                    a1 = a1.Substring(i3 + 1);
                    i3 = a1.IndexOf("#");
                    // fname, sname, pportno, gender, issuing, nationality and address1 are
                    // required links in the chain. When one is empty, the crew element is closed
                    // with only the fields written so far, and the loader reads the rest as null
                    // text, false flags and the current time.
                    if (i3 != 0)
                    {
                        s2 = a1.Substring(0, i3);
                        s1 += "<sname>" + s2 + "</sname>";
                        a1 = a1.Substring(i3 + 1);
                        i3 = a1.IndexOf("#");
                        if (i3 != 0)
                        {
                            s2 = a1.Substring(0, i3);
                            s1 += "<pportno>" + s2 + "</pportno>";
                            a1 = a1.Substring(i3 + 1);
                            i3 = a1.IndexOf("#");
                            if (i3 != 0)
                            {
                                s2 = a1.Substring(0, i3);
                                // Only the first character of gender is kept, so "Male" is written
                                // as "M".
                                s1 += "<gender>" + s2.Substring(0, 1) + "</gender>";
                                a1 = a1.Substring(i3 + 1);
                                i3 = a1.IndexOf("#");
                                // Optional fields write an empty element when they are empty, and
                                // their separator is consumed either way.
                                if (i3 == 0)
                                    s1 += "<isid></isid>";
                                else
                                {
                                    s2 = a1.Substring(0, i3);
                                    s1 += "<isid>" + s2 + "</isid>";
                                }
                                a1 = a1.Substring(i3 + 1);
                                i3 = a1.IndexOf("#");
                                if (i3 != 0)
                                {
                                    s2 = a1.Substring(0, i3);
                                    s1 += "<issuing>" + s2 + "</issuing>";
                                    a1 = a1.Substring(i3 + 1);
                                    i3 = a1.IndexOf("#");
                                    if (i3 == 0)
                                        s1 += "<dob></dob>";
                                    else
                                    {
                                        s2 = a1.Substring(0, i3);
                                        // A date longer than 9 characters is reparsed with
                                        // Convert.ToDateTime in the current culture and rewritten
                                        // as yyyy-MM-dd, the form the loader's XElement DateTime
                                        // cast reads. Shorter text is copied as it stands, and a
                                        // long value that cannot be parsed throws out of the
                                        // method.
                                        if (s2.Length > 9)
                                            s2 = System.Convert.ToDateTime(s2).ToString("yyyy-MM-dd");
                                        s1 += "<dob>" + s2 + "</dob>";
                                    }
                                    a1 = a1.Substring(i3 + 1);
                                    i3 = a1.IndexOf("#");
                                    if (i3 != 0)
                                    {
                                        s2 = a1.Substring(0, i3);
                                        s1 += "<nationality>" + s2 + "</nationality>";
                                        a1 = a1.Substring(i3 + 1);
                                        i3 = a1.IndexOf("#");
                                        if (i3 == 0)
                                            s1 += "<pportexpiry></pportexpiry>";
                                        else
                                        {
                                            s2 = a1.Substring(0, i3);
                                            if (s2.Length > 9)
                                                s2 = System.Convert.ToDateTime(s2).ToString("yyyy-MM-dd");
                                            s1 += "<pportexpiry>" + s2 + "</pportexpiry>";
                                        }
                                        a1 = a1.Substring(i3 + 1);
                                        i3 = a1.IndexOf("#");
                                        if (i3 != 0)
                                        {
                                            s2 = a1.Substring(0, i3);
                                            s1 += "<address1>" + s2 + "</address1>";
                                            a1 = a1.Substring(i3 + 1);
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<address2></address2>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                s1 += "<address2>" + s2 + "</address2>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<town></town>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                s1 += "<town>" + s2 + "</town>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<county></county>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                s1 += "<county>" + s2 + "</county>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<postcode></postcode>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                s1 += "<postcode>" + s2 + "</postcode>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<country></country>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                s1 += "<country>" + s2 + "</country>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            // The check-in (in) flag comes before the out flag.
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<in></in>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                // The in and out text is copied as stored. The
                                                // loader turns it into CheckedIns and Out through
                                                // the XElement bool cast, and text that cast cannot
                                                // convert fails the whole crew read there.
                                                s1 += "<in>" + s2 + "</in>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<out></out>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                s1 += "<out>" + s2 + "</out>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            i3 = a1.IndexOf("#");
                                            if (i3 == 0)
                                                s1 += "<fullpportno></fullpportno>";
                                            else
                                            {
                                                s2 = a1.Substring(0, i3);
                                                s1 += "<fullpportno>" + s2 + "</fullpportno>";
                                            }
                                            a1 = a1.Substring(i3 + 1);
                                            // iscrew is the last field and has no "#" after it.
                                            s1 += "<iscrew>" + a1 + "</iscrew>";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The closing tag is written even when the chain stopped early, so a partial entry
                // still yields a well-formed crew element.
                s1 += "</crew>";
            }
            // The originator block is written with single-space placeholders, and the loader above
            // does not read it.
            s1 += "<originator><imei> </imei><ipaddress> </ipaddress><aoparegname> </aoparegname><aoparegaddress> </aoparegaddress><aoparegemail> </aoparegemail><receiptemail> </receiptemail><receiptmobileno> </receiptmobileno></originator></JNY>";

            return s1;
        }
    }
}
