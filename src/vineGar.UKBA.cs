/*
 * Builds passenger and crew manifests as XML text from the static fields shared across the vineGar
 * partial class, and returns them as a list of strings. isinbound selects the leg: 0 reads the in*
 * port, date and flag fields, 1 reads the other set, and 2 runs two passes, the second set first
 * and the in* set second, giving two strings. Each pass builds a fresh XDocument: a common segment
 * with ports, owner, an optional captain, one Person per qualifying myCrew entry, times and a
 * manifest number, then an aviation segment with the aircraft details. The method also writes back
 * into shared state: it trims the port fields, stores their classification codes, fills null
 * myCrew entries with defaults, flags unflagged entries for both legs and sets GarId.
 */
namespace Lanvevio
{
    using Android.Content;
    using Android.Widget;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public static partial class vineGar
    {
        // Methods
        public static List<string> writexmlUKBA(Context ctxt, string filename, short isinbound)
        {
            // Reassigned at the start of every pass, so after a failed second pass it holds that
            // pass's empty document, not the first pass's result.
            XDocument document = null;
            string str = "";
            string str2 = "";
            string iscrewtext;
            string rankrating = "";
            XElement content;
            XElement homeaddress;
            XElement commonsegment;
            XElement element2;
            XElement element3;
            XElement element13;
            XElement element14;
            XElement traveldocument;
            // Collects one serialized document per pass, in pass order; it is the method's return
            // value.
            List<string> sga = new List<string>();
            string captainsurname = "not declared";
            string captaingivenname = "";
            // True means the in* fields are in use and the captain scan filters on CheckedIns;
            // false means it filters on Out.
            bool hasarrival = true;
            // Pass counter, 0 or 1; only isinbound 2 reaches pass 1, and it also offsets the
            // manifest number below.
            int num = 0;
            while (num < 2)
            {
                try
                {
                    // A new document per pass keeps the two legs' manifests independent when
                    // isinbound is 2.
                    document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new object[0]);
                    content = new XElement("eBorders_STTDocument", new object[] { "" });
                    content.SetAttributeValue("SchemaVersion", "1.5");
                    XNamespace xsi = XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance");
                    // The xmlns:xsi value is written with a capital "I", while the xsi namespace used for
                    // noNamespaceSchemaLocation has a lowercase "i". The prefix declared here and
                    // the namespace of that attribute are therefore different strings.
                    content.SetAttributeValue(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-Instance");
                    content.SetAttributeValue(xsi + "noNamespaceSchemaLocation", "STT_XML_v1.5.xsd");
                    commonsegment = new XElement("CommonSegment", new object[] { "" });
                    commonsegment.Add(new XElement("VoyageEventCode", "DC"));
                    // isinbound 0, or the second pass of isinbound 2, takes the in* fields. The
                    // same condition chooses the dates and the per-person filter below, so
                    // all three must change together.
                    if ((isinbound == 0) || ((isinbound == 2) && (num == 1)))
                    {
                        // The same test also picks the in* dates and the CheckedIns filter in the
                        // person loop.
                        hasarrival = true;
                        element2 = new XElement("PortOfCallArrival", new object[] { "" });
                        // Trims the shared fields in place, so later readers of indestfield and
                        // indepfield see the trimmed text.
                        indestfield = indestfield.Trim();
                        indepfield = indepfield.Trim();
                        // The ICAO test runs after the IATA test and overrides it, so text both
                        // tests accept becomes code 0; text neither accepts becomes 1 and is
                        // written whole as a Description.
                        if (isiata(indestfield))
                        {
                            indestfieldisicao = 4;
                        }
                        else
                        {
                            indestfieldisicao = 1;
                        }
                        if (isicao(indestfield))
                        {
                            indestfieldisicao = 0;
                        }
                        switch (indestfieldisicao)
                        {
                            case 0:
                                // Only the first four characters are written; for code 4 below,
                                // only the first three.
                                element2.Add(new XElement("ICAO", indestfield.Substring(0, 4)));
                                break;

                            case 1:
                                element2.Add(new XElement("Description", indestfield));
                                break;

                            case 4:
                                element2.Add(new XElement("IATA", indestfield.Substring(0, 3)));
                                break;

                            default:
                                element2.Add(new XElement("Description", indestfield));
                                break;
                        }
                        commonsegment.Add(element2);
                        // Same classification as the arrival port, stored in indepfieldisicao.
                        element3 = new XElement("PortOfCallDeparture", new object[] { "" });
                        if (isiata(indepfield))
                        {
                            indepfieldisicao = 4;
                        }
                        else
                        {
                            indepfieldisicao = 1;
                        }
                        if (isicao(indepfield))
                        {
                            indepfieldisicao = 0;
                        }
                        switch (indepfieldisicao)
                        {
                            case 0:
                                element3.Add(new XElement("ICAO", indepfield.Substring(0, 4)));
                                break;

                            case 1:
                                element3.Add(new XElement("Description", indepfield));
                                break;

                            case 4:
                                element3.Add(new XElement("IATA", indepfield.Substring(0, 3)));
                                break;

                            default:
                                element3.Add(new XElement("Description", indepfield));
                                break;
                        }
                        commonsegment.Add(element3);
                    }
                    else if ((isinbound == 1) || ((isinbound == 2) && (num == 0)))
                    {
                        // False here makes the captain scan filter on Out, matching the Out filter
                        // the person loop uses for this leg.
                        hasarrival = false;
                        element13 = new XElement("PortOfCallArrival", new object[] { "" });
                        // Trims destfield and depfield in place, as the in* branch does with its
                        // own fields.
                        destfield = destfield.Trim();
                        depfield = depfield.Trim();
                        // As above, an accepted ICAO test overrides IATA, and text failing both
                        // becomes a Description with code 1.
                        if (isiata(destfield))
                        {
                            destfieldisicao = 4;
                        }
                        else
                        {
                            destfieldisicao = 1;
                        }
                        if (isicao(destfield))
                        {
                            destfieldisicao = 0;
                        }
                        switch (destfieldisicao)
                        {
                            case 0:
                                element13.Add(new XElement("ICAO", destfield.Substring(0, 4)));
                                break;

                            case 1:
                                element13.Add(new XElement("Description", destfield));
                                break;

                            case 4:
                                element13.Add(new XElement("IATA", destfield.Substring(0, 3)));
                                break;

                            default:
                                element13.Add(new XElement("Description", destfield));
                                break;
                        }
                        commonsegment.Add(element13);
                        // Departure port uses the same three-way classification, stored in
                        // depfieldisicao.
                        element14 = new XElement("PortOfCallDeparture", new object[] { "" });
                        if (isiata(depfield))
                        {
                            depfieldisicao = 4;
                        }
                        else
                        {
                            depfieldisicao = 1;
                        }
                        if (isicao(depfield))
                        {
                            depfieldisicao = 0;
                        }
                        switch (depfieldisicao)
                        {
                            case 0:
                                element14.Add(new XElement("ICAO", depfield.Substring(0, 4)));
                                break;

                            case 1:
                                element14.Add(new XElement("Description", depfield));
                                break;

                            case 4:
                                element14.Add(new XElement("IATA", depfield.Substring(0, 3)));
                                break;

                            default:
                                element14.Add(new XElement("Description", depfield));
                                break;
                        }
                        commonsegment.Add(element14);
                    }
                    // Elements appear in the output in the order they are added, so moving an Add
                    // moves the element within CommonSegment.
                    commonsegment.Add(new XElement("OwnerSurname", owneropname));
                    // The captain scan walks every entry, including those after a null one, unlike
                    // the person loop below, which stops at the first null name.
                    int num3 = myCrew.Fname.Length;
                    for (int index = 0; index < num3; index++)
                    {
                        // An entry not flagged for this leg, or unnamed, is skipped; the entries
                        // after it are still considered as captain.
                        if ((hasarrival && !myCrew.CheckedIns[index]) || ((!hasarrival && !myCrew.Out[index]) || ((myCrew.Fname[index] == null) || ((myCrew.Sname[index] == null) || (myCrew.Sname[index].ToString().Trim().Length == 0)))))
                        {
                            continue;
                        }
                        // Names are taken only when the given name has at least 2 characters and
                        // the surname at least 3, the same limits the person loop below uses.
                        if ((myCrew.Fname[index].ToString().Trim().Length > 1) && (myCrew.Sname[index].ToString().Trim().Length > 2))
                        {
                            if (myCrew.iscrew[index] == null)
                            {
                                myCrew.iscrew[index] = "";
                            }
                            // Only exact upper-cased texts match here, so "pilot" matches but
                            // "PAX" or "CO-PILOT" reaches the reset below, unlike in the person
                            // loop.
                            string role = myCrew.iscrew[index].ToUpper();
                            if ((role == "CREW") || (role == "PASSENGER"))
                            {
                                // Crew and passengers skip the reset below, so a captain found
                                // earlier is kept across them.
                                continue;
                            }
                            else if (role == "PILOT/SKIPPER")
                            {
                                captainsurname = myCrew.Sname[index].ToString().Trim();
                                captaingivenname = myCrew.Fname[index].ToString().Trim();
                                continue;
                            }
                            else if (role == "PIC")
                            {
                                captainsurname = myCrew.Sname[index].ToString().Trim();
                                captaingivenname = myCrew.Fname[index].ToString().Trim();
                                continue;
                            }
                            // Any other role clears the captain found so far. Only a
                            // PIC/PILOT/SKIPPER listed after the last such entry survives.
                            captaingivenname = "";
                            captainsurname = "";
                        }
                    }
                    // The captain elements are written only when a given name was found.
                    // captainsurname otherwise keeps "not declared" or "" and is never emitted.
                    if (captaingivenname.Trim().Length > 0)
                    {
                        commonsegment.Add(new XElement("CaptainSurname", captainsurname));
                        commonsegment.Add(new XElement("CaptainGivenName", captaingivenname));
                    }
                    // Person index; it advances on both the skip path and the normal path, but the
                    // break on a null name ends the loop early.
                    int num4 = 0;
                    while (num4 < myCrew.Fname.Length)
                    {
                        rankrating = "";
                        // An entry with neither flag is flagged for both legs, and the change
                        // stays in myCrew. The captain scan has already run, so on this pass such
                        // an entry is not considered as captain.
                        if (!myCrew.CheckedIns[num4] && !myCrew.Out[num4])
                        {
                            myCrew.CheckedIns[num4] = true;
                            myCrew.Out[num4] = true;
                        }
                        // The first empty entry ends the list. An entry not flagged for this leg,
                        // or with too short a name, is skipped and the entries after it still go
                        // into the manifest.
                        if ((myCrew.Fname[num4] == null) || (myCrew.Sname[num4] == null))
                        {
                            break;
                        }
                        // The leg filter reuses the isinbound and num test. For example, given
                        // name "Al" (2) with surname "Li" (2) is skipped because the surname needs
                        // at least 3 characters.
                        if ((((isinbound == 0) || ((isinbound == 2) && (num == 1))) && !myCrew.CheckedIns[num4]) || (((isinbound == 1) || ((isinbound == 2) && (num == 0))) && !myCrew.Out[num4]) || ((myCrew.Fname[num4].ToString().Trim().Length <= 1) || (myCrew.Sname[num4].ToString().Trim().Length <= 2)))
                        {
                            num4++;
                            continue;
                        }
                        // Child order inside Person is GivenName, Surname, IsCrew, Nationality,
                        // TravelDocument, Gender, DateOfbirth, optional RankRating, HomeAddress.
                        XElement person = new XElement("Person", new object[] { "" });
                        if (myCrew.UniqueIds[num4] == null)
                        {
                            // A missing id becomes UID2's text followed by the index; for index 3
                            // the suffix is "3". The id is stored in myCrew and not written to
                            // this document.
                            myCrew.UniqueIds[num4] = UID2.ToString() + num4.ToString();
                        }
                        if (myCrew.JourneyNumbers[num4] == null)
                        {
                            // Stored back into myCrew for later use; JourneyNumbers does not
                            // appear in this XML.
                            myCrew.JourneyNumbers[num4] = "no#";
                        }
                        if (myCrew.Fname[num4] == null)
                        {
                            myCrew.Fname[num4] = "";
                        }
                        person.Add(new XElement("GivenName", myCrew.Fname[num4].ToString().Trim()));
                        if (myCrew.Sname[num4] == null)
                        {
                            myCrew.Sname[num4] = "";
                        }
                        person.Add(new XElement("Surname", myCrew.Sname[num4].ToString().Trim()));
                        if (myCrew.iscrew[num4] == null)
                        {
                            myCrew.iscrew[num4] = "";
                        }
                        iscrewtext = "";
                        // Role matching is case-insensitive because both sides are compared in
                        // upper case.
                        string role = myCrew.iscrew[num4].ToUpper();
                        if (role != null)
                        {
                            // PILOT/SKIPPER and PIC give RankRating "commander" and IsCrew "true".
                            if (role == "PILOT/SKIPPER")
                            {
                                rankrating = "commander";
                                iscrewtext = "true";
                                captainsurname = myCrew.Sname[num4].ToString().Trim();
                                captaingivenname = myCrew.Fname[num4].ToString().Trim();
                            }
                            else if (role == "PIC")
                            {
                                rankrating = "commander";
                                iscrewtext = "true";
                                captainsurname = myCrew.Sname[num4].ToString().Trim();
                                captaingivenname = myCrew.Fname[num4].ToString().Trim();
                            }
                            else if (role == "CREW")
                            {
                                // CREW gives "crew member" and IsCrew "true".
                                rankrating = "crew member";
                                iscrewtext = "true";
                            }
                            else if (!(role == "PASSENGER") && !(role == "PAX"))
                            {
                                // Any other role containing SKIPPER or PILOT counts as commander;
                                // for example "Co-pilot" becomes "CO-PILOT" and matches.
                                if (myCrew.iscrew[num4].ToUpper().Contains("SKIPPER") || myCrew.iscrew[num4].ToUpper().Contains("PILOT"))
                                {
                                    rankrating = "commander";
                                    iscrewtext = "true";
                                    captainsurname = myCrew.Sname[num4].ToString().Trim();
                                    captaingivenname = myCrew.Fname[num4].ToString().Trim();
                                }
                                else
                                {
                                    // A role matching none of the tests, for example "GUEST" or
                                    // "", gives IsCrew "false" and no RankRating element.
                                    iscrewtext = "false";
                                    rankrating = "";
                                }
                            }
                        }
                        // PASSENGER and PAX leave iscrewtext empty above, so they are set to "false"
                        // here; every other role keeps the value set above.
                        if ((myCrew.iscrew[num4].ToUpper() == "PASSENGER") || (myCrew.iscrew[num4].ToUpper() == "PAX"))
                        {
                            iscrewtext = "false";
                        }
                        person.Add(new XElement("IsCrew", iscrewtext));
                        if (myCrew.Nationality[num4] == null)
                        {
                            myCrew.Nationality[num4] = "";
                        }
                        // Nationality is cut to at most three characters: "GBRX" gives "GBR",
                        // while "UK" stays "UK" and "" stays "".
                        int limit3char = myCrew.Nationality[num4].ToString().Length;
                        if (limit3char > 3)
                        {
                            limit3char = 3;
                        }
                        person.Add(new XElement("Nationality", myCrew.Nationality[num4].ToString().Substring(0, limit3char)));
                        traveldocument = new XElement("TravelDocument", new object[] { "" });
                        // Isid true gives DocumentType "Other"; otherwise the entry is treated as
                        // a passport.
                        if (myCrew.Isid[num4])
                        {
                            traveldocument.Add(new XElement("DocumentType", "Other"));
                        }
                        else
                        {
                            traveldocument.Add(new XElement("DocumentType", "Passport"));
                        }
                        if (myCrew.Pportno[num4] == null)
                        {
                            myCrew.Pportno[num4] = "";
                        }
                        // The document number is written as stored, without trimming or character
                        // stripping.
                        traveldocument.Add(new XElement("DocumentNumber", myCrew.Pportno[num4].ToString()));
                        if (myCrew.Issuing[num4] == null)
                        {
                            myCrew.Issuing[num4] = "";
                        }
                        // IssuingAuthority gets the same three-character cut as Nationality.
                        limit3char = myCrew.Issuing[num4].ToString().Length;
                        if (limit3char > 3)
                        {
                            limit3char = 3;
                        }
                        traveldocument.Add(new XElement("IssuingAuthority", myCrew.Issuing[num4].ToString().Substring(0, limit3char)));
                        // Expiry and, below, date of birth are written in year-month-day form.
                        str = myCrew.Pportexpiry[num4].ToString("yyyy-MM-dd");
                        traveldocument.Add(new XElement("ExpirationDate", str));
                        person.Add(traveldocument);
                        if (myCrew.Gender[num4] == null)
                        {
                            // Only a null gender gives "Indeterminate"; the test is
                            // case-sensitive, so "f" is written as "Male".
                            str = "Indeterminate";
                        }
                        else
                        {
                            // "F" is written as "Female" and any other value as "Male". myCrew
                            // keeps its own value, so a second pass or call reads it unchanged.
                            str = (myCrew.Gender[num4] == "F") ? "Female" : "Male";
                        }
                        person.Add(new XElement("Gender", str));
                        str = myCrew.DatesOfBirth[num4].ToString("yyyy-MM-dd");
                        person.Add(new XElement("DateOfbirth", str));
                        // Only commander and crew member roles set rankrating, which is reset at
                        // the top of each entry, so passengers carry no RankRating.
                        if (rankrating.Length > 0)
                        {
                            person.Add(new XElement("RankRating", rankrating));
                        }
                        // HomeAddress children go in this order: one or two Address1 fields, one
                        // or two Address2 fields, Town, County, postcode, country.
                        homeaddress = new XElement("HomeAddress", new object[] { "" });
                        if (myCrew.Address1[num4] == null)
                        {
                            myCrew.Address1[num4] = "";
                        }
                        // The joined comma string built in str2 above is overwritten below
                        // and never written to the XML.
                        str2 = myCrew.Address1[num4].Trim();
                        str2 = str2.Replace("'", "");
                        str2 = str2.Replace("/", "");
                        str2 = str2.Replace(@"\", "");
                        if (myCrew.Address2[num4] == null)
                        {
                            myCrew.Address2[num4] = "";
                        }
                        str2 = str2.Trim() + "," + myCrew.Address2[num4];
                        str2 = str2.Replace("'", "");
                        str2 = str2.Replace("/", " ");
                        str2 = str2.Replace(@"\", " ");
                        if (myCrew.Town[num4] == null)
                        {
                            myCrew.Town[num4] = "";
                        }
                        str2 = str2 + "," + myCrew.Town[num4].ToString().Trim();
                        str2 = str2.Replace("'", "");
                        str2 = str2.Replace("/", " ");
                        str2 = str2.Replace(@"\", " ");
                        if (myCrew.County[num4] == null)
                        {
                            myCrew.County[num4] = "";
                        }
                        str2 = str2 + "," + myCrew.County[num4].ToString().Trim();
                        str2 = str2.Replace("'", "");
                        str2 = str2.Replace("/", " ");
                        str2 = str2.Replace(@"\", " ");
                        // An empty Address1 adds no field at all, rather than an empty one.
                        if (myCrew.Address1[num4].Length > 0)
                        {
                            // Lines longer than 35 characters are split into a first field
                            // of 35 characters and a second field with the rest. The first field
                            // is added before any character stripping, so it keeps quotes and
                            // slashes.
                            if (myCrew.Address1[num4].Length > 35)
                            {
                                str2 = myCrew.Address1[num4].Substring(0, 35);
                                homeaddress.Add(new XElement("AddressField", str2));
                                str2 = str2.Replace("'", "");
                                str2 = str2.Replace("/", " ");
                                str2 = str2.Replace(@"\", " ");
                                // The remainder starts at index 35, so a 40-character line gives a
                                // 35-character first field and a 5-character second field.
                                str2 = myCrew.Address1[num4].Substring(35, myCrew.Address1[num4].Length - 35);
                                str2 = str2.Replace("'", "");
                                str2 = str2.Replace("/", " ");
                                str2 = str2.Replace(@"\", " ");
                                homeaddress.Add(new XElement("AddressField", str2));
                            }
                            else
                            {
                                // A line of 35 characters or fewer loses quotes and forward
                                // slashes, and backslashes become spaces; "12 O'Neil St/B" becomes
                                // "12 ONeil StB".
                                str2 = myCrew.Address1[num4].Substring(0, myCrew.Address1[num4].Length);
                                str2 = str2.Replace("'", "");
                                str2 = str2.Replace("/", "");
                                str2 = str2.Replace(@"\", " ");
                                homeaddress.Add(new XElement("AddressField", str2));
                            }
                        }
                        // Address2 was set to "" above, so this null branch never runs.
                        if (myCrew.Address2[num4] == null)
                        {
                            homeaddress.Add(new XElement("AddressField", ""));
                        }
                        else if (myCrew.Address2[num4].Length > 0)
                        {
                            // Address2 follows the same 35-character split and stripping as
                            // Address1.
                            if (myCrew.Address2[num4].Length > 35)
                            {
                                str2 = myCrew.Address2[num4].Substring(0, 35);
                                homeaddress.Add(new XElement("AddressField", str2));
                                str2 = str2.Replace("'", "");
                                str2 = str2.Replace("/", " ");
                                str2 = str2.Replace(@"\", " ");
                                str2 = myCrew.Address2[num4].Substring(35, myCrew.Address2[num4].Length - 35);
                                str2 = str2.Replace("'", "");
                                str2 = str2.Replace("/", " ");
                                str2 = str2.Replace(@"\", " ");
                                homeaddress.Add(new XElement("AddressField", str2));
                            }
                            else
                            {
                                str2 = myCrew.Address2[num4].Substring(0, myCrew.Address2[num4].Length);
                                str2 = str2.Replace("'", "");
                                str2 = str2.Replace("/", "");
                                str2 = str2.Replace(@"\", " ");
                                homeaddress.Add(new XElement("AddressField", str2));
                            }
                        }
                        // Town and County were set non-null above; they are written as stored,
                        // without trimming or stripping, and only when non-empty.
                        if (myCrew.Town[num4].Length > 0)
                        {
                            homeaddress.Add(new XElement("AddressField", myCrew.Town[num4]));
                        }
                        if (myCrew.County[num4].Length > 0)
                        {
                            homeaddress.Add(new XElement("AddressField", myCrew.County[num4]));
                        }
                        if (myCrew.Postcode[num4] == null)
                        {
                            myCrew.Postcode[num4] = "";
                        }
                        // Postcode and country elements are always written, and are empty when the
                        // field was null.
                        homeaddress.Add(new XElement("AddressPostCode", myCrew.Postcode[num4].ToString()));
                        if (myCrew.Country[num4] == null)
                        {
                            myCrew.Country[num4] = "";
                        }
                        homeaddress.Add(new XElement("AddressCountry", myCrew.Country[num4].ToString()));
                        person.Add(homeaddress);
                        commonsegment.Add(person);
                        num4++;
                    }
                    // Same leg test as the ports, so a pass's dates always match its ports.
                    if ((isinbound == 0) || ((isinbound == 2) && (num == 1)))
                    {
                        str2 = indepdate.ToString("yyyy-MM-dd");
                        commonsegment.Add(new XElement("DepartureDate", str2));
                        // "Z" is appended to the formatted text only; the time value is not
                        // converted here.
                        str2 = indeptime.ToString("HH:mm:ss") + "Z";
                        commonsegment.Add(new XElement("DepartureTime", str2));
                        str2 = indestdate.ToString("yyyy-MM-dd");
                        commonsegment.Add(new XElement("ArrivalDate", str2));
                        str2 = indesttime.ToString("HH:mm:ss") + "Z";
                        commonsegment.Add(new XElement("ArrivalTime", str2));
                    }
                    else if ((isinbound == 1) || ((isinbound == 2) && (num == 0)))
                    {
                        str2 = depdate.ToString("yyyy-MM-dd");
                        commonsegment.Add(new XElement("DepartureDate", str2));
                        str2 = deptime.ToString("HH:mm:ss") + "Z";
                        commonsegment.Add(new XElement("DepartureTime", str2));
                        str2 = destdate.ToString("yyyy-MM-dd");
                        commonsegment.Add(new XElement("ArrivalDate", str2));
                        str2 = desttime.ToString("HH:mm:ss") + "Z";
                        commonsegment.Add(new XElement("ArrivalTime", str2));
                    }
                    commonsegment.Add(new XElement("ManifestType", "GAR"));
                    // Computes a checksum of the registration by summing the character codes of
                    // its letters and digits; other characters are ignored.
                    string s = aircraftreg.Trim();
                    int num6 = 0;
                    int num7 = 0;
                    int length = s.Length;
                    while (num7 < length)
                    {
                        char ch = s[num7];
                        if (char.IsNumber(ch))
                        {
                            // For example "G-AB12" gives 71+65+66+49+50 = 301, with the hyphen
                            // skipped.
                            num6 += Convert.ToInt32(ch);
                        }
                        if (char.IsLetter(ch))
                        {
                            num6 += Convert.ToInt32(ch);
                        }
                        num7++;
                    }
                    int secondssincemidnight = getsecondssincemidnight();
                    // Concatenates the two numbers as text rather than adding them. For example,
                    // 3600 seconds and 251 give "3600251". The second document of isinbound 2
                    // counts one second on, so the two legs' manifests get different numbers.
                    str2 = (secondssincemidnight + num).ToString() + num6.ToString();
                    // GarId is shared and overwritten each pass, so after isinbound 2 it holds the
                    // second document's number.
                    GarId = str2;
                    commonsegment.Add(new XElement("ManifestNo", str2));
                    // Manifest date and time come from the device's local clock and carry no "Z".
                    commonsegment.Add(new XElement("ManifestDate", DateTime.Now.ToString("yyyy-MM-dd")));
                    commonsegment.Add(new XElement("ManifestTime", DateTime.Now.ToString("HH:mm:ss")));
                    commonsegment.Add(new XElement("AggregatorName", "AOPA"));
                    content.Add(commonsegment);
                    // element2 and element3 are reused here for the aviation segment; their
                    // earlier port elements were already added to CommonSegment.
                    element2 = new XElement("GenericAviation", "");
                    element2.Add(new XElement("AircraftRegistrationNumber", aircraftreg));
                    element2.Add(new XElement("AircraftType", aircrafttype));
                    // aircraftbase is written as the text of BasedAt, with no child elements.
                    element3 = new XElement("BasedAt", aircraftbase);
                    element2.Add(element3);
                    element13 = new XElement("CrewPhoneContact", "");
                    element13.Add(new XElement("TelephoneNumber", owneroptel));
                    element2.Add(element13);
                    // ReasonForVisit is left out entirely when empty; FreeCirculationInEU is
                    // always written, as lowercase "true" or "false".
                    if (visitreason.Length > 0)
                    {
                        element2.Add(new XElement("ReasonForVisit", visitreason));
                    }
                    if (aircraftfreecirc)
                    {
                        str2 = "true";
                    }
                    else
                    {
                        str2 = "false";
                    }
                    element2.Add(new XElement("FreeCirculationInEU", str2));
                    content.Add(element2);
                    // Adding the root last means a document gains content only if every step above
                    // succeeded.
                    document.Add(content);
                }
                catch (Exception exception1)
                {
                    // On failure a toast is shown and the loop carries on. The content is added
                    // to the document only as the last step of the try, so a failed pass
                    // serializes to an empty string below, never to a partly built manifest.
                    Toast.MakeText(ctxt, "error wrting xml \n" + exception1.Message, ToastLength.Long).Show();
                }
                // The counter advances before the leg tests, so num is 1 after the first pass.
                num = checked(num + 1);
                // Single-leg calls serialize once and stop. XDocument.ToString leaves out the XML
                // declaration, so the returned text starts at the root element.
                if ((isinbound == 0) || (isinbound == 1))
                {
                    sga.Add(document.ToString(SaveOptions.None));
                    break;
                }
                // After the first of two passes the document is kept and the loop runs again for
                // the in* leg. The suffix changes only the local filename parameter, not the
                // strings in the list.
                if ((isinbound == 2) && (num < 2))
                {
                    filename = filename + "_INBOUND";
                    sga.Add(document.ToString(SaveOptions.None));
                }
                else
                {
                    // Reached after the second pass of isinbound 2, or on the first pass for any
                    // isinbound outside 0 to 2, which then yields one document.
                    sga.Add(document.ToString(SaveOptions.None));
                    break;
                }
            }
            // The list holds one string, or two for isinbound 2 with the second set first; a
            // failed pass contributes an empty string rather than being left out.
            return sga;
        }
    }
}
