using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;

namespace Lanvevio {
	/// <summary>
	/// Synopsis: the surface-pressure chart of the first forecast time, from WXclass5.getwindmapbackg.
	/// </summary>
	[Activity (Label = "synopsis")]
	public class wx : Activity
	{
		protected override void OnCreate (Bundle bundle) {
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.synopsis);
			RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
			ImageView i1 = FindViewById<ImageView>(Resource.Id.synopsimage);
			TextView t1 = FindViewById<TextView>(Resource.Id.titleV);
			FindViewById<Button>(Resource.Id.wxback2).Click += delegate {
				Finish();
			};
			t1.Text = "loading chart";
			ThreadPool.QueueUserWorkItem(o => {
				try {
					string ds = WXclass5.getepochsstatic().ElementAt(0);
					string title;
					Bitmap chart = getchart(ds, out title);
					RunOnUiThread(() => i1.SetImageBitmap(chart));
					RunOnUiThread(() => t1.Text = title);
				} catch (Exception exr) {
					RunOnUiThread(() => t1.Text = "Error");
					RunOnUiThread(() => MessageBox.Show(this, "Server not responding\n" + exr.Message));
				}
			});
		}

		/// <summary>
		/// The chart this screen shows for forecast time ds, fetched on a pool thread.
		/// </summary>
		protected virtual Bitmap getchart(string ds, out string title) {
			title = "Surface pressure " + ds;
			return WXclass5.getwindmapbackg(this);
		}
	}

	/// <summary>
	/// Jet stream: the NWX wind chart of the first forecast time at 250 hPa, from WXclass5.getwindmap.
	/// </summary>
	[Activity (Label = "jet")]
	public class wxa : wx
	{
		protected override Bitmap getchart(string ds, out string title) {
			string rtnstr = WXclass5.getwindmap(ds, "250", false);
			if (rtnstr != "OK")
				throw new Exception(rtnstr);
			title = "Jet stream 250 hPa " + ds;
			return WXclass5.windmap;
		}
	}

	/// <summary>
	/// All SIGMETs valid now, from the ADDS data server.
	/// </summary>
	[Activity (Label = "sigmets")]
	public class wx3a : Activity
	{
		protected override void OnCreate (Bundle bundle) {
			base.OnCreate (bundle);
			SetContentView(Resource.Layout.sigmets);
			RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
			ListView lv = FindViewById<ListView>(Resource.Id.sigmetlist);
			TextView t1 = FindViewById<TextView>(Resource.Id.titleV);
			FindViewById<Button>(Resource.Id.wxback2).Click += delegate {
				Finish();
			};
			t1.Text = "loading SIGMETs";
			ThreadPool.QueueUserWorkItem(o => {
				List<string> sigmets = getsigmets();
				RunOnUiThread(() => lv.Adapter = new ArrayAdapter<string>(this, Resource.Layout.row, sigmets));
				RunOnUiThread(() => t1.Text = sigmets.Count + " SIGMETs valid now");
			});
		}

		/// <summary>
		/// The raw text of each SIGMET the ADDS data server holds as valid now, read as getmet1
		/// reads METARs. A failed download returns the empty list.
		/// </summary>
		public static List<string> getsigmets() {
			string pos = "https://aviationweather.gov/adds/dataserver_current/httpparam?dataSource=airsigmets&requestType=retrieve&format=xml";
			try {
				XDocument xdoc = XDocument.Parse(new WebClient().DownloadString(new Uri(pos)));
				return xdoc.Descendants("AIRSIGMET").Select(x => x.Element("raw_text") == null ? "na" : x.Element("raw_text").Value).ToList();
			} catch (WebException) {
				return new List<string>();
			}
		}
	}
}
