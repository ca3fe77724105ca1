/*
 * Reads two SQLite databases and turns their rows into string lists for the Android UI: the
 * airfield table at getlocairpath() and the logbook at getlogpath(). The airfield methods do three
 * things. They build "ICAO name" lines filtered by ICAO or country prefix, they list countries,
 * and they find airfields near a point by taking a 2-degree box in SQL and keeping rows whose
 * distVincenty2 distance is under the radius. checklogbookforGAR picks logbook rows by a mode
 * number and returns either every field of a record or a six-item summary per flight. Each method
 * opens its own connection and builds a fresh list, so calls share no state and can come in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Graphics;

using Android.Content;
using Mono.Data.Sqlite;
using System.Data;
using Android.Database;
using System.Web.Services.Description;
using Android.Widget;
using System.IO;

using SQLite;




namespace Lanvevio
{
    public static partial class vineGar
    {


        /// <summary>
        /// Returns one "ICAO name" string per airfield row. With an empty filt, the SQL keeps every
        /// row except those whose ICAO begins with ZZZZ or with EG followed by a letter from B–I,
        /// K–M or O–Z. Codes starting EGA, EGJ and EGN therefore stay in the list, and no ORDER BY
        /// is applied. Any other filt becomes a prefix match on the combined string, sorted by
        /// icao.
        /// </summary>
        public static List<string> getEUicaofromDBa(Context cntxt, string filt)
        {
            string localairpath  = getlocairpath ();
            string sql = "";
            
            if (filt=="")
            {
	         
                 // The WHERE clause tests the alias airficao, which SQLite allows, so each pattern
                 // is matched against "icao airfield". Because the ICAO comes first, a pattern of
                 // three letters and % only ever matches against the ICAO.
                 sql="select icao || ' ' || airfield as airficao from main.airftable where airficao NOT LIKE \"EGB%\" ";
                 sql=sql+"and airficao NOT LIKE \"EGC%\"";
                 sql=sql+"and airficao NOT LIKE \"EGD%\"";
                 sql=sql+"and airficao NOT LIKE \"EGE%\"";
                 sql=sql+"and airficao NOT LIKE \"EGF%\"";
                 sql=sql+"and airficao NOT LIKE \"EGG%\"";
                 sql=sql+"and airficao NOT LIKE \"EGH%\"";
                 sql=sql+"and airficao NOT LIKE \"EGI%\"";
                 sql=sql+"and airficao NOT LIKE \"EGK%\"";
                 sql=sql+"and airficao NOT LIKE \"EGL%\"";
                 sql=sql+"and airficao NOT LIKE \"EGM%\"";
                 sql=sql+"and airficao NOT LIKE \"EGO%\"";
                 sql=sql+"and airficao NOT LIKE \"EGP%\"";
                 sql=sql+"and airficao NOT LIKE \"EGQ%\"";
                 sql=sql+"and airficao NOT LIKE \"EGR%\"";
                 sql=sql+"and airficao NOT LIKE \"EGS%\"";
                 sql=sql+"and airficao NOT LIKE \"EGT%\"";
                 sql=sql+"and airficao NOT LIKE \"EGU%\"";
                 sql=sql+"and airficao NOT LIKE \"EGV%\"";
                 sql=sql+"and airficao NOT LIKE \"EGW%\"";
                 sql=sql+"and airficao NOT LIKE \"EGX%\"";
                 sql=sql+"and airficao NOT LIKE \"EGY%\"";
                 sql=sql+"and airficao NOT LIKE \"EGZ%\"";
                 sql=sql+"and airficao NOT LIKE \"ZZZZ%\"";

            }
            else
            {
                // A null filt also lands in this branch, because null == "" is false, and it
                // becomes "%", which matches every row. Embedded double quotes are doubled so the
                // value stays inside the double-quoted literal built next. For example, filt
                // "EGKA" becomes "EGKA%" and matches every entry whose combined string starts with
                // those four letters.
                filt=(filt ?? "").Replace("\"", "\"\"")+"%";
                sql="select icao || ' '|| airfield  as airficao from main.airftable where airficao LIKE \"" + filt + "\"  Order by icao";
                }
            
            // Unlike the other methods here, this query runs through DataTableQuery, and the whole
            // result is loaded into a DataTable before the list is built.
            DataTableQuery sqd=new DataTableQuery(false,localairpath);
            DataTable dt1=sqd.GetDataTable(sql,null);
            List<String> returnarray=new List<string>();
            
            foreach (DataRow dr in dt1.Rows)
            {
                // In SQLite, joining a NULL icao or airfield with || gives NULL, which arrives
                // here as DBNull. The direct cast to String then throws, and this method has no
                // catch, so the exception reaches the caller.
                returnarray.Add((String)dr[0]);
            }
            

            return returnarray;





        }


        /// <summary>
        /// Returns country values from airftable, each padded on the right to 22 characters.
        /// Mode 0 gives distinct short prefixes and mode 1 gives full names sorted. Any other mode
        /// leaves the SQL empty, and filt is never used.
        /// </summary>
        public static List<string> getCountryListfromDB(Context cntxt, string filt, int mode)
        {
            List<String> cntname = new List<string>();


            SqliteConnection slqcon = SQLITEconnectionJ(getlocairpath());

            string sql = "";

            // The command is created with empty text, and its text is set only after mode has
            // chosen a query. The connection from SQLITEconnectionJ is closed after the try block.
            SqliteCommand slqcmd = SQLITEcreatecommandJ(slqcon, sql);
            string concatline = "";
            
            if (mode == 0)
            {
                // SQLite substr with a start of 0 and a length of 3 returns only the first two
                // characters. A country of "France" therefore yields "Fr", and DISTINCT collapses
                // all countries that share those two letters.
                sql = "select DISTINCT SUBSTR(country,0,3) as country from airftable";
            }

            if (mode == 1)
            {
                sql = "select DISTINCT country as country from airftable  ORDER BY country";
            }

            slqcmd.CommandText = sql;

            try
            {
                SqliteDataReader slqdrd = slqcmd.ExecuteReader();

                if (slqdrd.HasRows)
                {

                    while (slqdrd.Read())
                    {
                        // Both queries alias their column as "country", so the same name works for
                        // either mode.
                        concatline = slqdrd["country"].ToString();

                        // PadRight does nothing when the value is already 22 characters or
                        // longer, so longer names are not cut.
                        concatline = concatline.PadRight(22, ' ');

                        cntname.Add(concatline);

                    }
                }

                slqdrd.Close();
            }
            catch (SqliteException)
            {
                // Only SqliteException is handled here. Any other exception propagates to the
                // caller.
                Toast.MakeText(cntxt, "could not get list of countries \n", ToastLength.Long).Show();

            }

            slqcon.Close();


            return cntname;
        }


        /// <summary>
        /// Lists "ICAO airfield" lines for airfields whose country starts with filt, in whatever
        /// order SQLite returns them, since no ORDER BY is used. Mode 1 also drops codes beginning
        /// with ZZZZ. Any other mode with an empty filt returns every airfield.
        /// </summary>
        public static List<string> getCountryAirfieldsfromDB(Context cntxt, string filt, int mode)
        {
            List<String> cntname = new List<string>();


            SqliteConnection slqcon = SQLITEconnectionJ(getlocairpath());

            SqliteCommand slqcmd = SQLITEcreatecommandJ(slqcon, "");
            string concatline = "";
            string sql = "";
            string icao = "";
            string field = "";

            // A null filt passes this test, and null + "%" gives "%", which matches every country.
            // An empty filt stays empty. In mode 1 the pattern is then '', and LIKE '' matches
            // only rows whose country is empty. Other modes switch to the unfiltered query
            // instead.
            if (filt != "") { filt = filt + "%"; }
            if (mode == 1)
            {
                sql = "select icao,airfield from airftable where country LIKE @filt and icao NOT LIKE \"ZZZZ%\"";
            }
            else
            {
                if (filt != "")
                {
                    sql = "select icao,airfield from airftable where country LIKE @filt ";
                }
                else
                {
                    sql = "select icao,airfield from airftable ";

                }
            }
            slqcmd.CommandText = sql;
            // Binding filt as a parameter means quotes inside it need no escaping, unlike the
            // literal built in getEUicaofromDBa. A null filt was already turned into "%" above, so
            // the ?? only guards the type.
            slqcmd.Parameters.AddWithValue("@filt", filt ?? "");

            try
            {
                SqliteDataReader slqdrd = slqcmd.ExecuteReader();

                if (slqdrd.HasRows)
                {

                    while (slqdrd.Read())
                    {
                        icao = slqdrd["icao"].ToString();
                        // A ZZZZ code is shown as blank, so the line becomes " airfield" with a
                        // leading space. In mode 1 the SQL has already excluded such rows, so this
                        // replacement only takes effect in the other modes.
                        if (icao == "ZZZZ")
                        {
                            icao = "";
                        }
                        field = slqdrd["airfield"].ToString();
                        concatline = icao + " " + field;
                        cntname.Add(concatline);

                    }
                }

                slqdrd.Close();
            }
            catch (Exception)
            {
                // This handler catches every exception type, so any failure while reading ends
                // with the message and the rows gathered so far.
                Toast.MakeText(cntxt, "could not get list of countries \n", ToastLength.Long).Show();

            }


            slqcon.Close();


            return cntname;
        }

        /// <summary>
        /// Returns airfields within radius of (la1, lla1), nearest first, each as a list [icao,
        /// lat, long, distance]. The SQL fetches only rows inside a box 2 degrees each way around
        /// the point, so an airfield outside that box is never returned, however large radius is.
        /// distVincenty2 then measures each candidate, and radius is compared in whatever units
        /// that method returns.
        /// </summary>
        public static List<List<string>> getnearestfromDB(Context cntxt, double la1, double lla1, int radius)
        {
            List<List<string>> el = new List<List<string>>();
            string localairpath = getlocairpath();

            // For example, la1 51.5 and lla1 -0.5 give latitudes 49.5 to 53.5 and longitudes -2.5
            // to 1.5.
            double lat1 = la1 - 2;
            double lat2 = la1 + 2;
            double lon1 = lla1 - 2;
            double lon2 = lla1 + 2;


            SqliteConnection slqcon = SQLITEconnectionJ(localairpath);
            SqliteCommand slqcmd = SQLITEcreatecommandJ(slqcon, "");
            string sql = "";
            string retro = "";

            sql = "SELECT icao as airficao,airfield,CAST(lat as NUMERIC) AS lat1,CAST(llong as NUMERIC) AS long1 from airftable ";
            // InvariantCulture keeps '.' as the decimal point in the SQL text, even on devices
            // whose culture writes numbers with a comma. The CAST to NUMERIC makes BETWEEN compare
            // lat and llong as numbers. Rows whose longitude is exactly 0 are skipped.
            sql = sql + " WHERE long1 != 0 AND lat1 BETWEEN " + lat1.ToString(CultureInfo.InvariantCulture) + " AND " + lat2.ToString(CultureInfo.InvariantCulture) + " AND " + " long1 BETWEEN " + lon1.ToString(CultureInfo.InvariantCulture) + " AND " + lon2.ToString(CultureInfo.InvariantCulture);
            sql = sql + " AND icao!='ZZZZ' ";

            slqcmd.CommandText = sql;

            try
            {
                SqliteDataReader slqdrd = slqcmd.ExecuteReader();

                double metdist = 0;

                if (slqdrd.HasRows)
                {

                    while (slqdrd.Read())
                    {
                        retro = slqdrd["airficao"].ToString();
                        List<string> lnew = new List<string>();
                        lnew.Add(retro);
                        retro = slqdrd["lat1"].ToString();
                        lnew.Add(retro);
                        retro = slqdrd["long1"].ToString();
                        lnew.Add(retro);
                        double ralat1 = Convert.ToDouble(slqdrd["lat1"]);
                        double ralla1 = Convert.ToDouble(slqdrd["long1"]);

                        // A candidate is kept only when its distance is strictly below radius, so
                        // a radius of 0 returns nothing.
                        metdist = distVincenty2(la1, lla1, ralat1, ralla1);
                        if (metdist < radius)
                        {
                            lnew.Add(metdist.ToString());
                            el.Add(lnew);

                        }

                    }
                }

                slqdrd.Close();


                // The sort key is index 3, the distance, in ascending order.
                el = el.OrderBy(x => Convert.ToDouble(x[3])).ToList();
            }

            catch (Exception)
            {
            }


            // The catch above swallows every exception. The caller may therefore get a partial
            // list, and it is unsorted if the failure came before the OrderBy. The connection is
            // still closed here in either case.
            slqcon.Close();


            return el;
        }







        /// <summary>
        /// Reads the logbook, and ISOVERLAPORSAMEDAY picks the query. 0 finds non-deleted,
        /// non-cancelled flights of aircraft areg on depdate whose departure or arrival time falls
        /// between deptime and arrtime. 1 finds every such flight of areg on that day. 2 lists
        /// flights with a receipt and a departure date, newest first. 99 lists every non-deleted
        /// flight. 3 lists rows with a receipt that pass its garcancelled test. 4 fetches the row
        /// whose Key equals areg. Any other value leaves the SQL empty.
        /// </summary>
        public static List<List<string>> checklogbookforGAR(Context cntxt, string areg, string depdate, string deptime, string arrtime, int ISOVERLAPORSAMEDAY)
        {

            string retro = "";
            string sql = "";


            // The registration is upper-cased to match upper(areg) in the SQL. In mode 4 this same
            // upper-cased value is compared with Key.
            if (areg != null) areg = areg.ToUpper();

            List<List<string>> el = new List<List<string>>(); ;
            string myDbPath = "";


            try
            {
                // If getlogpath throws, the error text is shown and myDbPath stays "". File.Exists
                // below is then false, and an empty list is returned.
                myDbPath = getlogpath();
            }
            catch (SystemException e)
            {
                MessageBox.Show(cntxt, "error=" + e.Message);

            }

            // When the file is missing, no connection is opened and the empty list is returned.
            if (System.IO.File.Exists(myDbPath))
            {



                if (ISOVERLAPORSAMEDAY == 0)
                {
                    sql = " select * from logbooktable ";
                    // date() and time() normalise both sides, so only the date or time part of
                    // stored values is compared. For example, with deptime 10:00 and arrtime
                    // 11:00, a flight from 09:30 to 10:15 matches through its arrival time. A
                    // flight from 09:00 to 12:00 has neither end inside the window and is not
                    // found.
                    sql = sql + " WHERE  date(gardepdate) =date(@depdate)  ";
                    // A row counts as live only when delflag is null or blank after trimming.
                    // Every mode applies this test.
                    sql = sql + " AND length(trim(ifnull(delflag,'')))=0  "; ;
                    sql = sql + " AND (garcancelled IS  null OR upper(garcancelled) = 'FALSE') ";
                    sql = sql + " AND upper(areg) = @areg ";
                    sql = sql + "   AND (time(gardeptime) BETWEEN time(@deptime)  AND  time(@arrtime) ";
                    sql = sql + "  OR time(gardesttime) BETWEEN  time (@deptime) AND  time(@arrtime)) ";

                }

                if (ISOVERLAPORSAMEDAY == 1)
                {
                    sql = " select * from logbooktable ";
                    // Mode 0 upper-cases garcancelled before comparing, but this mode compares
                    // with 'False' exactly, so a stored 'FALSE' is excluded here.
                    sql = sql + " WHERE  date(gardepdate) =date(@depdate) AND (garcancelled IS null OR garcancelled ='False') ";
                    sql = sql + " AND upper(areg) = @areg ";
                    sql = sql + " AND length(trim(ifnull(delflag,'')))=0  "; ;

                }

                if (ISOVERLAPORSAMEDAY == 2)
                {
                    // Modes 2 and 99 name their columns explicitly. Any column the summary loop
                    // reads by name must appear in this list, or the read fails.
                    sql = " select Key, areg, atype, abase, aowner, aoptel, freecirc,pic, garid,garreceipt,garcancelled,garsenttime,gardepfield,gardestfield,gardepdate,gardeptime,gardestdate,gardesttime,garete,garpicnameaddress,crew1nameaddress,crew2nameaddress,pax1nameaddress,pax2nameaddress,pax3nameaddress,pax4nameaddress,pax5nameaddress,pax6nameaddress,pax7nameaddress,pax8nameaddress,pax9nameaddress,pax10nameaddress,pax11nameaddress,pax12nameaddress,pax13nameaddress,pax14nameaddress,pax15nameaddress,pax16nameaddress,pax17nameaddress,garINOUT,moddate,delflag  from logbooktable ";
                    sql = sql + " WHERE  garreceipt IS NOT null ";
                    sql = sql + " AND length(trim(ifnull(delflag,'')))=0  ";
                    sql = sql + "AND gardepdate IS NOT NULL AND gardepdate != '' ";
                    // datetime() returns NULL for a date SQLite cannot parse, and NULLs sort last
                    // in a DESC order.
                    sql = sql + " ORDER BY datetime(gardepdate) DESC ";
                }
                if (ISOVERLAPORSAMEDAY == 99)
                {
                    sql = " select Key, areg, atype, abase, aowner, aoptel, freecirc,pic, garid,garreceipt,garcancelled,garsenttime,gardepfield,gardestfield,gardepdate,gardeptime,gardestdate,gardesttime,garete,garpicnameaddress,crew1nameaddress,crew2nameaddress,pax1nameaddress,pax2nameaddress,pax3nameaddress,pax4nameaddress,pax5nameaddress,pax6nameaddress,pax7nameaddress,pax8nameaddress,pax9nameaddress,pax10nameaddress,pax11nameaddress,pax12nameaddress,pax13nameaddress,pax14nameaddress,pax15nameaddress,pax16nameaddress,pax17nameaddress,garINOUT,moddate,delflag  from logbooktable ";
                    sql = sql + " WHERE length(trim(ifnull(delflag,'')))=0  ";
                    sql = sql + " ORDER by  date( gardepdate) desc ";
                }
                if (ISOVERLAPORSAMEDAY == 3)
                {
                    sql = " select * from logbooktable ";
                    sql = sql + " WHERE garreceipt IS NOT null AND (garcancelled IS NOT null OR garcancelled != 'False') ";
                    sql = sql + " AND length(trim(ifnull(delflag,'')))=0  "; ;
                    sql = sql + " ORDER by date(gardepdate) desc ";

                }


                if (ISOVERLAPORSAMEDAY == 4)
                {
                    sql = " select * from logbooktable ";
                    sql = sql + " WHERE  Key = @areg ";
                    sql = sql + " AND length(trim(ifnull(delflag,'')))=0  "; ;

                }



                SqliteConnection slqcon = SQLITEconnectionJ(myDbPath);
                SqliteCommand slqcmd = SQLITEcreatecommandJ(slqcon, "");
                slqcmd.CommandText = sql;
                // All four parameters are bound on every call, including those the chosen SQL does
                // not use, and null inputs become "".
                slqcmd.Parameters.AddWithValue("@areg", areg ?? "");
                slqcmd.Parameters.AddWithValue("@depdate", depdate ?? "");
                slqcmd.Parameters.AddWithValue("@deptime", deptime ?? "");
                slqcmd.Parameters.AddWithValue("@arrtime", arrtime ?? "");


                int count = 0;

                try
                {
                    SqliteDataReader slqdrd = slqcmd.ExecuteReader();
                    if (slqdrd.HasRows)
                    {
                        String crewnames = "";
                        String garpicname = "";
                        int chrpos = 0;
                        int nchars = 0;



                        // Mode 4 builds one list of 40 strings per row, in column order from Key
                        // at index 0 to garINOUT at index 39. Only gardepdate (index 14) and
                        // gardestdate (index 16) are reformatted; every other value is the raw
                        // column text.
                        if (ISOVERLAPORSAMEDAY == 4)
                        {



                            while (slqdrd.Read())
                            {
                                el.Add(new List<String>());
                                retro = slqdrd["Key"].ToString();
                                // count starts at 0 and rises once per row, so it always equals
                                // the index of the list just added. ElementAt(count) is therefore
                                // the newest row's list.
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["areg"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["atype"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["abase"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["aowner"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["aoptel"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["freecirc"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["pic"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["garid"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["garreceipt"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["garcancelled"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                retro = slqdrd["garsenttime"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["gardepfield"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["gardestfield"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);



                                retro = slqdrd["gardepdate"].ToString();
                                if (retro != "")
                                {
                                    // Convert.ToDateTime parses in the current culture. A stored
                                    // value that parses badly throws FormatException, which the
                                    // SqliteException handler does not catch.
                                    DateTime mydate = Convert.ToDateTime(retro);
                                    // "dd,MMM yyyy" gives a two-digit day, a comma, the current
                                    // culture's month abbreviation and a four-digit year.
                                    retro = mydate.ToString("dd,MMM yyyy");
                                }
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["gardeptime"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["gardestdate"].ToString();
                                if (retro != "")
                                {
                                    DateTime mydate = Convert.ToDateTime(retro);
                                    retro = mydate.ToString("dd,MMM yyyy");
                                }
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["gardesttime"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["garete"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["garpicnameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["crew1nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["crew2nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax1nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax2nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax3nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax4nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax5nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax6nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax7nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax8nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax9nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax10nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax11nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax12nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax13nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax14nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax15nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax16nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["pax17nameaddress"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["garINOUT"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);
                                count++;
                            }
                        }
                        else
                        {
                            // Each summary row holds six strings in this order: Key, the formatted
                            // departure date, the registration with a cancel mark, the route and
                            // receipt, the times and names, and garINOUT.
                            while (slqdrd.Read())
                            {

                                el.Add(new List<String>());
                                retro = slqdrd["Key"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["gardepdate"].ToString();
                                if (retro != "")
                                {
                                    DateTime mydate = Convert.ToDateTime(retro);
                                    retro = mydate.ToString("dd,MMM yyyy");
                                }

                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);


                                // A cancelled flight reads "areg CANC", while any other flight
                                // gets two spaces after the registration. garcancelled is compared
                                // with "TRUE" case-insensitively.
                                retro = slqdrd["areg"].ToString() + " ";
                                if (slqdrd["garcancelled"].ToString().ToUpper() == "TRUE")
                                {
                                    retro = retro + "CANC";
                                }
                                else
                                {
                                    retro = retro + " ";
                                }
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);





                                // When both fields have at least four characters, only the first
                                // four of each are kept. For example, "EGKA xyz" and "LFAT abc"
                                // give "EGKA LFAT". If either field is shorter, both are used
                                // whole.
                                if (slqdrd["gardepfield"].ToString().Length >= 4 && slqdrd["gardestfield"].ToString().Length >= 4)
                                {
                                    retro = slqdrd["gardepfield"].ToString().Substring(0, 4) + " " + slqdrd["gardestfield"].ToString().Substring(0, 4);

                                }
                                else
                                {
                                    retro = slqdrd["gardepfield"].ToString() + " " + slqdrd["gardestfield"].ToString();

                                }
                                retro = retro + ">|";



                                // An empty receipt is shown as "no GARno" after the ">|" marker;
                                // otherwise the receipt text follows it.
                                if (slqdrd["garreceipt"].ToString().Length == 0)
                                {
                                    retro = retro + " no GARno";

                                }
                                else
                                {
                                    retro = retro + " " + slqdrd["garreceipt"].ToString();

                                }
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);


                                // An empty departure or arrival time is shown as 00:00.
                                if (slqdrd["gardeptime"].ToString() == "")
                                {
                                    retro = "00:00";
                                }
                                else
                                {
                                    // ToUniversalTime treats a time parsed without an offset as
                                    // local, so the shown value moves by the device's UTC offset.
                                    // On a device at UTC+1, a stored 10:30 shows as 09:30. The
                                    // arrival time below goes through the same conversion.
                                    DateTime gardeptime = Convert.ToDateTime(slqdrd["gardeptime"].ToString());
                                    gardeptime = gardeptime.ToUniversalTime();
                                    retro = gardeptime.ToString("HH:mm");
                                }

                                if (slqdrd["gardesttime"].ToString() == "")
                                {
                                    retro = retro + "/00:00";
                                }
                                else
                                {
                                    retro = retro + "/" + Convert.ToDateTime(slqdrd["gardesttime"].ToString()).ToUniversalTime().ToString("HH:mm");
                                }

                                garpicname = slqdrd["garpicnameaddress"].ToString();



                                crewnames = "";
                                // Names are taken from between the first two '#' in each address
                                // field. When there is no '#', IndexOf gives -1, so chrpos
                                // becomes 0 and the next '#' search runs from the start of the
                                // string.
                                chrpos = garpicname.IndexOf("#", 0) + 1;

                                if (chrpos >= 0)
                                {

                                    nchars = garpicname.Substring(chrpos).IndexOf("#", 0);

                                }

                                // When there is no second '#', nchars is -1 and no name is
                                // added. Only the PIC, two crew and the first three passengers
                                // appear in the summary.
                                if (chrpos >= 0 && nchars >= 0) crewnames = garpicname.Substring(chrpos, nchars);

                                // The two crew fields and the first three passenger fields each
                                // get the same '#' extraction, but only when the field is not
                                // empty, and each name found is prefixed with "/". If the PIC name
                                // is absent, the names part therefore starts with "/". For
                                // example, "x#NAME TWO#addr" appends "/NAME TWO".
                                garpicname = slqdrd["crew1nameaddress"].ToString();
                                if (garpicname.Length > 0)
                                {
                                    chrpos = garpicname.IndexOf("#", 0) + 1;
                                    if (chrpos >= 0)
                                    {

                                        nchars = garpicname.Substring(chrpos).IndexOf("#", 0);

                                    }

                                    if (chrpos >= 0 && nchars >= 0) crewnames = crewnames + "/" + garpicname.Substring(chrpos, nchars);
                                }

                                garpicname = slqdrd["crew2nameaddress"].ToString();
                                if (garpicname.Length > 0)
                                {
                                    chrpos = garpicname.IndexOf("#", 0) + 1;
                                    if (chrpos >= 0)
                                    {

                                        nchars = garpicname.Substring(garpicname.IndexOf("#", 0) + 1).IndexOf("#", 0);
                                    }

                                    if (chrpos >= 0 && nchars >= 0) crewnames = crewnames + "/" + garpicname.Substring(chrpos, nchars);
                                }

                                garpicname = slqdrd["pax1nameaddress"].ToString();
                                if (garpicname.Length > 0)
                                {
                                    chrpos = garpicname.IndexOf("#", 0) + 1;
                                    if (chrpos >= 0)
                                    {

                                        nchars = garpicname.Substring(garpicname.IndexOf("#", 0) + 1).IndexOf("#", 0);
                                    }

                                    if (chrpos >= 0 && nchars >= 0) crewnames = crewnames + "/" + garpicname.Substring(chrpos, nchars);
                                }

                                garpicname = slqdrd["pax2nameaddress"].ToString();
                                if (garpicname.Length > 0)
                                {
                                    chrpos = garpicname.IndexOf("#", 0) + 1;
                                    if (chrpos >= 0)
                                    {

                                        nchars = garpicname.Substring(garpicname.IndexOf("#", 0) + 1).IndexOf("#", 0);
                                    }
                                    if (chrpos >= 0 && nchars >= 0) crewnames = crewnames + "/" + garpicname.Substring(chrpos, nchars);
                                }

                                garpicname = slqdrd["pax3nameaddress"].ToString();
                                if (garpicname.Length > 0)
                                {
                                    chrpos = garpicname.IndexOf("#", 0) + 1;
                                    if (chrpos >= 0)
                                    {

                                        nchars = garpicname.Substring(garpicname.IndexOf("#", 0) + 1).IndexOf("#", 0);
                                    }
                                    if (chrpos >= 0 && nchars >= 0) crewnames = crewnames + "/" + garpicname.Substring(chrpos, nchars);
                                }

                                // The names are joined to the times with a space, giving for
                                // example "09:30/10:45 NAME ONE/NAME TWO".
                                retro = retro + " " + crewnames;

                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                retro = slqdrd["garINOUT"].ToString();
                                Enumerable.ElementAt<List<String>>(el, count).Add(retro);

                                count++;
                            }
                        }
                    }

                    slqdrd.Close();
                }
                catch (SqliteException e)
                {


                    // Only SqliteException is handled. The toast shows SQLite's message, and the
                    // rows gathered before the failure are still returned.
                    Toast.MakeText(cntxt, "error \n" + e.Message, ToastLength.Long).Show();
                }




                slqcon.Close();
            }

            // The list is empty when the logbook file is missing, when the mode matched no query,
            // or when no rows matched.
            return el;
        }

    }
    }
