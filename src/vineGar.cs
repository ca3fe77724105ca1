/*
 * Classifies the outbound and inbound journey airfields by region, turns the sum of a set of
 * validation flags into a message, and writes the whole journey to an indented XML file in
 * isolated storage, including each person held in myCrew. The airfields are kept in shared static
 * strings such as depfield, destfield, indepfield and indestfield. CTAcheck, isinout and CIcheck
 * read those strings with substring tests and return a numeric or boolean code. isinout takes the
 * two airfields as arguments, while CIcheck picks the outbound or inbound pair from its argument.
 * CTAcheck also stores its answer in the shared IsCTA flag. writemyxml reads the same fields plus
 * dates, aircraft details and the myCrew arrays, and may fill UID2 and empty crew ids first, so
 * later calls reuse those values.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using Android.Widget;
using System.IO;
using System.Xml;
using System.Linq;
using Android.Content;
using Exception = System.Exception;

using Environment = System.Environment;
using Path = System.IO.Path;
using File = System.IO.File;

namespace Lanvevio
{
    
    public static partial class vineGar
    {
        #region aircrafts types

         /// <summary>
         /// Record column indices run without gaps from KEY at 0 up to UID at 62 across these
         /// blocks, so each name owns one position; changing any value means checking every other
         /// block for a clash or a hole.
         /// </summary>
         private const int KEY=0,
         AREG=1,
         ATYPE=2,
         ABASE=3,
         AOWNER=4,
         AOPTEL=5,
         FREECIRC=6,
         PIC=7,
         PICSTATUS=8;

        /// <summary>
        /// Indices 9 to 22 continue straight on from PICSTATUS at 8; the next block picks up at 23.
        /// </summary>
        private const int DEPDATE=9,
         DEPFIELD=10,
         DESTFIELD=11,
         DEPTIME=12,
         OFBT=13,
         DESTTIME=14,
         ONBT=15,
         FTIME=16,
         P1TIME=17,
         PUTTIME=18,
         IFTIME=19,
         VFTIME=20,
         NTIME=21,
         SIMTIME=22;
        
        private const int LANDOFFS=23,
         APPS=24,
         COMMENTS=25,
         WXDETAIL=26;

        /// <summary>
        /// The block from GARID at 27 to GARETE at 37 follows WXDETAIL at 26, and the
        /// name-and-address slots that come next continue at 38.
        /// </summary>
        private const int GARID = 27,
            GARRECEIPT = 28,
            GARCANCELLED = 29,
            GARSENTTIME = 30,
            GARDEPFIELD = 31,
            GARDESTFIELD = 32,
            GARDEPDATE = 33,
            GARDEPTIME = 34,
            GARDESTDATE = 35,
            GARDESTTIME = 36,
            GARETE = 37;
        private const int
        GARPICNAMEADDRESS = 38,

        CREW1NAMEADDRESS = 39,
        CREW2NAMEADDRESS = 40;

        /// <summary>
        /// Passenger slots 1 to 9 sit at 41 to 49, directly after the two crew slots. The next
        /// block carries on with passengers 10 to 17 at 50 to 57.
        /// </summary>
        private const int
        PAX1NAMEADDRESS = 41,
        PAX2NAMEADDRESS = 42,
        PAX3NAMEADDRESS = 43,
        PAX4NAMEADDRESS = 44,
        PAX5NAMEADDRESS = 45,
        PAX6NAMEADDRESS = 46,
        PAX7NAMEADDRESS = 47,
        PAX8NAMEADDRESS = 48,
        PAX9NAMEADDRESS = 49;

        private const int
        PAX10NAMEADDRESS = 50,
        PAX11NAMEADDRESS = 51,
        PAX12NAMEADDRESS = 52,
        PAX13NAMEADDRESS = 53,
        PAX14NAMEADDRESS = 54,
        PAX15NAMEADDRESS = 55,
        PAX16NAMEADDRESS = 56,
        PAX17NAMEADDRESS = 57;

        /// <summary>
        /// DBFIELDSNO is one more than UID at 62, so it equals the number of indices from 0 to 62
        /// inclusive.
        /// </summary>
        private const int GARINOUT = 58, MODDATE = 59, DELFLAG = 60, KML  = 61, UID = 62, DBFIELDSNO = 63;
        private const int LOGBOOKFIELDSNO = 29;
        /// <summary>
        /// The column names are comma-separated, with a trailing space after the last one. The list
        /// skips picstatus, the entries for indices 9 to 26, kml and uid, so a name's position in
        /// this string is not the matching index constant. For example, garid is the ninth name
        /// here, but GARID is 27.
        /// </summary>
        private const string GARFIELDS= "Key, areg, atype, abase, aowner, aoptel, freecirc,pic, garid,garreceipt,garcancelled,garsenttime,gardepfield,gardestfield,gardepdate,gardeptime,gardestdate,gardesttime,garete,garpicnameaddress,crew1nameaddress,crew2nameaddress,pax1nameaddress,pax2nameaddress,pax3nameaddress,pax4nameaddress,pax5nameaddress,pax6nameaddress,pax7nameaddress,pax8nameaddress,pax9nameaddress,pax10nameaddress,pax11nameaddress,pax12nameaddress,pax13nameaddress,pax14nameaddress,pax15nameaddress,pax16nameaddress,pax17nameaddress,garINOUT,moddate,delflag ";
        /// <summary>
        /// Shared lookup data and on-screen widgets are held in static fields. Any code that uses
        /// the class sees the same instances until they are reassigned.
        /// </summary>
        public static string[] actypes;
        public static List<Metar> ALLmet;
        public static List<airfo> ALLairfSL;
        public static ArrayAdapter<string> ccodes;
        public static string[] airfS;
        public static string[] EUairfS;
        public static string[] ALLairfS;
        public static EditText aircraftregTB;
        public static AutoCompleteTextView aircrafttypeTB;
        public static AutoCompleteTextView aircraftbaseTB;
        public static EditText owneropnameTB;
        public static EditText owneroptelTB;
        public static CheckBox aircraftfreecircCB;
        public static string MailSubject;
        public static string[] FieldCodes;
        public static XDocument AirportsDocument,AirportsDocumentBackup;
        public static DateTime metdate;

        /// <summary>
        /// Builds a new list on every call holding the same five image addresses in a fixed order.
        /// The context argument is not read.
        /// </summary>
        public static List<string> fetchurls(Context cntxt) 
        {
            List<string> imgUrls = new List<string>();
            imgUrls.Add("http://21weather.us.af.mil/wxdata/201206/13/ANALYSIS/EUROPE/061112Z_21OWS_EUROPE_ANALYSIS_METSAT_00_SFC_METSAT-ANALYSIS.GIF");
            imgUrls.Add("http://oiswww.eumetsat.org/IPPS/html/latestImages/EUMETSAT_MSG_RGB-Microphysics-centralEurope.jpg");
            imgUrls.Add("http://world.meteox.com/radareu/loop_ir.gif");
            imgUrls.Add("http://21weather.us.af.mil/wxdata/201206/13/MODEL-DATA/ATLANTIC/045001Z_21OWS_ATLANTIC_MODEL-DATA_UKMO-GLOBAL_WIND-TEMP_FL050_30_00Z.png");
            imgUrls.Add("http://www.sat24.com/foreloop.aspx?type=1");
            return imgUrls;
        }

        /// <summary>
        /// Returns a code for which journey legs have both ends filled: -1 for neither, 1 for the
        /// outbound pair only, 0 for the inbound pair only and 2 for both. Fields holding only
        /// whitespace count as empty because each one is trimmed before its length is tested.
        /// </summary>
        public static Int16 checkifinonly()
        {
            Int16 ret=-1;
            if (depfield != null && depfield.Trim().Length>0 &&
                destfield != null && destfield.Trim().Length>0)
                ret = (Int16)1;
            if (indepfield != null && indepfield.Trim().Length > 0 &&
                indestfield != null && indestfield.Trim().Length>0)
            {
                 // The order of these two tests matters. When the outbound pair has already set
                 // ret to 1 it becomes 2, and the second test then no longer matches. When ret is
                 // still -1 it becomes 0.
                 if (ret == 1) ret = (Int16)2;
                if (ret == -1) ret = (Int16)0;
            }
                        return ret;
        }
        /// <summary>
        /// Reports whether the saved preferences file exists. The context's preferences named
        /// myPrefs are opened first. The file path is then derived from the personal folder rather
        /// than taken from the preferences object.
        /// </summary>
        public static bool ConfigBak(Context cntxt)
        {
            bool ret=false;
            var prefs = cntxt.GetSharedPreferences("myPrefs", FileCreationMode.Private);
            string rootpath = "";
            string pit = "";
            rootpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            pit = Path.Combine(rootpath, "myPrefs.xml");
            // The path is built by swapping the text "files" for "shared_prefs" in the
            // personal-folder path. Replace changes every occurrence, so any other "files" in the
            // path is swapped too.
            pit = pit.Replace("files", "shared_prefs");
            if (File.Exists (pit))
                ret=true;
            return ret;
        }
        #endregion
        /// <summary>
        /// Sets and returns IsCTA by testing the outbound destination and the inbound departure for
        /// airfield prefixes and names. Each of ccheck1 to ccheck4 records a different kind of
        /// match, and the final test accepts any one of them. If indepfield is null, its first
        /// Contains call throws. The catch then shows a message and returns IsCTA unchanged from
        /// its previous value.
        /// </summary>
        public static bool CTAcheck(Context cntxt)
        {
            string ccheck1 = "";
            string ccheck2 = "";
            string ccheck3 = "";

            try
            {
                if (destfield == null || destfield.Length == 0)
                    destfield = "       ";
                // destfield was padded to seven spaces just above. The "EI" prefix test reads an
                // empty or one-character field, such as an unset inbound departure, as no match.
                if (destfield.Contains("IRL") && destfield.Contains("EI") || (indepfield.Contains("IRL") && indepfield.Contains("EI") || (destfield.StartsWith("EI") || indepfield.StartsWith("EI"))))
                    ccheck1 = "EI";
                else
                    ccheck1 = "";

                // Both the destination and the inbound departure can set ccheck3 to "EGA". A later
                // match on one of the place names listed below overwrites it with "EGAI", and
                // either value satisfies the final test.
                if (destfield.Contains("EGAA") || destfield.Contains("EGAC") || destfield.Contains("EGAA") || destfield.Contains("EGAE"))                          
                        ccheck3= "EGA";
                if (indepfield.Contains("EGAA") || indepfield.Contains("EGAC") || indepfield.Contains("EGAA") || indepfield.Contains("EGAE"))
                    ccheck3 = "EGA";

                if (destfield.Contains("EGJ"))
                    ccheck2= "EGJ";
                if (indepfield.Contains("EGJ"))
                    ccheck2 = "EGJ";
                
                // The spellings tested here differ between the two fields, for example "Ballare"
                // on destfield but "Ballaren" on indepfield, and "Benone" against "Benon".
                if (destfield.Contains("Moven") || destfield.Contains("Benone") ||
                    destfield.Contains("Ballare") || indepfield.Contains("Ballaren")
                    || indepfield.Contains("Benon") || indepfield.Contains("Moven"))
                    ccheck3="EGAI";

                // ccheck4 takes the first four characters of destfield, or the trimmed whole when
                // it is shorter. For example, "EGNS Ronaldsway" gives "EGNS", which already passes
                // the final test. The next block then sets "EGMX" for it anyway.
                string ccheck4 = "";
                if (destfield.Length >= 4)
                    ccheck4 = destfield.Substring(0, 4);
                else
                    ccheck4 = destfield.Trim();
                // A name or code match in either field forces ccheck4 to "EGMX", replacing the
                // destination prefix taken just above.
                if (destfield.Contains("Andrea") || destfield.Contains("EGNS") || indepfield.Contains("Andrea") 
                    || destfield.Contains("Jurb") || indepfield.Contains("Jurb") || indepfield.Contains("EGNS"))
                    ccheck4 = "EGMX";

                // Only the exact strings checked here count. A ccheck4 taken from destfield such
                // as "EGLL" leaves IsCTA false unless one of the other checks matched.
                if (ccheck4 == "EGNS" || ccheck4 == "EGMX" || ccheck3 == "EGA" || ccheck3 == "EGAI" || ccheck2 == "EGJ" || ccheck1 == "EI")
                {
                    IsCTA = true;
                }
                else
                {
                    IsCTA = false;
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the prompt. The method still returns the
                // current IsCTA after the message.
                MessageBox.Show(cntxt, "you do not appear to have selected departure or arrival points\n" + ex.Message);
            }
            return IsCTA;


        }

        /// <summary>
        /// Maps a departure and a destination string to a region code each, then maps the pair to a
        /// route number. Each side gets 1 for Channel Island codes or names, 0 for other text
        /// containing "EG", and 2 when its first two upper-case letters are in eiregions or it
        /// carries " EUR". Anything else gets 3. Pairs that match no row, such as 1 with 1 or 3
        /// with 3, return -1. Any exception returns -9.
        /// </summary>
        public static int isinout(string d1,string d2)
        {
        string depcheck;
        string destcheck ;
        Int16 ret=-1;
        // Two-letter prefixes that make a side code 2. The list is rebuilt on every call.
        List<string> eiregions=new List<string> {"LB" , "LC" , "LD" , "LE" , "LF" , "LG" , "LH" , "LI" , "LJ" , "LK" , "LM" , "LO" ,
            "LP" , "LR" , "LX" , "LZ" , "EB" , "ED" , "ET" , "EE" , "EF" , "EH" , "EI" , "EK" , "EL" , "EP" , "ES" , "EV" , "EY" } ;
            Int16 depcode=-1;
            Int16 destcode=-1;
        try 
        { 	        
            depcheck = d1;
            destcheck = d2;
            string egcheck="";
            // egcheck is computed from the departure only, yet it blocks code 0 on both sides.
            // With a departure of "EGNS" and a destination of "EGLL", both sides end at 3 and the
            // result is -1.
            if (depcheck.ToUpper().Contains("ANDREA")|| depcheck.ToUpper().Contains("EGNS")||depcheck.ToUpper().Contains("JURB"))
                egcheck = "EGMX";
            if (depcheck.ToUpper().Contains("EGJ")|| depcheck.ToUpper().Contains ("ALDERNE")|| depcheck.ToUpper().Contains("GUERNSE")||depcheck.ToUpper().Contains("JERSEY"))
                { depcode=1;}
            if  (destcheck.ToUpper().Contains("EGJ") || destcheck.ToUpper().Contains ("GUERNSE")
                || destcheck.ToUpper().Contains ("ALDERNE")|| destcheck.ToUpper().Contains("JERSEY"))
            { destcode=1;}
            // "EG" is matched anywhere in the upper-cased text, not only as a prefix. "LEGE"
            // therefore first gets code 0 and is then moved to 2 by its "LE" prefix below.
            if (depcheck.ToUpper().Contains("EG") && depcode != 1&&egcheck!="EGMX" )
                depcode=0;
            if (destcheck.ToUpper().Contains("EG") && destcode != 1 &&egcheck!="EGMX" )
                destcode=0;
            // These tests come last and override codes 0 and 1. Substring(0, 2) throws on a string
            // shorter than two characters, which sends a one-letter entry to the catch and returns
            // -9. The departure test looks for " EUR " with both spaces in the original case,
            // while the destination looks for " EUR" after upper-casing.
            if (eiregions.Contains ( depcheck.ToUpper().Substring(0, 2)) || depcheck.Contains (" EUR "))               
                depcode=2;
            if (eiregions.Contains(destcheck.ToUpper().Substring(0, 2)) || destcheck.ToUpper().Contains(" EUR"))
                destcode=2;
            // A side that matched nothing becomes 3 here, so the table below only ever sees codes
            // 0 to 3.
            if (depcode == -1)
                depcode=3;
            if (destcode == -1)
                destcode=3;
            // Worked example: a departure of "EGLL" gives 0 and a destination of "LFPG" gives 2
            // from its "LF" prefix, so the result is 2. Swapping them gives 3.
            if(depcode==0 && destcode==0)
                ret=(-2);
            if (depcode==0 && destcode==1)
                ret=(0);
            if (depcode==1 && destcode==0)
                ret= (1);
            if (depcode==0 && destcode==2)
                ret= (2);
            if (depcode==2 && destcode==0)
                ret= (3);
            if (depcode==0 && destcode==3)
                ret= 4;
            if (depcode==3 && destcode==0)
                ret= (5);
            if (depcode==1 && destcode==2)
                ret= (6);
            if (depcode==2 && destcode==1)
                ret= (7);
            if (depcode==1 && destcode==3)
                ret= (8);
            if (depcode==3 && destcode==1)
                ret= (9);
            if (depcode==2 && destcode==3)
                ret= (10);
            if (depcode==3 && destcode==2)
                ret= (11);
            return ret;
        } 
        catch (Exception) 
        {
            ret=-9;
            return ret;
        }
        }

        /// <summary>
        /// Applies the same region and route rules as isinout to the shared airfields. inoutbound 0
        /// selects depfield and destfield; any other value selects indepfield and indestfield. An
        /// empty outbound destination returns -1, the same value as an unmatched pair. An empty
        /// inbound destination returns -9, the same value as an exception.
        /// </summary>
        public static int CIcheck(Context cntxt, int inoutbound)
        {
            string depcheck;
            string destcheck;
            Int16 ret = -1;
            List<string> eiregions = new List<string> {"LB" , "LC" , "LD" , "LE" , "LF" , "LG" , "LH" , "LI" , "LJ" , "LK" , "LM" , "LO" ,
            "LP" , "LR" , "LX" , "LZ" , "EB" , "ED" , "ET" , "EE" , "EF" , "EH" , "EI" , "EK" , "EL" , "EP" , "ES" , "EV" , "EY" } ;
            Int16 depcode = -1;
            Int16 destcode = -1;
            try
            {

                // Only the destination of the chosen pair is checked for emptiness. A null
                // departure goes on to throw at its first ToUpper call and lands in the catch.
                if (inoutbound==0)
                {
                    if (destfield == null || destfield.Length < 1)
                        return -1;
                    depcheck = depfield;
                    destcheck = destfield;
                }
                else
                {
                    if (indestfield == null || indestfield.Length < 1)
                        return -9;
                    depcheck = indepfield;
                    destcheck = indestfield;
                }
                    
                string egcheck = "";
                if (depcheck.ToUpper().Contains("ANDREA") || depcheck.ToUpper().Contains("EGNS") || depcheck.ToUpper().Contains("JURB"))
                    egcheck = "EGMX";
                if (depcheck.ToUpper().Contains("EGJ") || depcheck.ToUpper().Contains ("ALDERNE")|| depcheck.ToUpper().Contains ("GUERNSE")||depcheck.ToUpper().Contains("JERSEY"))
                { depcode = 1; }
                if (destcheck.ToUpper().Contains("EGJ") || destcheck.ToUpper().Contains ("GUERNSE")
                                || destcheck.ToUpper().Contains ("ALDERNE") || destcheck.ToUpper().Contains("JERSEY"))
                { destcode = 1; }
                if (depcheck.ToUpper().Contains("EG") && depcode != 1 && egcheck != "EGMX")
                    depcode = 0;
                if (destcheck.ToUpper().Contains("EG") && destcode != 1 && egcheck != "EGMX")
                    destcode = 0;
                // Substring(0, 2) needs at least two characters. A one-character field throws
                // here, shows the message from the catch and returns -9.
                if (eiregions.Contains(depcheck.ToUpper().Substring(0, 2)) || depcheck.Contains(" EUR "))
                    depcode = 2;
                if (eiregions.Contains(destcheck.ToUpper().Substring(0, 2)) || destcheck.ToUpper().Contains(" EUR"))
                    destcode = 2;
                if (depcode == -1)
                    depcode = 3;
                if (destcode == -1)
                    destcode = 3;
                // The route table is the same as in isinout. Changing a number in one method
                // without the other makes the two disagree for the same pair of fields.
                if (depcode == 0 && destcode == 0)
                    ret = (-2);
                if (depcode == 0 && destcode == 1)
                    ret = (0);
                if (depcode == 1 && destcode == 0)
                    ret = (1);
                if (depcode == 0 && destcode == 2)
                    ret = (2);
                if (depcode == 2 && destcode == 0)
                    ret = (3);
                if (depcode == 0 && destcode == 3)
                    ret = 4;
                if (depcode == 3 && destcode == 0)
                    ret = (5);
                if (depcode == 1 && destcode == 2)
                    ret = (6);
                if (depcode == 2 && destcode == 1)
                    ret = (7);
                if (depcode == 1 && destcode == 3)
                    ret = (8);
                if (depcode == 3 && destcode == 1)
                    ret = (9);
                if (depcode == 2 && destcode == 3)
                    ret = (10);
                if (depcode == 3 && destcode == 2)
                    ret = (11);
                return ret;
            }
            catch (Exception ex)
            {
                // The user sees the exception text under the prompt, and the caller receives -9.
                MessageBox.Show(cntxt, "you do not appear to have selected departure or arrival points\n" + ex.Message);
                ret = -9;
                return ret;
            }
        }    
            
        /// <summary>
        /// Sums the inbound validation flags and maps the total to a message. Only the totals
        /// listed below have their own text; any other total, such as 24, returns "other error".
        /// Different flag combinations that add up to the same total always get the same message.
        /// </summary>
        public static string jnyvalidateschk()
        {

            string retstring;
            // Sum comes from System.Linq, so the array must be non-null or the call throws before
            // any case is tested.
            switch (jnyvalidates.Sum())
            {
                // A total of 38 is the only value treated as success.
                case 38:
                    retstring = "OK";
                    break;
                case 35:
                    retstring = "inbound date not valid";
                    break;
                case 31:
                    retstring = "inbound time not valid";
                    break;
                case 27:
                    retstring = "inbound origin not valid";
                    break;
                case 21:
                    retstring = "no arrival point specified";
                    break;
                case 28:
                    retstring = "inbound time and date invalid";
                    break;
                case 20:
                    retstring = "inbound date and departure field invalid";
                    break;
                case 10:
                    retstring = "one of the directions does not have dep/arr fields";
                    break;
                case 17:
                    retstring = "date , time and departure fiels invalid";
                    break;
                case 3:
                    retstring = "inbound time, departure and arrival fields invalid";
                    break;
                case 7:
                    retstring = "inbound date, departure and arrival fields invalid";
                    break;
                case 11:
                    retstring = "inbound date, time,  and arrival fields invalid";
                    break;
                // A zero total, where every flag contributes nothing, gives the no-details
                // message.
                case 0:
                    retstring = " no details for  journey";
                    break;
                default:
                    retstring = "other error";
                    break;

            }
            return (retstring);

        }
        /// <summary>
        /// Works the same way as jnyvalidateschk, but sums outjnyvalidates and words the messages
        /// for the outbound leg. The totals are identical, so a change to one table usually needs
        /// the same change in the other.
        /// </summary>
        public static string outjnyvalidateschk()
        {

        string retstring;
            switch (outjnyvalidates.Sum())
            {
                case 38:
                    retstring = "OK";
                    break;
                case 35:
                    retstring = "outbound date not valid";
                    break;
                case 31:
                    retstring = "outbound time not valid";
                    break;
                case 27:
                    retstring = "outbound origin not valid";
                    break;
                    case 21:
                    retstring = "no arrival point specified";
                    break;
                case 28:
                    retstring = "outbound time and date invalid";
                    break;
                case 20:
                    retstring = "outbound date and dep't field invalid";
                    break;
                case 10:
                    retstring = "neither dep't nor arr. fields valid";
                    break;
                case 17:
                    retstring = "date,time and dep't fields invalid";
                    break;
                case 3:
                    retstring = "outbound time, departure and arrival fields invalid";
                    break;
                case 7:
                    retstring = "outbound date, departure and arrival fields invalid";
                    break;
                case 11:
                    retstring = "outbound date, time,  and arrival fields invalid";
                    break;
                case 0:
                    retstring = " no details for outbound";
                    break;
                default:
                    retstring = "other error";
                    break;

            }
        return (retstring);

               
        }
        
        /// <summary>
        /// Writes the journey as indented XML into application isolated storage. cstate 0 writes
        /// LastGar.xml; any other value writes cstate.xml. FileMode.Create replaces an existing
        /// file of that name. The document holds one JNY root with the journey fields, one crew
        /// element per myCrew entry and an originator block. The writer is flushed and closed
        /// before the stream.
        /// </summary>
        public static void writemyxml(int cstate)
        {
            // store the file in isolated storage

            using (System.IO.IsolatedStorage.IsolatedStorageFile myIsolatedStorageFile = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForApplication())
            {
                System.IO.IsolatedStorage.IsolatedStorageFileStream myIsolatedStorageStream=null;
                if (cstate == 0)
                {
                    try
                    {
                        myIsolatedStorageStream =
                           new System.IO.IsolatedStorage.IsolatedStorageFileStream("LastGar.xml",
                           System.IO.FileMode.Create, myIsolatedStorageFile);
                    }
                    catch (Exception bex)
                    {
                        // A failure to open LastGar.xml is caught and its message discarded, so
                        // myIsolatedStorageStream stays null when the writer is created below.
                        string err = bex.Message;
                    }
                }
                else
                {
               
                        // The cstate.xml stream has no try block, so a failure to open it
                        // propagates out of the using block to the caller.
                        myIsolatedStorageStream =
                           new System.IO.IsolatedStorage.IsolatedStorageFileStream("cstate.xml",
                           System.IO.FileMode.Create, myIsolatedStorageFile);
                }

                System.Xml.XmlWriterSettings myToXmlSettings = new System.Xml.XmlWriterSettings();
                myToXmlSettings.Indent = true;

                XmlWriter myToXmlWriter = XmlWriter.Create(myIsolatedStorageStream, myToXmlSettings);
                string p;
                myToXmlWriter.WriteComment("sample GAR XML document");
                myToXmlWriter.WriteStartElement("JNY");

                // build UID from inbound arrival date and time
                if (vineGar.UID2 == 0)
                    UID2 = Convert.ToInt32("" + indestdate.Month.ToString().Trim() + indestdate.Day.ToString().Trim() + indesttime.Hour.ToString().Trim() + indesttime.Minute.ToString().Trim());
                // UID2 is built only while it is still 0, then reused by later calls and by the
                // crew ids. The parts are joined without zero padding: 5 March at 14:07 gives "3"
                // + "5" + "14" + "7", so UID2 becomes 35147.
                myToXmlWriter.WriteStartElement("UID");
                myToXmlWriter.WriteString(UID2.ToString() );
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("depdate");
                // Dates whose year is before the current year, including an unset DateTime with
                // year 1, are written as an empty element. Others use the sortable "yyyy-MM-dd
                // HH:mm:ss" form.
                if (depdate.Year >= DateTime.Now.Year)
                    p = depdate.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    p = "";
                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("deptime");
                if (deptime.Year >= DateTime.Now.Year )
                    p =deptime.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    p = "";
                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("depfield");
                // A null depfield is written as an empty element. The later airfield, county and
                // aircraft values are written with ToString() directly, with no null check.
                if (depfield == null )
                    p = "";
                else
                    p = depfield.ToString();
                if (p != null)
                    myToXmlWriter.WriteString(p);
                else
                    myToXmlWriter.WriteString("");
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("depcounty");
                myToXmlWriter.WriteString(depcounty.ToString());
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("destfield");
                myToXmlWriter.WriteString(destfield.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("desttime");

                // The bound is the negated current year, and every DateTime year is at least 1.
                // desttime is therefore always written in full, even when unset.
                if (desttime.Year > 0 - DateTime.Now.Year)
                    p = desttime.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    p = "";

                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement();

                // destdate, indepdate, indeptime and indesttime are kept, like depdate, only when
                // their year is not before the current year. indestdate below is always written.
                if (destdate.Year >= DateTime.Now.Year)
                    p = destdate.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    p = "";
                myToXmlWriter.WriteStartElement("destdate");
                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("destcounty");
                myToXmlWriter.WriteString(destcounty.ToString());
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("indepdate");
                if (indepdate.Year >= DateTime.Now.Year )
                    p = indepdate.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    p = "";
                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement(); ;

                myToXmlWriter.WriteStartElement("indeptime");
                if (indeptime.Year >= DateTime.Now.Year)
                    p =indeptime.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    p = "";
                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("indepfield");
                myToXmlWriter.WriteString(indepfield.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("indepcounty");
                myToXmlWriter.WriteString(indepcounty.ToString());
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("indestfield");
                myToXmlWriter.WriteString(indestfield.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("indesttime");
                if (indesttime.Year >= DateTime.Now.Year)
                    p =indesttime.ToString("yyyy-MM-dd HH:mm:ss");
                else
                    p = "";
                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("indestdate");
                // indestdate has no year test, so an unset value is written as its default date
                // rather than as an empty string.
                p = indestdate.ToString("yyyy-MM-dd HH:mm:ss");
                myToXmlWriter.WriteString(p);
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("indestcounty");
                myToXmlWriter.WriteString(indestcounty.ToString());
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("aircraftreg");
                myToXmlWriter.WriteString(aircraftreg.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("aircrafttype");
                myToXmlWriter.WriteString(aircrafttype.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("aircraftbase");
                myToXmlWriter.WriteString(aircraftbase.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("aircraftfreecirc");
                myToXmlWriter.WriteString(aircraftfreecirc.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("owneropname");
                myToXmlWriter.WriteString(owneropname.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("owneroptel");
                myToXmlWriter.WriteString(owneroptel.ToString());
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("inete");
                myToXmlWriter.WriteString(inete.ToString());
                myToXmlWriter.WriteEndElement();

                myToXmlWriter.WriteStartElement("outete");
                myToXmlWriter.WriteString(outete.ToString());
                myToXmlWriter.WriteEndElement();
                
                // One crew element is written per entry of getcrewlist(), indexing the parallel
                // myCrew arrays by the same n. Each array must have at least as many slots as the
                // list has entries.
                for (int n = 0; n < myCrew.getcrewlist().Count(); n++)
                {
                    myToXmlWriter.WriteStartElement("crew");

                    // A missing id is set to UID2 followed by the index and stored back in myCrew,
                    // so it survives the call. With UID2 at 35147, entry 2 gets "351472".
                    if (myCrew.UniqueIds[n] == null)
                        myCrew.UniqueIds[n] = (UID2.ToString() + n.ToString());
                    myToXmlWriter.WriteStartElement("Ui");
                    myToXmlWriter.WriteString(myCrew.UniqueIds[n].ToString());
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("JNYno");
                    // A null journey number leaves JNYno as an empty element, because the start
                    // and end tags are still written.
                    if (myCrew.JourneyNumbers[n] != null)
                        myToXmlWriter.WriteString(myCrew.JourneyNumbers[n].ToString());
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("fname");
                    myToXmlWriter.WriteString(myCrew.Fname[n] == null ? "" : myCrew.Fname[n]);
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("sname");
                    myToXmlWriter.WriteString(myCrew.Sname[n] == null ? "" : myCrew.Sname[n]);
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("pportno");
                    // A null passport number is replaced by an empty string in myCrew itself, not
                    // only in the output. The null test on the next write can then never match.
                    if (myCrew.Pportno[n] == null)
                        myCrew.Pportno[n] = "";
                    myToXmlWriter.WriteString((myCrew.Pportno[n] == null ? "" : myCrew.Pportno[n]));
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("gender");
                    myToXmlWriter.WriteString(myCrew.Gender[n] == null ? "" : myCrew.Gender[n]);
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("isid");
                    myToXmlWriter.WriteString(myCrew.Isid[n].ToString());
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("issuing");
                    myToXmlWriter.WriteString(myCrew.Issuing[n]== null ? "" : myCrew.Issuing[n]);
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("dob");
                    // Birth and passport-expiry dates are written as year-month-day without zero
                    // padding, for example "1980-3-7". This differs from the padded journey dates
                    // above.
                    p = myCrew.DatesOfBirth[n].Year.ToString() + "-" + myCrew.DatesOfBirth[n].Month.ToString() + "-" + myCrew.DatesOfBirth[n].Day.ToString();
                    myToXmlWriter.WriteString(p);
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("nationality");
                    myToXmlWriter.WriteString(myCrew.Nationality[n] == null ? "" : myCrew.Nationality [n]);
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("pportexpiry");
                    p = myCrew.Pportexpiry[n].Year.ToString() + "-" +
                                    myCrew.Pportexpiry[n].Month.ToString()
                                    + "-" + myCrew.Pportexpiry[n].Day.ToString();

                    myToXmlWriter.WriteString (p);
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("address1");
                    if (myCrew.Address1[n]==null)
                        myToXmlWriter.WriteString("");
                    else
                        myToXmlWriter.WriteString(myCrew.Address1[n].ToString());

                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("address2");
                    if (myCrew.Address2[n] == null)
                        myToXmlWriter.WriteString("");
                else
                    myToXmlWriter.WriteString(myCrew.Address2[n].ToString());
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("town");
                    if (myCrew.Town[n]==null)
                        myToXmlWriter.WriteString("");
                    else
                        myToXmlWriter.WriteString(myCrew.Town[n].ToString());
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("county");
                    if (myCrew.County[n] == null)
                        myToXmlWriter.WriteString("");
                            else
                        myToXmlWriter.WriteString(myCrew.County[n].ToString());

            
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("postcode");
                    if (myCrew.Postcode[n]==null)
                        myToXmlWriter.WriteString("");
                    else
                         myToXmlWriter.WriteString(myCrew.Postcode[n].ToString());
                 
                    myToXmlWriter.WriteEndElement();
                  
                    myToXmlWriter.WriteStartElement("country");
                    if (myCrew.Country[n]==null)
                        myToXmlWriter.WriteString("");
                    else
                        myToXmlWriter.WriteString(myCrew.Country[n].ToString());

                    myToXmlWriter.WriteEndElement();
                    // out, in and isid are written with ToString() on their values, with no null
                    // check.
                    myToXmlWriter.WriteStartElement("out");
                    myToXmlWriter.WriteString(myCrew.Out[n].ToString());
                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("in");
                    myToXmlWriter.WriteString (myCrew.CheckedIns[n].ToString());

                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("iscrew");
                    string iscr = myCrew.iscrew[n] ==null ? "" : myCrew.iscrew[n];
                    myToXmlWriter.WriteString (iscr);

                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteStartElement("fullpportno");
                    if (myCrew.Fullpportno[n]==null)
                        myToXmlWriter.WriteString("");
                    else
                        myToXmlWriter.WriteString(myCrew.Fullpportno[n].ToString());

                    myToXmlWriter.WriteEndElement();
                    myToXmlWriter.WriteEndElement();
                }
                // Every originator child is written as a single space, so none of these elements
                // is ever empty.
                myToXmlWriter.WriteStartElement("originator");
                myToXmlWriter.WriteStartElement("imei");
                myToXmlWriter.WriteString(" ");
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("ipaddress");
                myToXmlWriter.WriteString(" ");
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("aoparegname");
                myToXmlWriter.WriteString(" ");
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("aoparegaddress");
                myToXmlWriter.WriteString(" ");
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("aoparegemail");
                myToXmlWriter.WriteString(" ");
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("receiptemail");
                myToXmlWriter.WriteString(" ");
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteStartElement("receiptmobileno");
                myToXmlWriter.WriteString(" ");
                myToXmlWriter.WriteEndElement();

                // The first call closes originator and the second closes the JNY root. Both are
                // needed before Flush, or the document would be left unfinished.
                myToXmlWriter.WriteEndElement();
                myToXmlWriter.WriteEndElement();
                // The writer is flushed and closed before the stream itself is closed and
                // disposed. Closing the stream first could drop buffered XML.
                myToXmlWriter.Flush();
                myToXmlWriter.Close();
                myIsolatedStorageStream.Close();
                myIsolatedStorageStream.Dispose();
            }

        }


      
    }
}
