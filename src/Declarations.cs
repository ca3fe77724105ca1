/*
 * Defines an airfield record that holds a code, a name, a map position and a country, and an
 * EditText subclass that tells Android's input-method system it is not a text editor, so the soft
 * keyboard is not opened for it automatically.
 */
using System;
using System.IO;
using System.Net.Http;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using Android.Text;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.Provider;
using Android.Util;
using Android.Widget;
using Android.Webkit;
using Android.Views.InputMethods; //toetsenbord
using JavaFile = Java.IO.File;
using Object = Java.Lang.Object;
using Exception = System.Exception;
using Web = Android.Webkit;

namespace Lanvevio
{
    public class airfo
    {
        public string icao { get; set; }
        public string airfname { get; set; }

        public LatLng Location { get; set; }
        public string country { get; set; }
        /// <summary>
        /// Stores the arguments positionally: i becomes icao, a becomes airfname, l becomes
        /// Location and co becomes country.
        /// </summary>
        public airfo(string i, string a,LatLng l,string co)
        {
            icao = i;
            airfname = a;
            Location = l;
            country = co;
        }
    }
public class EditTextEx : EditText
	{
		public EditTextEx (Context context, IAttributeSet attrs) : base(context,attrs){}
			/// <summary>
			/// Returning false marks the field as a non-editor for input methods.
			/// </summary>
			public override bool OnCheckIsTextEditor()
			{
			return false;
			}
		}
}
