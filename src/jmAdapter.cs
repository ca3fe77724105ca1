/*
 * Two ArrayAdapters turn string data into list rows, and a ScrollView subclass passes mostly
 * horizontal drags on to its children. Both adapters inflate a row layout only when no recycled
 * view is given. They fill its TextViews from their own list field and scale every text size by
 * the static Activity1.myfontsize. That value is read on each GetView call, so a change shows up
 * as rows are redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Runtime;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;

namespace Lanvevio
{
   /// <summary>
   /// Each item is one row of string columns. Indexes 0 to 4 fill the five text views in order, so
   /// a row with fewer than five entries makes ElementAt throw.
   /// </summary>
   public class jmAdapter : ArrayAdapter<List<String>>
	{
		public List<List<String>> items2;
		private LayoutInflater vi;
		public jmAdapter (Context context, int textViewResourceId, List<List<String>> items1) : base(context, textViewResourceId, items1 as IList<List<String>>)
		{
			items2 = items1;
            vi = LayoutInflater.From(context);
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View v = convertView;
			// convertView is a recycled row from the list view. Inflating with a null root skips
			// the parent's layout parameters.
			if (v == null) {
                v = vi.Inflate(Resource.Layout.aurow, null);
			}
			List<String> cols = items2.ElementAt (position);
			if (cols != null) {
                TextView company = (TextView)v.FindViewById(Resource.Id.aurcompany);
                TextView icao = (TextView)v.FindViewById(Resource.Id.auricao);
                TextView uur = (TextView)v.FindViewById(Resource.Id.aururen);
                TextView datum = (TextView)v.FindViewById(Resource.Id.aurdat);
                TextView opmerking = (TextView)v.FindViewById(Resource.Id.auropm);
				if (company != null) {
					company.SetText (cols.ElementAt (0), TextView.BufferType.Normal);
					// Sizes are base dip values times the scale factor. For example, a myfontsize
					// of 1.5 turns 12 into 18 dip.
					company.SetTextSize (ComplexUnitType.Dip, 12.0f * Activity1.myfontsize);
					company.SetPadding (0, 4, 4, 0);
				}
				if (icao != null) {
					icao.SetText (cols.ElementAt (1), TextView.BufferType.Normal);
					icao.SetTextSize (ComplexUnitType.Dip, 16.0f * Activity1.myfontsize);
					icao.SetPadding (0, 4, 4, 0);
				}
				if (uur != null) {
					uur.SetText (cols.ElementAt (2), TextView.BufferType.Normal);
					uur.SetTextSize (ComplexUnitType.Dip, 16.0f * Activity1.myfontsize);
					uur.SetPadding (0, 4, 4, 0);
				}
				if (datum != null) {
					datum.SetText (cols.ElementAt (3), TextView.BufferType.Normal);
					datum.SetTextSize (ComplexUnitType.Dip, 11.0f * Activity1.myfontsize);
					datum.SetPadding (0, 4, 4, 0);
				}
				if (opmerking != null) {
					opmerking.SetText (cols.ElementAt (4), TextView.BufferType.Normal);
					opmerking.SetTextSize (ComplexUnitType.Dip, 12.0f * Activity1.myfontsize);
					opmerking.SetPadding (0, 4, 4, 0);
				}
			}
			return v;
		}
	}

    /// <summary>
    /// Each item is one string, either plain or in the form "code#name", and is split across two
    /// text views.
    /// </summary>
    public class jmAdapter2 : ArrayAdapter<String>
    {
        public List<String> items2;
        private LayoutInflater vi;
        public jmAdapter2(Context context, int textViewResourceId, List<string> items1)
            : base(context, textViewResourceId, items1 as IList<String>)
        {
            items2 = items1;
            vi = LayoutInflater.From(context);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View v = convertView;
            if (v == null)
            {
                v = vi.Inflate(Resource.Layout.lstrow, null);
            }
            // cols is the whole list, not the current row, so this null check only guards the list
            // itself.
            List<String> cols = items2;
            if (cols != null)
            {
                TextView cname = (TextView)v.FindViewById(Resource.Id.libicao);
                TextView cname2 = (TextView)v.FindViewById(Resource.Id.libairf);
                String str = "";
                String str2 = "";
                if (cname != null)
                {
                    str = items2.ElementAt(position);
                    if (str == null) str = "";
                    int aa = 0;
                    str2 = "";
                    if (str.Length > 0)
                    {
                        aa=str.IndexOf("#");
                        // Splits only when '#' is at index 2 or later. "ABCD#Field" has '#' at 4
                        // and gives "ABCD" and "Field". With no '#', or '#' at index 0 or 1, the
                        // whole string goes to the first view and the second view gets an empty
                        // string.
                        if (aa > 1)
                        {
                            str2 = str.Substring(aa+1);
                            str = str.Substring(0, aa);
                        }
                    }
                    cname.SetText(str, TextView.BufferType.Normal);
                    cname.SetTextSize(ComplexUnitType.Dip, 16.0f * Activity1.myfontsize);
                    cname.SetPadding(0, 4, 4, 0);
                }
                // str2 is filled only inside the cname block, so if the first view is missing,
                // this view shows an empty string.
                if (cname2 != null)
                {
                    cname2.SetText(str2, TextView.BufferType.Normal);
                    cname2.SetTextSize(ComplexUnitType.Dip, 16.0f * Activity1.myfontsize);
                    cname2.SetPadding(0, 4, 4, 0);
                }
            }
            return v;
        }
    }
    public class ScrollViewEx : ScrollView
    {
        /// <summary>
        /// Total horizontal and vertical travel since the last Down event, plus the previous touch
        /// point.
        /// </summary>
        private float xDistance, yDistance, lastX, lastY;
        public  ScrollViewEx(Context context, IAttributeSet attrs)
            :base(context, attrs){}
        public override bool OnInterceptTouchEvent(MotionEvent ev1)
        {
            switch (ev1.Action)
            { case MotionEventActions.Down:
                xDistance = yDistance = 0f;
                lastX = ev1.GetX();
                lastY = ev1.GetY();
                break;
            case MotionEventActions.Move:
                float curX = ev1.GetX();
                float curY = ev1.GetY();
                // Adds up absolute steps, so back-and-forth motion counts fully rather than
                // cancelling out.
                xDistance += Math.Abs(curX - lastX);
                yDistance += Math.Abs(curY - lastY);
                lastX = curX;
                lastY = curY;
                break;
            }

            // Once horizontal travel exceeds vertical travel, the scroll view stops intercepting
            // and the gesture stays with the child. On Down both totals are 0, so the decision
            // falls to the default vertical handling.
            if (xDistance > yDistance)
                return false;
            return base.OnInterceptTouchEvent(ev1);
        }
    }
}
