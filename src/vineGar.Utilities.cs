/*
 * Static helpers on the shared vineGar class: crew-list checks, a plain-text report built from a
 * template asset, airport lookups and code checks against airport XML, and an ellipsoidal distance
 * calculation. The crew methods read the myCrew lists as parallel lists indexed by row, so Fname,
 * Sname, Country and the other lists must have an entry for every row index used. getcrewnumber
 * stores the row count in the shared Crewnumber field, and writeGarPlainTxt calls it first and
 * then uses that count as its loop bound. writeGarPlainTxt also reads the class's aircraft, owner
 * and journey fields, and isiata queries the shared AirportsDocument.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Lanvevio
{
    public static partial class vineGar
    {

        #region methods
        /// <summary>
        /// Returns false as soon as one filled-in crew row has an empty or null Country, and true
        /// otherwise, including when the list is empty.
        /// </summary>
        public static bool checkforcountry()
        {
            bool check = true;
            // The bound comes from Fname, so Sname and Country must be at least as long as Fname
            // or the indexers throw.
            for (int i = 0; i < myCrew.Fname.Count(); i++)
            {
                // A null first name or surname is taken as the end of the list, and later rows are
                // not checked.
                if ((myCrew.Fname[i] == null) || (myCrew.Sname[i] == null))
                    break;

                // Only rows with a trimmed first name of 2 or more characters and a surname of 3
                // or more are checked. Shorter rows are skipped rather than failed: first name
                // "Al" with surname "Li" passes even with no country, while "Ann" with "Lee" and a
                // blank country returns false.
                if ((myCrew.Fname[i].ToString().Trim().Length > 1) && (myCrew.Sname[i].ToString().Trim().Length > 2))
                    if ((myCrew.Country[i] == null) || (myCrew.Country[i].ToString().Trim().Length == 0))
                    {
                        check = false;
                        break;
                    }
            }
            return check;
        }
        /// <summary>
        /// Seconds elapsed since local midnight today, in the range 0 to 86400.
        /// </summary>
        public static int getsecondssincemidnight()
        {
            int YY = DateTime.Now.Year;
            int MM = DateTime.Now.Month;
            int DD = DateTime.Now.Day;
            // Subtracting a DateTime built from today's year, month and day at 00:00:00 leaves
            // only the time of day.
            TimeSpan ts = DateTime.Now.Subtract(new DateTime(YY, MM, DD, 0, 0, 0));
            // Convert.ToInt32 rounds to the nearest whole number and does not truncate, so
            // 01:02:03.6 gives 3723.6 and returns 3724.
            return Convert.ToInt32(ts.TotalSeconds);
        }
        /// <summary>
        /// Loads the template text asset and replaces its # placeholders with aircraft, owner,
        /// journey and crew values. It returns the finished text, or the exception message if
        /// anything throws.
        /// </summary>
        public static string  writeGarPlainTxt(Context cntxt)
        {
            string lpr = "";
            try
            {
                // The template comes from the app's packaged assets through the given Context, so
                // it cannot be called without a valid Context.
                var reader = new System.IO.StreamReader(cntxt.Assets.Open("reviewtemp.txt"));
                var result = reader.ReadToEnd();
                 
                result=result.Replace ("#areg",aircraftreg);
                result=result.Replace("#atype",aircrafttype);
                result=result.Replace("#abase",aircraftbase);
                result=result.Replace("#aowner",owneropname);
                result=result.Replace("#aoptel",owneroptel);
                // #free is always replaced with the literal text "6".
                result=result.Replace("#free",6.ToString());

                // The outbound fields are filled only when the per-field validation flags add up
                // to 38. Otherwise the #dep… placeholders stay in the output
                // unchanged.
                if(outjnyvalidates.Sum()==38)
                {
                    result=result.Replace("#depdate",depdate.ToLongDateString()  );
                    result=result.Replace("#deptime",deptime.ToShortTimeString() );
                    result=result.Replace("#outete",outete.ToString() );
                    result=result.Replace("#depfield",depfield ); 
                    result=result.Replace("#destfield",destfield ); 
                }

                // The inbound #in… placeholders follow the same rule, but with the jnyvalidates
                // flags. Each leg is checked on its own, so one leg can be filled while the other
                // keeps its placeholders. "#indepdate" and the other inbound names do not contain
                // the outbound names as substrings, so the earlier replacements leave them intact.
                if(jnyvalidates.Sum()==38)
                {
                    result=result.Replace("#indepdate",indepdate.ToLongDateString()  );
                    result=result.Replace("#indeptime",indeptime.ToShortTimeString() );
                    result=result.Replace("#inete",inete.ToString() );
                    result=result.Replace("#indepfield",indepfield );
                    result=result.Replace("#indestfield",indestfield );
                }  

                // Refreshes the shared Crewnumber field, which serves as the loop bound below.
                // Without this call the loop would use a stale count.
                getcrewnumber();
                string ppp="#p";
                for (int i=0;i<Crewnumber ; i++) 
                { 
                    // At most six crew rows are written, to #p1 through #p6. Any further rows are
                    // left out of the text.
                    if (i >5)
                        break;
                    // Placeholder names are 1-based: row index 0 fills "#p1" and index 5 fills
                    // "#p6".
                    ppp="#p"+(i+1).ToString().Trim();
                    lpr="";
                    // First name and surname are joined with no separator. Each later field goes
                    // on its own line, and the birth and passport expiry dates are formatted as
                    // dd/MM/yyyy.
                    lpr=myCrew.Fname[i].Trim()+myCrew.Sname[i].Trim();
                    lpr=lpr+ "\n" + myCrew.DatesOfBirth[i].ToString("dd/MM/yyyy");
                    lpr=lpr+ "\n" + myCrew.Gender[i];
                    lpr=lpr+ "\n" + myCrew.Pportno[i]; 
                    lpr=lpr+ "\n" + myCrew.Pportexpiry[i].ToString("dd/MM/yyyy") ;
                    lpr=lpr+ "\n" + myCrew.Fullpportno[i] ; 
                    lpr=lpr+ "\n" + myCrew.Nationality[i] ; 

                    // Null address parts are replaced with "" in myCrew itself, so this method
                    // changes the shared crew data. Without this, the Trim calls below would throw
                    // on a null.
                    if(myCrew.Address1[i]==null)
                        myCrew.Address1[i]="";
                    if(myCrew.Address2[i]==null)
                        myCrew.Address2[i]="";
                    if(myCrew.Town[i]==null)
                        myCrew.Town[i]="";
                    if(myCrew.County[i]==null)
                        myCrew.County[i]="";
                    if(myCrew.Postcode[i]==null)
                        myCrew.Postcode[i]="";
                    if(myCrew.Country[i]==null)
                        myCrew.Country[i]="";

                    // Address1 and Address2 are joined with no separator, and so are Town, County
                    // and Postcode on the next line.
                    lpr=lpr+ "\n" +  myCrew.Address1[i].Trim()+ myCrew.Address2[i].Trim();
                    lpr=lpr+ "\n" + myCrew.Town[i].Trim()+ myCrew.County[i].Trim()+myCrew.Postcode[i].Trim();
                    lpr=lpr+ "\n" + myCrew.Country[i] ; 
                    result=result.Replace (ppp,lpr);
                }
                return result;
            } catch (Exception e)
            {
                // Any failure, such as a missing asset or a null crew name, shows a long toast and
                // returns the message text. The caller then gets that text where it expected the
                // filled template.
                lpr = e.Message.ToString();
                Android.Widget.Toast.MakeText (cntxt, "error writing xml  \n" + lpr.ToString (), Android.Widget.ToastLength.Long).Show (); 
                return lpr ;
            }
        }
        /// <summary>
        /// Returns "ICAO airfield" strings for every Airports element whose country element equals
        /// ccode exactly. The match is case-sensitive, and an unknown code gives an empty array.
        /// </summary>
        public static Array readairf(XDocument xt2, string ccode)
        {
            // Every row in the result has the same country, so the orderby leaves the rows in
            // document order. A matching element with no icao or airfield child throws
            // NullReferenceException, because Element returns null and .Value is then read on it.
            return ((from data in xt2.Descendants("Airports")
                     where data.Element("country").Value == ccode
                     orderby data.Element("country").Value ascending
                     select data.Element("icao").Value + " " + data.Element("airfield").Value).ToList<string>()).ToArray();
        }
        /// <summary>
        /// Counts rows up to the first null or empty surname and stores the count in Crewnumber.
        /// The check covers indexes 0 to 19, so a full list yields 20. Sname must have
        /// at least that many entries or the indexer throws.
        /// </summary>
        public static int getcrewnumber()
        {
            int ix = 0;
            for (ix = 0; ix <= 19; ix++)
            {
                if ((myCrew.Sname[ix] == null) || (myCrew.Sname[ix] == "") || (myCrew.Sname[ix].Length == 0))
                    break;
            }
            Crewnumber = ix;
            return ix;
        }
        /// <summary>
        /// Reads a fixed-layout string of at least 19 characters. It takes chars 5 to 11 as the
        /// latitude, 7 characters from offset 13 as the longitude and chars 0 to 3 as
        /// fl. The result is "lat,lon#fl". Null or shorter input returns "".
        /// </summary>
        public static string ConvertLatLong2PFMS(string ll)
        {
            if (ll == null)
                return "";

            if (ll.Length < 19)
                return "";

            string LAT = ll.Substring(5 , 7);
            string lon = ll.Substring(13 , 7);
            // The first four characters go last in the output, after the "#" separator.
            string fl = ll.Substring(0 , 4);
            return LAT + "," +lon + "#" + fl;
        }
        /// <summary>
        /// True only when ll is exactly three characters and at least one Airports entry has an
        /// iata value equal to it, ignoring case.
        /// </summary>
        public static bool isiata(string ll)
        {
            bool result = false;
            int fcnt = 0;
            // A null ll throws here, because this line sits outside the try block.
            string ll2 = ll.ToUpper();
            if (ll2.Length == 3)
            {
                try
                {
                    // Both sides are upper-cased, so "lhr" and "LHR" match the same entry.
                    fcnt = ((from data in (AirportsDocument.Descendants("Airports"))
                                where data.Element("iata").Value.ToUpper() == ll2
                                select data.Element("iata").Value + " " + data.Element("airfield").Value).ToArray()).Count();
                } catch ( Exception ex )              { ll2 = ex.Message; };

                // If the query throws, for example on an entry with no iata element or a null
                // AirportsDocument, fcnt stays 0 and the method returns false.
                if (fcnt >0)
                    result = true;
            }
            return result;
        }
        /// <summary>
        /// Checks the shape of an airport code and its two-letter prefix, without looking in any
        /// airport data. Strings of three characters or fewer always return false, and a null ll
        /// throws on the Length check.
        /// </summary>
        public static bool isicao(string ll)
        {
            bool result = false;
            if (ll.Length > 3)
            {
                // cs2, cs3 and cs4 are the second, third and fourth characters, and cs12 is the
                // first two.
                string cs3 = ll.Substring(2 , 1);
                string cs4 = ll.Substring(3, 1);
                string cs2 = ll.Substring(1 , 1);
                string cs12 = ll.Substring(0 , 2 );
                string chr = "";
                double num;
                // A one-character string parses as a double only when it is a digit, so each flag
                // says whether that position holds a digit.
                bool isDouble3 = double.TryParse(cs3, out num);
                bool isDouble4 = double.TryParse(cs4, out num);
                bool isDouble2 = double.TryParse(cs2, out num);

                // A digit in second place rejects the code at once, for example "E1LL".
                if (isDouble2)
                    return false;

                // Third and fourth characters both digits is rejected, so "EG12" returns false,
                // while "EG1L" goes on to the prefix check.
                if (isDouble3 && isDouble4)
                {
                    return false;
                }
                else
                {

                    // chr becomes a space when the string has exactly four characters, or when the
                    // third or fourth character is a space. Otherwise chr is the fifth character.
                    if (ll.Length > 4 && cs3 != " " && cs4 != " ")
                        chr = ll.Substring(4 , 1);
                    else
                        chr = " ";

                    // Only when chr is a space is the prefix checked. So "EGLL" and "EGLL " can
                    // return true, but "EGLLX" returns false and never reaches the switch.
                    if (chr == " ")
                    {
                            // cs12 must equal one of the fixed two-letter prefixes below exactly,
                            // with case mattering, so "egll" returns false.
                            switch(cs12){  
                          
                            case "OA": result = true;break;
                            case "PA": result = true;break;
                            case "LA": result = true;break;
                            case "DA": result = true;break;
                            case "NS": result = true;break;
                            case "FN": result = true;break;
                            case "TQ": result = true;break;
                            case "TA": result = true;break;
                            case "SA": result = true;break;
                            case "UG": result = true;break;
                            case "TN": result = true;break;
                            case "FH": result = true;break;
                            case "YB": result = true;break;
                            case "YM": result = true;break;
                            case "LO": result = true;break;
                            case "UB": result = true;break;
                            case "MY": result = true;break;
                            case "OB": result = true;break;
                            case "VG": result = true;break;
                            case "TB": result = true;break;
                            case "UM": result = true;break;
                            case "EB": result = true;break;
                            case "MZ": result = true;break;
                            case "DB": result = true;break;
                            case "TX": result = true;break;
                            case "SL": result = true;break;
                            case "LQ": result = true;break;
                            case "FB": result = true;break;
                            case "SB": result = true;break;
                            case "WB": result = true;break;
                            case "LB": result = true;break;
                            case "DF": result = true;break;
                            case "HB": result = true;break;
                            case "VD": result = true;break;
                            case "FK": result = true;break;
                            case "CY": result = true;break;
                            case "GC": result = true;break;
                            case "GV": result = true;break;
                            case "MW": result = true;break;
                            case "FT": result = true;break;
                            case "SC": result = true;break;
                            case "ZH": result = true;break;
                            case "ZP": result = true;break;
                            case "ZS": result = true;break;
                            case "ZU": result = true;break;
                            case "ZB": result = true;break;
                            case "ZY": result = true;break;
                            case "ZG": result = true;break;
                            case "ZL": result = true;break;
                            case "ZW": result = true;break;
                            case "SK": result = true;break;
                            case "FC": result = true;break;
                            case "NC": result = true;break;
                            case "MR": result = true;break;
                            case "LD": result = true;break;
                            case "MU": result = true;break;
                            case "LC": result = true;break;
                            case "LK": result = true;break;
                            case "EK": result = true;break;
                            case "FJ": result = true;break;
                            case "HD": result = true;break;
                            case "TD": result = true;break;
                            case "MD": result = true;break;
                            case "HE": result = true;break;
                            case "MS": result = true;break;
                            case "SE": result = true;break;
                            case "FG": result = true;break;
                            case "HH": result = true;break;
                            case "EE": result = true;break;
                            case "HA": result = true;break;
                            case "NF": result = true;break;
                            case "EF": result = true;break;
                            case "LF": result = true;break;
                            case "TF": result = true;break;
                            case "SO": result = true;break;
                            case "FO": result = true;break;
                            case "GB": result = true;break;
                            case "ED": result = true;break;
                            case "ET": result = true;break;
                            case "DG": result = true;break;
                            case "LX": result = true;break;
                            case "LG": result = true;break;
                            case "BG": result = true;break;
                            case "TG": result = true;break;
                            case "PG": result = true;break;
                            case "MG": result = true;break;
                            case "GU": result = true;break;
                            case "GG": result = true;break;
                            case "SY": result = true;break;
                            case "MT": result = true;break;
                            case "PH": result = true;break;
                            case "MH": result = true;break;
                            case "VH": result = true;break;
                            case "LH": result = true;break;
                            case "BI": result = true;break;
                            case "VE": result = true;break;
                            case "VI": result = true;break;
                            case "VO": result = true;break;
                            case "VA": result = true;break;
                            case "WI": result = true;break;
                            case "WA": result = true;break;
                            case "WR": result = true;break;
                            case "OI": result = true;break;
                            case "OR": result = true;break;
                            case "EI": result = true;break;
                            case "LL": result = true;break;
                            case "LI": result = true;break;
                            case "DI": result = true;break;
                            case "MK": result = true;break;
                            case "RJ": result = true;break;
                            case "PJ": result = true;break;
                            case "OJ": result = true;break;
                            case "UA": result = true;break;
                            case "HK": result = true;break;
                            case "NG": result = true;break;
                            case "RK": result = true;break;
                            case "OK": result = true;break;
                            case "VL": result = true;break;
                            case "EV": result = true;break;
                            case "OL": result = true;break;
                            case "FX": result = true;break;
                            case "GL": result = true;break;
                            case "HL": result = true;break;
                            case "PL": result = true;break;
                            case "EY": result = true;break;
                            case "EL": result = true;break;
                            case "VM": result = true;break;
                            case "LW": result = true;break;
                            case "FM": result = true;break;
                            case "FW": result = true;break;
                            case "WM": result = true;break;
                            case "VR": result = true;break;
                            case "GA": result = true;break;
                            case "LM": result = true;break;
                            case "PK": result = true;break;
                            case "GQ": result = true;break;
                            case "FI": result = true;break;
                            case "GE": result = true;break;
                            case "MM": result = true;break;
                            case "PT": result = true;break;
                            case "PM": result = true;break;
                            case "LU": result = true;break;
                            case "ZM": result = true;break;
                            case "TT": result = true;break;
                            case "GM": result = true;break;
                            case "FQ": result = true;break;
                            case "VY": result = true;break;
                            case "FY": result = true;break;
                            case "AN": result = true;break;
                            case "VN": result = true;break;
                            case "EH": result = true;break;
                            case "NZ": result = true;break;
                            case "MN": result = true;break;
                            case "DR": result = true;break;
                            case "DN": result = true;break;
                            case "NI": result = true;break;
                            case "ZK": result = true;break;
                            case "EN": result = true;break;
                            case "NW": result = true;break;
                            case "RO": result = true;break;
                            case "OO": result = true;break;
                            case "OP": result = true;break;
                            case "MP": result = true;break;
                            case "AY": result = true;break;
                            case "SG": result = true;break;
                            case "SP": result = true;break;
                            case "RP": result = true;break;
                            case "EP": result = true;break;
                            case "LP": result = true;break;
                            case "TJ": result = true;break;
                            case "OT": result = true;break;
                            case "FE": result = true;break;
                            case "LR": result = true;break;
                            case "UE": result = true;break;
                            case "UH": result = true;break;
                            case "UI": result = true;break;
                            case "UL": result = true;break;
                            case "UR": result = true;break;
                            case "US": result = true;break;
                            case "UU": result = true;break;
                            case "UN": result = true;break;
                            case "UW": result = true;break;
                            case "HR": result = true;break;
                            case "FP": result = true;break;
                            case "OE": result = true;break;
                            case "GO": result = true;break;
                            case "FS": result = true;break;
                            case "GF": result = true;break;
                            case "WS": result = true;break;
                            case "LZ": result = true;break;
                            case "LJ": result = true;break;
                            case "AG": result = true;break;
                            case "FA": result = true;break;
                            case "LE": result = true;break;
                            case "VC": result = true;break;
                            case "TK": result = true;break;
                            case "TL": result = true;break;
                            case "HS": result = true;break;
                            case "SM": result = true;break;
                            case "FD": result = true;break;
                            case "ES": result = true;break;
                            case "LS": result = true;break;
                            case "OS": result = true;break;
                            case "NT": result = true;break;
                            case "RC": result = true;break;
                            case "HT": result = true;break;
                            case "VT": result = true;break;
                            case "DX": result = true;break;
                            case "TU": result = true;break;
                            case "DT": result = true;break;
                            case "LT": result = true;break;
                            case "MB": result = true;break;
                            case "TV": result = true;break;
                            case "TI": result = true;break;
                            case "HU": result = true;break;
                            case "UK": result = true;break;
                            case "OM": result = true;break;
                            case "EG": result = true;break;
                            case "KK": result = true;break;
                            case "SU": result = true;break;
                            case "UT": result = true;break;
                            case "NV": result = true;break;
                            case "SV": result = true;break;
                            case "VV": result = true;break;
                            case "PW": result = true;break;
                            case "NL": result = true;break;
                            case "OY": result = true;break;
                            case "LY": result = true;break;
                            case "FZ": result = true;break;
                            case "FL": result = true;break;
                            case "FV": result = true;break; 
                            // Any prefix not in the list returns false.
                            default: result = false;break;
                        };
                    }
                }
            }
            
            return result;
        }
        /// <summary>
        /// Inverse ellipsoidal distance by Vincenty's iterative method. It takes latitudes and
        /// longitudes in degrees and returns the distance in kilometres, rounded to one decimal
        /// place. It returns -1 when the two points coincide or the iteration fails to converge, so
        /// callers must treat a negative result as no distance.
        /// </summary>
        public static double distVincenty2(double lat1, double lon1, double lat2, double lon2)
        {
            List<double>Vd = new List<double>();
            // aa, bb and invf are the ellipsoid's semi-major axis and semi-minor axis in metres
            // and its inverse flattening, so ff is the flattening.
            double aa=6378137;
            double bb=6356752.314245;
            double invf=298.257223563;
            double ff = 1/(invf);
            // L is the longitude difference in radians, and U1 and U2 are the reduced latitudes on
            // the ellipsoid.
            double L = ConvertToRadians(lon2) - ConvertToRadians(lon1);
            double U1 = Math.Atan((1-ff) * Math.Tan(ConvertToRadians(lat1)));
            double U2 = Math.Atan((1-ff) * Math.Tan(ConvertToRadians(lat2)));
            double sinU1 = Math.Sin(U1);
            double cosU1 = Math.Cos(U1);
            double sinU2 = Math.Sin(U2);
            double cosU2 = Math.Cos(U2);
            double lambda = L;
            double lambdaP ;
            // The loop runs at most 100 times and stops early once lambda changes by no more than
            // 1e-12 between passes.
            double iterLimit=100;
            double coslambda = 0;
            double sinsigma = 0;
            double cossigma = 0;
            double sigma = 0;
            double sinalpha = 0;
            double cos2alpha = 0;
            double C = 0;
            double sinLambda = 0;
            double cosLambda = 0;
            do
            {
                sinLambda = Math.Sin(lambda);
                cosLambda = Math.Cos(lambda);
                sinsigma = Math.Sqrt((cosU2 * sinLambda) * (cosU2 * sinLambda) +
                    (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));
                // sinsigma is zero when the two points are the same, and the division below would
                // then fail, so -1 is returned first.
                if (sinsigma == 0)
                    return -1;  // co-incident points
                cossigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinsigma, cossigma);
                sinalpha = cosU1 * cosU2 * sinLambda / sinsigma;
                cos2alpha = 1 - sinalpha * sinalpha;
                // On the equator sinU1, sinU2 and cos2alpha are all zero, so this is 0/0 and gives
                // NaN. The next line resets it to 0 so the later terms stay finite.
                coslambda = cossigma - 2 * sinU1 * sinU2 / cos2alpha;
                if (Double.IsNaN(coslambda))
                    coslambda = 0; // equatorial line: cosSqAlpha=0 
                C = (ff / 16) * cos2alpha * (4 + ff * (4 - 3 * cos2alpha));
                lambdaP = lambda;
                lambda = L + (1 - C)* ff * sinalpha * (sigma + C * sinsigma * (coslambda + C * cossigma * (-1 + 2 * coslambda * coslambda)));

                // Convergence breaks out before the decrement in the while condition. So iterLimit
                // reaches 0 only when all 100 passes run without converging.
                if (!(Math.Abs(lambda - lambdaP) > 1e-12))
                {
                    break;
                }
            } while (--iterLimit > 0);

            if (iterLimit == 0)
                return -1;  // formula failed to converge

            // uSq, A and B are the series terms that correct the angular distance sigma for the
            // ellipsoid's shape. deltasigma is the correction subtracted from sigma.
            double uSq = cos2alpha * (aa * aa - bb * bb) / (bb * bb);
            double A = 1 + uSq / 16384 * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq)));
            double B = uSq / 1024 * (256 + uSq * (-128 + uSq * (74 - 47 * uSq)));
            double deltasigma = B * sinsigma * (coslambda + B / 4 * (cossigma * (-1 + 2 * coslambda * coslambda) -
                B / 6 * coslambda * (-3 + 4 * sinsigma * sinsigma) * (-3 + 4 * coslambda * coslambda)));
            // s is in metres at this point, because bb is in metres.
            double s = bb * A * (sigma - deltasigma);

            // Converts metres to kilometres, rounded to one decimal: 12345.67 m becomes 12.3.
            s = Math.Round(s / 1000, 1);
            // azi1 and azi2 are in radians, because no degree conversion is applied. They are
            // added to the local list Vd, but only s is returned.
            double azi1 = Math.Atan2(cosU2 * sinLambda, cosU1 * sinU2 - sinU1 * cosU2 * cosLambda);
            double azi2 = Math.Atan2(cosU1 * sinLambda, -sinU1 * cosU2 + cosU1 * sinU2 * cosLambda);

            Vd.Add(s);
            Vd.Add(azi1);
            Vd.Add(azi2);
            return s;
        }
        /// <summary>
        /// Degrees to radians: 180 gives π, and 90 gives π/2.
        /// </summary>
        public static double ConvertToRadians(double angle)
        {
            return (Math.PI / 180) * angle;
        }
        /// <summary>
        /// Radians to degrees, the inverse of ConvertToRadians: π gives 180.
        /// </summary>
        private static double ConvertToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }
        #endregion
       
    }
}
