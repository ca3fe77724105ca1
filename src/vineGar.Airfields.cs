/*
 * Reads the app's SQLite databases and turns their rows into display strings or small records: a
 * logbook entry, airfield codes with names, coordinates, frequencies and runways, and aircraft
 * types. Most methods open their own connection through SQLITEconnectionJ and SQLITEcreatecommandJ
 * on a path from getlogpath, getlocairpath or getactypespath, then walk a reader and append to a
 * list. The two methods ending in 'a' build the same kind of list through DataTableQuery and a
 * DataTable instead of a live reader. The reader-based methods catch errors, either showing a
 * toast or ignoring them, and return whatever was gathered. Results are positional lists, so
 * callers depend on the order in which fields are added.
 */
using Android.Gms.Maps.Model;
using Android.Views;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Content;
using AlertDialog = Android.App.AlertDialog;
using Android.Database;
using System.Data;

namespace Lanvevio
{
    public static partial class vineGar
    {
        /// <summary>
        /// Returns the logbook row whose Key equals rowid as a flat list of its 28 columns in a
        /// fixed order: index 0 is Key, 9 is depdate, 16 is ftime, 25 is comments and 27 is kml. If
        /// the log database file does not exist, or no row matches, the list is empty.
        /// </summary>
        public static List<string> getlogitemfromdb(Context cntxt, string rowid)
        {
            var Itemdata = new List<string>();
            var LOGDB = getlogpath();
            if (File.Exists(LOGDB))
            {
                // Key is bound as a parameter, so rowid is compared as a value and needs no
                // quoting.
                string sqlq = "SELECT * from logbooktable WHERE Key==@key";
                SqliteConnection lconn = SQLITEconnectionJ(LOGDB);
                SqliteCommand lcmd = SQLITEcreatecommandJ(lconn, sqlq);
                lcmd.Parameters.AddWithValue("@key", rowid);

                try
                {
                    SqliteDataReader reader = lcmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Each value goes through ToString, so a SQL NULL becomes an empty string
                        // rather than an error. Positions are fixed by this order, so inserting a
                        // column here shifts every later index.
                        Itemdata.Add(reader["Key"].ToString());  
                        Itemdata.Add(reader["areg"].ToString());
                        Itemdata.Add(reader["atype"].ToString());
                        Itemdata.Add(reader["abase"].ToString());
                        Itemdata.Add(reader["aowner"].ToString());
                        Itemdata.Add(reader["aoptel"].ToString());
                        Itemdata.Add(reader["freecirc"].ToString());
                        Itemdata.Add(reader["pic"].ToString());
                        Itemdata.Add(reader["picstatus"].ToString());
                        Itemdata.Add(reader["depdate"].ToString());
                        Itemdata.Add(reader["depfield"].ToString());
                        Itemdata.Add(reader["destfield"].ToString());
                        Itemdata.Add(reader["deptime"].ToString());
                        Itemdata.Add(reader["ofbt"].ToString());
                        Itemdata.Add(reader["desttime"].ToString());
                        Itemdata.Add(reader["onbt"].ToString());
                        Itemdata.Add(reader["ftime"].ToString());
                        Itemdata.Add(reader["p1time"].ToString());
                        Itemdata.Add(reader["puttime"].ToString());
                        Itemdata.Add(reader["iftime"].ToString());
                        Itemdata.Add(reader["vftime"].ToString());
                        Itemdata.Add(reader["ntime"].ToString());
                        Itemdata.Add(reader["simtime"].ToString());
                        Itemdata.Add(reader["landoffs"].ToString());
                        Itemdata.Add(reader["apps"].ToString());
                        Itemdata.Add(reader["comments"].ToString());
                        Itemdata.Add(reader["wxdetail"].ToString());
                        Itemdata.Add(reader["kml"].ToString());
                    }
                }
                catch (SqliteException ex)
                {
                    // Only SqliteException is caught. The toast shows its message, and any columns
                    // already added stay in the list.
                    Android.Widget.Toast.MakeText(cntxt, "error \n" + ex.Message, Android.Widget.ToastLength.Long).Show();
                }
                // This runs after the try, so the connection is closed even when the query failed
                // with a SqliteException.
                lconn.Close();
            }
            return Itemdata;
        }



        /// <summary>
        /// For each airfield code in x, looks up its coordinates and returns one string per code,
        /// in input order, shaped 'code_lat long'. Example: EGLL with lat 51.4775 and llong
        /// -0.461389 gives 'EGLL_51.4775 -0.4613'.
        /// </summary>
        public static List<string> getlatlongfromDB(Context cntxt, List<string> x)
        {
            var airfieldsGBR = new List<string>();
            SqliteConnection lconn = SQLITEconnectionJ(getlocairpath());
            string toberet = "";
            string mystring = "";
            string sqlq = "select lat,llong from airftable where icao =\"" + mystring + "\"";
            // One command object is reused for every code; its text and parameters are replaced on
            // each pass of the loop.
            SqliteCommand lcmd = SQLITEcreatecommandJ(lconn, sqlq);
            SqliteDataReader reader;
            for (int i = 0; i < x.Count; i++)
            {
                mystring = x.ElementAt(i);
                // No wildcard is added, so LIKE matches the code itself. SQLite's LIKE ignores
                // ASCII case, though, and a % or _ inside the code acts as a wildcard and can
                // match several rows.
                sqlq = "select icao as airficao,lat as lat, llong as llong, airfield from airftable where airficao LIKE @icao ";
                lcmd.CommandText = sqlq;
                lcmd.Parameters.Clear();
                lcmd.Parameters.AddWithValue("@icao", mystring);
                string slat = "";
                string slong = "";
                toberet = "";
                try
                {
                    reader = lcmd.ExecuteReader();
                    if (reader.HasRows)
                    {
                        // When several rows match, each pass overwrites slat, slong and toberet,
                        // so only the last row's coordinates reach the result.
                        while (reader.Read())
                        {
                            slat = reader["lat"].ToString();
                            if (slat.Contains("."))
                            {
                                // Padding with six zeros guarantees at least seven characters, so
                                // Substring cannot throw: '51.5' becomes '51.5000000' and then
                                // '51.5000'. The sign counts toward the seven, so '-0.461389'
                                // keeps only four decimals: '-0.4613'.
                                slat = (slat + "000000").Substring(0, 7);
                            }
                            else
                            {
                                // Values without a decimal point go through lat2decimal instead.
                                // Its result is used as returned, without the seven-character cut.
                                slat = lat2decimal(slat);
                            }
                            slong = reader["llong"].ToString();
                            if (slong.Contains("."))
                            {
                                slong = (slong + "000000").Substring(0, 7);
                            }
                            else
                            {
                                // Same rule as latitude, using long2decimal for values without a
                                // decimal point.
                                slong = long2decimal(slong);
                            }
                            toberet = slat + " " + slong;
                        }
                    }
                    // Closing here releases the reader before the loop reuses the same command for
                    // the next code.
                    reader.Close();
                }
                catch (SqliteException ex)
                {
                    // A failure for one code is reported and the loop moves on. That code still
                    // gets an entry: either 'code_' or one with coordinates from rows read before
                    // the error.
                    Android.Widget.Toast.MakeText(cntxt, "could not get lat/long\n" + ex.Message, Android.Widget.ToastLength.Long).Show();
                }
                // toberet is reset for each code, so a code with no matching row gets just "code_".
                airfieldsGBR.Add(mystring + "_" + toberet);
            }
            return airfieldsGBR;
        }


        /// <summary>
        /// Builds a detail list for one airfield code, filt, from three tables in turn, all
        /// appended to one list. For each matching airftable row it adds the code (blank for ZZZZ),
        /// a lat/long line, a sunrise/sunset line, then details, airfield and place. Next comes one
        /// 'description &gt; frequency' line per airfrq row, and last two lines per airwy row. A
        /// failure in one section shows a toast, and the later sections still run.
        /// </summary>
        public static List<string> getairfGazettefromDB(Context cntxt, string filt)
        {
            var airfieldsGBR = new List<string>();
            SqliteConnection lconn = SQLITEconnectionJ(getlocairpath());
            string toberet = "";
            string sqlq = "";
            string icao = "";
            string mileinfo = "";
            string gpsloc = "";
            string slat = "";
            string slong = "";
            // The command starts with empty text and @filt is bound once. Parameters is never
            // cleared, so the same binding serves all three queries below.
            var toGBRCommand = SQLITEcreatecommandJ(lconn, sqlq);
            toGBRCommand.Parameters.AddWithValue("@filt", filt);
            sqlq = "select icao as airficao, lat as lat1,llong as long1,airfield,place,country,details from airftable where airficao=@filt";
            toGBRCommand.CommandText = sqlq;
            SqliteDataReader reader = null;
            try
            {
                reader = toGBRCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        icao = reader["airficao"].ToString();
                        // ZZZZ is blanked so it is not shown as a code; the blank still fills the
                        // first slot of the block.
                        if (icao == "ZZZZ")
                        {
                            icao = "";
                        }
                        slat = reader["lat1"].ToString();
                        slong = reader["long1"].ToString();
                        gpsloc = slat + "#" + slong;
                        toberet = icao;
                        airfieldsGBR.Add(toberet);
                        // Coordinates are parsed with the invariant culture, so a '.' decimal
                        // separator works on any device locale. A value that does not parse throws
                        // FormatException and lands in the catch below, after the code has already
                        // been added.
                        SunAzimuth tsun1 = new SunAzimuth(Convert.ToDouble(slat, CultureInfo.InvariantCulture), Convert.ToDouble(slong, CultureInfo.InvariantCulture), 0, DateTime.Now);
                        // Padding to six characters makes Substring(0, 6) safe: '51.47' becomes
                        // '51.470', while '51.4775' is cut to '51.477'.
                        slat = slat.PadRight(6, '0');
                        slong = slong.PadRight(6, '0');
                        airfieldsGBR.Add("lat: " + slat.Substring(0, 6) + "  long: " + slong.Substring(0, 6));
                        // sunriseDT and sunsetDT come from the SunAzimuth built for this position
                        // and DateTime.Now; they are joined into the text in their default string
                        // form.
                        airfieldsGBR.Add("sunrise/set: " + tsun1.sunriseDT+ "  " + tsun1.sunsetDT);
                        airfieldsGBR.Add(reader["details"].ToString());
                        airfieldsGBR.Add(reader["airfield"].ToString());
                        airfieldsGBR.Add(reader["place"].ToString());
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
                Android.Widget.Toast.MakeText(cntxt, "could not get airfield datafields\n", Android.Widget.ToastLength.Long).Show();
                // If ExecuteReader itself threw, reader is still null here and there is nothing to close.
                reader?.Close();
            }
            SqliteDataReader reader1 = null;
            try
            {
                // Frequency rows are matched on the airfield code through the airficao alias, and
                // each row becomes 'description > frequency_mhz value'.
                sqlq = "select airfrq.icao as airficao,airfrq.frequency_mhz as number,airfrq.description as desc from airfrq where airficao=@filt";
                toGBRCommand.CommandText = sqlq;
                reader1 = toGBRCommand.ExecuteReader();
                if (reader1.HasRows)
                {
                    while (reader1.Read())
                    {
                        icao = reader1["airficao"].ToString();
                        if (icao == "ZZZZ")
                        {
                            icao = "";
                        }
                        mileinfo = reader1["desc"] + " > " + reader1["number"].ToString();
                        toberet = mileinfo;
                        airfieldsGBR.Add(toberet);
                    }
                }
                reader1.Close();
            }
            catch (Exception ex)
            {
                Android.Widget.Toast.MakeText(cntxt, "could not get GBR Icao fields\n" + ex.Message, Android.Widget.ToastLength.Long).Show();
            }
            // Each airwy row describes one runway with two ends, with columns prefixed le_ and
            // he_; both ends share length_ft and surface.
            sqlq = "select * from airwy where icao=@filt";
            toGBRCommand.CommandText = sqlq;
            SqliteDataReader reader2 = null;
            try
            {
                reader2 = toGBRCommand.ExecuteReader();
                if (reader2.HasRows)
                {
                    while (reader2.Read())
                    {
                        icao = "";
                        // Each runway entry embeds <br> between heading, length and surface, so it
                        // shows as several lines only where those tags are rendered.
                        mileinfo = reader2["le_ident"].ToString() + "<br> True heading=" + reader2["le_heading_degT"].ToString() + "<br>Length=" + reader2["length_ft"].ToString()+"feet <br>Surface="+ reader2["surface"].ToString();
                        toberet = "Runway " + mileinfo;
                        airfieldsGBR.Add(toberet);
                        icao = reader2["icao"].ToString();
                        if (icao == "ZZZZ")
                        {
                            icao = "";
                        }
                        // The high end is labelled the same way, so both entries begin with
                        // 'Runway ', for example 'Runway 09' and then 'Runway 27'.
                        mileinfo = "Runway " + reader2["he_ident"].ToString() + " <br>True heading=" + reader2["he_heading_degT"].ToString() + "<br>Length=" + reader2["length_ft"].ToString() + " feet<br>Surface=" + reader2["surface"].ToString();
                        toberet = mileinfo;
                        airfieldsGBR.Add(toberet);
                    }
                }
                reader2.Close();
            }
            catch (Exception)
            {
                Android.Widget.Toast.MakeText(cntxt, "could not get GBR Icao fields\n" , Android.Widget.ToastLength.Long).Show();
            }
            // The connection is closed once, after all three sections, whichever of them failed.
            lconn.Close();
            return airfieldsGBR;
        }

        /// <summary>
        /// Lists every airfield as 'code name', leaving out any code that contains ZZZ; on failure,
        /// a toast is shown and the rows read so far are returned.
        /// </summary>
        public static List<string> getmetairffromDB(Context cntxt)
        {
            var airfieldsGBR = new List<string>();
            SqliteConnection mconn = SQLITEconnectionJ(getlocairpath());
            var toGBRCommand = SQLITEcreatecommandJ(mconn, "");
            string sqlq = "";
            string mystring = "";
            string icao = "";
            string place = "";
            // The pattern is in double quotes, which SQLite reads as a string literal when no
            // column has that name. Because LIKE ignores ASCII case, 'zzz' is excluded as well.
            sqlq = "select icao as airficao,airfield from airftable where airficao NOT like \"%ZZZ%\" ";
            toGBRCommand.CommandText = sqlq;
            try
            {
                var reader = toGBRCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        icao = reader["airficao"].ToString();
                        if (icao == "ZZZZ")
                        {
                            icao = "";
                        }
                        place = reader["airfield"].ToString();
                        mystring = icao + " " + place;
                        airfieldsGBR.Add(mystring);
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
                Android.Widget.Toast.MakeText(cntxt, "could not get GBR Icao fields\n", Android.Widget.ToastLength.Long).Show();
            }
            mconn.Close();
            return airfieldsGBR;
        }

        /// <summary>
        /// Reads all aircraft types as 'code desc' sorted by desc, stores them in actypes as an
        /// array and also returns them. If the types database file is missing, it returns an empty
        /// list and leaves actypes unchanged. A SqliteException is ignored, and actypes gets the
        /// rows read before it.
        /// </summary>
        public static List<string>  getActypesfromDB( )
        {
            var ret = new List<string>();
            string myacf = getactypespath( );
            if (File.Exists(myacf))
            {
                var mconn = SQLITEconnectionJ(myacf );
                var toGBRCommand = SQLITEcreatecommandJ(mconn, "");
                string sqlq = "";
                string mystring = "";
                SqliteDataReader reader = null;
                sqlq = "select code,desc   from [main].actypes order by desc";
                toGBRCommand.CommandText = sqlq;
                try
                {
                    reader = toGBRCommand.ExecuteReader();
                    String actp = "";
                    if (reader.HasRows)
                    {
                        var i = 0;
                        while (reader.Read())
                        {
                            mystring = reader["desc"].ToString();
                            actp = reader["code"] + " " + mystring;
                            ret.Add(actp);
                            i = i + 1;
                        }
                    }
                    reader.Close();
                }
                catch (SqliteException)
                {
                }
                actypes = ret.ToArray();
            }
            return ret;
        }

        /// <summary>
        /// Returns airfields whose country contains any of the strings in filt, each as a four-item
        /// list: 'code name', lat, llong and Key. Codes containing ZZZ are excluded.
        /// </summary>
        public static List<List<string>> getmetairffromDB2(Context cntxt, List<string> filt)
        {
            var airfieldsGBR = new List<List<string>>();
            SqliteConnection mconn = SQLITEconnectionJ(getlocairpath());
            var toGBRCommand = SQLITEcreatecommandJ(mconn, "");
            string sqlq = "";
            string mystring = "";
            string icao = "";
            string place = "";
            string filts = " ";
            for (int i = 0; i < filt.Count; i++)
            {
                // Each filter value gets its own numbered parameter wrapped in %...%, so it is
                // matched as a substring and not spliced into the SQL. Example: filt ['GBR',
                // 'FRA'] builds '  country like @country0 OR  country like @country1 OR ', with
                // @country0 = '%GBR%' and @country1 = '%FRA%'.
                filts = filts + " country like @country" + i + " OR ";
                toGBRCommand.Parameters.AddWithValue("@country" + i, "%" + filt[i] + "%");
            }
            // Removes the trailing " OR " (four characters) left by the loop. An empty filt list
            // has no OR chain, so its condition is false and no airfield is listed.
            filts = filt.Count > 0 ? filts.Substring(0, filts.Length - 4) : "0";
            // The OR chain is wrapped in parentheses so that the ZZZ exclusion applies to every
            // country term, not only the first.
            sqlq = "select Key,icao as airficao,airfield,lat as lat1,llong as long1 from airftable where  (airficao NOT like  \"%ZZZ%\") AND (" + filts + ")";
            toGBRCommand.CommandText = sqlq;
            try
            {
                var reader = toGBRCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        icao = reader["airficao"].ToString();
                        if (icao == "ZZZZ")
                        {
                            icao = "";
                        }
                        place = reader["airfield"].ToString();
                        mystring = icao + " " + place;
                        var newrec = new List<string>();
                        // Item order in each record is name, latitude, longitude, Key; coordinates
                        // stay as the stored text.
                        newrec.Add(mystring);
                        newrec.Add(reader["lat1"].ToString());
                        newrec.Add(reader["long1"].ToString());
                        newrec.Add(reader["Key"].ToString());
                        airfieldsGBR.Add(newrec);
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
                Android.Widget.Toast.MakeText(cntxt, "could not get GBR Icao fields\n", Android.Widget.ToastLength.Long).Show();
            }
            mconn.Close();
            return airfieldsGBR;
        }

        /// <summary>
        /// Returns true when at least one airftable row has exactly this code. Any error during the
        /// query yields false.
        /// </summary>
        public static bool CheckIsICAO(string icao1)
        {
            bool re = false;
            SqliteCommand aCommand = SQLITEcreatecommandJ(SQLITEconnectionJ(getlocairpath()), "");
            var sqlq = "Select count(Key) a from airftable where icao=@icao";
            aCommand.CommandText = sqlq;
            aCommand.Parameters.AddWithValue("@icao", icao1);
            try
            {
                var aReader = aCommand.ExecuteReader();
                if (aReader.HasRows && aReader.Read())
                {
                    // The count is read through its string form and converted, so '2' gives 2 and
                    // therefore true, while '0' leaves false.
                    if (Convert.ToInt64(aReader[0].ToString())>0) { re = true; }
                }
            }
            catch { };
            return re;
        }

        /// <summary>
        /// For each entry of data1 that is at least three characters long, looks up airfields whose
        /// country equals its first three characters. It returns one list of 'code name' strings
        /// per such entry, sorted by code. Because short entries are dropped, result index i lines
        /// up with data1 index i only when no earlier entry was skipped.
        /// </summary>
        public static List<List<string>> GetIcaoListfromDB(bool ISGB, List<string> data1)
        {
            var ret1 = new List<List<string>>();
            SqliteCommand aCommand = SQLITEcreatecommandJ(SQLITEconnectionJ(getlocairpath()), "");
            string sqlq = "";
            string icao = "";
            string place = "";
            // Each country gets a new t1, so each entry holds that country's airfields only.
            // Entries shorter than three characters are skipped.
            List<string> t1 = new List<string>();
            var aReader = default(SqliteDataReader);
            foreach (var elem1 in data1)
            {
                if (elem1.Length >= 3)
                {
                    t1 = new List<string>();
                    sqlq = "select icao as airficao,airfield,country  from airftable   where country = @country  order by icao";
                    aCommand.CommandText = sqlq;
                    aCommand.Parameters.Clear();
                    // Example: the entry 'GBR United Kingdom' queries country = 'GBR'. This is an
                    // exact match, so a country value stored with more text after the code does
                    // not match.
                    aCommand.Parameters.AddWithValue("@country", elem1.Substring(0, 3));
                    try
                    {
                        aReader = aCommand.ExecuteReader();
                        String mystring = "";
                        if (aReader.HasRows)
                        {
                            while (aReader.Read())
                            {
                                icao = aReader["airficao"].ToString();
                                if (icao == "ZZZZ")
                                {
                                    icao = "";
                                }
                                place = aReader["airfield"].ToString();
                                mystring = icao + " " + place;
                                t1.Add(mystring);
                            }
                        }
                        aReader.Close();
                    }
                    catch (SqliteException)
                    {
                    }
                    // The list is added even when the query failed, so a failing country
                    // contributes a partial or empty list and later entries keep their positions.
                    ret1.Add(t1);
                }
            }
            return ret1;
        }


        /// <summary>
        /// With an empty filt, lists airfields whose country begins with GBR; otherwise lists codes
        /// starting with filt. Each item is 'code name'. Errors are ignored and leave whatever was
        /// read.
        /// </summary>
        public static List<string> getGBRicaofromDB(Context cntxt, string filt)
        {
            var airfieldsGBR = new List<string>();

            SqliteConnection mconn = SQLITEconnectionJ(getlocairpath());
            var toGBRCommand = SQLITEcreatecommandJ(mconn, "");
            string sqlq = "";
            string mystring = "";
            string icao = "";
            string place = "";
            if (filt == "")
            {
                // SQLite's LIKE ignores ASCII case, so a country starting with 'gbr' also matches.
                sqlq = "select icao as airficao,airfield from airftable where substr(country,1,3) LIKE\"GBR%\"";
            }
            else
            {
                // Appending % turns this into a prefix match: 'EGK' becomes 'EGK%' and matches
                // EGKA, EGKB and so on.
                filt += "%";
                sqlq = "select icao as airficao,airfield from airftable where icao LIKE @filt ";
                toGBRCommand.Parameters.AddWithValue("@filt", filt);
            }
            toGBRCommand.CommandText = sqlq;
            try
            {
                var reader = toGBRCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Unlike getEUicaofromDB and getmetairffromDB, ZZZZ is not blanked here,
                        // so such rows show the code as stored.
                        icao = reader["airficao"].ToString();
                        place = reader["airfield"].ToString();
                        mystring = icao + " " + place;
                        airfieldsGBR.Add(mystring);
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
            }
            mconn.Close();
            return airfieldsGBR;
        }


        /// <summary>
        /// Uses the same selection as getGBRicaofromDB, but SQLite builds each 'code name' string
        /// with ||, and the rows come back as a DataTable from DataTableQuery.GetDataTable. There
        /// is no error handling here.
        /// </summary>
        public static List<string> getGBRicaofromDBa(Context cntxt, string filt)
        {
            var DBPATH = getlocairpath();
            var aDB = new DataTableQuery(false, DBPATH);

            var countryar = filt == "";

            string wherestr;
            string sqlq;

            if (countryar )
            {
                wherestr = "WHERE substr(country, 1, 3) LIKE\"GBR%\"";
                sqlq = "select icao ||  ' ' || airfield as UserCode from airftable ";
            }
            else
            {
                filt += "%";
                // filt is placed inside a double-quoted literal with each inner double quote
                // doubled, so a quote in filt stays part of the pattern instead of ending the
                // literal. Example: 'EG' gives WHERE icao LIKE "EG%".
                wherestr = "WHERE icao LIKE \"" + filt.Replace("\"", "\"\"") + "\" ";
                sqlq = "select icao || ' ' || airfield  as UserCode from airftable ";
            }

            var reader = aDB.GetDataTable(sqlq + wherestr, null);
            var ret = new List<string>();
            foreach (DataRow dr in reader.Rows)
                ret.Add((String)dr[0]);

            return ret;
        }


        /// <summary>
        /// Returns airfo records (code, name, position, country) for all airfields ordered by code
        /// when filt is empty, or for codes starting with filt. A position is set only when both
        /// coordinates parse as numbers; otherwise it stays at (0, 0).
        /// </summary>
        public static List<airfo> getALLlatlongicaofromDB(Context cntxt, string filt)
        {
            var airfieldsGBR = new List<airfo>();
            SqliteConnection mconn = SQLITEconnectionJ(getlocairpath());
            var toGBRCommand = SQLITEcreatecommandJ(mconn, "");
            string sqlq = "";
            string icao = "";
            string place = "";
            string lat1 = "";
            string long1 = "";
            string country = "";
            if (filt == "")
            {
                sqlq = "select icao as airficao,airfield,lat,llong,country from airftable order by icao";
            }
            else
            {
                filt += "%";
                sqlq = "select icao as airficao,airfield,lat,llong,country from airftable where airficao LIKE @filt ";
                toGBRCommand.Parameters.AddWithValue("@filt", filt);
            }
            toGBRCommand.CommandText = sqlq;
            try
            {
                var reader = toGBRCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        icao = reader["airficao"].ToString();
                        place = reader["airfield"].ToString();
                        country = reader["country"].ToString();
                        // A SQL NULL comes back as DBNull rather than null, so this branch runs
                        // and ToString gives an empty string. That string fails TryParse below and
                        // leaves the position at (0, 0).
                        if (reader["lat"] != null)
                        { lat1 = reader["lat"].ToString(); }
                        else { lat1 = "0"; }
                        if (reader["llong"] != null)
                        { long1 = reader["llong"].ToString(); }
                        else { long1 = "0"; }
                        LatLng gazdat = new LatLng(0, 0);
                        double la = 0; double lo = 0;
                        // NumberStyles.Float with AllowThousands under the invariant culture
                        // accepts forms such as '-0.4614', '5.1E1' or '1,234.5', and both values
                        // must parse. Example: '51.4775' and '-0.4614' give LatLng(51.4775,
                        // -0.4614).
                        if (Double.TryParse(lat1, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out la) && Double.TryParse(long1, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lo))
                        { gazdat = new LatLng(Convert.ToDouble(lat1, CultureInfo.InvariantCulture), Convert.ToDouble(long1, CultureInfo.InvariantCulture)); }
                        airfieldsGBR.Add(new airfo(icao, place, gazdat, country));
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
            }
            mconn.Close();
            return airfieldsGBR;
        }


        /// <summary>
        /// DataTable version of getALLlatlongicaofromDB with the same coordinate rules. The filter
        /// is spliced into a double-quoted literal with inner quotes doubled rather than bound as a
        /// parameter, and errors are not caught.
        /// </summary>
        public static List<airfo> getALLlatlongicaofromDBa(Context cntxt, string filt)
        {
            var airfieldsGBR = new List<airfo>();

            var DBPATH = getlocairpath();
            var icao = "";
            var place = "";
            String lat1;
            String long1;
            String country;

            string sqlq;
            if (filt == "")
            {
                sqlq = "select icao as airficao,airfield,lat,llong,country from main.airftable order by icao";
            }
            else
            {
                filt += "%";
                sqlq = "select icao as airficao,airfield,lat,llong,country from airftable where airficao LIKE \"" + filt.Replace("\"", "\"\"") + "\" ";
            }

            var aDB = new DataTableQuery(false, DBPATH);
            var reader = aDB.GetDataTable(sqlq, null);
            foreach (DataRow dr in reader.Rows)
            {
                icao = dr["airficao"].ToString();
                place = dr["airfield"].ToString();
                country = dr["country"].ToString();
                // In a DataTable, a NULL column holds DBNull.Value, never null, so the same
                // empty-string path as in the reader version applies.
                if (dr["lat"] != null)
                { lat1 = dr["lat"].ToString(); }
                else { lat1 = "0"; }
                if (dr["llong"] != null)
                { long1 = dr["llong"].ToString(); }
                else { long1 = "0"; }
                LatLng gazdat = new LatLng(0, 0);
                double la = 0; double lo = 0;
                if (Double.TryParse(lat1, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out la) && Double.TryParse(long1, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lo))
                { gazdat = new LatLng(Convert.ToDouble(lat1, CultureInfo.InvariantCulture), Convert.ToDouble(long1, CultureInfo.InvariantCulture)); }
                airfieldsGBR.Add(new airfo(icao, place, gazdat, country));
            }

            return airfieldsGBR;
        }


        /// <summary>
        /// Turns the cached ALLairfSL entries into 'icao airfname' strings in their stored order,
        /// without touching the database.
        /// </summary>
        public static List<string> convertALLairfs()
        {
            var ret1 = new List<string>();
            for (int i = 0; i < ALLairfSL.Count; i++)
            {
                string newair = ALLairfSL.ElementAt(i).icao + " " + ALLairfSL.ElementAt(i).airfname;
                ret1.Add(newair);
            }
            return ret1;
        }

        /// <summary>
        /// Lists 'code name' for every airfield, ordered by code, when filt is empty, or for codes
        /// starting with filt. The filtered query has no ORDER BY, so its rows come in whatever
        /// order SQLite returns them. A failure shows a toast and returns what was read.
        /// </summary>
        public static List<string> getALLicaofromDB(Context cntxt, string filt)
        {
            var airfieldsGBR = new List<string>();
            SqliteConnection mconn = SQLITEconnectionJ(getlocairpath());
            var toGBRCommand = SQLITEcreatecommandJ(mconn, "");
            string sqlq = "";
            string mystring = "";
            string icao = "";
            string place = "";
            if (filt == "")
            {
                sqlq = "select icao as airficao,airfield from airftable order by icao";
            }
            else
            {
                filt += "%";
                sqlq = "select icao as airficao,airfield from airftable where airficao LIKE @filt ";
                toGBRCommand.Parameters.AddWithValue("@filt", filt);
            }
            toGBRCommand.CommandText = sqlq;
            try
            {
                var reader = toGBRCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        icao = reader["airficao"].ToString();
                        place = reader["airfield"].ToString();
                        mystring = icao + " " + place;
                        airfieldsGBR.Add(mystring);
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
                Android.Widget.Toast.MakeText(cntxt, "could not get all Icao fields\n", Android.Widget.ToastLength.Long).Show();
            }
            mconn.Close();
            return airfieldsGBR;
        }

        /// <summary>
        /// With an empty filt, lists airfields whose code does not start with any of the EG
        /// prefixes below or with ZZZZ. Otherwise it lists codes starting with filt, ordered by
        /// code, and shows any ZZZZ code reached that way as a blank.
        /// </summary>
        public static List<string> getEUicaofromDB(Context cntxt, string filt)
        {
            var airfieldsGBR = new List<string>();
            SqliteConnection mconn = SQLITEconnectionJ(getlocairpath());
            var toGBRCommand = SQLITEcreatecommandJ(mconn, "");
            string sqlq = "";
            string mystring = "";
            string icao = "";
            string place = "";

            if (filt == "")
            {
                // The empty-filter branch excludes EGB through EGZ except EGA, EGJ and EGN, which
                // are absent from the list, so codes with those three prefixes are kept. These
                // results are not ordered.
                sqlq = "select icao as airficao,airfield from airftable where airficao NOT LIKE\"EGB%\" ";
                sqlq += "and airficao NOT LIKE \"EGC%\"";
                sqlq += "and airficao NOT LIKE \"EGD%\"";
                sqlq += "and airficao NOT LIKE \"EGE%\"";
                sqlq += "and airficao NOT LIKE \"EGF%\"";
                sqlq += "and airficao NOT LIKE \"EGG%\"";
                sqlq += "and airficao NOT LIKE \"EGH%\"";
                sqlq += "and airficao NOT LIKE \"EGI%\"";
                sqlq += "and airficao NOT LIKE \"EGK%\"";
                sqlq += "and airficao NOT LIKE \"EGL%\"";
                sqlq += "and airficao NOT LIKE \"EGM%\"";
                sqlq += "and airficao NOT LIKE \"EGO%\"";
                sqlq += "and airficao NOT LIKE \"EGP%\"";
                sqlq += "and airficao NOT LIKE \"EGQ%\"";
                sqlq += "and airficao NOT LIKE \"EGR%\"";
                sqlq += "and airficao NOT LIKE \"EGS%\"";
                sqlq += "and airficao NOT LIKE \"EGT%\"";
                sqlq += "and airficao NOT LIKE \"EGU%\"";
                sqlq += "and airficao NOT LIKE \"EGV%\"";
                sqlq += "and airficao NOT LIKE \"EGW%\"";
                sqlq += "and airficao NOT LIKE \"EGX%\"";
                sqlq += "and airficao NOT LIKE \"EGY%\"";
                sqlq += "and airficao NOT LIKE \"EGZ%\"";
                // Each clause is appended straight after a closing quote with no space; SQLite's
                // tokenizer still separates the literal from the following 'and'.
                sqlq += "and airficao NOT LIKE \"ZZZZ%\"";
            }
            else
            {
                filt += "%";
                sqlq = "select icao as airficao,airfield from airftable where airficao LIKE @filt  Order by icao";
                toGBRCommand.Parameters.AddWithValue("@filt", filt);
            }
            toGBRCommand.CommandText = sqlq;
            try
            {
                var reader = toGBRCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        icao = reader["airficao"].ToString();
                        if (icao == "ZZZZ")
                        {
                            icao = "";
                        }
                        place = reader["airfield"].ToString();
                        mystring = icao + " " + place;
                        airfieldsGBR.Add(mystring);
                    }
                }
                reader.Close();
            }
            catch (Exception)
            {
            }
            // The empty catch lets control reach this line, so the connection is closed whether or
            // not the query succeeded.
            mconn.Close();
            return airfieldsGBR;
        }
    }
}
