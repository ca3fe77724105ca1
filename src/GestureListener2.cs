using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Locations;
using Android.Views;
using Android.Provider;
using Android.Net;
using Android.Views.InputMethods;
using Mono.Data.Sqlite;
using System.Runtime;

namespace Lanvevio
{
	/// <summary>
	/// Gesture callbacks that zoom and pan a bitmap in an ImageView through its image matrix; the
	/// Matrix objects come from the caller by reference, so edits to mm1 change the caller's
	/// matrix.
	/// </summary>
	public class GestureListener2:Java.Lang.Object,GestureDetector.IOnGestureListener
	{
		private ImageView		iview11a;
		private Matrix			mm1=new Matrix();
		private Matrix			mmold1=new Matrix();
		private float[]			xx=new float[4];
		/// <summary>
		/// Pixels the current touch must lie beyond the start point, on either axis, before
		/// OnScroll moves the image.
		/// </summary>
		private static int		SWIPE_MIN_DISTANCE = 100;
		private static int		SWIPE_THRESHOLD_VELOCITY = 150; 
		private static int		SWIPE_MAX_OFF_PATH = 250;

		public GestureListener2 (ImageView iview1a, Matrix mm1, Matrix mmold1, float[] xx1):base()
		{
			iview11a=iview1a;
			xx=xx1;
			this.mm1=mm1;
			this.mmold1=mmold1;
		}

		/// <summary>
		/// Returning true claims the gesture, so the detector goes on to report scrolls and long
		/// presses.
		/// </summary>
		public bool OnDown(MotionEvent e)
		{
			return true;
		}

		public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) 
		{
			return false;
		}

		public void OnLongPress(MotionEvent e)
		{
			// Each long press scales the zoom by scaleFactor, which flips to 0.8 above 2.5 and to
			// 1.2 below 0.8, so repeated presses cycle in and out: 2.4 gives 2.88 and sets 0.8,
			// then the next press gives 2.304.
			xsection.multiplier=Convert.ToSingle(xsection.multiplier*xsection.scaleFactor);
			if(xsection.multiplier>2.5f) {xsection.scaleFactor=Convert.ToSingle(0.8f);}
			if(xsection.multiplier<0.8f) {xsection.scaleFactor=Convert.ToSingle(1.2f);}
			float scaledWidth=Convert.ToSingle(WXclass5.xsectionmap.Width*xsection.multiplier);
			float scaledHeight=Convert.ToSingle(WXclass5.xsectionmap.Height*xsection.multiplier);
			RectF targetRect=new RectF(-75f, -150f, scaledWidth, scaledHeight);
			RectF sourceRect=new RectF(0f, 0f, WXclass5.xsectionmap.Width, WXclass5.xsectionmap.Height);
			// SetRectToRect overwrites mm1, so any pan from OnScroll is lost; Start keeps the
			// aspect ratio and pins the top-left corner.
			mm1.SetRectToRect(sourceRect, targetRect, Matrix.ScaleToFit.Start);
			iview11a.ImageMatrix.Set(mm1);
			iview11a.SetImageBitmap(WXclass5.xsectionmap);
		}

		public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{
			// The step is the whole drag from its start divided by 50, so a 200-pixel drag left
			// moves the image 4 pixels left on each callback.
			if(e1.GetX() - e2.GetX() > SWIPE_MIN_DISTANCE || e1.GetY() - e2.GetY() > SWIPE_MIN_DISTANCE)
			{
				float x=(e1.GetX() - e2.GetX())*-1f/50f;
				float y=(e1.GetY() - e2.GetY())*-1f/50f;

				mm1.PostTranslate(x, y);
				iview11a.ImageMatrix.Set(mm1);
				iview11a.SetImageBitmap(WXclass5.xsectionmap);
				iview11a.RefreshDrawableState();
			}
			if(e2.GetX() - e1.GetX() > SWIPE_MIN_DISTANCE || e2.GetY() - e1.GetY() > SWIPE_MIN_DISTANCE) 
			{
				float x=(e2.GetX() - e1.GetX())*1f/50f;
				float y=(e2.GetY() - e1.GetY())*1f/50f;
				mm1.PostTranslate(x, y);
				iview11a.ImageMatrix.Set(mm1);
				iview11a.SetImageBitmap(WXclass5.xsectionmap);
				iview11a.RefreshDrawableState();
			}
			return true;
		}

		public void OnShowPress(MotionEvent e)
		{
		}

		public bool OnSingleTapUp(MotionEvent e)
		{
			return true;
		}
	}
}
