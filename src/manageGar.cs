/*
 * Shows the saved report list and lets the user act on one entry. OnCreate loads the list on a
 * pool thread through getsavedgars3. A tap on a row opens an action dialog with options to send a
 * cancel, send a cancel for a typed receipt, email the entry, reuse it as a template or delete it.
 * The tapped row's key is kept in keystr, which the delete and template handlers share.
 * docancelSTTC sends the cancel on a pool thread and shows the reply on the UI thread. When the
 * reply does not contain "BAD", it marks the stored row as cancelled and reloads the list.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Net.NetworkInformation;
using System.Net.Mail;
using Android.Net;
using Android.Webkit;
using Android.Graphics;
using Android.Content.PM;
using Android.Content.Res;
using System.Net.Http;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Security.Cryptography;
using Android.Text;
using Android.Database;
using Android.Locations;
using Android.Views.InputMethods;
using Android.Support.V4.App;
using Lanvevio;
using Mono.Data.Sqlite;
namespace Lanvevio
{
	[Activity (Label = "My Activity")]
	public class manageGar : Activity
	{
		/// <summary>
		/// Rebuilt on every reload by getsavedgars3; the ItemClick handler reads the tapped row
		/// from it.
		/// </summary>
		jmAdapter ad1;
		ListView LvG2;
		/// <summary>
		/// Written on a pool thread and read inside the RunOnUiThread callback that follows it.
		/// </summary>
		string cancelmessage;
		string keystr;
		/// <summary>
		/// Loads the saved report list on a pool thread behind a progress dialog. Each row is a
		/// list of strings: [0] is the key, [2] holds the status checked for "CANC", [3]
		/// carries the receipt after "&gt;|", and [5] holds the direction.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.mytabmypreviousG);
			ProgressDialog dialogF = new ProgressDialog(this);
			dialogF.SetTitle("checking data");
			dialogF.SetMessage("fetching log details");
			dialogF.Show();
			// The load is queued before LvG2 is assigned below. This works because getsavedgars3
			// touches LvG2 only inside RunOnUiThread, and a call from a pool thread is posted to
			// the UI thread, so it runs after OnCreate returns.
			System.Threading.ThreadPool.QueueUserWorkItem(o=>getsavedgars3(this,dialogF));
			LvG2 = FindViewById<ListView>(Resource.Id.listView21);
			LvG2.Clickable = true;
			LvG2.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e) {
				AlertDialog .Builder alert = new AlertDialog .Builder (this );
				alert.SetTitle("Choose action for this GAR");
				alert.SetNegativeButton("Quit", delegate { alert.Dispose();});
				View view1 = LayoutInflater.From(this).Inflate(Resource.Layout.manageGAR,null);
				alert.SetView(view1);
				Button btncancel = view1.FindViewById<Button> ( Resource.Id.button1);
				Button btnview = view1.FindViewById<Button> ( Resource.Id.button2);
				Button btnemail = view1.FindViewById<Button> ( Resource.Id.button3);
				Button btntemp = view1.FindViewById<Button> ( Resource.Id.button4);
				Button btndel = view1.FindViewById<Button> ( Resource.Id.button5);
				Button btndelallcx = view1.FindViewById<Button> ( Resource.Id.button6);
				Button btndelallcl = view1.FindViewById<Button> ( Resource.Id.button7);
				TextView tvwop = view1.FindViewById<TextView>(Resource.Id.textView1);
				alert.SetCancelable(true);
				List<string> selitem3 = new List<string>();
				selitem3 = ad1.GetItem(e.Position);
				keystr = selitem3[0].ToString();
				// The dialog text is the key and field 1, then a line break, then field 3 (which
				// holds the receipt) and field 4.
				string sel2 = selitem3[0].ToString() + " " + selitem3[1] + " \n" + selitem3[3] + " " + selitem3[4];
				tvwop.Text = sel2;
				btncancel.Click += delegate {
					AlertDialog.Builder sendcancel = new AlertDialog.Builder(this);
					sendcancel.SetMessage(sel2);
					sendcancel.SetTitle( "Confirm you wish to cancel");
					// This is a case-insensitive substring test on field 2, so any status
					// containing "canc" blocks a second cancel.
					if (selitem3[2].ToString().ToUpper().Contains("CANC"))
					{ MessageBox.Show(this,"You already cancelled this one  ");
					}
					else
					{
						sendcancel.SetPositiveButton("Send cancel message", delegate
																	 {
							string gv ="";
							string gdir = "IN";
							keystr = selitem3[0].ToString();
							gdir = selitem3[5].ToUpper();

							// Takes the text after the first ">|" and trims it. For "XYZ >| R123
							// ", fs = 4 and the length is 12, so Substring(6, 6) gives " R123 ",
							// which trims to "R123". Without ">|", IndexOf returns -1 and
							// everything except the first character is used.
							int fs = selitem3[3].ToString().IndexOf(">|");
							int lengt = selitem3[3].ToString().Length;
							gv = selitem3[3].ToString().Substring(fs+2,lengt-fs-2);
							gv = gv.Trim();
							// Wi-Fi is tried first and mobile only when Wi-Fi is not "Connected";
							// a connection still in the "Connecting" state counts as unavailable.
							if (GetNetStateDescription(false) == "Connected")
							{
								sendcancel.SetMessage("please wait");
								// Passing the row key lets a successful cancel mark this stored
								// row.
								docancelSTTC(gv, selitem3[0].ToString(),gdir);
							}
							else
							if (GetNetStateDescription(true) == "Connected")
							{
								sendcancel.SetMessage("please wait");
								docancelSTTC(gv, selitem3[0].ToString(),gdir);
							}
							else
							{
								MessageBox.Show(this,"No wiFi or Mobile connections available\n to send cancel message ");
							}
						
																	 });
					}
					// Added in both branches, so an entry that is already cancelled still gets a
					// dialog with only Back.
					sendcancel.SetNegativeButton("Back", delegate { sendcancel.Dispose();});
					sendcancel.Show();    
 
				};
				btndel.Click += delegate {
					keystr = selitem3[0].ToString();
											AlertDialog.Builder delalert = new AlertDialog.Builder(this);
											delalert.SetNegativeButton("Quit", delegate { alert.Dispose(); });
											delalert.SetMessage("Are you sure you want to delete teh selected GAR?");
											delalert.SetTitle("Delete Warning");
											delalert.SetPositiveButton("Yes Delete",
													(snd, evt) =>
													{
														// Deletes by keystr and then reloads the list
														// directly on the UI thread instead of on a pool
														// thread.
														vineGar.deletelogitemfromdb(this,keystr);
														getsavedgars3(this,dialogF);
														delalert.Dispose();
														alert.Dispose();
														
													});
											delalert.Show();
				};

				btnview.Click += delegate {
					AlertDialog .Builder garally3 = new AlertDialog .Builder (this);
					garally3.SetTitle("Enter a valid GAR receipt");
					EditText garrcpt = new  EditText(this);
					string inout = "na";
					garally3.SetView(garrcpt);
					garally3.SetNegativeButton("Quit", delegate { garally3.Dispose(); });
					garally3.SetPositiveButton("Send cancel message",
											(snd, evt) =>
											{
												string cc = garrcpt.Text;
												if ((GetNetStateDescription(false) == "Connected"))
												{
													// The empty key makes docancelSTTC skip the database
													// update, and "na" is passed as the direction.
													docancelSTTC(cc, "",inout);
												}
												else
												{
													MessageBox.Show(this,"No connection try later");
												}
												// The reload runs whether or not a send started, and
												// before the queued cancel has finished.
												getsavedgars3(this,dialogF);
												garally3.Dispose();
											});
											
					garally3.Show();
				};
				btnemail.Click += delegate {
				string toemail = "";
					AlertDialog .Builder garally3 = new AlertDialog .Builder (this);
					garally3.SetTitle("Enter an email address \n to send this GAR ID to");
					EditText garrcpt = new  EditText(this);
					garally3.SetView(garrcpt);
					garally3.SetNegativeButton("Quit",
											(snd, evt) =>
											{
								toemail = garrcpt.Text;
												garally3.Dispose();
											});
					garally3.SetPositiveButton("Email this gar ID",
											(snd, evt) =>
											{
												toemail = garrcpt.Text;
								Intent email = new Intent (Intent.ActionSend);
								// ExtraEmail takes an array of addresses. The message/rfc822 type
								// offers the user apps that handle email.
								email.PutExtra(Intent.ExtraEmail, new string[] { toemail });
								email.PutExtra(Intent.ExtraSubject, selitem3[3]);
								email.PutExtra(Intent.ExtraText, "this is a GAR ID\n" + selitem3[1] +"\n" + selitem3[2] + "\n" + selitem3[4] +"\n" + selitem3[3]);
								email.SetType ("message/rfc822");
								StartActivity(email);
												garally3.Dispose();
											});
					garally3.Show();
				};
				btntemp.Click += delegate {
					List < List < string >> g2 = new  List < List < string >> ();
					// Fetches the tapped entry's stored record by keystr with mode 4 and hands it
					// to convertmylist2vgar. It then sets editflag to "template" and finishes,
					// which returns to the previous activity.
					g2 = vineGar.checklogbookforGAR(this, keystr, null, null,null,4);
					vineGar.convertmylist2vgar(this, g2);
					vineGar.editflag = "template";
					alert.Dispose();
					this.Finish();
				};
				alert.Show();
				};
		
			// The activity layout's own button6 closes this screen.
			Button del5 = FindViewById<Button> ( Resource.Id.button6);
			
			del5.Click += delegate
			{
				Finish();
											
			};
		}
		/// <summary>
		/// Reads the list with mode 2 on the calling thread, builds a new adapter, then swaps it
		/// into LvG2 and dismisses pd on the UI thread. docancelSTTC calls this from the UI thread
		/// with a dialog it has already dismissed. No caller in this file uses the returned value.
		/// </summary>
		private int getsavedgars3(Context cntxt, ProgressDialog pd)
		{
			List< List< string>> pd1 = vineGar.checklogbookforGAR(this, null,null,null,null,2);
			ad1 = new jmAdapter(this, Resource.Layout.addgarline, pd1);
			int rtn= 0;
			if (ad1 == null)
			{   RunOnUiThread(() =>
				{MessageBox.Show(this,"no previously submitted GARs were found");});
				this.Finish();
			}
			
			
			try {
					RunOnUiThread(() =>
					{    LvG2.Adapter = ad1;
						rtn = 0;
						LvG2.RefreshDrawableState();
						pd.Dismiss(); });
				
			}
			catch (Exception ee) {
				RunOnUiThread(() =>
				{pd.Dismiss();
					MessageBox.Show(this,"some problem loading old GARs\n" + ee.Message);
				});
				rtn = -1;
			}
			return rtn;
		}
		/// <summary>
		/// id is the receipt sent to the service, keyno is the stored row's key or "" to skip the
		/// row update, and INOUT is the direction. The send uses the stored vineGar.mailuser and
		/// mailpword.
		/// </summary>
		protected void docancelSTTC(string id, string keyno, string INOUT)
		{
			var dialog1 = new ProgressDialog(this);
			dialog1.SetTitle("contacting UKBF servers");
			dialog1.SetMessage("sending cancel message");
			dialog1.SetCancelable(false);
			dialog1.Show();
			System.Threading.ThreadPool.QueueUserWorkItem(o =>
					{
						List<string> cr1 = new List<string>();
							cr1 =vineGar.doGARcancel(this, vineGar.mailuser, vineGar.mailpword, INOUT, id, id);
						// Needs a reply of at least two entries; the first two are joined with
						// '#'.
						cancelmessage = cr1[0]+"#" +cr1[1];
						RunOnUiThread(() =>
						{
							dialog1.Dismiss();
							AlertDialog.Builder cancelresult = new AlertDialog.Builder(this);
							cancelresult.SetMessage(cancelmessage);
							cancelresult.SetTitle("result of cancellation");
							cancelresult.SetCancelable(true);
							cancelresult.SetNegativeButton("OK", delegate { cancelresult.Dispose(); });
							cancelresult.Show();
							// Any reply without "BAD" in it, compared case-insensitively, counts
							// as success. One pair is then written: column garcancelled set to
							// "TRUE" for keyno.
							if (!cancelmessage.ToUpper().Contains("BAD"))
							{
								string[,] ssc = new string[1, 2];
								ssc[0, 0] = "garcancelled";
								ssc[0, 1] = "TRUE";
								if (keyno != "")
								{
									vineGar.updatedb2a(this, keyno, ssc, 1);
									getsavedgars3(this, dialog1);
								}
							}
						});

					});
		}
		/// <summary>
		/// Follows the same flow as docancelSTTC but sends through the jms client, choosing
		/// doSTTcanceltest when Activity1.un1 equals "T". Nothing in this file calls it.
		/// </summary>
		protected void docancelSTT(string id, string keyno)
		{
			var dialog1 = new ProgressDialog(this);
			dialog1.SetTitle("contacting UKBF servers");
			dialog1.SetMessage("sending cancel message");
			dialog1.SetCancelable(false);
			dialog1.Show();
			System.Threading.ThreadPool.QueueUserWorkItem(o =>
			{
				com.uk.fenrorio.jms j1 = new com.uk.fenrorio.jms();
				List<string> sttr = new List<string>();
				if (Activity1.un1 == "T")
					sttr = j1.doSTTcanceltest(id, "No reason given", Activity1.un1).ToList();
				else
					sttr = j1.doSTTcancel(id, "No reason given", Activity1.un1).ToList();
				cancelmessage = sttr[0] +"#" +sttr[1];
				RunOnUiThread(() =>
				{
					dialog1.Dismiss();
					AlertDialog.Builder cancelresult = new AlertDialog.Builder(this);
					cancelresult.SetMessage(cancelmessage);
					cancelresult.SetTitle("result of cancellation");
					cancelresult.SetCancelable(true);
					cancelresult.SetNegativeButton("OK", delegate { cancelresult.Dispose(); });
					cancelresult.Show();
					if (!cancelmessage.ToUpper().Contains("BAD"))
					{
						string[,] ssc = new string[1, 2];
						ssc[0, 0] = "garcancelled";
						ssc[0, 1] = "'TRUE'";
						if (keyno != "")
						{
							vineGar.updatedb2a(this, keyno, ssc, 1);
							getsavedgars3(this, dialog1);
						}
					}
				});

			});
		}
		/// <summary>
		/// Returns "Connected", "Connecting" or "Disconnected" for the chosen network type, or the
		/// exception text if the lookup fails. For example, GetNetworkInfo returns null for a radio
		/// the device lacks, and the resulting message never equals "Connected".
		/// </summary>
		private string GetNetStateDescription(bool mobile)
		{
			try
			{
				ConnectivityManager cm = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
				NetworkInfo netInfo = cm.GetNetworkInfo(mobile ? ConnectivityType.Mobile : ConnectivityType.Wifi);
				if (netInfo.IsConnected)
					return ("Connected");
				if (netInfo.IsConnectedOrConnecting)
					return ("Connecting");
				return ("Disconnected");
			}
			catch (Exception ee)
			{ return ee.Message; }
		}
	}
}
