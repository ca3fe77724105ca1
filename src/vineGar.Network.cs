/*
 * Holds the app's network-side helpers: a parser that checks a 28-character passport code line
 * against three weighted check digits and splits it into fields, connectivity probes, and calls to
 * the flight report server. Each server call picks a base URL from a mode letter, T or L, taken
 * either from EnvironmentCode or from a parameter, and sends the user name and password as request
 * headers. OGAuthenticate first asks chkwifi whether any network is up, then parses the reply with
 * ParseJSON and writes the shared static OG* state fields. The DownloadN methods stage a data file
 * under a temporary name, check the server's headers and the file length, and only then copy it
 * over the real file, returning OK or text that starts with Bad#.
 */
using System;
using System.Text;
using System.Net;
using System.Threading;
using System.IO;
using System.Net.Http;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;
using Android.OS;
using Android.Provider;
using System.Net.NetworkInformation;
using Mono.Data.Sqlite;
using System.Xml.Linq;


namespace Lanvevio
{
	public static partial class vineGar
	{
		/// <summary>
		/// Returns six strings: the passport number without its filler, the country code, the date
		/// of birth as dd/MM/yy, the single letter at position 20, the expiry as dd/MM/20yy, and
		/// the country code again. All six are filled at the very end, so any rejection, or any
		/// exception swallowed by the empty catch, returns six empty strings.
		/// </summary>
		public static string[] fullppnopopulate(Context cntxt, string fullppno)
		{
			string[] ret = new string[] { "", "", "", "", "", "" };

			// buffer1 is the upper-cased working copy, and every later offset indexes into it
			// rather than into fullppno.
			string buffer1=fullppno.ToUpper();
			try
			{
				// A leading # is removed from both copies; the Trim here affects only the test,
				// while buffer1 is trimmed inside the block.
				if (fullppno.Trim().StartsWith("#"))
				{
					fullppno= fullppno.Replace("#","");
					buffer1= buffer1.Trim();
					buffer1= buffer1.Replace("#","");
				}
				// Newlines and every space are removed, so a code line pasted with breaks or
				// spacing can still count to exactly 28 characters.
				buffer1= buffer1.Replace("\n","");
				buffer1= buffer1.Replace(" ","");
				if (buffer1.Length != 28)
					return ret;
				int checkdig=0;
				string s;
				// Character 9 holds the check digit for the first nine characters; a non-digit
				// there makes Convert.ToInt32 throw into the empty catch.
				s= buffer1.Substring(9,1);
				fullppno = buffer1;

				double rep;
				checkdig=Convert.ToInt32(s);

				// Each of the first nine characters becomes a value: a digit stands for its own
				// number, two particular character codes count as 0, and any other character
				// counts as its code minus 55. The same block repeats for positions 1 to 8.
				s= buffer1.Substring(0,1);
				int cd1;
				if (double.TryParse(s,out rep))
					cd1=Convert.ToInt32(s);
				else
				{
					cd1=Convert.ToChar(s);
					if (cd1==60 || cd1==62)
						cd1=0;
					else
						cd1=cd1-55;
				}

				s= buffer1.Substring(1,1);
				int cd2;
				if (double.TryParse(s,out rep))
					cd2=Convert.ToInt32(s);
				else
				{
					cd2=Convert.ToChar(s);
					if (cd2==60 || cd2==62)
						cd2=0;
					else
						cd2=cd2-55;
				}
				s= buffer1.Substring(2,1);
				int cd3;
				if (double.TryParse(s,out rep))
					cd3=Convert.ToInt32(s);
				else
				{
					cd3=Convert.ToChar(s);
					if (cd3==60 || cd3==62)
						cd3=0;
					else
						cd3=cd3-55;
				}
				s= buffer1.Substring(3,1);
				int cd4;
				if (double.TryParse(s,out rep))
					cd4=Convert.ToInt32(s);
				else
				{
					cd4=Convert.ToChar(s);
					if (cd4==60 || cd4==62)
						cd4=0;
					else
						cd4=cd4-55;
				}

				s= buffer1.Substring(4,1);
				int cd5;
				if (double.TryParse(s,out rep))
					cd5=Convert.ToInt32(s);
				else
				{
					cd5=Convert.ToChar(s);
					if (cd5==60 || cd5==62)
						cd5=0;
					else
						cd5=cd5-55;
				}
				s= buffer1.Substring(5,1);
				int cd6;
				if (double.TryParse(s,out rep))
					cd6=Convert.ToInt32(s);
				else
				{
					cd6=Convert.ToChar(s);
					if (cd6==60 || cd6==62)
						cd6=0;
					else
						cd6=cd6-55;
				}
				s= buffer1.Substring(6,1);
				int cd7;
				if (double.TryParse(s,out rep))
					cd7=Convert.ToInt32(s);
				else
				{
					cd7=Convert.ToChar(s);
					if (cd7==60 || cd7==62)
						cd7=0;
					else
						cd7=cd7-55;
				}
				s= buffer1.Substring(7,1);
				int cd8;
				if (double.TryParse(s,out rep))
					cd8=Convert.ToInt32(s);
				else
				{
					cd8=Convert.ToChar(s);
					if (cd8==60 || cd8==62)
						cd8=0;
					else
						cd8=cd8-55;
				}
				s= buffer1.Substring(8,1);
				int cd9;
				if (double.TryParse(s,out rep))
					cd9=Convert.ToInt32(s);
				else
				{
					cd9=Convert.ToChar(s);
					if (cd9==60 || cd9==62)
						cd9=0;
					else
						cd9=cd9-55;
				}
				// The weights cycle 7, 3, 1, and only the last decimal digit of the sum is
				// compared. Example: 123456789 gives 7+6+3+28+15+6+49+24+9 = 147, so the expected
				// check digit is 7.
				int chk=cd1*7+cd2*3+cd3*1+cd4*7+cd5*3+cd6*1+cd7*7+cd8*3+cd9*1;
				string chks= chk.ToString();
				string chkc="";
				// Picks the final digit of the sum for sums of one to four digits.
				switch (chks.Length)
				{
				case 1:
					chkc = chks.Substring (0, 1);
					break;
				case 2:
					chkc = chks.Substring (1, 1);
					break;
				case 3:
					chkc = chks.Substring (2, 1);
					break;
				case 4:
					chkc = chks.Substring (3, 1);
					break;
				case 0:
					MessageBox.Show (cntxt, "this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
					return ret;


				}
				if (chks == "")
				{
					MessageBox.Show(cntxt, "this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
					return ret;
				}
				// A mismatch here only shows a warning and parsing continues, so the expiry check
				// alone decides whether fields are returned.
				if (checkdig != Convert.ToInt32(chkc))
				{
					MessageBox.Show(cntxt,"this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
				}
				int dob1, dob2, dob3, dob4, dob5, dob6, dobcheck;
				// Characters 13 to 18 hold the date of birth as YYMMDD and character 19 its check
				// digit; all seven must be digits or Convert throws into the catch.
				dob1=Convert.ToInt32(buffer1.Substring(13,1));
				dob2=Convert.ToInt32(buffer1.Substring(14,1));
				dob3=Convert.ToInt32(buffer1.Substring(15,1));
				dob4=Convert.ToInt32(buffer1.Substring(16,1));
				dob5=Convert.ToInt32(buffer1.Substring(17,1));
				dob6=Convert.ToInt32(buffer1.Substring(18,1));
				dobcheck=Convert.ToInt32(buffer1.Substring(19,1));
				checkdig=dobcheck;
				chk=dob1*7+dob2*3+dob3*1+dob4*7+dob5*3+dob6*1;
				chks= chk.ToString();
				chkc="";
				switch (chks.Length)
				{
				case 1:
					chkc = chks.Substring (0, 1);
					break;
				case 2:
					chkc = chks.Substring (1, 1);
					break;
				case 3:
					chkc = chks.Substring (2, 1);
					break;
				case 4:
					chkc = chks.Substring (3, 1);
					break;
				case 0:
					MessageBox.Show (cntxt, "this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
					return ret;


				}
				if (chks == "")
				{
					MessageBox.Show(cntxt, "this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
					return ret;
				}
				if (checkdig != Convert.ToInt32(chkc))
				{	
					MessageBox.Show (cntxt, "this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
				}
				int exp1, exp2, exp3, exp4, exp5, exp6, expcheck;
				// Characters 21 to 26 hold the expiry as YYMMDD and character 27 its check digit,
				// weighted the same way.
				exp1=Convert.ToInt32(buffer1.Substring(21,1));
				exp2=Convert.ToInt32(buffer1.Substring(22,1));
				exp3=Convert.ToInt32(buffer1.Substring(23,1));
				exp4=Convert.ToInt32(buffer1.Substring(24,1));
				exp5=Convert.ToInt32(buffer1.Substring(25,1));
				exp6=Convert.ToInt32(buffer1.Substring(26,1));
				expcheck=Convert.ToInt32(buffer1.Substring(27,1));   
				checkdig=expcheck;
				chk=exp1*7+exp2*3+exp3*1+exp4*7+exp5*3+exp6*1;
				chks= chk.ToString();
				chkc="";
				switch (chks.Length)
				{
				case 1:
					chkc = chks.Substring (0, 1);
					break;
				case 2:
					chkc = chks.Substring (1, 1);
					break;
				case 3:
					chkc = chks.Substring (2, 1);
					break;
				case 4:
					chkc = chks.Substring (3, 1);
					break;
				case 0:
					MessageBox.Show (cntxt, "this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
					return ret;


				}
				if (chks == "")
				{
					MessageBox.Show(cntxt, "this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
					return ret;
				}
				// Fields are filled only when the expiry check digit matches; otherwise the
				// warning is shown and the empty array is returned.
				if (checkdig != Convert.ToInt32(chkc))
				{	
					MessageBox.Show (cntxt,"this does not appear to be a valid passport no\n the check digits do not match either \n the date of birth or expiry \n review these fields in your contact notes");
				}
				else
				{
					ret [0] = buffer1.Substring (0, 9).Replace ("<", ""); // passportno
					ret [1] = buffer1.Substring (10, 3).ToUpper (); //countrycode
					ret [5] = buffer1.Substring (10, 3).ToUpper (); //dest
					// Reorders the YYMMDD date of birth into dd/MM/yy without adding a century,
					// e.g. 850312 becomes 12/03/85.
					s = buffer1.Substring (17, 2) + '/' + buffer1.Substring (15, 2) + '/' + buffer1.Substring (13, 2); 
					ret [2] = s;
					// The expiry always gets 20 as its century, e.g. 300630 becomes 30/06/2030.
					s = buffer1.Substring (25, 2) + '/' + buffer1.Substring (23, 2) + '/' + "20" + buffer1.Substring (21, 2); ; 
					ret [4] = s;
					// Character 20, which sits between the two dates, goes into slot 3.
					ret [3] = buffer1.Substring (20, 1).ToUpper ();
				}

			}
			catch
			{
			}
			return ret;
		}


		/// <summary>
		/// Maps the Android connection state of the given network type to Connected, Connecting or
		/// Disconnected. Any exception is returned as its message text, so a caller that compares
		/// the result against Connected treats a failure as not connected.
		/// </summary>
		public static string GetNetStateDescription(Android.Net.ConnectivityType mob)
		{
			try
			{
				ConnectivityManager mgr = (ConnectivityManager)Config.Context.GetSystemService("connectivity");
				NetworkInfo info = mgr.GetNetworkInfo(mob);
				if (info.IsConnected)
					return "Connected";
				else if (info.IsConnectedOrConnecting)
					return "Connecting";
				else
					return "Disconnected";
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Returns a two-item list holding a message and a status code as text: 1 for WiFi, 2 for
		/// mobile data, -1 for neither. WiFi is checked first and wins when both are up.
		/// </summary>
		public static List<string> chkwifi()
		{
			List<string> ret = new List<string>();
			int err = 1;
			string mess = "";
			if (GetNetStateDescription(ConnectivityType.Wifi) == "Connected")
			{
				mess = "Available via WiFi network";
				ret.Clear();
				ret.Add(mess);
				err = 1;
				ret.Add(err.ToString());
				return ret;
			}
			// The list is cleared before each outcome, so it always holds exactly two items and
			// callers can read index 1 as the code.
			mess = "No WiFi network";
			ret.Clear();
			ret.Add(mess);
			err = -1;
			ret.Add(err.ToString());
			if (GetNetStateDescription(ConnectivityType.Mobile) == "Connected")
			{
				mess = "Available via GPRS";
				ret.Clear();
				ret.Add(mess);
				err = 2;
				ret.Add(err.ToString());
				return ret;
			}
			mess = "No data network";
			ret.Clear();
			ret.Add(mess);
			err = -1;
			ret.Add(err.ToString());
			return ret;
		}



		/// <summary>
		/// Checks the credentials with the server and returns 1 when the account may be used or 0
		/// when not. When chkwifi reports no network, the value OGauthenticated2 had on entry is
		/// returned without any request being made.
		/// </summary>
		public static int OGAuthenticate(string username, string pwd)
		{

			int ret = OGauthenticated2;
			//setting value to old value in case I return it
			if (Convert.ToInt32(chkwifi().ElementAt(1)) <= 0)
				return ret;

			// The user name and password travel as request headers rather than in a body.
			var _http = new HttpClient(new ModernHttpClient.NativeMessageHandler());
			_http.DefaultRequestHeaders.Add("username", username);
			_http.DefaultRequestHeaders.Add("password", pwd);
			_http.DefaultRequestHeaders.Add("user-Agent", "iPhone");
			_http.DefaultRequestHeaders.Add("user-Agent", "Android");

			// EnvironmentCode T selects the test server and L the live one; any other value leaves
			// wp empty, the relative URL makes the request throw, and the catch records -1.
			var un = EnvironmentCode;
			var wp ="";
			if (un=="T")
				wp="http://uat.flightreport.example";
			if (un == "L")
				wp="https://www.flightreport.example";

			Dictionary<string, string> dict = new Dictionary<string, string>();
			try
			{
				// .Result blocks the calling thread until the whole reply has arrived.
				var response = _http.GetStringAsync(wp+"/authenticate.olg").Result;
				dict = ParseJSON(response);
				// A reply without a credits key throws KeyNotFoundException, which the catch turns
				// into OGauthenticated2 = -1.
				string s=dict["credits"];
				if (s==null)
					s="-1";
				OGlocairver=dict["airfieldsversion"] ?? "0";
				OGactypesver=dict["actypesversion"] ?? "0";
				// OGauthenticated3 keeps the credit count; a non-numeric credits value throws into
				// the catch before any state is decided.
				OGauthenticated3=Convert.ToInt32(s.ToString());
				if (dict["exists"].ToLower() == "false")
				{
					OGauthenticated = "false";
					ret = 0;
				}
				// First pass: an existing account with credits above zero gets state 1, raised to
				// 2 if premium; anything else gets state 0.
				if (dict["exists"].ToLower() == "true" && Convert.ToInt32(dict["credits"])>0)
				{
					ret = 1;
					OGauthenticated2 = 1;

					if (dict["premium"].ToLower() == "true")
					{
						OGauthenticated = "true";
						ret = 1;
						OGauthenticated2 = 2;
					}
				}
				else
				{
					OGauthenticated = "false";
					ret = 0;
					OGauthenticated2 = 0;
				}



				// These later checks override the first pass, so premium or positive credits alone
				// give ret 1 and state 2. Example: exists false with credits 5 ends as ret 1,
				// OGauthenticated2 2 and OGauthenticated true.
				if (dict["premium"].ToLower() == "true")
				{
					OGauthenticated = "true";
					ret = 1;
					OGauthenticated2 = 2;
				}
				if (Convert.ToInt32(dict["credits"])>0)
				{
					OGauthenticated = "true";
					ret = 1;
					OGauthenticated2 = 2;
				}
			}
			catch (Exception se)
			{
				// On any failure OGauthenticated2 becomes -1, while ret keeps the value it was
				// given on entry.
				var ss = se.Message;
				OGauthenticated = "false";
				OGauthenticated2 = -1;
			}
			return ret;
		}

		/// <summary>
		/// Reads a single-level JSON object into string pairs: braces are stripped, the text is
		/// split on commas, quotes are removed, and each piece is split at its first colon.
		/// Example: {"exists":"true","credits":"3"} gives exists = true and credits = 3. A comma
		/// inside a value splits it, nested objects are flattened, and a repeated key makes Add
		/// throw.
		/// </summary>
		public static Dictionary<string, string> ParseJSON(string JSON)
		{
			JSON = JSON.Replace("}", "").Replace("{", "");
			string[] bits = JSON.Split(',');

			Dictionary<string, string> ret = new Dictionary<string, string>();
			foreach (string bit in bits)
			{
				string s = "";
				s = bit.Replace("\"", "");
				var i = s.IndexOf(":");
				// Pieces with no colon, or with the colon as their first character, are skipped.
				if (i > 0)
				{
					var s1 = s.Substring(0, i).Trim();
					var s2 = s.Substring(i + 1).Trim();

					ret.Add(s1, s2);
				}
			}

			return ret;
		}



		/// <summary>
		/// Downloads the logbook database under a temporary name and copies it over localfilename
		/// only after the server headers validate. Returns OK or Bad# followed by a message; only
		/// WebException is caught, so other failures, such as a non-numeric filesize header, reach
		/// the caller.
		/// </summary>
		public static string Download2(string localfilename, string username, string password)
		{

			var Reet = "Bad#";
			var tmpfile = "";
			// The temporary name replaces logbook with logbooktmp; a name without logbook in it
			// gives a tmpfile equal to localfilename.
			tmpfile = localfilename.Replace ("logbook", "logbooktmp");

			var fs = "";
			try
			{

				var un=EnvironmentCode;
				var wp = "";
				if (un=="T")
					wp="http://uat.flightreport.example";
				if (un == "L")
					wp = "https://www.flightreport.example";

				GZWebClient client = new GZWebClient();
				client.Headers.Add("username", username);
				client.Headers.Add("password", password);
				client.TimeOut = 100000;
				client.Headers.Add("User-Agent", "Android");
				client.DownloadFile(wp+"/syncdbdown.olg", tmpfile);

				var fi = new FileInfo(tmpfile);
				// Missing headers take defaults, so a download is accepted only when the ok header
				// contains OK and the file length equals filesize, which counts as 0 when absent.
				var error = client.ResponseHeaders.Get("error") != null ? client.ResponseHeaders.Get("error") : "OK";
				var ok = client.ResponseHeaders.Get("ok") != null ? client.ResponseHeaders.Get("ok") : "BAD";
				fs = client.ResponseHeaders.Get("filesize") != null ? client.ResponseHeaders.Get("filesize") : "0";


				// An error header containing ERROR overrides the other checks, and NOTFOUND inside
				// it gets its own message.
				if (error.ToUpper().Contains("ERROR"))
				{
					if (error.ToUpper().Contains("NOTFOUND"))
						Reet = Reet + "Bad/Error:No datafile found, backed up\n\n"+error;
					else
					Reet = Reet + "Bad/Error:datafile may be corrupt\nProbably bad user name and password - recheck carefully\nFile could be currupted by interrupted connection\nAs last resort delete all databases and reconstruct\nIn this case data will be lost\n\n" + error;
				}
				else
				{
					if (!ok.ToUpper().Contains("OK"))
							Reet = Reet + "Bad/Error:datafile may be corrupt\nNo OK message - recheck carefully\nFile could be corrupted by interrupted connection\nAs last resort delete all databases and reconstruct\nIn this case data will be lost\n\n" + error;

					else if (fi.Length != Convert.ToInt64(fs))
						Reet = Reet + "Bad/Error:datafile may be corrupt\nLength does not validate - recheck carefully\nFile could be corrupted by interrupted connection\nAs last resort delete all databases and reconstruct\nIn this case data will be lost\n\n" + error;
					else
					{
						// Copy overwrites the existing file and leaves the temporary file in
						// place.
						System.IO.File.Copy(tmpfile, localfilename, true);
						Reet = "OK";
					}
				}
				return Reet;
			}
			catch (WebException ex)
			{
				return Reet + ex.Message;
			}
		} 


		/// <summary>
		/// Sends the same credential headers as Download2 to the logbook endpoint and reads the
		/// reply as a string; the method returns Bad# on every path.
		/// </summary>
		public static string Download2a(string localfilename, string localfilename2, string localfilename3, string username, string password)
		{
			var Reet = "Bad#";

			var un=EnvironmentCode;
			var wp = "";
			if (un=="T")
				wp="http://uat.flightreport.example";
			if (un == "L")
				wp = "https://www.flightreport.example";
			try{
				WebClient client1 = new WebClient();
				client1.Headers.Add("username", username);
				client1.Headers.Add("password", password);
				client1.Headers["User-Agent"] = "Android";
				var response = client1.DownloadString(new System.Uri(wp+"/syncdbdown.olg"));
			}
			catch (WebException ex)
			{
			}
			return Reet;
		} 

		/// <summary>
		/// Runs the same download, validate and copy sequence as Download2 for the airfield file
		/// from locair.olg, staged under a locairtmp name. The T or L mode comes from mymode
		/// instead of EnvironmentCode, and the using block disposes the client.
		/// </summary>
		public static string Download3(string localfilename, string username, string password, string mymode)
		{
			var Reet = "Bad#";

			var tmpfile = localfilename.Replace ("locair", "locairtmp");

			try
			{
				string myurl="";
				if (mymode=="T")
					myurl="http://uat.flightreport.example";
				if (mymode == "L")
				myurl="https://www.flightreport.example";

				using (WebClient client = new GZWebClient()) {

					client.Headers.Add ("username", username);
					client.Headers.Add ("password", password);
					client.Headers.Add("User-Agent","Android");
					client.DownloadFile(myurl + "/locair.olg", tmpfile);

					var fi = new FileInfo(tmpfile);
					var error=client.ResponseHeaders.Get("error") != null ? client.ResponseHeaders.Get("error") : "OK";
					var ok=client.ResponseHeaders.Get("ok") != null ? client.ResponseHeaders.Get("ok") : "BAD";
					var fs=client.ResponseHeaders.Get("filesize") != null ? client.ResponseHeaders.Get("filesize") : "0";


					if (error.ToUpper().Contains("ERROR"))
					{
						if (error.ToUpper().Contains("NOTFOUND"))
							Reet = Reet + "Bad/Error:No airfield data file found to download\n\n"+error;
						else
							Reet = Reet + "Bad/Error:airfield file may be corrupt\nProbably bad user name and password - recheck credit and credentials carefully\n" + error;
					}
					else
					{
						if (!ok.ToUpper().Contains("OK"))
							Reet = Reet + "Bad/Error:airfield datafile may be corrupt\nNo OK message - recheck credit and credentials carefully\n" + error;

						else if (fi.Length != Convert.ToInt64(fs))
							Reet = Reet + "Bad/Error:airfield datafile\nLength does not validate -\nFile could be currupted by interrupted connection\n\n" + error;
						else
						{
							System.IO.File.Copy(tmpfile, localfilename, true);
							Reet = "OK";
						}
					}
					return Reet;
				}
			}
			catch (WebException ex)
			{
				return Reet + ex.Message;
			}
		} 
		/// <summary>
		/// Same sequence as Download3 for the aircraft types file from syncactypes.olg, staged
		/// under an actypestmp name; its messages reuse the airfield wording.
		/// </summary>
		public static string Download4(string localfilename, string username, string password, string mymode)
		{
			var Reet = "Bad#";

			var tmpfile = localfilename.Replace ("actypes", "actypestmp");

			try
			{
				string myurl="";
				if (mymode=="T")
					myurl="http://uat.flightreport.example";
				if (mymode == "L")
					myurl="https://www.flightreport.example";

				using (WebClient client = new GZWebClient()) {

					client.Headers.Add ("username", username);
					client.Headers.Add ("password", password);
					client.Headers.Add("User-Agent","Android");
					client.DownloadFile(myurl + "/syncactypes.olg", tmpfile);

					var fi = new FileInfo(tmpfile);
					var error=client.ResponseHeaders.Get("error") != null ? client.ResponseHeaders.Get("error") : "OK";
					var ok=client.ResponseHeaders.Get("ok") != null ? client.ResponseHeaders.Get("ok") : "BAD";
					var fs=client.ResponseHeaders.Get("filesize") != null ? client.ResponseHeaders.Get("filesize") : "0";


					if (error.ToUpper().Contains("ERROR"))
					{
						if (error.ToUpper().Contains("NOTFOUND"))
							Reet = Reet + "Bad/Error:No airfield data file found to download\n\n"+error;
						else
							Reet = Reet + "Bad/Error:airfield file may be corrupt\nProbably bad user name and password - recheck credit and credentials carefully\n" + error;
					}
					else
					{
						if (!ok.ToUpper().Contains("OK"))
							Reet = Reet + "Bad/Error:airfield datafile may be corrupt\nNo OK message - recheck credit and credentials carefully\n" + error;

						else if (fi.Length != Convert.ToInt64(fs))
							Reet = Reet + "Bad/Error:airfield datafile\nLength does not validate -\nFile could be currupted by interrupted connection\n\n" + error;
						else
						{
							System.IO.File.Copy(tmpfile, localfilename, true);
							Reet = "OK";
						}
					}
				}

				return Reet;
			}
			catch (WebException ex)
			{
				return Reet + ex.Message;
			}
		}
		/// <summary>
		/// Picks the endpoint and temporary name from words in localfilename, with later matches
		/// overriding earlier ones, so a name containing both locair and logbook goes to
		/// syncdbdown.olg. A name matching none leaves tmpfile empty, the FileStream constructor
		/// throws, and the inner catch returns Bad#.
		/// </summary>
		public static string Download5(string localfilename, string username, string password, string mymode)
		{
			var Reet = "Bad#";
			var tmpfile = "";
			var cc = "";
			if (localfilename.Contains("locair"))
			{
				tmpfile = localfilename.Replace("locair", "locairtmp");
				cc = "/locair.olg";
			}

			if (localfilename.Contains("actype"))
			{
				tmpfile = localfilename.Replace("actypes", "actypestmp");
				cc = "/syncactypes.olg";
			}

			if (localfilename.Contains("logbook"))
			{
				tmpfile = localfilename.Replace("logbook", "logbooktmp");
				cc = "/syncdbdown.olg";
			}
			try
			{
				string myurl="";
				if (mymode=="T")
					myurl="http://uat.flightreport.example";
				if (mymode == "L")
					myurl="https://www.flightreport.example";

				var _http = new HttpClient(new ModernHttpClient.NativeMessageHandler());
				_http.DefaultRequestHeaders.Add("username", username);
				_http.DefaultRequestHeaders.Add("password", password);
				_http.DefaultRequestHeaders.Add("user-Agent","iPhone");
				_http.DefaultRequestHeaders.Add("user-Agent","Android");
				HttpResponseMessage response = null;
				// Sets a two-minute timeout before the first request, since HttpClient refuses
				// changes to Timeout once a request has started.
				_http.Timeout = new TimeSpan(0,2,0);
				try
				{
					// Blocks until the response arrives; the body is then copied into the
					// temporary file, and Wait blocks until the continuation has validated it.
					response = _http.GetAsync(myurl+cc).Result;
					FileStream file = new FileStream(tmpfile, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
					response.Content.CopyToAsync(file)
						.ContinueWith(readTask =>
						{
							// The file is closed before FileInfo reads its length, so the length
							// counts every copied byte.
							file.Close();
							if (readTask.IsCompleted)
							{
								var fi = new FileInfo(tmpfile);
								// Here error holds the whole header block as text, so both the
								// ERROR test and the OK test search every header name and value,
								// not one header.
								var error=response.Headers.ToString();
								// GetValues throws when filesize is absent; that exception
								// surfaces through Wait into the inner catch, and Reet stays Bad#.
								IEnumerable<string> fs2 = response.Headers.GetValues("filesize");
								var fs=fs2.ElementAt(0).ToString() ?? "0";


								if (error.ToUpper().Contains("ERROR"))
								{
									if (error.ToUpper().Contains("NOTFOUND"))
										Reet = Reet + "Bad/Error:No  datafile found, backed up\n\n"+error;
									else
										Reet = Reet + "Bad/Error:datafile may be corrupt\nProbably bad user name and password - recheck carefully\nFile could be currupted by interrupted connection\nAs last resort delete all databases and reconstruct\nIn this case data will be lost\n\n" + error;
								}
								else
								{
									if (!error.ToUpper().Contains("OK"))
										Reet = Reet + "Bad/Error:datafile may be corrupt\nNo OK message - recheck carefully\nFile could be corrupted by interrupted connection\nAs last resort delete all databases and reconstruct\nIn this case data will be lost\n\n" + error;

									else if (fi.Length != Convert.ToInt64(fs))
										Reet = Reet + "Bad/Error:datafile may be corrupt\nLength does not validate - recheck carefully\nFile could be corrupted by interrupted connection\nAs last resort delete all databases and reconstruct\nIn this case data will be lost\n\n" + error;
									else
									{
										System.IO.File.Copy(tmpfile, localfilename, true);
										Reet = "OK";
									}
								}
							}
						}).Wait();

				}
				catch (Exception ex)
				{
					// Any failure in the request, the copy or the validation is swallowed here,
					// and the method returns Reet as last set.
					var r = ex.Message;

				}

				return Reet;
			}
			catch (WebException ex)
			{
				return Reet + ex.Message;
			}
		}

		/// <summary>
		/// Uses the same endpoint choice as Download5, plus trial for syncXML.olg, but returns the
		/// response body directly as a string and writes no file; any failure gives Bad#.
		/// </summary>
		public static string Download6(string localfilename, string username, string password, string mymode)
		{
			var Reet = "Bad#";
			var tmpfile = "";
			var cc = "";

			if (localfilename.Contains("locair"))
			{
				tmpfile = localfilename.Replace("locair", "locairtmp");
				cc = "/locair.olg";
			}

			if (localfilename.Contains("actype"))
			{
				tmpfile = localfilename.Replace("actypes", "actypestmp");
				cc = "/syncactypes.olg";
			}

			if (localfilename.Contains("logbook"))
			{
				tmpfile = localfilename.Replace("logbook", "logbooktmp");
				cc = "/syncdbdown.olg";
			}

			if (localfilename.Contains("trial"))
			{
				tmpfile = localfilename.Replace("trial", "trialtmp");
				cc = "/syncXML.olg";
			}
			try
			{
				string myurl="";
				if (mymode=="T")
					myurl="http://uat.flightreport.example";
				if (mymode == "L")
					myurl="https://www.flightreport.example";

				var _http = new HttpClient(new ModernHttpClient.NativeMessageHandler());
				_http.DefaultRequestHeaders.Add("username", username);
				_http.DefaultRequestHeaders.Add("password", password);
				_http.DefaultRequestHeaders.Add("user-Agent","iPhone");
				_http.DefaultRequestHeaders.Add("user-Agent","Android");

				try
				{
					_http.Timeout = new TimeSpan(0,2,0);
					tmpfile=System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), tmpfile);
					// localfilename is reused to hold the body text, which is returned exactly as
					// received.
					localfilename = _http.GetStringAsync(myurl+cc).Result;

					return localfilename;




				}
				catch (Exception ex)
				{
					var r = ex.Message;

				}


				return Reet;
			}
			catch (WebException ex)
			{
				return Reet + ex.Message;
			}
		}

		/// <summary>
		/// Fetches XML from the server, choosing the endpoint from words in localfilename: logbook
		/// and trial both end at syncXML.olg, site at syncXML.olg?table=site, and locair and actype
		/// at their file endpoints. Returns the parsed XDocument, or null on any failure, including
		/// an unknown mode.
		/// </summary>
		public static XDocument DownloadLog(string localfilename, string username, string password, string mymode)
		{

			var cc = "";
			var myPath=getlogpath();

			if (localfilename.Contains("locair"))
			{
				localfilename.Replace("locair", "locairtmp");
				cc = "/locair.olg";
			}

			if (localfilename.Contains("actype"))
			{
				localfilename.Replace("actypes", "actypestmp");
				cc = "/syncactypes.olg";
			}

			if (localfilename.Contains("logbook"))
			{
				localfilename.Replace("logbook", "logbooktmp");
				cc = "/syncdbdown.olg";
				cc = "/syncXML.olg";
			}

			if (localfilename.Contains("trial"))
			{
				localfilename.Replace("trial", "trialtmp");
				cc = "/syncXML.olg?table=site";
				cc = "/syncXML.olg";
			}

			if (localfilename.Contains("site"))
			{
				localfilename.Replace("site", "sitetmp");
				cc = "/syncXML.olg?table=site";
			}
			try
			{
				string myurl="";
				if (mymode=="T")
					myurl="http://uat.flightreport.example";
				if (mymode == "L")
					myurl="https://www.flightreport.example";

				XDocument xml = new XDocument();
				try
				{
					var _http = new HttpClient(new ModernHttpClient.NativeMessageHandler());
					_http.DefaultRequestHeaders.Add("username", username);
					_http.DefaultRequestHeaders.Add("password", password);
					_http.DefaultRequestHeaders.Add("user-Agent","Android");
					_http.DefaultRequestHeaders.Add("Content_Type","text/plain");
					_http.Timeout = new TimeSpan(0,2,0);
					// A reply that is not well-formed XML makes XDocument.Parse throw, and the
					// method returns null.
					var response = _http.GetStringAsync(myurl + cc).Result;
					// Names containing site skip parsing, so for them the caller gets an empty
					// XDocument even when the request succeeds.
					if (!localfilename.Contains("site"))
						xml = XDocument.Parse(response);
					_http.Dispose();
				}
				catch (Exception ex)
				{
					return null;

				}

				return xml;
			}
			catch (Exception ex)
			{
				return null;
			}
		}



		/// <summary>
		/// Posts the file named fnm to syncdbup.olg with WebClient.UploadFile, sending credential
		/// headers, and returns the server's reply decoded as ASCII. Any SystemException gives
		/// Bad#, a newline and the exception message.
		/// </summary>
		public static string Upload2(string fnm, string username, string password)
		{
			string Reet = "Bad#";
			var un=EnvironmentCode;
			var wp = "";
			if (un=="T")
				wp="http://uat.flightreport.example";
			if (un == "L")
				wp="https://www.flightreport.example";


			try{
				GZWebClient client = new GZWebClient();
				client.Headers.Add("username", username);
				client.Headers.Add("password", password);
				client.Headers.Add("User-Agent", "Android");
				byte[] bytes = client.UploadFile(wp+"/syncdbup.olg", "POST", fnm);

				Reet = Encoding.ASCII.GetString (bytes);
			}
			catch (SystemException ex)
			{
				Reet = Reet+"\n"+ex.Message;
			}
			return Reet;
		}
		/// <summary>
		/// Parses a day-first date, trying dd/MM/yyyy and then dd MMM yyyy, so 05/03/2021 and 05
		/// Mar 2021 both give 5 March 2021. Text matching neither format returns 1 January 1001.
		/// </summary>
		public static DateTime myDParse(string t)
		{

			var culture = new CultureInfo("en-GB");

			// The current thread's culture and UI culture become en-GB and stay that way after
			// return, which changes later formatting and parsing on this thread.
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;
			// Under en-GB the literal gives 1 January 1001; TryParseExact then overwrites it.
			DateTime rd = Convert.ToDateTime("01/01/1001");
			string[] formats = {"mm/dd/yyyy", "dd/mm/yyyy", "dd MMMM yyyy"};
			if (!DateTime.TryParseExact(t,
				"dd/MM/yyyy", CultureInfo.CurrentCulture,
				DateTimeStyles.AllowWhiteSpaces, out rd))

			{
                rd = Convert.ToDateTime("01/01/1001");
                if (!DateTime.TryParseExact(t,
				"dd MMM yyyy", CultureInfo.CurrentCulture,
				DateTimeStyles.AllowWhiteSpaces, out rd))
			{

					// Both formats failed, and a failed TryParseExact leaves DateTime.MinValue in
					// rd, so the 1 January 1001 value is set again here.
					rd=Convert.ToDateTime("01/01/1001");
			}	
			}
			return rd;
		}

	}
}
