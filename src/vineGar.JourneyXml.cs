/*
 * Builds an XML text snapshot of the current journey from the class's static journey fields and
 * the shared crew lists, and returns it as a string. The method creates a document holding only a
 * declaration and builds a Root element containing one JNY element. JNY gets the journey fields,
 * one crew element per qualifying person, and then a fixed set of empty elements. Crew values that
 * are null are replaced in place in the shared crew lists before being written, so a call also
 * changes that state. If an exception is thrown, a toast shows its message and whatever the
 * document holds at that point is returned.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Provider;
using Android.Graphics;
using Android.Net;
using Android.Graphics.Drawables;
using Android.Runtime;
using Java.IO;
using Android.Database;
using Android.Locations;
using Android.Content.PM;
using Lanvevio;

namespace Lanvevio
{
    public static partial class vineGar
    {
        /// <summary>
        /// Reads only static state and the crew lists; the context is used only to show the error
        /// toast. The result is returned as text, and nothing is written to storage here.
        /// </summary>
        public static string writexmlAndIO(Context ctxt, string filename)
        {
            XDocument doc = new XDocument(
            new XDeclaration("1.0", "utf-8", "yes"));
            try
            {
                XElement xroot = new XElement("Root", "");
                // The timestamp is local time formatted with the current culture's default
                // pattern, so its text varies by device settings.
                xroot.SetAttributeValue("generated", DateTime.Now.ToString());

                XElement xjnyelem = new XElement("JNY", "");

                // A non-blank departure field selects the full record with outbound and inbound
                // legs; otherwise only the inbound leg is written. A null departure field throws
                // here and ends in the catch block, before anything is added to the document.
                if (depfield.Trim().Length > 0)
                {
                    // The "u" format gives the sortable pattern yyyy-MM-dd HH:mm:ssZ. It does not
                    // convert the value to UTC, so the trailing Z is appended to whatever time the
                    // field holds.
                    xjnyelem.Add(
                        new XElement("UID", UID2.ToString()),
                        new XElement("depdate", depdate.ToString("u")),
                        new XElement("deptime", deptime.ToString("u")),
                        new XElement("depfield", depfield.ToString()),
                        new XElement("depcounty", depcounty.ToString()),
                        new XElement("destcounty", destcounty.ToString()),
                        new XElement("destfield", destfield.ToString()),
                        new XElement("desttime", desttime.ToString("u")),
                        new XElement("destdate", destdate.ToString("u")),
                        new XElement("indeptime", indeptime.ToString("u")),
                        new XElement("indepdate", indepdate.ToString("u")),
                        new XElement("indepfield", indepfield.ToString()),
                        new XElement("indepcounty", indepcounty.ToString()),
                        new XElement("indesttime", indesttime.ToString("u")),
                        new XElement("indestdate", indestdate.ToString("u")),
                        new XElement("indestfield", indestfield.ToString()),
                        new XElement("indestcounty", indestcounty.ToString()),
                        new XElement("aircraftreg", aircraftreg.ToString()),
                        new XElement("aircrafttype", aircrafttype.ToString()),
                        new XElement("aircraftbase", aircraftbase.ToString()),
                        new XElement("aircraftfreecirc", aircraftfreecirc.ToString()),
                        new XElement("owneropname", owneropname.ToString()),
                        new XElement("owneroptel", owneroptel.ToString())
                        );
                }
                else
                {
                    // Same element names and order as the full branch, minus every outbound
                    // departure and destination element.
                    xjnyelem.Add(
                        new XElement("UID", UID2.ToString()),
                        new XElement("indeptime", indeptime.ToString("u")),
                        new XElement("indepdate", indepdate.ToString("u")),
                        new XElement("indepfield", indepfield.ToString()),
                        new XElement("indepcounty", indepcounty.ToString()),
                        new XElement("indesttime", indesttime.ToString("u")),
                        new XElement("indestdate", indestdate.ToString("u")),
                        new XElement("indestfield", indestfield.ToString()),
                        new XElement("indestcounty", indestcounty.ToString()),
                        new XElement("aircraftreg", aircraftreg.ToString()),
                        new XElement("aircrafttype", aircrafttype.ToString()),
                        new XElement("aircraftbase", aircraftbase.ToString()),
                        new XElement("aircraftfreecirc", aircraftfreecirc.ToString()),
                        new XElement("owneropname", owneropname.ToString()),
                        new XElement("owneroptel", owneroptel.ToString())
                        );
                }

                // add crew--------------
                for (int i = 0; i < myCrew.Fname.Count(); i++)
                {
                    // The loop count comes from the first-name list, so every other crew list read
                    // below must have at least as many entries. A null first name or surname stops
                    // the whole loop, not just this person, so no one after that slot is written.
                    if (myCrew.Fname[i] == null || myCrew.Sname[i] == null) break;
                    // A person with a first name of 1 character or less, or a surname of 2
                    // characters or less, is skipped; the people after them are still written.
                    if ((myCrew.Fname[i].ToString()).Trim().Length <= 1 || (myCrew.Sname[i].ToString()).Trim().Length <= 2) continue;

                    // Each person who passes the checks becomes one crew element, and these are
                    // added to JNY in list order.
                    XElement xCrew = new XElement("crew", "");

                    // A missing id is made by joining the journey UID text and the index. For
                    // example, UID2 of 57 at index 3 gives "573". It is stored back into the list,
                    // so later calls reuse the same id.
                    if (myCrew.UniqueIds[i] == null) myCrew.UniqueIds[i] = (UID2.ToString() + i.ToString());
                    xCrew.Add(new XElement("Ui", myCrew.UniqueIds[i].ToString()));

                    // The placeholder "no#" is also stored back, so the list keeps it after this
                    // call.
                    if (myCrew.JourneyNumbers[i] == null) myCrew.JourneyNumbers[i] = "no#";
                    xCrew.Add(new XElement("JNYno", myCrew.JourneyNumbers[i]));

                    if (myCrew.Fname[i] == null) myCrew.Fname[i] = "";
                    xCrew.Add(new XElement("fname", myCrew.Fname[i].ToString()));

                    if (myCrew.Sname[i] == null) myCrew.Sname[i] = "";
                    xCrew.Add(new XElement("sname", myCrew.Sname[i].ToString()));

                    if (myCrew.Pportno[i] == null) myCrew.Pportno[i] = "";
                    xCrew.Add(new XElement("pportno", myCrew.Pportno[i].ToString()));

                    if (myCrew.Gender[i] == null) myCrew.Gender[i] = "";
                    xCrew.Add(new XElement("Gender", myCrew.Gender[i].ToString()));

                    // Text fields that are null are saved as empty strings, which makes later
                    // reads of the list see an empty string instead of null.
                    if (myCrew.iscrew[i] == null) myCrew.iscrew[i] = "";
                    xCrew.Add(new XElement("IsCrew", myCrew.iscrew[i].ToString()));

                    // Isid, the two dates, Out and CheckedIns are written without any null
                    // substitution.
                    xCrew.Add(new XElement("Isid", myCrew.Isid[i].ToString()));

                    if (myCrew.Issuing[i] == null) myCrew.Issuing[i] = "";
                    xCrew.Add(new XElement("issuing", myCrew.Issuing[i].ToString()));

                    // The parts are joined without zero padding. For example, month 3 and day 7
                    // give a value ending in -3-7 rather than -03-07, so any reader must accept
                    // one-digit months and days.
                    string strd = myCrew.DatesOfBirth[i].Year.ToString() + "-" + myCrew.DatesOfBirth[i].Month.ToString() + "-" + myCrew.DatesOfBirth[i].Day.ToString();
                    xCrew.Add(new XElement("dob", strd));

                    if (myCrew.Nationality[i] == null) myCrew.Nationality[i] = "";
                    xCrew.Add(new XElement("nationality", myCrew.Nationality[i].ToString()));

                    // The passport expiry uses the same unpadded year-month-day form as the date
                    // of birth.
                    strd = myCrew.Pportexpiry[i].Year.ToString() + "-" + myCrew.Pportexpiry[i].Month.ToString() + "-" + myCrew.Pportexpiry[i].Day.ToString();
                    xCrew.Add(new XElement("pportexpiry", strd));

                    if (myCrew.Address1[i] == null) myCrew.Address1[i] = "";
                    xCrew.Add(new XElement("address1", myCrew.Address1[i].ToString()));

                    if (myCrew.Address2[i] == null) myCrew.Address2[i] = "";
                    xCrew.Add(new XElement("address2", myCrew.Address2[i].ToString()));

                    if (myCrew.Town[i] == null) myCrew.Town[i] = "";
                    xCrew.Add(new XElement("town", myCrew.Town[i].ToString()));

                    if (myCrew.County[i] == null) myCrew.County[i] = "";
                    xCrew.Add(new XElement("county", myCrew.County[i].ToString()));

                    if (myCrew.Postcode[i] == null) myCrew.Postcode[i] = "";
                    xCrew.Add(new XElement("postcode", myCrew.Postcode[i].ToString()));

                    if (myCrew.Country[i] == null) myCrew.Country[i] = "";
                    xCrew.Add(new XElement("country", myCrew.Country[i].ToString()));

                    // The out and in values are written as their ToString text.
                    xCrew.Add(new XElement("out", myCrew.Out[i].ToString()));
                    xCrew.Add(new XElement("in", myCrew.CheckedIns[i].ToString()));

                    if (myCrew.Fullpportno[i] == null) myCrew.Fullpportno[i] = "";
                    xCrew.Add(new XElement("fullpportno", myCrew.Fullpportno[i].ToString()));

                    // The crew element joins JNY only after all its children are added, so a throw
                    // partway through leaves that person out.
                    xjnyelem.Add(xCrew);
                }

                // These eight elements are always added empty, and they come after all crew
                // elements inside JNY.
                XElement originator = new XElement("originator", "");
                xjnyelem.Add(originator);
                XElement imei = new XElement("imei", "");
                xjnyelem.Add(imei);
                XElement ipaddress = new XElement("ipaddress", "");
                xjnyelem.Add(ipaddress);
                XElement aoparegname = new XElement("aoparegname", "");
                xjnyelem.Add(aoparegname);
                XElement aoparegaddress = new XElement("aoparegaddress", "");
                xjnyelem.Add(aoparegaddress);
                XElement aoparegemail = new XElement("aoparegemail", "");
                xjnyelem.Add(aoparegemail);
                XElement receiptemail = new XElement("receiptemail", "");
                xjnyelem.Add(receiptemail);
                XElement receiptmobile = new XElement("receiptmobile", "");
                xjnyelem.Add(receiptmobile);

                xroot.Add(xjnyelem);

                // Root is attached to the document only at this last step. An exception anywhere
                // above therefore returns a document with no Root element.
                doc.Add(xroot);
            }
            catch (Exception erx)
            {
                // The failure is only shown on screen; the caller still gets a string and is not
                // told that an error happened.
                Android.Widget.Toast.MakeText(ctxt, "error wrting xml \n" + erx.Message, Android.Widget.ToastLength.Long).Show();
            }
            // SaveOptions.None produces indented output.
            return doc.ToString(SaveOptions.None);
        }
    }
}
