/*
 * Builds one or two XML report strings for an aircraft journey from the journey document gardoc
 * and returns them as a list. Each pass of the outer loop reads the first JNY element's fields and
 * every crew element. It then assembles a root holding a CommonSegment (ports, owner, captain, one
 * Person per qualifying entry, leg dates and manifest details) and a GenericAviation segment
 * (aircraft, phone contact, free-circulation flag). The direction code picks which ports and dates
 * a pass uses, and several class members are read or written on the way, among them the port-code
 * fields, UID2, GarId, visitreason and aircraftfreecirc. An exception in a pass is shown as a
 * toast on ctxt, and that pass's document is still added to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.Common;

namespace Lanvevio{
    public static partial class vineGar{
        /// <summary>
        /// ctxt is used only for the error toast. gardoc must hold at least one JNY element with
        /// every child read below. Each crew element must hold isid, dob, pportexpiry, in and out,
        /// because a non-nullable cast on a missing element throws and the pass then ends without
        /// its root.
        /// </summary>
        public static List<string> writexmlUKBF(global::Android.Content.Context ctxt, XDocument gardoc){
            // The direction code is set once here and nothing in this method changes it, so the
            // branches for 0 run: one pass, the indest/indep ports and dates, and one message.
            // With 2 the loop runs twice, taking the dest/dep leg when i is 0 and the indest/indep
            // leg when i is 1.
            int directionAD_SC       = 0; /* 0 = A; 1 = D; 2 = S; */
            string manifestno = "";
            List<string> messages = new List<string>();
            // The captain names are declared outside the pass loop, so a second pass starts from
            // whatever the first pass left in them. The given name starts empty, which keeps the
            // captain elements out of the report when no entry names a captain.
            string captainsurname = "not declared";
            string captaingivenname = "", rankrating = "";
            string sttstring = "";
            string datestr = "";
            string addressfield = "";
            // savedoc is replaced at the start of each pass and added to messages at its end, even
            // when the pass failed part way through.
            XDocument savedoc = null;

            // The loop header has no step clause. i is advanced at the foot of the body, where the
            // direction code also decides whether to add the document and stop or to go round
            // again.
            for (int i = 0; i < 2;){
                
                try{
                    // Each pass gets a new document, so the two legs stay apart. The root is
                    // attached only at the end of the try block, so any failure before that leaves
                    // this document holding just its declaration.
                    savedoc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"));

                    XElement root = new XElement("eBorders_STTDocument", "");
                    root.SetAttributeValue("SchemaVersion", "1.5");

                    XNamespace xsi = XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance");
                    root.SetAttributeValue(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-Instance");
                    root.SetAttributeValue(xsi + "noNamespaceSchemaLocation", "STT_XML_v1.5.xsd");

                    XElement commonsegment = new XElement("CommonSegment", "");
                    commonsegment.Add(new XElement("VoyageEventCode", "DC"));

                    // Every journey value comes from the first JNY element anywhere in gardoc.
                    // ElementAt(0) throws when there is no JNY element, and .Value throws when the
                    // named child is missing; either one ends the pass in the catch below. Each
                    // value is trimmed so that stray spaces do not reach the ports, names or
                    // dates.
                    var indestfield = (from v in gardoc.Descendants("JNY") select v.Element("indestfield").Value).ElementAt(0);
                    indestfield = indestfield.ToString().Trim();

                    string indepfield = (from v in gardoc.Descendants("JNY") select v.Element("indepfield").Value).ElementAt(0);
                    indepfield = indepfield.ToString().Trim();

                    string destfield = (from v in gardoc.Descendants("JNY") select v.Element("destfield").Value).ElementAt(0);
                    destfield = destfield.ToString().Trim();

                    string depfield = (from v in gardoc.Descendants("JNY") select v.Element("depfield").Value).ElementAt(0);
                    depfield = depfield.ToString().Trim();

                    string owneropname = (from v in gardoc.Descendants("JNY") select v.Element("owneropname").Value).ElementAt(0);
                    owneropname = owneropname.ToString().Trim();

                    string owneroptel = (from v in gardoc.Descendants("JNY") select v.Element("owneroptel").Value).ElementAt(0);
                    owneroptel = owneroptel.ToString().Trim();

                    string aircraftreg = (from v in gardoc.Descendants("JNY") select v.Element("aircraftreg").Value).ElementAt(0);
                    aircraftreg = aircraftreg.ToString().Trim();

                    string aircrafttype = (from v in gardoc.Descendants("JNY") select v.Element("aircrafttype").Value).ElementAt(0);
                    aircrafttype = aircrafttype.ToString().Trim();

                    string aircraftbase = (from v in gardoc.Descendants("JNY") select v.Element("aircraftbase").Value).ElementAt(0);
                    aircraftbase = aircraftbase.ToString().Trim();

                    string freecirc = (from v in gardoc.Descendants("JNY") select v.Element("aircraftfreecirc").Value).ElementAt(0);
                    freecirc = freecirc.ToString().Trim();

                    // The eight date and time strings are copied into the report as they stand
                    // after trimming, with no parsing or reformatting, so whatever form they have
                    // in gardoc is the form the report carries.
                    string indestdate = (from v in gardoc.Descendants("JNY") select v.Element("indestdate").Value).ElementAt(0);
                    indestdate = indestdate.ToString().Trim();

                    string indepdate = (from v in gardoc.Descendants("JNY") select v.Element("indepdate").Value).ElementAt(0);
                    indepdate = indepdate.ToString().Trim();

                    string indesttime = (from v in gardoc.Descendants("JNY") select v.Element("indesttime").Value).ElementAt(0);
                    indesttime = indesttime.ToString().Trim();

                    string indeptime = (from v in gardoc.Descendants("JNY") select v.Element("indeptime").Value).ElementAt(0);
                    indeptime = indeptime.ToString().Trim();

                    string destdate = (from v in gardoc.Descendants("JNY") select v.Element("destdate").Value).ElementAt(0);
                    destdate = destdate.ToString().Trim();

                    string depdate = (from v in gardoc.Descendants("JNY") select v.Element("depdate").Value).ElementAt(0);
                    depdate = depdate.ToString().Trim();

                    string desttime = (from v in gardoc.Descendants("JNY") select v.Element("desttime").Value).ElementAt(0);
                    desttime = desttime.ToString().Trim();

                    string deptime = (from v in gardoc.Descendants("JNY") select v.Element("deptime").Value).ElementAt(0);
                    deptime = deptime.ToString().Trim();

                    // This branch runs for direction 0, and for direction 2 on its second pass,
                    // and takes the ports from the indest and indep fields.
                    if (directionAD_SC == 0 || (directionAD_SC == 2 && i == 1)){
                        XElement loc1 = new XElement("PortOfCallArrival", "");

                        // The port code is picked in two steps: 4 when isiata accepts the value
                        // and 1 otherwise, then 0 when isicao accepts it, so a value both accept
                        // is written as ICAO. The code is stored in a class member rather than a
                        // local, so it stays set after the call.
                        if (isiata(indestfield)) indestfieldisicao = 4; else indestfieldisicao = 1;
                        if (isicao(indestfield)) indestfieldisicao = 0;

                        switch (indestfieldisicao){
                            case 0:
                                // ICAO keeps the first four characters and IATA the first three.
                                // Substring throws on a shorter value, which ends the pass in the
                                // catch below. Code 1 writes the whole trimmed text as a free
                                // Description.
                                loc1.Add(new XElement("ICAO", indestfield.Substring(0, 4))); break;
                            case 1:
                                loc1.Add(new XElement("Description", indestfield)); break;
                            case 4:
                                loc1.Add(new XElement("IATA", indestfield.Substring(0, 3))); break;
                            default:
                                loc1.Add(new XElement("Description", indestfield)); break;
                        }

                        commonsegment.Add(loc1);

                        XElement loc3 = new XElement("PortOfCallDeparture", "");

                        if (isiata(indepfield)) indepfieldisicao = 4; else indepfieldisicao = 1;
                        if (isicao(indepfield)) indepfieldisicao = 0;

                        switch (indepfieldisicao){
                            case 0:
                                loc3.Add(new XElement("ICAO", indepfield.Substring(0, 4))); break;
                            case 1:
                                loc3.Add(new XElement("Description", indepfield)); break;
                            case 4:
                                loc3.Add(new XElement("IATA", indepfield.Substring(0, 3))); break;
                            default:
                                loc3.Add(new XElement("Description", indepfield)); break;
                        }

                        commonsegment.Add(loc3);
                    }

                    else

                    if (directionAD_SC == 1 || (directionAD_SC == 2 && i == 0)){
                        
                        // This branch runs for direction 1, and for direction 2 on its first pass.
                        // It uses the same code choice and element layout as the branch above,
                        // applied to destfield and depfield.
                        XElement loc1 = new XElement("PortOfCallArrival", "");

                        if (isiata(destfield)) destfieldisicao = 4; else destfieldisicao = 1;
                        if (isicao(destfield)) destfieldisicao = 0;

                        switch (destfieldisicao){
                            case 0:
                                loc1.Add(new XElement("ICAO", destfield.Substring(0, 4))); break;
                            case 1:
                                loc1.Add(new XElement("Description", destfield)); break;
                            case 4:
                                loc1.Add(new XElement("IATA", destfield.Substring(0, 3))); break;
                            default:
                                loc1.Add(new XElement("Description", destfield)); break;
                        }

                        commonsegment.Add(loc1);
                        XElement loc3 = new XElement("PortOfCallDeparture", "");

                        if (isiata(depfield)) depfieldisicao = 4; else depfieldisicao = 1;
                        if (isicao(depfield)) depfieldisicao = 0;

                        switch (depfieldisicao){
                            case 0:
                                loc3.Add(new XElement("ICAO", depfield.Substring(0, 4))); break;
                            case 1:
                                loc3.Add(new XElement("Description", depfield)); break;
                            case 4:
                                loc3.Add(new XElement("IATA", depfield.Substring(0, 3))); break;
                            default:
                                loc3.Add(new XElement("Description", depfield)); break;
                        }

                        commonsegment.Add(loc3);
                    }
                    // OwnerSurname carries the whole trimmed owneropname value, with no splitting
                    // into given name and surname.
                    commonsegment.Add(new XElement("OwnerSurname", owneropname));
                    // Every crew element in gardoc becomes a new myCrew2 object on each pass, so
                    // the flag and field changes made below never reach gardoc or the next pass.
                    // The string casts give null for a missing element, but the bool and DateTime
                    // casts throw, which ends the pass in the outer catch.
                    List<myCrew2> crew2 = (from data in gardoc.Descendants("crew") select new myCrew2
                    {
                        UniqueId = (string)data.Element("ui"),
                        JourneyNumber = (string)data.Element("JNYno"),
                        Fname = (string)data.Element("fname"),
                        Sname = (string)data.Element("sname"),
                        Gender = (string)data.Element("gender"),
                        Pportno = (string)data.Element("pportno"),
                        Isid = (bool)data.Element("isid"),
                        Issuing = (string)data.Element("issuing"),
                        DateOfBirth = (DateTime)data.Element("dob"),
                        Nationality = (string)data.Element("nationality"),
                        Pportexpiry = (DateTime)data.Element("pportexpiry"),
                        Address1 = (string)data.Element("address1"),
                        Address2 = (string)data.Element("address2"),
                        Town = (string)data.Element("town"),
                        County = (string)data.Element("county"),
                        Postcode = (string)data.Element("postcode"),
                        Country = (string)data.Element("country"),
                        CheckedIn = (bool)data.Element("in"),
                        Out = (bool)data.Element("out"),
                        iscrew = (string)data.Element("iscrew"),
                        Fullpportno = (string)data.Element("fullpportno")

                    }).ToList();

                    // This first scan only finds the captain named in the CommonSegment header.
                    // The second loop further down writes the Person entries.
                    int crewtotal = crew2.Count();
                    int crewmem = 0;
                    while (crewmem < crewtotal){
                        try{
                            // An entry flagged neither in nor out is treated as on both legs.
                            // Setting both flags here also makes the second loop include it.
                            if (!crew2[crewmem].CheckedIn && !crew2[crewmem].Out){
                                crew2[crewmem].CheckedIn = true;
                                crew2[crewmem].Out = true;
                            }
                            // For arrival, an entry not checked in is skipped. For departure, an
                            // entry not marked out is skipped. The entries after it are still
                            // looked at.
                            if (directionAD_SC == 0 || (directionAD_SC == 2 && i == 1)){
                                if (!crew2[crewmem].CheckedIn) { crewmem = crewmem + 1; continue; }
                            }
                            if (directionAD_SC == 1 || (directionAD_SC == 2 && i == 0)){
                                if (!crew2[crewmem].Out) { crewmem = crewmem + 1; continue; }
                            }
                        }
                        catch (Exception ex) {_ = ex.Message; }


                        // A missing given name or surname, or a blank surname, ends this scan at
                        // that entry, and the entries after it are not looked at for a captain.
                        // The second loop still checks them on its own.
                        if (crew2[crewmem].Fname == null || crew2[crewmem].Sname == null || crew2[crewmem].Sname.ToString().Trim().Length == 0) break;
                        // Only trimmed given names longer than one character and surnames longer
                        // than two count. Roles are compared in upper case, and the last
                        // qualifying entry decides. PILOT/SKIPPER or PIC sets the captain, CREW
                        // and PASSENGER keep it, and any other role, an empty one included, clears
                        // both names. For example, a PIC followed by a PASSENGER leaves the PIC as
                        // captain, but a PIC followed by a PAX entry leaves no captain.
                        if (crew2[crewmem].Fname.ToString().Trim().Length > 1 && crew2[crewmem].Sname.ToString().Trim().Length > 2){
                            if (crew2[crewmem].iscrew == null) crew2[crewmem].iscrew = "";
                            switch (crew2[crewmem].iscrew.ToUpper()){
                                case "PILOT/SKIPPER":
                                    captainsurname = crew2[crewmem].Sname.ToString().Trim();
                                    captaingivenname = crew2[crewmem].Fname.ToString().Trim();
                                    break;
                                case "PIC":
                                    captainsurname = crew2[crewmem].Sname.ToString().Trim();
                                    captaingivenname = crew2[crewmem].Fname.ToString().Trim();
                                    break;
                                case "CREW":
                                    break;
                                case "PASSENGER":
                                    break;
                                default:
                                    captaingivenname = "";
                                    captainsurname = "";
                                    break;
                            }
                        }
                        crewmem = crewmem + 1;
                    }
                    // The captain elements are written only when the scan left a non-blank given
                    // name; the surname alone is not tested.
                    if (captaingivenname.Trim().Length > 0){
                        commonsegment.Add(new XElement("CaptainSurname", captainsurname));
                        commonsegment.Add(new XElement("CaptainGivenName", captaingivenname));
                    }

                    // This second loop over the same list writes one Person for each entry that
                    // passes the name and leg tests. Each Person is added after the captain
                    // elements and before the leg dates, which is where it appears in the output.
                    for (int crewind = 0; crewind < crew2.Count(); crewind++){
                        
                        // rankrating is reset for each entry, so one person's rank never carries
                        // over to the next.
                        rankrating = ""; //empty if no captain declared
                        // The same length rule as the first scan applies. A person who fails it
                        // is left out of the report; the people after that person are still
                        // written.
                        if (crew2[crewind].Fname == null || crew2[crewind].Sname == null || crew2[crewind].Fname.ToString().Trim().Length <= 1 || crew2[crewind].Sname.ToString().Trim().Length <= 2) continue;
                        // A person not on this leg is left out, by the direction test of the first
                        // scan (which has marked a person flagged for neither leg as on both).
                        if ((directionAD_SC == 0 || (directionAD_SC == 2 && i == 1)) && !crew2[crewind].CheckedIn) continue;
                        if ((directionAD_SC == 1 || (directionAD_SC == 2 && i == 0)) && !crew2[crewind].Out) continue;
                        XElement Person = new XElement("Person", "");
                        // An entry with no ui or JNYno gets a filler value on the list entry: UID2
                        // followed by the entry's index, or "no#".
                        if (crew2[crewind].UniqueId == null) crew2[crewind].UniqueId = UID2.ToString() + crewind.ToString();
                        if (crew2[crewind].JourneyNumber == null) crew2[crewind].JourneyNumber = "no#";
                        if (crew2[crewind].Fname == null) crew2[crewind].Fname = "";
                        Person.Add(new XElement("GivenName", crew2[crewind].Fname.ToString().Trim()));
                        if (crew2[crewind].Sname == null) crew2[crewind].Sname = "";
                        Person.Add(new XElement("Surname", crew2[crewind].Sname.ToString().Trim()));
                        if (crew2[crewind].iscrew == null) crew2[crewind].iscrew = "";
                        string iscrewtext = "";
                        // Roles are compared in upper case, so "pic" matches PIC. PILOT/SKIPPER
                        // and PIC give a commander who is crew, and CREW gives a crew member. Any
                        // other role that contains SKIPPER or PILOT is also a commander, so
                        // "co-pilot" becomes commander. Every other unmatched role, an empty one
                        // included, gives a non-crew person with no rank.
                        switch (crew2[crewind].iscrew.ToUpper()){
                            case "PILOT/SKIPPER":
                                rankrating = "commander";
                                iscrewtext = "true";
                                captainsurname = crew2[crewind].Sname.ToString().Trim();
                                captaingivenname = crew2[crewind].Fname.ToString().Trim();
                                break;
                            case "PIC":
                                rankrating = "commander";
                                iscrewtext = "true";
                                captainsurname = crew2[crewind].Sname.ToString().Trim();
                                captaingivenname = crew2[crewind].Fname.ToString().Trim();
                                break;
                            case "CREW":
                                rankrating = "crew member";
                                iscrewtext = "true";
                                break;
                            case "PASSENGER":
                                break;
                            case "PAX":
                                break;
                            default:
                                if (crew2[crewind].iscrew.ToUpper().Contains("SKIPPER") || crew2[crewind].iscrew.ToUpper().Contains("PILOT")){
                                    rankrating = "commander";
                                    iscrewtext = "true";
                                    captainsurname = crew2[crewind].Sname.ToString().Trim();
                                    captaingivenname = crew2[crewind].Fname.ToString().Trim();
                                }
                                else{
                                    iscrewtext = "false";
                                    rankrating = "";
                                }
                                break;
                        }
                        // The switch above leaves PASSENGER and PAX empty, so they are set to
                        // false here; every other role keeps the value the switch gave.
                        if (crew2[crewind].iscrew.ToUpper() == "PASSENGER" || crew2[crewind].iscrew.ToUpper() == "PAX") iscrewtext = "false";

                        Person.Add(new XElement("IsCrew", iscrewtext));

                        if (crew2[crewind].Nationality == null) crew2[crewind].Nationality = "";

                        // limit3char caps the Substring length at the string's own length, so a
                        // shorter value is kept whole instead of throwing. "ABCD" gives "ABC", and
                        // "AB" stays "AB".
                        int limit3char = crew2[crewind].Nationality.ToString().Length;
                        if (limit3char > 3) limit3char = 3;
                        Person.Add(new XElement("Nationality", crew2[crewind].Nationality.ToString().Substring(0, limit3char)));

                        XElement td = new XElement("TravelDocument", "");
                        // A set isid flag gives DocumentType Other, and a clear flag gives
                        // Passport. The document number is written as stored, with no trimming.
                        if (crew2[crewind].Isid){
                            td.Add(new XElement("DocumentType", "Other"));
                        }
                        else{
                            td.Add(new XElement("DocumentType", "Passport"));
                        }
                        if (crew2[crewind].Pportno == null) crew2[crewind].Pportno = "";
                        td.Add(new XElement("DocumentNumber", crew2[crewind].Pportno.ToString()));
                        if (crew2[crewind].Issuing == null) crew2[crewind].Issuing = "";

                        limit3char = crew2[crewind].Issuing.ToString().Length;
                        if (limit3char > 3) limit3char = 3;
                        td.Add(new XElement("IssuingAuthority", crew2[crewind].Issuing.ToString().Substring(0, limit3char)));
                        // The expiry date and the date of birth come from the typed DateTime
                        // values and are always written in yyyy-MM-dd form, whatever layout the
                        // source text had.
                        DateTime dt = crew2[crewind].Pportexpiry;
                        datestr = dt.ToString("yyyy-MM-dd");
                        td.Add(new XElement("ExpirationDate", datestr));
                        Person.Add(td);


                        // Only an exact "F" becomes Female. Any other value, including "f" or an
                        // empty string, becomes Male, and only a missing gender element gives
                        // Indeterminate. The list entry is overwritten with the result.
                        if (crew2[crewind].Gender == null) crew2[crewind].Gender = "Indeterminate";
                        else if (crew2[crewind].Gender == "F") crew2[crewind].Gender = "Female";
                        else crew2[crewind].Gender = "Male";

                        Person.Add(new XElement("Gender", crew2[crewind].Gender.ToString()));

                        dt = crew2[crewind].DateOfBirth;
                        datestr = dt.ToString("yyyy-MM-dd");
                        Person.Add(new XElement("DateOfbirth", datestr));

                        // RankRating appears only for commanders and crew members. Passengers and
                        // all other roles get none.
                        if (rankrating.Length > 0){
                            Person.Add(new XElement("RankRating", rankrating));
                        }

                        // HomeAddress holds up to two fields for each address line, then Town and
                        // County when they are not empty, and always a postcode and a country.
                        XElement hom = new XElement("HomeAddress", "");

                        // These null checks also serve the code further down, which reads
                        // Address1, Address2, Town and County through Length, and that would throw
                        // on null.
                        if (crew2[crewind].Address1 == null) crew2[crewind].Address1 = "";
                        addressfield = crew2[crewind].Address1.Trim();
                        addressfield = addressfield.Replace("'", "");
                        addressfield = addressfield.Replace("/", "");
                        addressfield = addressfield.Replace("\\", "");

                        if (crew2[crewind].Address2 == null) crew2[crewind].Address2 = "";
                        addressfield = addressfield.Trim() + "," + crew2[crewind].Address2;
                        addressfield = addressfield.Replace("'", "");
                        addressfield = addressfield.Replace("/", " ");
                        addressfield = addressfield.Replace("\\", " ");

                        if (crew2[crewind].Town == null) crew2[crewind].Town = "";
                        addressfield = addressfield + "," + crew2[crewind].Town.ToString().Trim();
                        addressfield = addressfield.Replace("'", "");
                        addressfield = addressfield.Replace("/", " ");
                        addressfield = addressfield.Replace("\\", " ");

                        if (crew2[crewind].County == null) crew2[crewind].County = "";
                        addressfield = addressfield + "," + crew2[crewind].County.ToString().Trim();
                        addressfield = addressfield.Replace("'", "");
                        addressfield = addressfield.Replace("/", " ");
                        addressfield = addressfield.Replace("\\", " ");

                        // An empty Address1 writes no field at all.
                        if (crew2[crewind].Address1.Length > 0)
                        {
                            // A line longer than 35 characters is split into two fields.
                            // The first field holds exactly 35 characters as they stand,
                            // and the second holds the rest with apostrophes and slashes removed.
                            // A line of exactly 35 characters stays whole.
                            if (crew2[crewind].Address1.Length > 35)
                            {
                                // For example, a 50-character line gives a 35-character field and
                                // a 15-character field. An 80-character line gives 35 and 45,
                                // because the rest is never split again.
                                addressfield = crew2[crewind].Address1.Substring(0, 35);
                                hom.Add(new XElement("AddressField", addressfield));
                                addressfield = addressfield.Replace("'", "");
                                addressfield = addressfield.Replace("/", " ");
                                addressfield = addressfield.Replace("\\", " ");
                                // The rest starts at index 35, so no character is lost or repeated
                                // between the two fields.
                                addressfield = crew2[crewind].Address1.Substring(35, crew2[crewind].Address1.Length - 35);
                                addressfield = addressfield.Replace("'", "");
                                addressfield = addressfield.Replace("/", " ");
                                addressfield = addressfield.Replace("\\", " ");
                                hom.Add(new XElement("AddressField", addressfield));
                            }
                            else{
                                // A line of up to 35 characters loses its apostrophes and forward
                                // slashes outright, and its backslashes become spaces. In the rest
                                // of a long line, both kinds of slash become spaces.
                                addressfield = crew2[crewind].Address1.Substring(0, crew2[crewind].Address1.Length);
                                addressfield = addressfield.Replace("'", "");
                                addressfield = addressfield.Replace("/", "");
                                addressfield = addressfield.Replace("\\", " ");
                                hom.Add(new XElement("AddressField", addressfield));
                            }
                        }
                        if (crew2[crewind].Address2 == null){
                            hom.Add(new XElement("AddressField", ""));
                        }
                        else if (crew2[crewind].Address2.Length > 0){
                            // Address2 is split by the same 35-character rule as Address1.
                            if (crew2[crewind].Address2.Length > 35){
                                addressfield = crew2[crewind].Address2.Substring(0, 35);
                                hom.Add(new XElement("AddressField", addressfield));
                                addressfield = addressfield.Replace("'", "");
                                addressfield = addressfield.Replace("/", " ");
                                addressfield = addressfield.Replace("\\", " ");
                                addressfield = crew2[crewind].Address2.Substring(35, crew2[crewind].Address2.Length - 35);
                                addressfield = addressfield.Replace("'", "");
                                addressfield = addressfield.Replace("/", " ");
                                addressfield = addressfield.Replace("\\", " ");
                                hom.Add(new XElement("AddressField", addressfield));
                            }
                            else{
                                // A short Address2 follows the same character rules as a short
                                // Address1.
                                addressfield = crew2[crewind].Address2.Substring(0, crew2[crewind].Address2.Length);
                                addressfield = addressfield.Replace("'", "");
                                addressfield = addressfield.Replace("/", "");
                                addressfield = addressfield.Replace("\\", " ");
                                hom.Add(new XElement("AddressField", addressfield));
                            }
                        }

                        // Town and County are written as stored, untrimmed, and without the
                        // character removal applied to the address lines.
                        if (crew2[crewind].Town.Length > 0) hom.Add(new XElement("AddressField", crew2[crewind].Town));

                        if (crew2[crewind].County.Length > 0) hom.Add(new XElement("AddressField", crew2[crewind].County));

                        // Postcode and Country are always written, as empty elements when they are
                        // missing.
                        if (crew2[crewind].Postcode == null) crew2[crewind].Postcode = "";
                        hom.Add(new XElement("AddressPostCode", crew2[crewind].Postcode.ToString()));

                        if (crew2[crewind].Country == null) crew2[crewind].Country = "";
                        hom.Add(new XElement("AddressCountry", crew2[crewind].Country.ToString()));
                        Person.Add(hom);

                        commonsegment.Add(Person);
                    }

                    // The leg dates follow the same direction test as the ports, so a pass always
                    // pairs its ports with the dates of the same leg: indep/indest for direction 0
                    // and dep/dest for direction 1.
                    if (directionAD_SC == 0 || (directionAD_SC == 2 && i == 1)){
                        sttstring = indepdate;
                        commonsegment.Add(new XElement("DepartureDate", sttstring));

                        sttstring = indeptime;
                        commonsegment.Add(new XElement("DepartureTime", sttstring));

                        sttstring = indestdate;
                        commonsegment.Add(new XElement("ArrivalDate", sttstring));

                        sttstring = indesttime;
                        commonsegment.Add(new XElement("ArrivalTime", sttstring));
                    }

                    else if (directionAD_SC == 1 || (directionAD_SC == 2 && i == 0)){
                        sttstring = depdate;
                        commonsegment.Add(new XElement("DepartureDate", sttstring));

                        sttstring = deptime;
                        commonsegment.Add(new XElement("DepartureTime", sttstring));

                        sttstring = destdate;
                        commonsegment.Add(new XElement("ArrivalDate", sttstring));

                        sttstring = desttime;
                        commonsegment.Add(new XElement("ArrivalTime", sttstring));
                    }
                    commonsegment.Add(new XElement("ManifestType", "GAR"));

                    // Each letter or digit of the trimmed registration adds its character code to
                    // tempid2, and other characters such as '-' add nothing. For "AB-12" the sum
                    // is 65 + 66 + 49 + 50 = 230. That sum is appended as text after the
                    // getsecondssincemidnight value, so 3600 and 230 give "3600230", not a sum.
                    string tempid = aircraftreg.Trim();
                    int tempid2 = 0;
                    foreach (char c in tempid){
                        if (char.IsNumber(c)) tempid2 = tempid2 + Convert.ToInt32(c);
                        if (char.IsLetter(c)) tempid2 = tempid2 + Convert.ToInt32(c);
                    }
                    int secondssincemidnight = getsecondssincemidnight();
                    manifestno = secondssincemidnight.ToString() + tempid2.ToString();
                    // GarId is a class member, so the manifest number stays there after the call.
                    // In two-pass mode the second pass overwrites the first pass's value.
                    GarId = manifestno;

                    commonsegment.Add(new XElement("ManifestNo", manifestno));
                    // ManifestDate and ManifestTime come from the device's local clock, with the
                    // time in 24-hour form.
                    commonsegment.Add(new XElement("ManifestDate", DateTime.Now.ToString("yyyy-MM-dd")));
                    commonsegment.Add(new XElement("ManifestTime", DateTime.Now.ToString("HH:mm:ss")));
                    commonsegment.Add(new XElement("AggregatorName", "VALRAREX"));
                    root.Add(commonsegment);


                    // GenericAviation is a sibling of CommonSegment under the root and is added
                    // after it.
                    XElement ges = new XElement("GenericAviation", "");
                    ges.Add(new XElement("AircraftRegistrationNumber", aircraftreg));
                    ges.Add(new XElement("AircraftType", aircrafttype));
                    ges.Add(new XElement("BasedAt", aircraftbase));

                    // The owner's telephone number is the one placed in CrewPhoneContact.
                    XElement ges3 = new XElement("CrewPhoneContact", "");
                    ges3.Add(new XElement("TelephoneNumber", owneroptel));
                    ges.Add(ges3);

                    if (visitreason.Length > 0) ges.Add(new XElement("ReasonForVisit", ""));
                    // The flag is taken from the aircraftfreecirc member. The journey's own
                    // aircraftfreecirc value, read into freecirc above, is not used.
                    if (aircraftfreecirc) sttstring = "true"; else sttstring = "false";
                    ges.Add(new XElement("FreeCirculationInEU", sttstring));

                    root.Add(ges);

                    // The root joins the document only here, after both segments are complete.
                    savedoc.Add(root);
                }
                catch (Exception exc) { _ = exc.Message; Android.Widget.Toast.MakeText(ctxt, "error writing xml \n" + exc.Message, Android.Widget.ToastLength.Long).Show(); }

                // After each pass, whether it succeeded or not, the document is added to messages.
                // Directions 0 and 1 add one document and stop. Direction 2 adds after the first
                // pass, when i is 1, and goes round again, then adds after the second pass and
                // stops. Any other value adds one and stops.
                i = i + 1;
                if (directionAD_SC == 0 || directionAD_SC == 1){
                    // SaveOptions.None keeps indentation in the serialised text.
                    messages.Add(savedoc.ToString(SaveOptions.None));
                    break;
                }
                if (directionAD_SC == 2){
                    if (i < 2) messages.Add(savedoc.ToString(SaveOptions.None));
                    else{
                        messages.Add(savedoc.ToString(SaveOptions.None)); break;
                    }
                }
                else{
                    messages.Add(savedoc.ToString(SaveOptions.None));
                    break;
                }
            }
            // The list holds one string per pass, in pass order.
            return messages;
        }
    }
}
