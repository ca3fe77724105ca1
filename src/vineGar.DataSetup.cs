/*
 * Prepares and maintains the local data behind the static vineGar class. It copies the bundled
 * airfield and aircraft-type databases when they are missing, and recopies the airfield one when
 * the bundled version number is higher. It also creates or upgrades the logbook table. It loads
 * the current journey from XML in isolated storage or resets it to defaults, turns KML coordinates
 * and HH:mm times into values, and checks flight durations and required fields. It also converts
 * between ArrayAdapters and arrays and encodes, decodes and checks activation codes. All state
 * lives in vineGar's shared static fields, so these calls change what every screen shows.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Lanvevio
{
    public static partial class vineGar
    {
        /// <summary>
        /// Makes sure the airfield database exists and is current, then records its user_version in
        /// MGlocairver. Mode 1 deletes the file first so it is always recopied. Otherwise the
        /// bundled copy replaces the file only when the file is missing, or when airfdbver.txt
        /// holds a higher number than the file's user_version: file 3 and asset 4 gives a fresh
        /// copy, while 4 and 4 keeps the file.
        /// </summary>
        public static void CheckForLog5(Context cntxt, int mode)
        {
            string thisversion = "0";

            // if mode = 1 delete the existing file before regenerating
            var p = vineGar.getlocairpath();
            if ((mode == 1) && File.Exists(p))
            {
                File.Delete(p);
            }

            if (File.Exists(p))
            {
                SqliteConnection dbconn = vineGar.SQLITEconnectionJ(p);
                string newversion = new StreamReader(cntxt.Assets.Open("airfdbver.txt")).ReadToEnd();

                SqliteCommand dbcmdquall = vineGar.SQLITEcreatecommandJ(dbconn, "");
                // Returning here leaves MGlocairver unchanged.
                if (dbcmdquall == null) return;
                dbcmdquall.CommandText = "PRAGMA user_version";
                SqliteDataReader hhreader = dbcmdquall.ExecuteReader();
                while (hhreader.Read())
                {
                    thisversion = hhreader["user_version"].ToString();
                }
                hhreader.Close();
                dbconn.Close();
                MGlocairver = thisversion;
                // The versions are compared as numbers rather than text, so "10" counts as higher
                // than "9".
                if (System.Convert.ToDouble(newversion) > System.Convert.ToDouble(thisversion))
                {
                    copyDataBase(cntxt);
                }
            }
            else
            {
                copyDataBase(cntxt);
            }
            // The version is read again after any copy, so MGlocairver reports the file now on
            // disk rather than the one checked above.
            var dbconn2 = vineGar.SQLITEconnectionJ(p);
            if (dbconn2 == null) return;
            SqliteCommand dbcmdquall2 = vineGar.SQLITEcreatecommandJ(dbconn2, "");

            dbcmdquall2.CommandText = "PRAGMA user_version";
            SqliteDataReader hhreader2 = dbcmdquall2.ExecuteReader();
            while (hhreader2.Read())
            {
                thisversion = hhreader2["user_version"].ToString();
            }
            hhreader2.Close();
            dbconn2.Close();
            MGlocairver = thisversion;

        }
        /* ACTYPE */
        public static void CheckForLogAct(Context cntxt, int mode)
        {
            var p = getactypespath();
            string actypesver = "";
            if (!File.Exists(p)) { copyDataBaseACT(cntxt); }
            SqliteConnection ac = SQLITEconnectionJ(p);
            SqliteCommand acver = SQLITEcreatecommandJ(ac, "PRAGMA [main].user_version");
            try
            {
                SqliteDataReader xacver = acver.ExecuteReader();
                while (xacver.Read())
                {
                    actypesver = xacver["user_version"].ToString();
                }
            }
            catch (SqliteException e) { string y = e.Message; }
            ac.Close();
            MGactypesver = actypesver;
        }

        /// <summary>
        /// Overwrites the local airfield database with the bundled locair.db3 asset, copying 2048
        /// bytes at a time until Read returns 0. Any exception ends the method quietly, so a failed
        /// copy shows up only when the file is opened later.
        /// </summary>
        public static void copyDataBase(Context cntxt)
        {
            // The copy is finished before CheckForLog5 reads the copied file.
            {
                Java.IO.OutputStream output = null;
                string outFileName = getlocairpath();
                try
                {
                    string[] files = cntxt.Assets.List("");
                    Stream input = cntxt.Assets.Open("locair.db3");
                    output = new Java.IO.FileOutputStream(outFileName);
                    var buffersize = 2048;
                    var buffer = new byte[2048];
                    var bytesread = input.Read(buffer, 0, buffersize);
                    while (bytesread > 0)
                    {
                        output.Write(buffer, 0, bytesread);
                        bytesread = input.Read(buffer, 0, buffersize);
                    }
                    output.Flush();
                    output.Close();
                    input.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }
        /* ACTYPE2 */
        public static void copyDataBaseACT(Context cntxt)
        {
            Java.IO.OutputStream output = null;
            string outFileName = getactypespath();
            try
            {
                string[] files = cntxt.Assets.List("");
                Stream input = cntxt.Assets.Open("actypes.db3");
                output = new Java.IO.FileOutputStream(outFileName);
                var buffersize = 2048;
                var buffer = new byte[2048];
                var bytesread = input.Read(buffer, 0, buffersize);
                while (bytesread > 0)
                {
                    output.Write(buffer, 0, bytesread);
                    bytesread = input.Read(buffer, 0, buffersize);
                }
                output.Flush();
                output.Close();
                input.Close();
            }
            catch (Exception)
            {
                return;
            }
        }
        /// <summary>
        /// Creates the logbook database with logbooktable when its file is missing, or upgrades an
        /// existing file in place. delindex 1 deletes the file first, which sends control to the
        /// create branch and leaves an empty logbook. The result is "completed" only when a new
        /// table was created; the upgrade path always returns "not complete".
        /// </summary>
        public static string CheckForLog3(Context cntxt, int delindex)
        {
            // if mode = 1 , delete the user logbook all entries
            if (delindex == 1)
            {
                var dbFilename3 = vineGar.getlogpath();
                if (File.Exists(dbFilename3)) File.Delete(dbFilename3);
            }
            string createresult = "not complete";
            string buildstring;

            var dbFilename2 = vineGar.getlogpath();
            buildstring = "";
            if (File.Exists(dbFilename2))
            {
                SqliteConnection dbconn = vineGar.SQLITEconnectionJ(dbFilename2);
                SqliteCommand dbcmdquall = vineGar.SQLITEcreatecommandJ(dbconn, "");
                // airftable is dropped from an existing logbook file; IF EXISTS makes this
                // harmless when the table is absent.
                dbcmdquall.CommandText = "DROP TABLE IF EXISTS airftable";
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                }
                catch (Exception ex) { string p = ex.Message; }

                // Each column is added in its own try because ALTER TABLE fails when the column
                // already exists. Running this on every start therefore adds only the columns an
                // older file lacks and ignores the rest.
                dbcmdquall.CommandText = "alter table logbooktable add column moddate TEXT";
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                }
                catch { }
                dbcmdquall.CommandText = "alter table logbooktable add column delflag TEXT";
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                }
                catch { }

                dbcmdquall.CommandText = "alter table logbooktable add column KML TEXT";
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                }
                catch { }

                dbcmdquall.CommandText = "alter table logbooktable add column UID TEXT";
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                }
                catch { }

                dbcmdquall.CommandText = "SELECT name FROM sqlite_master WHERE type= 'table' ";
                DataTable mytable = new DataTable();
                SqliteDataReader hhreader = dbcmdquall.ExecuteReader();
                if (hhreader.HasRows == true)
                {
                    while (hhreader.Read())
                    {
                        var gname = hhreader["name"].ToString();

                    }
                }
                mytable.Load(hhreader);
                var count3 = mytable.Rows.Count;
                dbconn.Close();
            }
            
            else
            {
                // The new table already holds moddate, delflag, KML and UID, so a freshly created
                // file and an upgraded one end with the same columns.
                buildstring += "CREATE TABLE logbooktable ";
                buildstring += "(";
                buildstring += "Key INTEGER PRIMARY KEY, areg TEXT,atype TEXT,abase TEXT,";
                buildstring += "aowner TEXT,aoptel TEXT,freecirc TEXT,";
                buildstring += "pic TEXT,picstatus TEXT,depdate TEXT,depfield TEXT, destfield TEXT, ";
                buildstring += "deptime TEXT,ofbt TEXT,desttime TEXT,onbt TEXT,ftime REAL,";
                buildstring += "p1time REAL, puttime REAL,";
                buildstring += "iftime REAL, vftime REAL,ntime REAL, simtime REAL,landoffs INTEGER,apps INTEGER,comments TEXT,wxdetail TEXT,";
                buildstring += "garID TEXT,garreceipt TEXT,garcancelled TEXT,garsenttime TEXT,gardepfield TEXT, gardestfield TEXT,";
                buildstring += "gardepdate TEXT, gardeptime TEXT,gardestdate TEXT,gardesttime TEXT,garete TEXT,garpicnameaddress TEXT,";
                buildstring += "crew1nameaddress TEXT,crew2nameaddress TEXT,pax1nameaddress TEXT,";
                buildstring += "pax2nameaddress TEXT,pax3nameaddress TEXT,";
                buildstring += "pax4nameaddress TEXT,pax5nameaddress TEXT,pax6nameaddress TEXT,";
                buildstring += "pax7nameaddress TEXT,pax8nameaddress TEXT,";
                buildstring += "pax9nameaddress TEXT,pax10nameaddress TEXT,pax11nameaddress TEXT,";
                buildstring += "pax12nameaddress TEXT,pax13nameaddress TEXT,";
                buildstring += "pax14nameaddress TEXT,pax15nameaddress TEXT,pax16nameaddress TEXT,";
                buildstring += "pax17nameaddress TEXT,";
                buildstring += "garINOUT TEXT, ";
                buildstring += "moddate TEXT, ";
                buildstring += "delflag TEXT, ";
                buildstring += "KML TEXT, ";
                buildstring += "UID TEXT ";
                buildstring += ")";
                var dbconn = vineGar.SQLITEconnectionJ(dbFilename2);
                // CreateFile makes an empty database file at the path, and the table is then
                // created in it.
                SqliteConnection.CreateFile(dbFilename2);
                var dbcmdquall = vineGar.SQLITEcreatecommandJ(dbconn, "");
                dbcmdquall.CommandText = buildstring;
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                    createresult = "completed";
                }
                catch (Exception ex) { string p = ex.Message; }

                // Rewrites gardepdate text laid out as dd/MM/yyyy HH:mm into yyyy-MM-dd HH:mm:
                // characters 7–10 give the year, 4–5 the month, 1–2 the day and 12 onward the
                // time. Only values containing a slash are touched, and the table just created has
                // no rows yet.
                buildstring = "Update logbooktable set gardepdate = substr(gardepdate, 7, 4) || '-' || substr(gardepdate, 4, 2) || '-' || substr(gardepdate, 1, 2) || ' ' || substr(gardepdate, 12) ";
                buildstring += " WHERE gardepdate LIKE  '%/%'";
                dbcmdquall.CommandText = buildstring;
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                }
                catch { };

                buildstring = "Update logbooktable set gardestdate = substr(gardestdate, 7, 4) || '-' || substr(gardestdate, 4, 2) || '-' || substr(gardestdate, 1, 2) || ' ' || substr(gardepdate, 12) ";
                buildstring += " WHERE gardestdate LIKE  '%/%'";
                try
                {
                    dbcmdquall.ExecuteNonQuery();
                }
                catch { };

                dbconn.Close();
 
            }
            return (createresult);
        }
       
        /// <summary>
        /// Reads the first &lt;coordinates&gt; block of a KML text and returns one
        /// "latitude,longitude,altitude" string per line, swapping KML's longitude-first order:
        /// "-1.5,52.1,300" becomes "52.1,-1.5,300". Text without a &lt;coordinates&gt; tag gives an
        /// empty list.
        /// </summary>
        public static List<string> getlistfromKML(string kml)
        {
            string cflightstring = "";
            string str2 = kml;
            List<string> alllines = new List<string>();
            int coords = str2.IndexOf("<coordinates>");
            if (coords < 0) { return alllines; }
            str2 = str2.Substring(coords);
            int coordinateend = str2.IndexOf("</coordinates>");
            str2 = str2.Substring(0, coordinateend);
            str2 = str2.Replace("<coordinates>", "");
            cflightstring = str2;
            // Quote marks are removed and the block is trimmed, so leading and trailing blank
            // lines add no empty points.
            cflightstring = cflightstring.Replace("'", "");
            cflightstring = cflightstring.Trim();
            int lineend = 0;
            string singleline = "";
            // A newline is appended so the last point ends in "\n" like the others and the loop
            // finds it.
            string buildstring = cflightstring + "\n";
            string latalt = "";
            string latitude = "";
            string altitude = "";
            string theotherst = "";
            string longitude = "";
            if (cflightstring.Length > 0)
            {
                lineend = buildstring.IndexOf("\n");
                singleline = buildstring.Substring(0, lineend);
                singleline = buildstring.Substring(0, lineend);
                // Here buildstring begins with singleline, so the first comma of buildstring is
                // also the first comma of the line.
                longitude = singleline.Substring(0, buildstring.IndexOf(","));
                latalt = singleline.Substring(singleline.IndexOf(",") + 1);
                latitude = latalt.Substring(0, latalt.IndexOf(","));
                altitude = latalt.Substring(latalt.IndexOf(",") + 1);
                singleline = latitude + "," + longitude + "," + altitude;
                alllines.Add(singleline);
                buildstring = buildstring.Substring(lineend + 1);
                while (buildstring.Length > 0)
                {
                    latalt = "";
                    latitude = "";
                    altitude = "";
                    lineend = buildstring.IndexOf("\n");
                    // The loop stops when no newline remains, which happens once the appended
                    // final newline has been consumed.
                    if (lineend == -1) { break; }
                    singleline = buildstring.Substring(0, lineend);
                    longitude = singleline.Substring(0, buildstring.IndexOf(","));
                    latalt = singleline.Substring(singleline.IndexOf(",") + 1);
                    latitude = latalt.Substring(0, latalt.IndexOf(","));
                    altitude = latalt.Substring(latalt.IndexOf(",") + 1);
                    singleline = latitude + "," + longitude + "," + altitude;
                    alllines.Add(singleline);
                    buildstring = buildstring.Substring(lineend + 1);
                }
            }
            return alllines;
        }
        /// <summary>
        /// Expects both times as HH:mm with two-digit hours and returns t2 minus t1 in decimal
        /// hours, or -1 if either has no colon. A minute shortfall borrows an hour: 09:50 to 11:20
        /// gives minutes -30, which become 30, and hours 2 - 1 = 1, so the result is 1.5. Minutes
        /// round to two places, so 10 minutes adds 0.17. The times do not wrap past midnight, so a
        /// t2 earlier than t1 gives a negative result.
        /// </summary>
        public static double timedifferencedecimal(string t1, string t2) //returns decimal time difference between hrs h1 and hrs h2
        {
            string hrs1 = "";
            string hrs2 = "";
            string mins1 = "";
            string mins2 = "";
            double minsdecimal;
            double hrsdifference;
            double minsdifference = 0;
            if (t1.Contains(":"))
            {
                hrs1 = t1.Substring(0, 2);
                mins1 = t1.Substring(3, 2);
            }
            else
            {
                return -1;
            }
            if (t2.Contains(":"))
            {
                hrs2 = t2.Substring(0, 2);
                mins2 = t2.Substring(3, 2);
            }
            else
            {
                return -1;
            }
            minsdifference = System.Convert.ToDouble(mins2) - System.Convert.ToDouble(mins1);
            hrsdifference = System.Convert.ToDouble(hrs2) - System.Convert.ToDouble(hrs1);
            if (minsdifference < 0)
            {
                minsdifference = 60 + minsdifference;
                hrsdifference = hrsdifference - 1;
            }
            minsdecimal = System.Math.Round((minsdifference / 60), 2);
            return System.Math.Round(hrsdifference + minsdecimal, 2);

        }
        /// <summary>
        /// Converts HH:mm to decimal hours rounded to two places, so 07:45 gives 7.75; text with no
        /// colon gives -1.
        /// </summary>
        public static double gethoursdecimal(string t1) //returns time t1 as decimal hours
        {
            string hrs1 = "";
            string mins1 = "";
            double minsdecimal;
            if (t1.Contains(":"))
            {
                hrs1 = t1.Substring(0, 2);
                mins1 = t1.Substring(3, 2);
            }
            else
            {
                return -1;
            }
            minsdecimal = System.Convert.ToDouble(mins1);
            return System.Math.Round((System.Convert.ToDouble(hrs1) + (minsdecimal / 60)), 2);
        }

        /// <summary>
        /// xn 0 checks the outbound leg and xn 1 the inbound one, comparing arrival with departure
        /// as full DateTime values. Under 15 minutes, such as 10:00 to 10:10, returns a warning;
        /// otherwise, and for any other xn, the result is an empty string.
        /// </summary>
        public static string checkflighttime(int xn)
        {
            string rresult = "";
            if (xn == 0)
            {
                if (desttime.Subtract(deptime).TotalMinutes < 15)
                {
                    rresult = "flight time less than 15 mins " + "\n" + " check outbound departure and arrival times";
                }
            }
            if (xn == 1)
            {
                if (indesttime.Subtract(indeptime).TotalMinutes < 15)
                {
                    rresult = "flight time less than 15 mins " + "\n" + " check inbound departure and arrival times";
                }
            }
            return rresult;
        }

        /// <summary>
        /// Loads the current journey from isolated storage: cstate 0 reads LastGar.xml, and any
        /// other value reads cstate.xml. A missing file resets every journey field to its default:
        /// dates and times to now, text to empty, free circulation to true, both ETEs to 0 and UID2
        /// to 9999. An existing non-empty file is parsed and applied by putxdocvaluesinvGar, while
        /// an empty file leaves the values as they were.
        /// </summary>
        public static void LoadLastStoredXml(Context cntxt, int cstate)
        {
            IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
            IsolatedStorageFileStream stream;
            string fileName = "";
            if (cstate == 0)
            {
                fileName = "LastGar.xml";
            }
            else
            {
                fileName = "cstate.xml";
            }
            // The file counts as missing only when neither GetFileNames nor FileExists finds it.
            if (!iso.GetFileNames(fileName).Any() && !iso.FileExists(fileName))
            {
                UID2 = 9999;
                depdate = DateTime.Now; //Date Departed - flight start date
                deptime = DateTime.Now;//Time Departed - flight start time
                depfield = ""; //field or ICAO departed
                depcounty = ""; //county or state  departed
                destfield = ""; //field or ICAO destination
                desttime = DateTime.Now; //Time Arrived destination
                destdate = DateTime.Now; //Arrival Date
                destcounty = ""; //county or state destination
                indepdate = DateTime.Now; //Date Departed - inbound flight start date
                indeptime = DateTime.Now;//Time Departed- inbound  flight start time
                indepfield = ""; //field or ICAO departed - inbound flight start field
                indepcounty = ""; //county or state  departed - inbound flight start
                indestfield = ""; //field or ICAO destination - inbound flight destination
                indesttime = DateTime.Now; //Time Arrived destination - inbound flight destination time
                indestdate = DateTime.Now; //Arrival Date - inbond flight arrival date
                indestcounty = ""; //county or state destination - in bound flight
                aircraftreg = ""; //aircraft registration
                aircrafttype = ""; //aircraft type
                aircraftbase = ""; //aircraft base airfield or ICAO
                aircraftfreecirc = true; // if aricraft flew direct from indestfield med hospital
                owneropname = ""; //owner operator name on Air Register
                owneroptel = ""; //owner operator telephone number
                inete = 0;
                outete = 0;
            }
            else
            {
                try
                {
                    stream = new IsolatedStorageFileStream(fileName, FileMode.Open, iso);
                    if (stream.Length > 0)
                    {
                        // The parsed document is also kept in AirportsDocumentBackup.
                        AirportsDocumentBackup = XDocument.Load(stream);
                        putxdocvaluesinvGar(cntxt, AirportsDocumentBackup);
                    }
                    stream.Close();
                }
                catch (Exception ex)
                {
                    // A failure to read or parse is shown as a toast rather than thrown, so
                    // startup continues with whatever values were already set.
                    Android.Widget.Toast.MakeText(cntxt, "error in readin isoStorage" + "\n" + ex.Message, ToastLength.Long).Show();
                }
            }

        }

        /// <summary>
        /// Returns only the aircraft registration.
        /// </summary>
        public static string vgartostring()
        {
            return "" + "" + aircraftreg.ToString();
        }

        /// <summary>
        /// Builds an adapter on the acspinner1 layout from an array whose elements must all be
        /// strings; any other element type throws when cast in the loop.
        /// </summary>
        public static ArrayAdapter<string> toAAAfromarray(Context mythis, Array thisarray)
        {
            ArrayAdapter<string> myArrayAdapter = new ArrayAdapter<string>(mythis, Resource.Layout.acspinner1);

            foreach (string p in thisarray)
            {
                myArrayAdapter.Add(p);
            }
            return (myArrayAdapter);

        }

        /// <summary>
        /// Copies each adapter item as its ToString text; any failure, such as a null item, shows a
        /// toast and returns an empty array instead.
        /// </summary>
        public static string[] tostringarrayfromAAA(Context mythis, ArrayAdapter thisarray)
        {
            try
            {
                int len = thisarray.Count;
                string[] result = new string[len];
                for (int i = 0; i < len; i++)
                {
                    result[i] = thisarray.GetItem(i).ToString();
                }
                return result;
            }
            catch (System.Exception ex)
            {
                Android.Widget.Toast.MakeText(mythis, "error converting arrayadapter " + ex.ToString(), Android.Widget.ToastLength.Long).Show();
                string[] result = { };
                return result;
            }

        }


        //the following functions are for checking activation code
        /* Obfuscation routine for activation codes */
        public static string EncodeActivationCode(string tmp)
        {

            string ttt = tmp.Trim();
            string result = "";
            var aa = ttt.Substring(0, 2);
            var bb = ttt.Substring(2, 2);
            var cc = ttt.Substring(4, 2);
            var dd = ttt.Substring(6, 2);
            var ee = ttt.Substring(8, 1);
            var ff = ttt.Substring(9, 1);
            var gg = ttt.Substring(DEPFIELD, 1);
            var hh = ttt.Substring(DESTFIELD, 1);
            var ii = ttt.Substring(DEPTIME, 1);
            var jj = ttt.Substring(OFBT, 1);
            var kk = ttt.Substring(DESTTIME, 1);
            var ll = ttt.Substring(ONBT, 1);
            var mm = ttt.Substring(FTIME, 1);
            var nn = ttt.Substring(P1TIME, 1);
            var oo = ttt.Substring(PUTTIME, 1);
            var pp = ttt.Substring(IFTIME, 1);
            var qq = ttt.Substring(VFTIME, 1);
            var rr = ttt.Substring(NTIME, 1);
            string ss = "";
            if (ttt.Length > LANDOFFS)
            {
                ss = ttt.Substring(LANDOFFS, 1);
            }
            string tt = "";
            if (ttt.Length > APPS)
            {
                tt = ttt.Substring(LANDOFFS, 1);
            }
            result += System.Convert.ToChar((System.Convert.ToInt32(aa) + 65)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(bb) + 64)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(cc) + PAX8NAMEADDRESS)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(dd) + MODDATE)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(ee) + 97)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(ff) + 70)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(gg) + 100)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(hh) + 98)).ToString();
            result += ii.ToString();
            result += jj.ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(kk) + 97)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(ll) + 107)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(mm) + 65)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(nn) + 75)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(oo) + 97)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(pp) + 107)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(qq) + 65)).ToString();
            result += System.Convert.ToChar((System.Convert.ToInt32(rr) + 75)).ToString();
            if (ss != "")
            {
                result += System.Convert.ToChar((System.Convert.ToInt32(ss) + 97)).ToString();
            }
            if (tt != "")
            {
                result += System.Convert.ToChar((System.Convert.ToInt32(tt) + 107)).ToString();
            }
            // The first four characters move to the end, so ABCDEFGH becomes EFGHABCD;
            // DecodeActivationCode undoes this before anything else.
            result = result.Substring(4) + result.Substring(0, 4);
            return result;
        }
        /* de-Obfuscation routine for activation codes */
        private static string DecodeActivationCode(string instring)
        {
            var ccc = instring.Substring(instring.Length - 4);
            var aaa = instring.Substring(0, instring.Length - 4);
            instring = ccc + aaa;

            var aa = instring.Substring(0, 1);
            var bb = instring.Substring(1, 1);
            var cc = instring.Substring(2, 1);
            var dd = instring.Substring(3, 1);
            var ee = instring.Substring(4, 1);
            var ff = instring.Substring(5, 1);
            var gg = instring.Substring(6, 1);
            var hh = instring.Substring(7, 1);
            var ii = instring.Substring(8, 1);
            var jj = instring.Substring(9, 1);
            var kk = instring.Substring(DEPFIELD, 1);
            var ll = instring.Substring(DESTFIELD, 1);
            var mm = instring.Substring(DEPTIME, 1);
            var nn = instring.Substring(OFBT, 1);
            var oo = instring.Substring(DESTTIME, 1);
            var pp = instring.Substring(ONBT, 1);
            var qq = instring.Substring(FTIME, 1);
            var rr = instring.Substring(P1TIME, 1);
            if (instring.Length > PUTTIME)
            {
                var ss = instring.Substring(PUTTIME, 1);
            }
            int tmp = System.Convert.ToInt32(System.Convert.ToChar(aa));
            string result = (tmp - 65).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(bb));
            result += (tmp - 64).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(cc));
            result += (tmp - PAX8NAMEADDRESS).ToString().PadLeft(2, System.Convert.ToChar(PAX8NAMEADDRESS));
            tmp = System.Convert.ToInt32(System.Convert.ToChar(dd));
            result += (tmp - MODDATE).ToString().PadLeft(2, System.Convert.ToChar(PAX8NAMEADDRESS));
            tmp = System.Convert.ToInt32(System.Convert.ToChar(ee));
            result += (tmp - 97).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(ff));
            result += (tmp - 70).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(gg));
            result += (tmp - 100).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(hh));
            result += (tmp - 98).ToString() + ii.ToString() + jj.ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(kk));
            result += (tmp - 97).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(ll));
            result += (tmp - 107).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(mm));
            result += (tmp - 65).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(nn));
            result += (tmp - 75).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(oo));
            result += (tmp - 97).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(pp));
            result += (tmp - 107).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(qq));
            result += (tmp - 65).ToString();
            tmp = System.Convert.ToInt32(System.Convert.ToChar(rr));
            result += (tmp - 75).ToString();
            return result;
        }


        /// <summary>
        /// Accepts one fixed code at once. Otherwise the code must be exactly VFTIME characters
        /// long, and its decoded text must hold a date and time that parses and is not earlier than
        /// now. The part from DESTTIME onward must also appear within imei. A null code, a wrong
        /// length, an unparsable date or an expired one all give false.
        /// </summary>
        public static bool isActivnoValid(string actino)
        {
            bool valid = false;
            string imeiref = imei;
            string imeiactvated = "";
            if (actino == null)
            {
                valid = false;
            }
            else
            {
                if (actino.Trim() == "<MASTER_ACTIVATION_CODE>") return true;
            }
            if (actino == null)
            {
                valid = false;
            }
            else if (actino.Length == VFTIME)
            {
                string current = vineGar.DecodeActivationCode(actino);
                // The decoded digits are read as year, month, day, hour, minute and second in that
                // order, joined with dashes, a space and colons so DateTime.TryParse can read
                // them.
                string currentDateTime = current.Substring(0, 4) + "-" + current.Substring(4, 2) + "-" + current.Substring(6, 2) + " " + current.Substring(8, 2) + ":" + current.Substring(DEPFIELD, 2) + ":" + current.Substring(DEPTIME, 2);
                imeiactvated = current.Substring(DESTTIME);
                DateTime parsed;
                if (DateTime.TryParse(currentDateTime, out parsed))
                {
                    if (System.DateTime.Compare(parsed, System.DateTime.Now) >= 0)
                    {
                        valid = true;
                        // Contains lets the decoded tail match any part of imei, not only the
                        // whole of it.
                        if (imeiref.Contains(imeiactvated))
                        {
                            valid = true;
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    else
                    {
                        valid = false;
                    }
                }
                else
                {
                    valid = false;
                }
            }
            else
            {
                valid = false;
            }
            return valid;
        }
        /// <summary>
        /// Resets the journey fields to the same defaults LoadLastStoredXml uses, except that inete
        /// and outete keep their values, then loads the XML file at the given path into them. Any
        /// failure to open or parse is swallowed, leaving whatever was set before the failure.
        /// </summary>
        public static void readxmlAndIO(Context ctxt, string filename)
        {
            UID2 = 9999;
            depdate = DateTime.Now; //Date Departed - flight start date
            deptime = DateTime.Now;//Time Departed - flight start time
            depfield = ""; //field or ICAO departed
            depcounty = ""; //county or state  departed
            destfield = ""; //field or ICAO destination
            desttime = DateTime.Now; //Time Arrived destination
            destdate = DateTime.Now; //Arrival Date
            destcounty = ""; //county or state destination
            indepdate = DateTime.Now; //Date Departed - inbound flight start date
            indeptime = DateTime.Now;//Time Departed- inbound  flight start time
            indepfield = ""; //field or ICAO departed - inbound flight start field
            indepcounty = ""; //county or state  departed - inbound flight start
            indestfield = ""; //field or ICAO destination - inbound flight destination
            indesttime = DateTime.Now; //Time Arrived destination - inbound flight destination time
            indestdate = DateTime.Now; //Arrival Date - inbond flight arrival date
            indestcounty = ""; //county or state destination - in bound flight
            aircraftreg = ""; //aircraft registration
            aircrafttype = ""; //aircraft type
            aircraftbase = ""; //aircraft base airfield or ICAO
            aircraftfreecirc = true; // if aricraft flew direct from indestfield med hospital
            owneropname = ""; //owner operator name on Air Register
            owneroptel = ""; //owner operator telephone number
            try
            {
                StreamReader reader = new StreamReader(filename);
                XDocument xx = XDocument.Load(reader);
                reader.Close();
                putxdocvaluesinvGar(ctxt, xx);
            }
            catch (Exception) { }

        }


        /// <summary>
        /// Returns one message per failed check, so an empty list means every check passed; only
        /// the registration is checked here, and a registration of whitespace alone counts as
        /// missing because it is trimmed.
        /// </summary>
        public static System.Collections.Generic.List<string> validateDatesGar()
        {
            var validstring = new System.Collections.Generic.List<string>();
            if (aircraftreg == null || aircraftreg.Trim().Length == 0)
            {
                validstring.Add("aircraftreg=    invalid ");
            }
            return validstring;
        }
        /// <summary>
        /// Checks that the five aircraft and owner fields are present, adding a message for each
        /// one that is null or empty; values are not trimmed, so a single space passes.
        /// </summary>
        public static System.Collections.Generic.List<string> validateGar()
        {
            var validstring = new System.Collections.Generic.List<string>();
            if (aircraftreg == null || aircraftreg.Length == 0)
            {
                validstring.Add("aircraftreg=    invalid ");
            }
            if (aircrafttype == null || aircrafttype.Length == 0)
            {
                validstring.Add("aircrafttype=    invalid ");
            }
            if (aircraftbase == null || aircraftbase.Length == 0)
            {
                validstring.Add("aircraftbase=    invalid ");
            }
            if (owneropname == null || owneropname.Length == 0)
            {
                validstring.Add("owneropname=     invalid ");
            }
            if (owneroptel == null || owneroptel.Length == 0)
            {
                validstring.Add("owneroptel= no telephone no");
            }
            return validstring;
        }
    }
}
