/*
 * Backs up, restores and resets the app's local data files. One screen offers six buttons: copy to
 * the SD card, restore from the SD card, back up to the cloud, restore from the cloud, reset, and
 * exit. The copy, restore and cloud handlers each show a ProgressDialog and then move files or
 * call vineGar on a thread-pool worker. Results and popups go back to the UI thread through
 * RunOnUiThread. The handlers share the public res flag and the static vineGar fields (imei,
 * frommail, mailpword, OGauthenticated, needsupdate). GetNetStateDescription supplies the
 * connectivity text that OnCreate, getfromcloud and send2cloud compare against "Connected".
 */
using System;
using System.IO;
using System.Data;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Telephony;
using Android.Net;
using Lanvevio.org.solnovik.goav8;
using System.Net.NetworkInformation;
using Android.Provider;

namespace Lanvevio  {
  [Activity (Label = "Backup")]
    public class backup : Activity {

      /// <summary>
      /// Scratch flag holding the latest File.Exists result; the thread-pool workers write it in
      /// turn, so it only means something right after each assignment.
      /// </summary>
      public bool res;


      /// <summary>
      /// Closes this activity, the same as the exit button's handler.
      /// </summary>
      public void endthis() {

        this.Finish ();

      }



    /// <summary>
    /// Fixes the orientation, loads the layout, records a device identifier, shows network status
    /// and attaches every button handler; nothing runs until a button is pressed.
    /// </summary>
    protected override void OnCreate (Bundle bundle)	{


        base.OnCreate (bundle);

        this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
        SetContentView (Resource.Layout.backuplayout);


        TelephonyManager tManager = (TelephonyManager)GetSystemService (Context.TelephonyService);

        // When the telephony DeviceId is null, the Secure AndroidId is used instead, so
        // vineGar.imei is always set before getfromcloud passes it to DownloadFile.
        if (tManager.DeviceId == null) {

          vineGar.imei  = Android.Provider.Settings.Secure.GetString(this.ContentResolver,Android.Provider.Settings.Secure.AndroidId);

        } else {

          vineGar.imei = tManager.DeviceId.ToString ();

        }


        EditText etv = FindViewById<EditText> (Resource.Id.backupetv);

        TextView tva = FindViewById<TextView> (Resource.Id.totalflightsta);
        // nettype is both the label text and the sentinel checked below, so changing the "no wifi
        // or mobile" wording here without changing the comparison breaks the colour choice.
        String nettype = "no wifi or mobile";
        bool gotwifi = false;

        // false queries Wifi and true queries mobile; for example, Wifi connected with mobile
        // disconnected leaves "Wifi available ", and both connected gives "Wifi and mobile data
        // available".
        if (GetNetStateDescription (false) == "Connected") {
          gotwifi = true;
          nettype = "Wifi available ";
        }

          if (GetNetStateDescription (true) == "Connected") {
          if (gotwifi) {
            nettype = "Wifi and mobile data available";
          } else {
            nettype = "only mobile data available";
          }
        }

        if (nettype == "no wifi or mobile") {

          // Red background with yellow text only when neither network reports "Connected"; any
          // other state uses ivory and navy.
          tva.SetBackgroundColor(Color.Red);
          tva.SetTextColor (Color.Yellow);


        } else {

          tva.SetBackgroundColor(Color.Ivory);
          tva.SetTextColor (Color.Navy);


        }

        tva.Text = nettype;


        Button buploadbutton = FindViewById<Button> (Resource.Id.recoverbutton);


        // SD card backup: copies logbook.db3, then any of myPrefs.xml, locair.db3, actypes.db3,
        // postcodes.db3 and LastGar.xml that exist, into /mnt/sdcard/tmp.
        buploadbutton.Click += delegate {

          ProgressDialog pd = new ProgressDialog(this);
          // Back cannot dismiss the dialog; "Abandon" only closes it and leaves the worker
          // running, so the copies still finish.
          pd.SetCancelable(false);
          var mView = LayoutInflater.From(this).Inflate(Resource.Layout.progress, null);
          pd.SetView(mView);
          pd.LayoutInflater.Inflate(Resource.Layout.progress, null);
          pd.SetMessage("Hold on for a minute or two \n Time to back up depends on connection and size of your log");
          pd.SetTitle("Backing up data ");
          pd.SetButton("Abandon", (senderAlert, args) =>  { pd.Dismiss(); });
          pd.Show();

          // File work runs off the UI thread, so every dialog or popup change inside must go
          // through RunOnUiThread.
          ThreadPool.QueueUserWorkItem (o => {
           try {
            // logbook.db3 is copied without an existence check; if it is missing, File.Copy
            // throws, the catch at the end reports it, and none of the later files are copied.
            String policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "logbook.db3");

			String targetPath = "/mnt/sdcard/tmp/logbook.db3";

			string sourcefolder = "/mnt/sdcard/tmp";

            // The tmp folder must exist before the first File.Copy into it.
            if (!System.IO.Directory.Exists(sourcefolder)) {

				  System.IO.Directory.CreateDirectory(sourcefolder);

            }



            File.Copy(policypath, targetPath, true);
            string policypath1 = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "myPrefs.xml");

            // Turns the Personal files path into the shared-preferences path, for example
            // .../files/myPrefs.xml becomes .../shared_prefs/myPrefs.xml; Replace changes every
            // "files" in the string.
            policypath1 = policypath1.Replace ("files","shared_prefs");

            this.res = System.IO.File.Exists(policypath1);

            targetPath="";

            targetPath="/mnt/sdcard/tmp/myPrefs.xml";

            this.res = System.IO.File.Exists(policypath1);

            if (this.res) {

              File.Copy(policypath1, targetPath, true);

            }

            // The remaining databases are optional and are copied only when the local file exists;
            // copies overwrite earlier backups.
            policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "locair.db3");

            targetPath = "/mnt/sdcard/tmp/locair.db3";

            this.res = System.IO.File.Exists(policypath);

            if (this.res) {

              File.Copy(policypath, targetPath, true);

            }

            policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "actypes.db3");

            targetPath = "/mnt/sdcard/tmp/actypes.db3";

            this.res = System.IO.File.Exists(policypath);

            if (this.res) {

              File.Copy(policypath, targetPath, true);

            }

            policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "postcodes.db3");

            targetPath = "/mnt/sdcard/tmp/postcodes.db3";

            this.res = System.IO.File.Exists(policypath);

            if (this.res) {

              File.Copy(policypath, targetPath, true);

            }

            string myLastGarf = this.GetFileStreamPath ("LastGar.xml").ToString();

            this.res = System.IO.File.Exists (myLastGarf);

			// The result of the GetFileStreamPath check above is overwritten here, so only the
			// isolated-storage copy of LastGar.xml decides whether it is backed up.
			myLastGarf = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ".config/.isolated-storage/LastGar.xml");

			this.res = System.IO.File.Exists (myLastGarf);

			targetPath = "/mnt/sdcard/tmp/LastGar.xml";

            if (this.res) {

              File.Copy(myLastGarf, targetPath, true);

            }


            // The success popup appears only after every copy has returned.
            RunOnUiThread(() => {


              pd.Dismiss();

              MessageBox.Show( this, "copied logbook/prefs to SD card");



            });
           } catch (System.Exception ex) {
            // Any exception dismisses the dialog and shows its message; files copied before the
            // failure stay on the card.
            RunOnUiThread(() => { pd.Dismiss(); MessageBox.Show(this, "could not copy logbook/prefs to SD card\n" + ex.Message); });
           }




          });
        };






        Button drestorebutton= FindViewById<Button> (Resource.Id.srecoverbutton);

        // SD card restore: the same file list in reverse, from /mnt/sdcard/tmp into app storage.
        drestorebutton.Click+= delegate {

          ProgressDialog pd = new ProgressDialog(this);
          pd.SetCancelable(false);
          var mView = LayoutInflater.From(this).Inflate(Resource.Layout.progress, null);
          pd.SetView(mView);
          pd.LayoutInflater.Inflate(Resource.Layout.progress, null);
          pd.SetMessage("Hold on for a minute or two \n Time to back up depends on connection and size of your log");
          pd.SetTitle("Restoring  data ");
          pd.SetButton("Abandon", (senderAlert, args) =>  { pd.Dismiss(); });
          pd.Show();

          ThreadPool.QueueUserWorkItem (o => {
           try {

            String policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "logbook.db3");

            String targetPath = "/mnt/sdcard/tmp/logbook.db3";

            string sourcefolder = "/mnt/sdcard/tmp";

            if (!System.IO.Directory.Exists(sourcefolder)) {

              System.IO.Directory.CreateDirectory(sourcefolder);

            }

            // The logbook is restored unconditionally, so a missing backup throws before any other
            // file is touched.
            File.Copy(targetPath, policypath, true);
            string policypath1 = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "myPrefs.xml");

            policypath1 = policypath1.Replace ("files","shared_prefs");

            this.res = System.IO.File.Exists(policypath1);

            targetPath="";

            targetPath="/mnt/sdcard/tmp/myPrefs.xml";

            // Unlike the backup, existence is checked on the SD card copy, because that is the
            // source here.
            this.res = System.IO.File.Exists(targetPath);

            if (this.res) {

              // shared_prefs may not exist yet on a fresh install; CreateDirectory does nothing
              // when it already exists.
              System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(policypath1));
              File.Copy(targetPath, policypath1, true);

            }

            policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "locair.db3");

			targetPath = "/mnt/sdcard/tmp/locair.db3";

            this.res = System.IO.File.Exists(targetPath);

            if (this.res) {

              File.Copy(targetPath, policypath, true);

            }

            policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "actypes.db3");

			targetPath = "/mnt/sdcard/tmp/actypes.db3";

            this.res = System.IO.File.Exists(targetPath);

            if (this.res) {

              File.Copy(targetPath, policypath, true);

            }


            policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "postcodes.db3");

			targetPath = "/mnt/sdcard/tmp/postcodes.db3";

            this.res = System.IO.File.Exists(targetPath);

            if (this.res) {

              File.Copy(targetPath, policypath, true);

            }

            string myLastGarf = this.GetFileStreamPath ("LastGar.xml").ToString();

            this.res = System.IO.File.Exists (myLastGarf);

            myLastGarf = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ".config/.isolated-storage/LastGar.xml");

            targetPath = "/mnt/sdcard/tmp/LastGar.xml";

            this.res = System.IO.File.Exists (targetPath);

            if (this.res) {

			  File.Copy(targetPath, myLastGarf, true);

            }

            // After the copies, the login data and last stored XML are reloaded on the UI thread
            // so that the restored files take effect before the success popup.
            RunOnUiThread(() => {

              Activity1.LoadLogin(this);
              vineGar.LoadLastStoredXml(this, 0);
              pd.Dismiss();

              MessageBox.Show( this, "restored logbook/prefs from SD card");



            });
           } catch (System.Exception ex) {
            RunOnUiThread(() => { pd.Dismiss(); MessageBox.Show(this, "could not restore logbook/prefs from SD card\n" + ex.Message); });
           }




          });

          };



        Button brcloudbutton = FindViewById<Button> (Resource.Id.loadcloud);

        // Cloud backup: copies the logbook to the SD card, then, only if myPrefs.xml exists,
        // authenticates and uploads the local logbook through vineGar.Upload2.
        brcloudbutton.Click +=  delegate {

          // No SetCancelable(false) here, so Back can also close this dialog.
          ProgressDialog pd = new ProgressDialog(this);

          var mView = LayoutInflater.From(this).Inflate(Resource.Layout.progress, null);
          pd.SetView(mView);
          pd.LayoutInflater.Inflate(Resource.Layout.progress, null);
          pd.SetMessage("Hold on for a minute or two \n Time to back up depends on connection and size fo your log");
          pd.SetTitle("Backing up data ");
          pd.SetButton("Abandon", (senderAlert, args) =>  { pd.Dismiss(); });
          pd.Show();

          ThreadPool.QueueUserWorkItem (o => {
           try {

            // mss stays empty when myPrefs.xml is missing, so the final popup then shows no text.
            String mss = ""; // message to display on the completion popup

            String policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "logbook.db3");

			String targetPath = "/mnt/sdcard/tmp/logbook.db3";

			string sourcefolder = "/mnt/sdcard/tmp";

			if (!System.IO.Directory.Exists(sourcefolder))
			{
				System.IO.Directory.CreateDirectory(sourcefolder);
			}

			File.Copy (policypath, targetPath, true);



            string policypath1 = System.IO.Path.Combine(System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), "myPrefs.xml");

            policypath1 = policypath1.Replace ("files","shared_prefs");
            this.res =  System.IO.File.Exists(policypath1);

            targetPath="/mnt/sdcard/tmp/myPrefs.xml";


            if (this.res) {

              File.Copy(policypath1, targetPath, true);

			// Authentication is attempted only when the flag is not already "true"; if it still
			// fails, the worker shows a popup and returns, skipping the LastGar copy and the final
			// popup.
			if (vineGar.OGauthenticated != "true") {
				vineGar.OGAuthenticate (vineGar.frommail, vineGar.mailpword);
				if (vineGar.OGauthenticated != "true") {

					RunOnUiThread (() => {

						MessageBox.Show( this, "You do not appear to be a subcriber to 'ONlineGAR'\n or perhaps your paid-for credits are low\nThis premuim service is not available");


						pd.Dismiss ();



					});

					return;
				}
			}

				// The upload reply is shown in its own popup, and mss is set to the success text
				// whatever x contains.
				string x = vineGar.Upload2 (policypath, vineGar.frommail, vineGar.mailpword);

				RunOnUiThread (() => {
					MessageBox.Show (this, "result " + x);
				});


              mss = "Successfully backed up to cloud";

            }


            string myLastGarf = this.GetFileStreamPath ("LastGar.xml").ToString();

            this.res = System.IO.File.Exists (myLastGarf);

            // As in the SD backup, only the isolated-storage LastGar.xml path decides whether it
            // is copied.
            myLastGarf = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ".config/.isolated-storage/LastGar.xml");

            this.res = System.IO.File.Exists (myLastGarf);

            targetPath = "/mnt/sdcard/tmp/LastGar.xml";

            if (this.res) {

              File.Copy(myLastGarf, targetPath, true);

            }

            RunOnUiThread(() => {

              pd.Dismiss();

              MessageBox.Show( this, mss);



            });
           } catch (System.Exception ex) {
            RunOnUiThread(() => { pd.Dismiss(); MessageBox.Show(this, "could not back up to cloud\n" + ex.Message); });
           }


          });

        };



        Button brcloudr = FindViewById<Button> (Resource.Id.loadcloudr);

        // Cloud restore: authentication runs on the UI thread before any dialog, and a failure
        // shows the popup and returns without starting the worker.
        brcloudr.Click +=  delegate {


			vineGar.OGAuthenticate (vineGar.frommail, vineGar.mailpword);
			if ((vineGar.OGauthenticated != "true") && (vineGar.OGauthenticated != "true") ) {

				MessageBox.Show( this, "You do not appear to be a subcriber to 'ONlineGAR'\n or perhaps your paid-for credits are low\nThis premuim service is not available");


				return;
			}
          ProgressDialog pd = new ProgressDialog(this);
          pd.SetCancelable(false);
          var mView = LayoutInflater.From(this).Inflate(Resource.Layout.progress, null);
          pd.SetView(mView);
          pd.LayoutInflater.Inflate(Resource.Layout.progress, null);
          pd.SetMessage("Hold on for a minute or two \n Time to back up depends on connection and size fo your log");
          pd.SetTitle("Restoring data ");
          pd.SetButton("Abandon", (senderAlert, args) =>  { pd.Dismiss(); });
          pd.Show();

          ThreadPool.QueueUserWorkItem (o => {

				// first check whether last time flights were uploaded

				string policypath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "logbook.db3");

				// A positive needsupdate means local flights are waiting, so they are uploaded
				// first; the counter is cleared only when Upload2 returns exactly "OK".
				if (vineGar.needsupdate > 0) {

					if (vineGar.Upload2 (policypath, vineGar.frommail, vineGar.mailpword) == "OK") {
						vineGar.needsupdate = 0;
					}

				}

				String policypath1 = System.IO.Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), "myPrefs.xml");

				policypath1 = policypath1.Replace ("files", "shared_prefs");

				// When the shared-preferences file is missing, an empty edit is committed on the
				// "myPrefs" preferences.
				ISharedPreferences g = this.GetSharedPreferences ("myPrefs", FileCreationMode.Private);

				if (!System.IO.File.Exists (policypath1)) {

					g.Edit ().Commit ();



				}
				// first get the log and restore it to the db



				string FTPResult1 = "";

				// DownloadLog returns null on failure, which becomes the "BAD" text; otherwise
				// readlogbook returns the record count, where negative means failure.
				System.Xml.Linq.XDocument FTPRes = vineGar.DownloadLog ("logbook.db3", vineGar.frommail, vineGar.mailpword, Activity1.un1);



				if (FTPRes == null) {

					FTPResult1 = "BAD - could not download";
				} else {

					int rec = vineGar.readlogbook (FTPRes);

					if (rec >= 0) {
						// For example rec = 120 gives "success - restored 120records"; counts
						// above 32767 make ToInt16 throw.
						FTPResult1 = "success - restored " + System.Convert.ToInt16 (rec) + "records";
					} else {
						FTPResult1 = "problem restoring ";
					}
				}

				// Only text containing "BAD" takes the error popup; "problem restoring " has no
				// "BAD", so it still runs CheckForLog3 and CheckForLog5 and is shown as the
				// result.
				if (FTPResult1.ToUpper ().Contains ("BAD")) {

					RunOnUiThread (() => {

						MessageBox.Show (this, "Issue with restore: \n" + FTPResult1);


					});



				} else {

					vineGar.CheckForLog3 (this, 0);

					vineGar.CheckForLog5 (this, 0);


					RunOnUiThread (() => {

						MessageBox.Show (this, "Result of restore= \n" + FTPResult1);


					});


				}

				// The dialog is dismissed on both paths once the outcome popup has been queued.
				RunOnUiThread (() => {

					pd.Dismiss ();

				});



          });

        };




        Button bexitbutton = FindViewById<Button> (Resource.Id.recovcompleteexit);

        // Exit simply finishes the activity; any worker still queued keeps running.
        bexitbutton.Click += delegate {

          this.Finish();



        };

        Button brestlogbutton = FindViewById<Button> (Resource.Id.killinstall);

        // Reset: a confirmation dialog is shown first, and only "OK" runs doone on a worker
        // thread.
        brestlogbutton.Click+= delegate {

          AlertDialog.Builder alert = new AlertDialog.Builder(this);
          alert.SetMessage("this procedure will delete the key logbook/Gar database\n it should only be used to reset\n when avoiding a full installation\nyour data in log book and GAR history will be lost\n preferences will be saved");

          alert.SetNegativeButton ("Cancel", (senderAlert, args) => {


            alert.Dispose ();

          });

          alert.SetPositiveButton ("OK", (senderAlert, args) => {

            ProgressDialog pd= new ProgressDialog(this);
            var mView = LayoutInflater.From(this).Inflate(Resource.Layout.progress, null);
            pd.SetView(mView);
            pd.LayoutInflater.Inflate(Resource.Layout.progress, null);
            pd.SetMessage("Hold on for a minute");
            pd.SetTitle("Deleting and reconstructing data");
            // This dialog's "ok" button only hides the dialog; doone continues, and the dialog is
            // dismissed again when it ends.
            pd.SetButton("ok", (se, ar) => { pd.Dismiss ();});
            pd.Show ();


            ThreadPool.QueueUserWorkItem (o => {
              doone ();

              RunOnUiThread(() => {

                pd.Dismiss();


              });





            });



          });


          alert.Show ();
      };


    }

    /// <summary>
    /// Uses the same connectivity test as OnCreate. With no network it shows an alert and returns
    /// false, so it must run on the UI thread. Otherwise it downloads the "P" and "L" files keyed
    /// by vineGar.imei into myPrefsC.xml and logbookC.db3 under /mnt/sdcard/tmp and returns true.
    /// </summary>
    bool getfromcloud() {

      bool retres = false;
      bool gotwifi = false;
      String nettype = "no wifi or mobile";

      if (GetNetStateDescription (false) == "Connected") {
        gotwifi = true;
        nettype = "Wifi available ";
      }

      if (GetNetStateDescription (true) == "Connected") {
        if (gotwifi) {
          nettype = "Wifi and mobile data available";
        } else {
          nettype = "only mobile data available";
        }
      }

      if (nettype == "no wifi or mobile") {

        string mes = nettype + "\n could not back up to Cloud \ncheck settings or connection";

        AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
        alert1.SetMessage(mes);
        alert1.SetPositiveButton("OK", (senderAlert, args) => {
          alert1.Dispose();
        });
        alert1.Show();

      } else {

        // have network availability!!


        jms blah = new jms();
        Byte[] FileBuffer = null;

        FileBuffer = blah.DownloadFile(vineGar.imei, "P");

        // FileMode.Create truncates any earlier download of the same name.
        var dpath = new FileStream("/mnt/sdcard/tmp/myPrefsC.xml", FileMode.Create);

        dpath.Write (FileBuffer,0,FileBuffer.Length);
        dpath.Close ();

        FileBuffer = blah.DownloadFile(vineGar.imei, "L");

        var dpath1 = new FileStream("/mnt/sdcard/tmp/logbookC.db3", FileMode.Create);

        dpath1.Write (FileBuffer,0,FileBuffer.Length);
        dpath1.Close ();

        retres = true;


      }
      return retres;

    }

    /// <summary>
    /// Returns false when no network is connected or the size check fails; otherwise it reads the
    /// whole file into memory, uploads it under clfilename and returns true.
    /// </summary>
    bool send2cloud(string filename, string clfilename) {

      bool retres = false;
      bool gotwifi = false;
      String nettype = "no wifi or mobile";

      if (GetNetStateDescription (false) == "Connected") {
        gotwifi = true;
        nettype = "Wifi available ";
      }

      if (GetNetStateDescription (true) == "Connected") {
        if (gotwifi) {
          nettype = "Wifi and mobile data available";
        } else {
          nettype = "only mobile data available";
        }
      }

      if (nettype == "no wifi or mobile") {

        string mes = nettype + "\n could not back up to Cloud \ncheck settings or connection";

        AlertDialog.Builder alert1 = new AlertDialog.Builder(this);
        alert1.SetMessage(mes);
        alert1.SetPositiveButton("OK", (senderAlert, args) => {
          alert1.Dispose();
        });
        alert1.Show();

      } else {

        // have network availability!!


        jms blah = new jms();

        string abc = System.IO.Path.GetFileName(filename);

        FileInfo abcd = new FileInfo (filename);



        long lentgh = abcd.Length;



        // Length/1000000 is integer division before the conversion, so 3,999,999 bytes gives 3 and
        // is uploaded, while 4,000,000 gives 4 and is not.
        if (System.Convert.ToDouble(abcd.Length/1000000) < 4) {

          // four meg limit

          FileStream fs = new FileStream (filename, FileMode.Open, FileAccess.Read);
          var br = new BinaryReader 	(fs);
          Byte[] FileBuffer = br.ReadBytes ((int)lentgh);
          br.Close ();



          blah.UploadFile (FileBuffer, clfilename);

          fs.Close ();
          fs.Dispose ();
          retres = true;
        }



      }
      return retres;

    }



    /// <summary>
    /// Returns "Connected", "Connecting" or "Disconnected" for the chosen network type, or the
    /// exception message if the lookup fails; callers test only for "Connected", so an error counts
    /// as no connection.
    /// </summary>
    string GetNetStateDescription(bool mobile){

      try{
        ConnectivityManager manager =
          (ConnectivityManager)GetSystemService(ConnectivityService);
        NetworkInfo info = manager.GetNetworkInfo (mobile ?
          ConnectivityType.Mobile : ConnectivityType.Wifi);
        if (info.IsConnected)   return "Connected";
        if (info.IsConnectedOrConnecting)    return "Connecting";
        return "Disconnected";
      } catch (System.Exception ex){
        return ex.Message;
      }
    }

    /// <summary>
    /// Reset work run from the confirmation dialog: CheckForLog3 with argument 1 (the restore path
    /// passes 0), then CheckForLog5 with 0.
    /// </summary>
    void doone() {
      vineGar.CheckForLog3(this, 1);
      vineGar.CheckForLog5(this, 0);

    }

    /// <summary>
    /// Shows a fixed notice that cloud backup is suspended; the OK button only disposes the
    /// builder.
    /// </summary>
    void callb2galert() {


      AlertDialog.Builder alert = new AlertDialog.Builder(this);
      alert.SetMessage("The back up to Google cloud facility is currently suspended \n");

      alert.SetPositiveButton ("OK", (senderAlert, args) => {

        alert.Dispose ();

      });


      alert.Show();


    }



    }
}
