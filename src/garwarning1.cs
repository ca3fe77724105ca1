/*
 * Checks a journey held in the shared vineGar state before it is sent, warns about clashing or
 * same-day records, and then either submits the journey or cancels an earlier one. OnCreate builds
 * the journey XML with vineGar.writemyxml2 and checks it with validatertngar. It then formats the
 * departure and arrival times, asks vineGar.checklogbookforGAR for matching logbook rows, fills
 * the screen and hooks up the buttons. Proceed rebuilds the XML on a thread-pool thread and hands
 * it to dosttstuffXSelmenex, which sends it, saves the receipts through vineGar and posts each
 * screen change back with RunOnUiThread. Tapping a listed row opens a dialog that can send a
 * cancellation for that record and mark it cancelled in the logbook.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using System.IO;
using System.Text;
using System.Threading;
using Android.Content;
using System.Xml.Linq;
using Android.Graphics;
using Android.Views;
using Android.Telephony;
using Lanvevio.com.uk.fenrorio;


namespace Lanvevio
{
    /// <summary>
    /// OnCreate is the only lifecycle override, so every view, list and handler below is set up
    /// there or inside the click handlers it attaches.
    /// </summary>
    [Activity(Label = "GAR Time Overlap" )]
    public class garwarning1 : Activity
    {

   /// <summary>
   /// Direction code from vineGar.checkifinonly(), mapped in this class as 0 = IN, 1 = OUT and 2 =
   /// BOTH. It picks which leg's times go to the logbook lookup: 1 uses the outbound leg and any
   /// other value uses the inbound leg, so a BOTH journey is checked on its inbound times.
   /// </summary>
   private    int ax;

    /// <summary>
    /// Plain holder for one person's identity, document and address details on a journey; it has
    /// only auto-properties and no behaviour of its own.
    /// </summary>
    private class myCrewSL
        {
        public string UserId { get; set; }
        public string JourneyNo { get; set; }
        public string Fname { get; set; }
        public string Sname { get; set; }
        public string Gender { get; set; }
        public string Pportno { get; set; }
        public DateTime DateOfBirth { get; set; }
        public bool Isid { get; set; }
        public string Issuing { get; set; }
        public string Nationality { get; set; }
        public DateTime Pportexpiry { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Town { get; set; }
        public string County { get; set; }
        public string Postcode { get; set; }
        public string Country { get; set; }
        public string iscrew { get; set; }
        public bool IsInbound { get; set; }
        public bool Out { get; set; }
        public string Fullpportno { get; set; }
    }


    /// <summary>
    /// Doubles as the close button: its text changes with the outcome, but its handler always calls
    /// Finish.
    /// </summary>
    private Button cancelsubmit;
    /// <summary>
    /// Submit button; its click handler is attached only if OnCreate gets past the network check.
    /// </summary>
    private Button proceed;
    /// <summary>
    /// Lists the logbook rows found by checklogbookforGAR; row clicks are wired only in the overlap
    /// case.
    /// </summary>
    private ListView garlv;

    private TextView garoverlapmessage;
    private TextView garoverlaptitle;
    /// <summary>
    /// Shown and keeping the screen on while a send runs; dosttstuffXSelmenex hides it and releases
    /// the screen once the send finishes.
    /// </summary>
    private ProgressBar pb;

    /// <summary>
    /// Reply from docancelSTT, stored as first#second; docancelSTT2 reads it straight after calling
    /// docancelSTT, so it is current only after that call.
    /// </summary>
    private string cancelmessage;
    /// <summary>
    /// Set only when the first lookup finds overlaps, which is also the only case where
    /// garlistclick2 is attached, so that handler can rely on it being set.
    /// </summary>
    private jmAdapter myadapter;

    /// <summary>
    /// Runs the pre-send check in this order: validate, look up clashes, test the network, then set
    /// up the screen. Nothing is sent here; sending starts only from the Proceed click.
    /// </summary>
    protected override void OnCreate(Bundle bundle)
        {
        base.OnCreate(bundle);
        // The direction code becomes the text argument that writemyxml2 takes; any code outside 0
        // to 2 gives an empty string.
        short inout = vineGar.checkifinonly();
        string inout2 = "";
        switch (inout)
        {
            case 0: inout2 = "IN"; break;
            case 1: inout2 = "OUT"; break;
            case 2: inout2 = "BOTH"; break;
            default: inout2 = ""; break; ;
        }
        // The XML is built here only to validate it; the Proceed handler builds it again at click
        // time for the actual send.
        XDocument myxdoc = vineGar.writemyxml2(0, inout2);
        string jnyvalerr = validatertngar(myxdoc);
        // Any text from validatertngar counts as failure. Show does not block, so OnCreate goes on
        // building the screen behind the dialog, and the dialog's only button closes the activity.
        if (jnyvalerr.Length > 0)
        {
            AlertDialog.Builder aldjny = new AlertDialog.Builder(this);
            aldjny.SetTitle("Errors");
            aldjny.SetMessage("Some items are not valid or data corrupted\n Try re-entering\n" + jnyvalerr);
            aldjny.SetPositiveButton("Go Back", (olddel1, okev) => { this.Finish(); }); // without this dialog does not restore to main window
            aldjny.Show();
        }
        
        this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;

        string indept = "";string indep = "";string inarrt = "";
        string dept = "";string dep = "";string arrt = "";
        // Each entry is one logbook row as a list of strings, the shape that jmAdapter and
        // garlistclick2 use.
        List<List<string>> myl= new List<List<string>>();
        // The journey times are formatted and the overlap lookup runs before the screen reads
        // its result. The results are written into the locals declared above.
        {
             // ax is read again from vineGar rather than copied from inout, and is kept in the
             // field. When it is above 2 the time strings stay empty and the lookup runs with
             // empty values.
             ax = vineGar.checkifinonly();
            if (ax <= 2)
            {
            // Each value is padded by putting "00" in front and keeping the last two characters,
            // so 7 becomes "007" and then "07".
            string garday = "00" + Convert.ToInt16(vineGar.indepdate.Day).ToString();
            garday = garday.Substring(garday.Length - 2, 2);
            string garmin = "00" + Convert.ToInt16(vineGar.indeptime.Minute).ToString();
            garmin = garmin.Substring(garmin.Length - 2, 2);
            string garmonth = "00" + Convert.ToInt16(vineGar.indepdate.Month).ToString();
            garmonth = garmonth.Substring(garmonth.Length - 2, 2);
            string garhour = "00" + Convert.ToInt16(vineGar.indeptime.Hour).ToString();
            garhour = garhour.Substring(garhour.Length - 2, 2);
            // Dates are written as year-month-day with dashes and times as HH:mm; for example,
            // hour 9 and minute 5 give 09:05.
            indep = vineGar.indepdate.Year.ToString() + "-" + garmonth + "-" + garday;
            indept = garhour + ":" + garmin;
            // The inbound arrival time comes from indesttime and is paired with the inbound
            // departure date and time built above.
            garhour = "00" + Convert.ToInt16(vineGar.indesttime.Hour).ToString();
            garhour = garhour.Substring(garhour.Length - 2, 2);
            garmin = "00" + Convert.ToInt16(vineGar.indesttime.Minute).ToString();
            garmin = garmin.Substring(garmin.Length - 2, 2);
            inarrt = garhour + ":" + garmin;

            // The same padding is applied to the outbound leg: departure date and time first, then
            // the arrival time from desttime.
            garday = "00" + Convert.ToInt16(vineGar.depdate.Day).ToString();
            garday = garday.Substring(garday.Length - 2, 2);
            garmin = "00" + Convert.ToInt16(vineGar.deptime.Minute).ToString();
            garmin = garmin.Substring(garmin.Length - 2, 2);
            garmonth = "00" + Convert.ToInt16(vineGar.depdate.Month).ToString();
            garmonth = garmonth.Substring(garmonth.Length - 2, 2);
            garhour = "00" + Convert.ToInt16(vineGar.deptime.Hour).ToString();
            garhour = garhour.Substring(garhour.Length - 2, 2);
            dep = vineGar.depdate.Year.ToString() + "-" + garmonth + "-" + garday;
            dept = garhour + ":" + garmin;

            garhour = "00" + Convert.ToInt16(vineGar.desttime.Hour).ToString();
            garhour = garhour.Substring(garhour.Length - 2, 2);
            garmin = "00" + Convert.ToInt16(vineGar.desttime.Minute).ToString();
            garmin = garmin.Substring(garmin.Length - 2, 2);
            arrt = garhour + ":" + garmin;
            }
            // First lookup, with a final argument of 0; the screen treats any rows it returns as a
            // time overlap. Outbound values are chosen only when ax is 1, so an inbound-only or
            // two-way journey is checked on its inbound leg.
            myl = vineGar.checklogbookforGAR(this, vineGar.aircraftreg, ax == 1 ? dep : indep, ax == 1 ? dept : indept, ax == 1 ? arrt : inarrt, 0);
        }
        // false asks about Wi-Fi and true about mobile data. Only the exact text Connected counts,
        // so Connecting, Disconnected or an exception message all mean unavailable.
        string detailsofnetwork = GetNetStateDescription(false);
        bool wifiok = false; bool cellok = false;
        string whicheveros = "";
        if (detailsofnetwork == "Connected")
        {
            wifiok = true;
            whicheveros = "Wifi available \n Press proceed and submit or cancel";
        }
        // The mobile check runs after the Wi-Fi check so that its message can replace the
        // Wi-Fi-only text when both are up.
        detailsofnetwork = GetNetStateDescription(true);
        if (detailsofnetwork == "Connected")
        {
            cellok = true;
            if (wifiok)
            { whicheveros = "Wifi and mobile data available \n Press proceed and submit \n or cancel"; }
            else
            { whicheveros = "only mobile data available \n Press proceed and submit or cancel"; }
        }

            // Views are looked up only after SetContentView; each text size is
            // Activity1.myfontsize multiplied by 16.
            SetContentView(Resource.Layout.garwarning);
            this.cancelsubmit = FindViewById<Button>(Resource.Id.btnGARcanceNosub);
            this.cancelsubmit.TextSize = (Activity1.myfontsize * 16);
            this.proceed = FindViewById<Button>(Resource.Id.btnGARsubmit);
            this.proceed.TextSize = (Activity1.myfontsize * 16);
            // Set in code, replacing whatever text the layout gives the button.
            this.proceed.Text = "Submit GAR";
            this.garlv = FindViewById<ListView>(Resource.Id.listgars);
            this.garoverlaptitle = FindViewById<TextView>(Resource.Id.garoverlaptitle);
            this.garoverlaptitle.TextSize = (Activity1.myfontsize * 16);
            this.garoverlapmessage = FindViewById<TextView>(Resource.Id.garoverlapmessage);
            this.garoverlapmessage.TextSize = (Activity1.myfontsize * 16);
            this.pb = FindViewById<ProgressBar>(Resource.Id.garprogbar);
            this.pb.Visibility = ViewStates.Invisible;
            this.pb.KeepScreenOn = false;

            this.cancelsubmit.Click += (dosnd, bclick) =>
            {
                this.Finish();
            };

                // Overlap case: Proceed is hidden so this journey cannot be sent, and tapping a
                // row offers to cancel the earlier GAR instead.
                if (myl.Count > 0)
                {
                this.proceed.Visibility = ViewStates.Invisible;
    
                myadapter = new jmAdapter(this, Resource.Layout.garitems, myl);
                this.garlv.Adapter = myadapter;
                this.garlv.ItemClick += garlistclick2;
                this.cancelsubmit.Text = "Go Back to current GAR";
                this.garoverlapmessage.SetBackgroundColor(Color.Wheat);
                this.garoverlaptitle.Text = "Warning  - time overlap ";
                this.garoverlapmessage.Text = "There is already a GAR submmitted and NOT cancelled for this aircraft in this time period \n the same aircrft cannot be in two places at once \nclick Go Back or select previous GAR from list to send cancellation message";
            }
            else
            {
                // Runs only when there is no overlap. A final argument of 1 returns rows that the
                // screen shows as same-day GARs; Proceed stays available and these rows get no
                // click handler.
                myl = vineGar.checklogbookforGAR(this, vineGar.aircraftreg, ax == 1 ? dep : indep, ax == 1 ? dept : indept, ax == 1 ? arrt : inarrt, 1);
                if (myl.Count > 0)
                {
                    this.proceed.Visibility = ViewStates.Visible;
                    jmAdapter aa = new jmAdapter(this, Resource.Layout.garitems, myl);
                    this.garlv.Adapter = aa;
                    this.cancelsubmit.Text = "abandon current send";
                    this.garoverlaptitle.Text = "Caution ....";
                    this.garoverlapmessage.Text = "the following " + myl.Count.ToString() + " GARs \n are valid for same day \n check you do not mean to cancel any?";
                }
            }

            // Checked after the lists are filled so the connection warning replaces their title
            // and message. Returning here skips attaching the Proceed handler below, so pressing
            // Proceed does nothing in this state.
            if ((!wifiok) && (!cellok))
            {
                this.garoverlaptitle.Text = "Connection warning";
                this.garoverlapmessage.Text = "no wifi or mobile available \ncannot obtain tafs/metars at this time\n Click cancel and check your portable is not in flight mode";
                return;
            }

            // myl is empty only when both lookups found nothing, because a non-empty first result
            // is kept and the second lookup is skipped.
            if (myl.Count == 0)
            {
                this.garoverlapmessage.SetBackgroundColor(Color.Yellow);
                this.garoverlaptitle.Text = "Ready to submit ";
                this.garoverlapmessage.Text = whicheveros;
            }

        // The button is hidden only after the send finishes in dosttstuffXSelmenex, so each press
        // before then queues another send.
        this.proceed.Click += (dosnd, bclick) =>
        {
            int inoutsel = -1;
            // The progress bar is shown on the UI thread before the work is queued.
            this.pb.Visibility = ViewStates.Visible;
            this.pb.KeepScreenOn = true;
            string fname4cache = "";
            if (vineGar.checkifinonly() == 1)
            {
                string ccc = "";string ddd ="";
                if (vineGar.destfield.Length >= 4) { ccc = vineGar.destfield.Substring(0, 4); }
                else { ccc = vineGar.destfield.Trim(); }
                if (vineGar.depfield.Length >= 4) { ddd = vineGar.depfield.Substring(0, 4); }
                else { ddd = vineGar.depfield.Trim(); }
            fname4cache = "#GAR_" + vineGar.destdate.Year.ToString() + vineGar.destdate.Month.ToString("D2") + vineGar.destdate.Day.ToString("D2") + "_" + vineGar.desttime.Hour.ToString("D2") + vineGar.desttime.Minute.ToString("D2") + "_" + ccc + "_" + ddd + "_" + vineGar.aircraftreg + ".xml";
            fname4cache = "/mnt/sdcard/tmp/" + fname4cache;
            }
            else
            {
                string ccc = "";string ddd = "";
                if (vineGar.indestfield.Length >= 4) { ccc = vineGar.indestfield.Substring(0, 4); }
                else { ccc = vineGar.indestfield.Trim(); }
                if (vineGar.indepfield.Length >= 4) { ddd = vineGar.indepfield.Substring(0, 4); }
                else { ddd = vineGar.indepfield.Trim(); }
                fname4cache = "#GAR_" + vineGar.indestdate.Year.ToString() + vineGar.indestdate.Month.ToString("D2") + vineGar.indestdate.Day.ToString("D2") + "_" + vineGar.indesttime.Hour.ToString("D2") + vineGar.indesttime.Minute.ToString("D2") + "_" + ccc + "_" + ddd + "_" + vineGar.aircraftreg + ".xml";
                fname4cache = "/mnt/sdcard/tmp/" + fname4cache;
            }

            // The direction is read again at click time, as in OnCreate, so the XML that is
            // actually sent matches the current vineGar state.
            inoutsel = vineGar.checkifinonly();
            string inoutsend = "";
            switch (inoutsel)
            {
                case 0: inoutsend = "IN"; break;
                case 1: inoutsend = "OUT"; break;
                case 2: inoutsend = "BOTH"; break;
                default: inoutsend = ""; break; ;
            }
            // Building and sending the XML run on a thread-pool thread so the UI thread stays
            // free; every view change from there goes through RunOnUiThread.
            ThreadPool.QueueUserWorkItem(o =>
            {
                XDocument sendxdoc = vineGar.writemyxml2(0, inoutsend);
                dosttstuffXSelmenex(sendxdoc);
            });
        };
    }

	/// <summary>
	/// Reports one connection type as Connected, Connecting or Disconnected. If the service or the
	/// returned NetworkInfo is null, or any other exception occurs, the exception's message is
	/// returned instead, and callers treat that text as not connected.
	/// </summary>
	private string GetNetStateDescription(bool mobile)
	{
		try
		{
			// mobile selects ConnectivityType.Mobile; otherwise Wifi is queried.
			NetworkInfo networkInfo = (this.GetSystemService("connectivity") as ConnectivityManager).GetNetworkInfo(mobile ? ConnectivityType.Mobile : ConnectivityType.Wifi);
			// IsConnected is tested first because a connected network also reports
			// IsConnectedOrConnecting.
			if (networkInfo.IsConnected)
			{
				return "Connected";
			}
			if (networkInfo.IsConnectedOrConnecting)
			{
				return "Connecting";
			}
			return "Disconnected";
		}
		catch (System.Exception ex)
		{
			return ex.Message;
		}
	}

        /// <summary>
        /// Runs on a worker thread: it serializes the XML, sends it with vineGar.doGARsend, saves
        /// each accepted leg through vineGar.vinegarfields2sql and posts the outcome to the screen.
        /// In the reply list rtn2, an empty entry 0 means success. Entries 2 and 4 carry the
        /// inbound and outbound results, with the receipt after a '#', and entries 3 and 5 carry
        /// the matching user codes.
        /// </summary>
        private void dosttstuffXSelmenex(XDocument myxdoc)
        {
            List<string> rtn2 = new List<string>();
            List<string> rtn2c = new List<string>();
            string mymsg = ToStringWithDeclaration(myxdoc);
            short inout = vineGar.checkifinonly();
            TelephonyManager telephonyManager = (TelephonyManager)this.GetSystemService("phone");
            String deviceid = null;
            if (telephonyManager.DeviceId != null)
            {
                deviceid = telephonyManager.DeviceId.ToString();
            }
            telephonyManager.Dispose();
            // Created here so that the later Dispose calls have an object even before the
            // UI-thread lambda replaces it.
            AlertDialog.Builder aldXX = new AlertDialog.Builder(this);
            int whattype = -1;
            try
            {
                // The notice dialog is posted to the UI thread and shown only when Activity1.un1
                // is T.
                this.RunOnUiThread(() =>
                {
                    string testormsg = "Sending in Test mode";
                    if (Activity1.un1 != "T")
                    {
                        testormsg = "Sending Live - you have " + vineGar.OGauthenticated3.ToString() + " credits before this send";
                    }
                    aldXX = new AlertDialog.Builder(this);
                    aldXX.SetMessage(testormsg);
                    aldXX.SetPositiveButton("OK", (olddel, sendev2) =>
                    {
                        aldXX.Dispose();
                    });
                    if (Activity1.un1 == "T")
                    {
                        aldXX.Show();
                    }
                });

                // The declaration written by ToStringWithDeclaration names utf-16, so the text is
                // relabelled utf-8 before it is sent.
                mymsg = mymsg.Replace("utf-16", "utf-8");
                try
                {
                    // If doGARsend throws, rtn2 is still the empty list, so the added Bad# text
                    // becomes entry 0 and the send counts as failed.
                    rtn2 = vineGar.doGARsend(this, mymsg, vineGar.mailuser, vineGar.mailpword);
                }
                catch (System.Exception ecc)
                {
                    rtn2.Add("Bad#" + ecc.Message);
                    string junkx = ecc.Message;
                }
                // A leg result longer than 28 characters counts as accepted: 2 means both legs, 0
                // inbound only and 1 outbound only. If neither result is longer, whattype stays
                // -1, nothing is saved and the default message appears below.
                if (rtn2.ElementAt(0) == "")
                {
                    if (rtn2.ElementAt(2).Length > 28 && rtn2.ElementAt(4).Length > 28)
                      { whattype = 2; }
                    if (rtn2.ElementAt(2).Length > 28 && rtn2.ElementAt(4).Length <= 28)
                    { whattype = 0; }
                    if (rtn2.ElementAt(2).Length <= 28 && rtn2.ElementAt(4).Length > 28)
                    { whattype = 1; }
                }
                if (rtn2.ElementAt(0) == "")
                {
                    // The receipt is the text after the first '#', so "ok#R123" gives "R123"; with
                    // no '#', IndexOf returns -1 and the whole string is kept. vinegarfields2sql
                    // reads the shared vineGar fields set just before it, so for a two-way GAR the
                    // fields are set and saved once per leg, inbound first.
                    string inout2 = "IN";
                    switch (whattype)
                    {
                        case 0:
                            vineGar.GARreceipt = rtn2.ElementAt(2).Substring(rtn2.ElementAt(2).IndexOf("#") + 1);
                            vineGar.GARcancelled = "False"; vineGar.UserCode = rtn2.ElementAt(3);
                            inout2 = "IN";
                            vineGar.vinegarfields2sql(this, inout2);
                            break;
                        case 1:
                            vineGar.GARreceipt = rtn2.ElementAt(4).Substring(rtn2.ElementAt(4).IndexOf("#") + 1);
                            vineGar.GARcancelled = "False"; vineGar.UserCode = rtn2.ElementAt(5);
                            inout2 = "OUT";
                            vineGar.vinegarfields2sql(this, inout2);
                            break;
                        case 2:
                            vineGar.GARreceipt = rtn2.ElementAt(2).Substring(rtn2.ElementAt(2).IndexOf("#") + 1);
                            vineGar.GARcancelled = "False"; vineGar.UserCode = rtn2.ElementAt(3);
                            inout2 = "IN";
                            vineGar.vinegarfields2sql(this, inout2);

                            vineGar.GARreceipt = rtn2.ElementAt(4).Substring(rtn2.ElementAt(4).IndexOf("#") + 1);
                            vineGar.GARcancelled = "False"; vineGar.UserCode = rtn2.ElementAt(5);
                            inout2 = "OUT";
                            vineGar.vinegarfields2sql(this, inout2);
                            break;
                    }
                }
            }
            catch (System.Exception excc)
            {
                this.RunOnUiThread(() =>
                {
                    MessageBox.Show(this, "problem contacting server\n" + excc.Message + "\n" + rtn2.ElementAt(0));
                });
                rtn2.Add(excc.Message + "#");
            }

            // The outcome is taken from entry 0 again. Each view change is its own RunOnUiThread
            // post, and the posts run in the order they are made.
            if (rtn2.ElementAt(0) == "")
            { this.RunOnUiThread(() => { this.cancelsubmit.Text = "Finish "; }); }
            else { this.RunOnUiThread(() => { this.cancelsubmit.Text = "GAR servers offline or no network "; }); }
            if (rtn2.ElementAt(0) == "")
            { this.RunOnUiThread(() => { this.garoverlaptitle.Text = "Submission complete "; }); }
            else
            {
                string errmsg = "Submission failed \n" + rtn2.ElementAt(0);
                this.RunOnUiThread(() => { this.garoverlaptitle.Text = errmsg; });
                this.RunOnUiThread(() => { this.garoverlapmessage.SetBackgroundColor(Color.Yellow); });
                this.RunOnUiThread(() => { this.pb.Visibility = ViewStates.Invisible; });
                this.RunOnUiThread(() => { this.pb.KeepScreenOn = false; });
                this.RunOnUiThread(() => { aldXX.Dispose(); });
            }
            
            // Proceed and the list are hidden whatever the outcome, so nothing more can be sent or
            // cancelled from this screen.
            this.RunOnUiThread(() => { this.proceed.Visibility = ViewStates.Invisible; });
            this.RunOnUiThread(() => { this.garlv.Visibility = ViewStates.Invisible; });
            this.RunOnUiThread(() => { this.garoverlapmessage.SetBackgroundColor(Color.Yellow); });
            this.RunOnUiThread(() => { this.pb.Visibility = ViewStates.Invisible; });
            this.RunOnUiThread(() => { this.pb.KeepScreenOn = false; });
            this.RunOnUiThread(() => { aldXX.Dispose(); });
            // On success the message shows the receipt of each accepted leg, using the same
            // after-'#' rule as above; default covers a success reply in which no leg passed the
            // length test.
            if (rtn2.ElementAt(0) == "")
            {
                switch (whattype)
                {
                    case 0:
                        this.RunOnUiThread(() => { this.garoverlapmessage.Text = "GAR sent to UKBF \nServer says - \nReceipt no =\n" + rtn2.ElementAt(2).Substring(rtn2.ElementAt(2).IndexOf("#") + 1) + "\n\nUse 'Manage GAR' button to review\nPlease now press Finish "; });
                        break;
                    case 1:
                        this.RunOnUiThread(() => { this.garoverlapmessage.Text = "GAR sent to UKBF \nServer says - \nReceipt no =\n" + rtn2.ElementAt(4).Substring(rtn2.ElementAt(4).IndexOf("#") + 1) + "\n\nUse 'Manage GAR' button to review\nPlease now press Finish "; });
                        break;
                    case 2:
                        this.RunOnUiThread(() => { this.garoverlapmessage.Text = "TWO WAY GAR sent to UKBF \nServer says - \nReceipt no =\n" + rtn2.ElementAt(2).Substring(rtn2.ElementAt(2).IndexOf("#") + 1) + "\nReceipt no =\n" + rtn2.ElementAt(4).Substring(rtn2.ElementAt(4).IndexOf("#") + 1) + "\n\nUse 'Manage GAR' button to review\nPlease now press Finish "; });
                        break;
                    default:
                        this.RunOnUiThread(() => { this.garoverlapmessage.Text = "GAR servers not responding \nError message =\n" + rtn2[0] + " \n press finish"; });
                        this.RunOnUiThread(() => { this.garoverlapmessage.SetBackgroundColor(Color.Yellow); });
                        break;
                }
                this.RunOnUiThread(() => { this.pb.Visibility = ViewStates.Invisible; });
                this.RunOnUiThread(() => { this.pb.KeepScreenOn = false; });
                this.RunOnUiThread(() => { aldXX.Dispose(); });
            }

 }
 
        /// <summary>
        /// Returns an empty string when the first JNY element of the journey XML is valid, and
        /// otherwise the problem text. It works out the direction from which airfields are filled,
        /// then checks the dates and arrival times of the legs in use and that crew is declared.
        /// ElementAt(0) needs at least one JNY element, and each named child must exist for .Value
        /// to be read.
        /// </summary>
        private string validatertngar(XDocument rtngar)
        {
            string returnmessg = ""; short dirchk = -1;
            var depfield = from o in rtngar.Descendants("JNY") select o.Element("depfield").Value.ToString();
            var destfield = from o in rtngar.Descendants("JNY") select o.Element("destfield").Value.ToString();
            var indepfield = from o in rtngar.Descendants("JNY") select o.Element("indepfield").Value.ToString();
            var indestfield = from o in rtngar.Descendants("JNY") select o.Element("indestfield").Value.ToString();
            var destdate = from o in rtngar.Descendants("JNY") select o.Element("destdate").Value.ToString();
            var desttime = from o in rtngar.Descendants("JNY") select o.Element("desttime").Value.ToString();
            var indestdate = from o in rtngar.Descendants("JNY") select o.Element("indestdate").Value.ToString();
            var indesttime = from o in rtngar.Descendants("JNY") select o.Element("indesttime").Value.ToString();
            // dirchk becomes 0 for inbound only (no outbound departure, both inbound airfields
            // set), 1 for outbound only and 2 when both legs are fully set. The tests exclude each
            // other, since 0 needs an empty depfield and 1 an empty indepfield; a mix such as
            // depfield set without destfield leaves -1.
            if (depfield.ElementAt(0).ToString() == "")
            {
                if (indepfield.ElementAt(0).ToString() != "")
                {
                    if (indestfield.ElementAt(0).ToString() != "")
                    {
                        dirchk = 0;
                    }
                }
            }
            if (indepfield.ElementAt(0).ToString() == "")
            {
                if (depfield.ElementAt(0).ToString() != "")
                {
                    if (destfield.ElementAt(0).ToString() != "")
                    {
                        dirchk = 1;
                    }
                }
            }
            if (depfield.ElementAt(0).ToString() != "")
            {
                if (destfield.ElementAt(0).ToString() != "")
                {
                    if (indepfield.ElementAt(0).ToString() != "")
                    {
                        if (indestfield.ElementAt(0).ToString() != "")
                        {
                            dirchk = 2;
                        }
                    }
                }
            }
            if (dirchk == -1)
            {
               returnmessg = returnmessg + "Invalid jurney details - neither inbound or outbound validate";
            }

            // dirchk > 0 covers 1 and 2, so the outbound date and time are checked in both cases.
            // Each failure assigns rather than appends, so only the last failing check in this
            // date and time section survives; a bad time followed by a past date leaves only the
            // past-date text.
            if (dirchk > 0)
            {
                if (destdate.ElementAt(0) == null)
                {
                  returnmessg = "\n no valid depart date";
                }
                if (desttime.ElementAt(0) == null)
                {
                   returnmessg = "\n no valid arrival time";
                }
                DateTime parsedDateTime3;
                // TryParse uses the current culture. A time of exactly 00:00 is rejected as well,
                // the same as a missing time.
                if (!DateTime.TryParse(desttime.ElementAt(0), out parsedDateTime3))
                {
                    returnmessg = "\n no valid outbound arrival time re-enter ETE";
                }
                else
                {
                    if (DateTime.Parse(desttime.ElementAt(0)).Hour == 0)
                    {
                        if (DateTime.Parse(desttime.ElementAt(0)).Minute == 0)
                        {
                           
                                returnmessg = "\n no valid outbound arrival time";
                        
                        }
                    }
                }
                DateTime parsedDateTime;
                if (!DateTime.TryParse(destdate.ElementAt(0), out parsedDateTime))
                {
                    returnmessg = "\n out jny date needs reentering";
                }
                else
                {
                    // The parsed date is compared with today's date, so today's journey passes.
                    if (DateTime.Compare(DateTime.Today, parsedDateTime) > 0)
                    {
                       returnmessg = "\n out jny date is in past";
                    }
                }
            }
            // Codes 0 and 2 check the inbound leg in the same way, and an inbound failure here
            // replaces any outbound text set above.
            if (dirchk == 0 || dirchk == 2)
            {
                if (indestdate.ElementAt(0) == null)
                {
                    if (dirchk == 0 || dirchk == 2)
                    {
                       returnmessg = "\n no valid inbound date";
                    }
                }
                if (indesttime.ElementAt(0) == null)
                {
                    if (dirchk == 0 || dirchk == 2)
                    {
                       returnmessg = "\n no valid arrival time";
                    }
                }
                DateTime parsedDateTime5;
                if (!DateTime.TryParse(indesttime.ElementAt(0), out parsedDateTime5))
                {
                    returnmessg = "\n no valid inbound arrival time re-enter ETE";
                }
                else
                {
                    if (DateTime.Parse(indesttime.ElementAt(0)).Hour == 0)
                    {
                        if (DateTime.Parse(indesttime.ElementAt(0)).Minute == 0)
                        {
                            if (dirchk == 0 || dirchk == 2)
                            {
                               returnmessg = "\n no valid  inbound arrival time";
                            }
                        }
                    }
                }

                DateTime parsedDateTime4;
                if (!DateTime.TryParse(indestdate.ElementAt(0), out parsedDateTime4))
                {
                    returnmessg = "\n in jny date needs reentering";
                }
                else
                {
                    if (DateTime.Compare(DateTime.Today, parsedDateTime4) > 0)
                    {
                        if (dirchk == 0 || dirchk == 2)
                        {
                            returnmessg = "\n inbound jny date is in past";
                        }
                    }
                }
            }
            // checks for crew
            var crews = from o in rtngar.Descendants("JNY")
                        select o.Element("crew");
           
            // crews holds one entry per JNY element, null where that JNY has no crew child, so
            // Count() counts JNY elements rather than crew; jcnt below counts the entries that are
            // not null.
            if (crews.Count() == 0)
            { returnmessg = returnmessg + "\nno crew or pax declared - invalid"; }

                int jcnt = 0;
                for (int jj = 0; jj < crews.Count(); jj++)
                {

                    if (crews.ElementAt(jj) != null)
                    {
                        jcnt = jcnt + 1;
                    }
                }
                if (jcnt == 0)
                {
                    returnmessg = returnmessg + "\nno crew or pax declared - invalid";
                }
            return returnmessg;
        }

        /// <summary>
        /// Saving through a TextWriter keeps the XML declaration, which XDocument.ToString leaves
        /// out; StringWriter reports UTF-16, so the declaration names utf-16.
        /// </summary>
        public string ToStringWithDeclaration(XDocument doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            StringBuilder builder = new StringBuilder();
            using (TextWriter writer = new StringWriter(builder))
            {
                doc.Save(writer);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Offers, for the tapped row, to send a cancellation for its GAR and then mark the logbook
        /// row cancelled. The row is taken from myadapter by position, and doGARcancel is called
        /// directly inside the button handler on the UI thread.
        /// </summary>
        public void garlistclick2(object send, AdapterView.ItemClickEventArgs ee)
        {
            var txtvw2 = this.garlv.SelectedItem;
            // In each row, entry 0 is the record key, entry 2 the status and entry 3 text ending
            // in ">|" followed by the GAR reference.
            List<string> selitem3 = myadapter.GetItem(ee.Position);
            string keyno = selitem3[0].ToString();
            // Entries 0, 1, 3 and 4 of the row make up the dialog text.
            string allinfo = selitem3[0].ToString() + " " + selitem3[1] + " \n" + selitem3[3] + " " + selitem3[4].ToString();
            AlertDialog.Builder sendcancel = new AlertDialog.Builder(this);
            sendcancel.SetMessage(allinfo);
            sendcancel.SetTitle("Choose option");
            // The cancel option is offered only when the status does not contain CANC, in any
            // case.
            if (!selitem3[2].ToString().ToUpper().Contains("CANC"))
            {
                sendcancel.SetPositiveButton("send cancel message", (sendev1, sendev2) =>
                {
                    string garref = "";
                    string reason = "AUTO";
                    string xxx = "";

                    int indexofdeclare = selitem3[3].ToString().IndexOf(">|");
                    int indexofend = selitem3[3].ToString().Length;
                    // The reference is everything after ">|", trimmed. For example, "x>| AB12" gives
                    // "AB12". Without ">|", IndexOf is -1 and all but the first character is taken.
                    garref = selitem3[3].ToString().Substring(indexofdeclare + 2, indexofend - indexofdeclare - 2).Trim();
                    // Wi-Fi is tried first and mobile only when Wi-Fi is not Connected; both paths
                    // make the same doGARcancel call with row entry 5 and the reference.
                    string detailsofnetwork = GetNetStateDescription(false);
                        if (detailsofnetwork == "Connected")
                        {
                        sendcancel.SetMessage("please wait");
                        List<string> rtnc2 = new List<string>();
                        sendcancel.SetCancelable(false);
                        // The first two reply entries are joined with '#', shown, and passed to
                        // recordcancel with the row key, so a reply needs at least two entries.
                        rtnc2 = vineGar.doGARcancel(this, vineGar.mailuser, vineGar.mailpword, selitem3[5], garref, garref);
                        xxx = rtnc2[0] + "#" + rtnc2[1]; MessageBox.Show(this, xxx);
                        recordcancel(xxx, selitem3[0]);
                        }
                    else
                    {
                        detailsofnetwork = GetNetStateDescription(true);
                        if (detailsofnetwork == "Connected")
                        {
                            sendcancel.SetMessage("please wait");
                            List<string> rtnc2 = new List<string>();
                            rtnc2 = vineGar.doGARcancel(this, vineGar.mailuser, vineGar.mailpword, selitem3[5], garref, garref);
                            xxx = rtnc2[0] + "#" + rtnc2[1]; MessageBox.Show(this, xxx);
                            recordcancel(xxx, selitem3[0]);
                        }
                        else
                        {
                            MessageBox.Show(this, "no wiFi or Mobile connections available\n to make this cancellation ");
                        }
                    }
                });
            }
                // quit is offered for every row, cancelled or not.
                sendcancel.SetNegativeButton("quit",(sendev1, sendev2) =>
                {
                    sendcancel.Dispose();
                });
            sendcancel.Show();
        }

            /// <summary>
            /// Sends a cancellation for id through com.uk.fenrorio.jms, using the test method when
            /// Activity1.un1 is T and the live one otherwise. It stores the first two reply entries
            /// joined with '#' in cancelmessage. The result dialog shows outmsg, not the reply.
            /// </summary>
            protected void docancelSTT(string id)
        {
            string outmsg = "OK";
            com.uk.fenrorio.jms mycmethode = new com.uk.fenrorio.jms();
            List<string> cancelmessage1 = new List<string>();
            if (Activity1.un1 == "T")
            {
                MessageBox.Show(this, "currentlyset to send test messages only. Use preferences to set to 'L'");
                cancelmessage1 = mycmethode.doSTTcanceltest(id, "No reason given", Activity1.un1).ToList();
            }
            else
            {
                cancelmessage1 = mycmethode.doSTTcancel(id, "No reason given", Activity1.un1).ToList();
            }
            cancelmessage = cancelmessage1[0] + "#" + cancelmessage1[1];
            AlertDialog.Builder cancelresult = new AlertDialog.Builder(this);
            cancelresult.SetMessage(outmsg);
            cancelresult.SetTitle("result of cancellation");
            cancelresult.SetCancelable(true);
            cancelresult.SetNegativeButton("OK", (cancelev1, cancelev2) =>
            {
                cancelresult.Dispose();              
            });
            cancelresult.Show();

        }

        /// <summary>
        /// Marks the logbook row cancelled unless the reply contains "BAD", as manageGar does.
        /// </summary>
        private void recordcancel(string reply, string keyno)
        {
            if (reply.ToUpper().Contains("BAD") == false)
            {
                // newarray holds a single column-name/value pair and is passed with the row key to
                // vineGar.updatedb2a.
                string[,] newarray = new string[1, 2]; newarray[0, 0] = "garcancelled"; newarray[0, 1] = "TRUE";
                vineGar.updatedb2a(this, keyno, newarray, 1);
            }
        }

        /// <summary>
        /// docancelSTT must run first because the check reads the cancelmessage it sets; any reply
        /// that contains BAD, in any case, leaves the logbook row unchanged.
        /// </summary>
        private void docancelSTT2(string code, string keyno)
        {
            docancelSTT(code);
            if (cancelmessage.ToUpper().Contains("BAD") == false)
            {
                string[,] newarray = new string[1, 2]; newarray[0, 0] = "garcancelled"; newarray[0, 1] = "'TRUE'";
                vineGar.updatedb2a(this, keyno, newarray, 1);
            }
        }

        /// <summary>
        /// Seconds from midnight today until now, rounded by Convert.ToInt32; for example, 01:02:03
        /// gives 3723. The result lies between 0 and 86400.
        /// </summary>
        private int getsecondssincemidnight()
        {
            int yrx = DateTime.Now.Year;
            int mmx = DateTime.Now.Month;
            int ddx = DateTime.Now.Day;

            TimeSpan tsx = (DateTime.Now.Subtract(new DateTime(yrx, mmx, ddx, 0, 0, 0)));
            return Convert.ToInt32(tsx.TotalSeconds);
        }

    }
}
