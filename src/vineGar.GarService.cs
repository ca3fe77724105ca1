/*
 * Reads a stored record into vineGar's static fields and myCrew, and exchanges records with a
 * remote service. convertmylist2vgar reads only the first row of the list. A direction column
 * decides whether the leg columns fill the inbound fields or the outbound fields. It then unpacks
 * up to twenty '#'-joined person entries into myCrew's arrays, where each slot index is shared
 * across the arrays. doGARsend uploads an XML string and returns selected reply fields, while
 * doGARcancel and doGARcancela request a cancellation by reference through two different HTTP
 * clients. All three network methods take their base address from vineGar.EnvironmentCode, pass
 * the credentials as request headers, block until the reply arrives and report failure through
 * "Bad#" items in the returned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Lanvevio
{
    public static partial class vineGar
    {
        /// <summary>
        /// Copies row 0 of myl into the static aircraft, leg and crew fields and ignores any later
        /// rows. The row needs at least 40 entries, because column 39 is always read and ElementAt
        /// on a shorter list throws ArgumentOutOfRangeException. Only one direction's leg fields
        /// are written. An inbound row sets indepfield through inete and leaves depfield through
        /// outete holding whatever they held before, and an outbound row does the reverse.
        /// </summary>
        public static void convertmylist2vgar(Context ctxt, List<List<string>> myl)
        {
            // An empty list returns at once and changes no field and no myCrew slot.
            if (myl.Count > 0)
            {
                // A null column becomes "", so these string fields never take null from the row.
                aircraftreg = myl[0].ElementAt(1) == null ? "" : myl[0].ElementAt(1);
                aircrafttype = myl[0].ElementAt(2) == null ? "" : myl[0].ElementAt(2);
                aircraftbase = myl[0].ElementAt(3) == null ? "" : myl[0].ElementAt(3);
                owneropname = myl[0].ElementAt(4) == null ? "" : myl[0].ElementAt(4);
                owneroptel = myl[0].ElementAt(5) == null ? "" : myl[0].ElementAt(5);
                // Convert.ToBoolean returns false for null and accepts "true" or "false" in any
                // case. Any other text throws FormatException, which nothing in this method
                // catches, so the fields after this line would not be set.
                aircraftfreecirc = Convert.ToBoolean(myl[0].ElementAt(6));
                string pic = myl[0].ElementAt(7);
                string garid = myl[0].ElementAt(8);
                string garreceipt = myl[0].ElementAt(9);
                myl[0].ElementAt(10);
                myl[0].ElementAt(11);
                bool isInbound = false;
                // The garINOUT entry, 39, sets the direction. When it is empty, the direction
                // is estimated: an odd result from isinout means inbound and an even one means
                // outbound. "in" and "out" are matched exactly, so any other text counts as
                // outbound.
                if (myl[0].ElementAt(39).Length == 0)
                {
                    //needs an estimaton
                    isInbound = ((isinout(myl[0].ElementAt(12), myl[0].ElementAt(13)) % 2) == 0 ? false : true);
                }
                else
                {
                    if (myl[0].ElementAt(39) == "in")
                    {
                        isInbound = true;
                    }

                    if (myl[0].ElementAt(39) == "out")
                    {
                        isInbound = false;
                    }

                }


                // Columns 12 to 18 mean the same things in both branches. Only the fields they are
                // written to differ.
                if (isInbound)
                {

                    //leg is inbound
                    indepfield = myl[0].ElementAt(12) == null ? "" : myl[0].ElementAt(12);
                    indestfield = myl[0].ElementAt(13) == null ? "" : myl[0].ElementAt(13);
                    // TryParse uses the current culture. When it fails it writes default(DateTime)
                    // into indepdate, and if the Convert fallback also throws, the empty catch
                    // keeps that value. Unreadable text therefore leaves indepdate at
                    // DateTime.MinValue, not at its previous value.
                    if (!DateTime.TryParse(myl[0].ElementAt(14).ToString(), out indepdate))
                    {
                        try
                        {

                            indepdate = Convert.ToDateTime(Convert.ToDateTime(myl[0].ElementAt(14)).ToString("u"));


                        }
                        catch
                        {
                        }
                    }

                    // A time-only string such as "14:30" parses to that time on the current date,
                    // so only the time part of indeptime comes from the row.
                    if (!DateTime.TryParse(myl[0].ElementAt(15).ToString(), out indeptime))
                    {
                        try
                        {

                            indeptime = Convert.ToDateTime(Convert.ToDateTime(myl[0].ElementAt(15)).ToString("u"));

                        }
                        catch
                        {
                        }
                    }

                    string tmps = "";

                    // An empty gardestdate, 16, falls back to gardepdate, 14, so the destination date
                    // uses the departure date when none was stored.
                    tmps = myl[0].ElementAt(16).ToString() == null ? "" : myl[0].ElementAt(16).ToString();
                    if (tmps == "")
                    {
                        tmps = myl[0].ElementAt(14).ToString() == null ? "" : myl[0].ElementAt(14).ToString();
                    }
                    // When both gardestdate and gardepdate are empty, tmps is "", TryParse fails,
                    // Convert.ToDateTime("") throws into the empty catch, and indestdate ends as
                    // DateTime.MinValue.
                    if (!DateTime.TryParse(tmps, out indestdate))
                    {
                        try
                        {

                            indestdate = Convert.ToDateTime(Convert.ToDateTime(tmps).ToString("u"));

                        }
                        catch
                        {
                        }
                    }

                    // An empty gardesttime, 17, falls back to gardeptime, 15, on inbound legs only.
                    // The outbound branch parses gardesttime with no fallback.
                    tmps = myl[0].ElementAt(17) == null ? "" : myl[0].ElementAt(17);
                    if (tmps == "")
                    {
                        tmps = myl[0].ElementAt(15) == null ? "" : myl[0].ElementAt(15);
                    }
                    // The fallback means an inbound leg stored with no destination time gets the
                    // departure time. For example, empty gardesttime with gardeptime "09:00" gives
                    // indesttime at 09:00.
                    if (!DateTime.TryParse(tmps, out indesttime))
                    {
                        try
                        {

                            indesttime = Convert.ToDateTime(Convert.ToDateTime(tmps).ToString("u"));


                        }
                        catch
                        {
                        }
                    }


                    // garete is read as text. A null entry throws at Contains before either
                    // conversion runs.
                    string ete = myl[0].ElementAt(18);
                    // Text with a colon, such as "1:30", is handed to gethoursdecimal. Anything
                    // else must be a plain number in the current culture, for example "1.5" where
                    // '.' is the decimal separator.
                    if (ete.Contains(":"))
                    {
                        inete = gethoursdecimal(ete);
                    }
                    else
                    {
                        inete = Convert.ToDouble(myl[0].ElementAt(18));
                    }


                }
                else
                {
                    //leg is outbound
                    depfield = myl[0].ElementAt(12) == null ? "" : myl[0].ElementAt(12);
                    destfield = myl[0].ElementAt(13) == null ? "" : myl[0].ElementAt(13);
                    // The outbound dates and times follow the same parse rule as the inbound ones:
                    // on failure the field ends as DateTime.MinValue.
                    if (!DateTime.TryParse(myl[0].ElementAt(14).ToString(), out depdate))
                    {
                        try
                        {

                            depdate = Convert.ToDateTime(Convert.ToDateTime(myl[0].ElementAt(14)).ToString("u"));


                        }
                        catch
                        {
                        }
                    }

                    if (!DateTime.TryParse(myl[0].ElementAt(15).ToString(), out deptime))
                    {
                        try
                        {

                            deptime = Convert.ToDateTime(Convert.ToDateTime(myl[0].ElementAt(15)).ToString("u"));

                        }
                        catch
                        {
                        }
                    }

                    string tmps = "";

                    tmps = myl[0].ElementAt(16).ToString() == null ? "" : myl[0].ElementAt(16).ToString();
                    // Only the date has a fallback here. As on the inbound leg, an empty
                    // gardestdate takes gardepdate.
                    if (tmps == "")
                    {
                        tmps = myl[0].ElementAt(14).ToString() == null ? "" : myl[0].ElementAt(14).ToString();
                    }
                    if (!DateTime.TryParse(tmps, out destdate))
                    {
                        try
                        {

                            destdate = Convert.ToDateTime(Convert.ToDateTime(tmps).ToString("u"));

                        }
                        catch
                        {
                        }
                    }
                    // With no fallback, an empty gardesttime fails TryParse,
                    // Convert.ToDateTime("") throws into the empty catch, and desttime ends as
                    // DateTime.MinValue.
                    if (!DateTime.TryParse(myl[0].ElementAt(17).ToString(), out desttime))
                    {
                        try
                        {

                            desttime = Convert.ToDateTime(Convert.ToDateTime(myl[0].ElementAt(17)).ToString("u"));


                        }
                        catch
                        {
                        }
                    }

                    // This must take the same garete formats as the inbound branch. Here the
                    // result goes to outete.
                    string ete = myl[0].ElementAt(18);

                    if (ete.Contains(":"))
                    {
                        outete = gethoursdecimal(ete);
                    }
                    else
                    {
                        outete = Convert.ToDouble(myl[0].ElementAt(18));
                    }
                }


                string str1, str2;
                int pos;

                str1 = "";
                str2 = "";

                // str1 holds the rest of the current entry, str2 holds the field just cut off, and
                // pos holds the index of the next '#'.
                pos = 0;
                // Crew and passenger entries sit in columns 19 to 38 inclusive, garpicnameaddress to
                // pax17nameaddress, and column i fills slot i - 19 of the myCrew arrays. The first
                // null or empty column ends the loop and empties the slots from there on, so later
                // columns are never read even if they hold data.
                for (int i = 19; i <= 38; i++)
                {
                    // str1 is cleared for each column, so text from the previous entry never
                    // carries over.
                    str1 = "";
                    if (myl[0].ElementAt(i) == null || myl[0].ElementAt(i).Length == 0)   //if null or zero len then stop
                    {
                        while (myCrew.Fname[i - 19] != null) myCrew.deleteitem(ctxt, i - 19);   //drop people the template does not hold
                        // Leaving at the first gap means occupied slots always form an unbroken
                        // run from slot 0. For example, if columns 19 and 20 hold entries and 21
                        // is empty, slots 0 and 1 are filled and slot 2 onward is emptied.
                        break;
                    }

                    str1 = myl[0].ElementAt(i) == null ? "" : myl[0].ElementAt(i);     //assign variable to crew item

                    // Each field costs one IndexOf and one Substring. str1 shrinks to the text
                    // after the '#' just found, so every IndexOf finds the next separator.
                    pos = 0;
                    // Each entry is a chain of '#'-separated fields in a fixed order: first name,
                    // surname, passport number, gender, ID flag, issuing, date of birth,
                    // nationality, passport expiry, address 1, address 2, town, county, postcode,
                    // country, check-in flag, out flag, full passport number, iscrew. Every field
                    // but iscrew must be followed by '#'. If one is missing, IndexOf returns -1
                    // and Substring throws.
                    pos = str1.IndexOf("#");                //find first #
                    // pos is 0 when a field is empty, that is when '#' comes first. The chain then
                    // stops for this entry, and every later field keeps the slot's earlier value.
                    // For example, "Ann##123#..." sets Fname to "Ann", then finds '#' at 0 and
                    // writes nothing else.
                    if (pos != 0)
                    {
                        // For "Ann#Lee#...", pos is 3, str2 becomes "Ann" and str1 becomes
                        // "Lee#...".
                        str2 = str1.Substring(0, pos);         //take the string up to the fir #
                        myCrew.Fname[i - 19] = str2;       //save it
                        str1 = str1.Substring(pos + 1);     //remove from string first element including first #
                        pos = str1.IndexOf("#");            //find second #
                        if (pos != 0)
                        {
                            str2 = str1.Substring(0, pos);     //take until second #
                            myCrew.Sname[i - 19] = str2;   //save it
                            // Every slot whose surname is stored here gets the same fixed id
                            // string.
                            if (str2.Length > 0)
                            {
                                myCrew.UniqueIds[i- 19] = "1234567";
                            }

                            str1 = str1.Substring(pos + 1);      //remove the string and # from memory

                            pos = str1.IndexOf("#");            //repeat for rest of items
                            if (pos != 0)
                            {
                                str2 = str1.Substring(0, pos);
                                myCrew.Pportno[i- 19] = str2;
                                str1 = str1.Substring(pos + 1);
                                pos = str1.IndexOf("#");
                                if (pos != 0)
                                {
                                    str2 = str1.Substring(0, pos);
                                    // str2 cannot be empty here because pos is above 0, so taking
                                    // one character does not throw. "Male" is stored as "M".
                                    myCrew.Gender[i- 19] = str2.Substring(0, 1);    //one char only
                                    str1 = str1.Substring(pos + 1);
                                    pos = str1.IndexOf("#");
                                    if (pos != 0)
                                    {
                                        str2 = str1.Substring(0, pos);
                                        // The ID flag must read "true" or "false" in any case.
                                        // Other text throws FormatException out of the method and
                                        // leaves later fields and later slots unset.
                                        myCrew.Isid[i- 19] = Convert.ToBoolean(str2);
                                        str1 = str1.Substring(pos + 1);
                                        pos = str1.IndexOf("#");
                                        if (pos != 0)
                                        {
                                            str2 = str1.Substring(0, pos);
                                            myCrew.Issuing[i- 19] = str2;
                                            str1 = str1.Substring(pos + 1);
                                            pos = str1.IndexOf("#");
                                            if (pos != 0)
                                            {
                                                str2 = str1.Substring(0, pos);
                                                System.DateTime tmpdt;
                                                // Unlike most fields, an unreadable date of birth is
                                                // skipped quietly. The slot keeps its earlier
                                                // DatesOfBirth value and parsing continues with
                                                // nationality.
                                                if (System.DateTime.TryParse(str2, out tmpdt))
                                                {
                                                    myCrew.DatesOfBirth[i- 19] = tmpdt;
                                                }

                                                str1 = str1.Substring(pos + 1);
                                                pos = str1.IndexOf("#");
                                                if (pos != 0)
                                                {
                                                    str2 = str1.Substring(0, pos);
                                                    myCrew.Nationality[i- 19] = str2;
                                                    str1 = str1.Substring(pos + 1);
                                                    pos = str1.IndexOf("#");
                                                    if (pos != 0)
                                                    {
                                                        str2 = str1.Substring(0, pos);
                                                        // Passport expiry has no TryParse guard. Unreadable
                                                        // text throws FormatException out of the method,
                                                        // leaving this slot part-filled and later slots
                                                        // untouched.
                                                        myCrew.Pportexpiry[i- 19] = Convert.ToDateTime(Convert.ToDateTime(str2).ToString("u"));
                                                        str1 = str1.Substring(pos + 1);
                                                        pos = str1.IndexOf("#");
                                                        if (pos != 0)
                                                        {
                                                            str2 = str1.Substring(0, pos);
                                                            myCrew.Address1[i- 19] = str2;
                                                            str1 = str1.Substring(pos + 1);
                                                            pos = str1.IndexOf("#");
                                                            if (pos != 0)
                                                            {
                                                                str2 = str1.Substring(0, pos);
                                                                myCrew.Address2[i- 19] = str2;
                                                                str1 = str1.Substring(pos + 1);
                                                                pos = str1.IndexOf("#");
                                                                if (pos != 0)
                                                                {
                                                                    str2 = str1.Substring(0, pos);
                                                                    myCrew.Town[i- 19] = str2;
                                                                    str1 = str1.Substring(pos + 1);
                                                                    pos = str1.IndexOf("#");
                                                                    if (pos != 0)
                                                                    {
                                                                        str2 = str1.Substring(0, pos);
                                                                        myCrew.County[i- 19] = str2;
                                                                        str1 = str1.Substring(pos + 1);
                                                                        pos = str1.IndexOf("#");
                                                                        if (pos != 0)
                                                                        {
                                                                            str2 = str1.Substring(0, pos);
                                                                            myCrew.Postcode[i- 19] = str2;
                                                                            str1 = str1.Substring(pos + 1);
                                                                            pos = str1.IndexOf("#");
                                                                            if (pos != 0)
                                                                            {
                                                                                str2 = str1.Substring(0, pos);
                                                                                myCrew.Country[i- 19] = str2;
                                                                                str1 = str1.Substring(pos + 1);
                                                                                pos = str1.IndexOf("#");
                                                                                if (pos != 0)
                                                                                {
                                                                                    str2 = str1.Substring(0, pos);
                                                                                    // The check-in flag and the out flag on the next
                                                                                    // level both use Convert.ToBoolean and throw on any
                                                                                    // text other than true or false.
                                                                                    myCrew.CheckedIns[i- 19] = Convert.ToBoolean(str2);
                                                                                    str1 = str1.Substring(pos + 1);
                                                                                    pos = str1.IndexOf("#");
                                                                                    if (pos != 0)
                                                                                    {
                                                                                        str2 = str1.Substring(0, pos);
                                                                                        myCrew.Out[i- 19] = Convert.ToBoolean(str2);
                                                                                        str1 = str1.Substring(pos + 1);
                                                                                        pos = str1.IndexOf("#");
                                                                                        // This is the last '#'. The text after it, which may
                                                                                        // be empty, becomes iscrew whole.
                                                                                        if (pos != 0)
                                                                                        {
                                                                                            str2 = str1.Substring(0, pos);
                                                                                            myCrew.Fullpportno[i- 19] = str2;
                                                                                            // iscrew is the last field and has no '#' after it.
                                                                                            myCrew.iscrew[i- 19] = str1.Substring(pos + 1);
                                                                                            myl[0].ElementAt(39);
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the service to cancel a stored record found by reference and returns a list of
        /// strings. On success it holds two items, the reply's "ok" and "reasons" values. On
        /// failure it holds three items: "Bad#FAILED", a message, and the raw reply text. LocateBy
        /// is not used in the request, because the query always locates by REFERENCE.
        /// </summary>
        public static List<string> doGARcancela(Context ctxt, string username, string password, string Leg,  string LocateBy, string Ref, bool isamend)
        {

            System.Collections.Generic.List<string> retret = new System.Collections.Generic.List<string>();

            System.Net.Http.HttpClient myWebClient;

            // Requests go through ModernHttpClient's NativeMessageHandler, not the default
            // HttpClient handler, which is the difference from doGARcancel.
            myWebClient = new System.Net.Http.HttpClient(new ModernHttpClient.NativeMessageHandler());


            // The credentials travel as the custom request headers "username" and "password" on
            // every request from this client.
            myWebClient.DefaultRequestHeaders.Add("username", username);
            myWebClient.DefaultRequestHeaders.Add("password", password);
            myWebClient.DefaultRequestHeaders.Add("User-Agent", "Android");

            string tmpu;
            tmpu = "";
            string un1 = vineGar.EnvironmentCode;

            // "T" selects the uat base address and "L" the www one. Any other code leaves the base
            // empty, so the request URL has no host and the call ends in the catch below.
            if (un1 == "T")
            {
                tmpu = "https://uat.flightreports.example/";
            }

            if (un1 == "L")
            {
                tmpu = "https://www.flightreports.example/";
            }

            string method = "garcancel.olg";
            // Leg is compared without regard to case, so "na" and "NA" both switch to the
            // garcancelanon.olg method and send leg=BOTH. Every other value is sent unchanged to
            // garcancel.olg.
            if(Leg.ToUpper()== "NA")
            {
                method = "garcancelanon.olg";
                Leg = "BOTH";
            }

            tmpu = tmpu + method;

            string strret = "";
            System.Collections.Generic.Dictionary<string, string> myJSONAsDictionary = null;

            try
            {
                // The lookup is always by reference, and Ref is appended to the query as given.
                // A failed request or reply is turned into the three-item failure list.
                strret = myWebClient.GetStringAsync(tmpu + "?leg=" + Leg + "&locateby=REFERENCE&ref=" + Ref).Result;
                // Reading Result blocks the calling thread until the reply arrives. A failure
                // surfaces as an AggregateException, which the catch unwraps with
                // GetBaseException.
                myJSONAsDictionary = ParseJSON(strret);
            }
            catch (Exception e)
            {
                // strret is still "" when the request itself failed. It holds the reply text when
                // only ParseJSON failed, so the third item shows what the server sent.
                retret.Add("Bad#FAILED");
                retret.Add(e.GetBaseException().Message);
                retret.Add(strret);
                return retret;
            }

            try
            {
                // The dictionary indexer throws KeyNotFoundException for a missing key. If "ok" is
                // present and "reasons" is missing, "ok" is already in the list, so the caller
                // gets four items: "ok" followed by the three failure items.
                retret.Add(myJSONAsDictionary["ok"] == null ? "" : myJSONAsDictionary["ok"]);
                retret.Add(myJSONAsDictionary["reasons"] == null ? "" : myJSONAsDictionary["reasons"]);

            }
            catch
            {
                retret.Add("Bad#FAILED");
                retret.Add("Could not get fields from the response");
                retret.Add(strret);
            }

            return retret;
        }

        /// <summary>
        /// Same request and result shape as doGARcancela, but sent through GZWebClient with its
        /// Headers collection and DownloadString.
        /// </summary>
        public static List<string> doGARcancel(Context ctxt, string username, string password, string Leg, string LocateBy, string Ref)
        {

            System.Collections.Generic.List<string> retret = new System.Collections.Generic.List<string>();

            GZWebClient myWebClient;

            // The credentials and User-Agent are added to this client's Headers and go with the
            // download below.
            myWebClient = new GZWebClient();


            myWebClient.Headers.Add("username", username);
            myWebClient.Headers.Add("password", password);
            myWebClient.Headers.Add("User-Agent", "Android");

            string tmpu;
            tmpu = "";
            string un1 = vineGar.EnvironmentCode;

            if (un1 == "T")
            {
                tmpu = "https://uat.flightreports.example/";
            }

            if (un1 == "L")
            {
                tmpu = "https://www.flightreports.example/";
            }



            string method = "garcancel.olg";
            // As in doGARcancela, "NA" in any case selects the garcancelanon.olg method and
            // replaces Leg with "BOTH".
            if (Leg.ToUpper() == "NA")
            {
                method = "garcancelanon.olg";
                Leg = "BOTH";
            }

            tmpu = tmpu + method;




            string strret = "";
            System.Collections.Generic.Dictionary<string, string> myJSONAsDictionary = null;

            try
            {
                // Only System.Net.WebException is caught here. Any other exception thrown by the
                // download or by ParseJSON passes to the caller instead of becoming a "Bad#FAILED"
                // list.
                strret = myWebClient.DownloadString(tmpu + "?leg=" + Leg + "&locateby=REFERENCE&ref=" + Ref);
                myJSONAsDictionary = ParseJSON(strret);
            }
            catch (System.Net.WebException e)
            {
                retret.Add("Bad#FAILED");
                // Unlike doGARcancela, this uses the exception's own Message, not the message of
                // its base exception.
                retret.Add(e.Message);
                retret.Add(strret);
                return retret;
            }

            try
            {
                // A missing "ok" or "reasons" key follows the same path as in doGARcancela:
                // "Bad#FAILED" and two more items are appended after anything already added.
                retret.Add(myJSONAsDictionary["ok"] == null ? "" : myJSONAsDictionary["ok"]);
                retret.Add(myJSONAsDictionary["reasons"] == null ? "" : myJSONAsDictionary["reasons"]);

            }
            catch
            {
                retret.Add("Bad#FAILED");
                retret.Add("Could not get fields from the response");
                retret.Add(strret);
            }

            return retret;
        }

        /// <summary>
        /// Sends xmlstr to garprep.olg and returns up to six reply values in a fixed order. The
        /// order is errmsg, credits, inbound reference, uidin, outbound reference and uidout. Each
        /// reference item is "OK#" plus the trimmed reference, or just "Bad#" when the reference is
        /// absent.
        /// </summary>
        public static List<string> doGARsend(Context ctxt, string xmlstr, string username, string password)
        {


            System.Collections.Generic.List<string> retret = new System.Collections.Generic.List<string>();
            GZWebClient myWebClient;

            myWebClient = new GZWebClient();
            myWebClient.Headers.Add("username", username);
            myWebClient.Headers.Add("password", password);
            myWebClient.Headers.Add("User-Agent", "Android");

            string tmpu;
            // "T" and "L" choose the uat and www addresses as in the cancel methods.
            string un1 = vineGar.EnvironmentCode;
            tmpu = "";
            if (un1 == "T")
                tmpu = "https://uat.flightreports.example/garprep.olg";

            if (un1 == "L")
                tmpu = "https://www.flightreports.example/garprep.olg";

            // The source query parameter is taken from Activity1.appsource and appended as it is.
            tmpu = tmpu + "?source=" + Activity1.appsource;

            string xret = "";
            System.Collections.Generic.Dictionary<string, string> myJSONAsDictionary = null;

            try
            {
                // UploadString blocks until the server answers. If the send fails or the reply
                // cannot be parsed, the result is a single item, "Bad#" followed by the exception
                // message.
                xret = myWebClient.UploadString(tmpu, xmlstr);
                // ParseJSON turns the reply text into the dictionary read below. Any exception
                // from it falls into the same catch as a failed upload.
                myJSONAsDictionary = ParseJSON(xret);
            }
            catch (Exception e)
            {
                retret.Add("Bad#" + e.Message);
                return retret;
            }
            try
            {
                // Items are added in a fixed order, and callers read them by position. Index 2 is
                // the inbound reference and index 4 is the outbound reference.
                retret.Add(myJSONAsDictionary["errmsg"] == null ? "" : myJSONAsDictionary["errmsg"]);
                retret.Add(myJSONAsDictionary["credits"] == null ? "" : myJSONAsDictionary["credits"]);
                string tmptest = (myJSONAsDictionary["referencein"] == null ? "" : myJSONAsDictionary["referencein"]);
                // A reference that is null or "" becomes "Bad#". Anything else is trimmed and
                // prefixed, so " AB12 " becomes "OK#AB12", and a reference of only spaces becomes
                // "OK#" with nothing after it.
                if (tmptest == "")
                {
                    tmptest = "Bad#";
                }
                else
                {
                    tmptest = "OK#" + tmptest.Trim();
                }
                retret.Add(tmptest);
                retret.Add(myJSONAsDictionary["uidin"] == null ? "" : myJSONAsDictionary["uidin"]);

                string tmptest2 = (myJSONAsDictionary["referenceout"] == null ? "" : myJSONAsDictionary["referenceout"]);
                // The outbound reference follows the same rule as the inbound one, and its result
                // goes in position 4.
                if (tmptest2 == "")
                {
                    tmptest2 = "Bad#";
                }
                else
                {
                    tmptest2 = "OK#" + tmptest2.Trim();
                }
                retret.Add(tmptest2);
                retret.Add(myJSONAsDictionary["uidout"] == null ? "" : myJSONAsDictionary["uidout"]);
            }
            catch
            {
            }
            // The empty catch above stops at the first missing key and keeps what was already
            // added. A reply with errmsg and credits but no referencein therefore returns two
            // items, and callers must check Count before reading later positions.
            return retret;
        }
    }
}
