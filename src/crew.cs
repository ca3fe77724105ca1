/*
 * Keeps up to 20 crew records as parallel static arrays, all indexed by the same slot number,
 * where a non-null Fname marks a filled slot. Filled slots are expected to run from slot 0 with no
 * gaps. deleteitem closes a gap by moving later slots down, zeromycrew blanks every slot, and
 * getcrewlist reads slots in order until the first empty one. validatethiscrew records a pass mark
 * per field in the thiscrewvalidates grid. myCrew2 holds the same fields as one object per person,
 * and ObjectCollection copies any enumerable into a Collection<object>.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using System.Collections;
using System.Collections.Generic;
namespace Lanvevio
{
	public class ObjectCollection : System.Collections.ObjectModel.Collection<object>
	{
		public ObjectCollection()
			: base()
		{
		}

		/// <summary>
		/// Adds the elements one at a time in enumeration order; a null collection throws at the
		/// foreach.
		/// </summary>
		public ObjectCollection(IEnumerable collection)
		{
			foreach (var obj in collection)
			{
				Add(obj);
			}
		}
	}

	
	public class myCountry
	{
		public string Ccode { get; set; }

	}

	public static class myCrew
	{
		//here is code for the crew values   (These are the values used by the app but are not accessible by bindings in nect version below)
		public static string[] UniqueIds = new string[20];
		public static string[] JourneyNumbers= new string[20];
		public static string[] Fname= new string[20];
		public static string[] Sname= new string[20];
		public static string[] Gender= new string[20];
		public static string[] Pportno= new string[20];
		public static DateTime[] DatesOfBirth = new DateTime[20];
		public static bool[] Isid= new bool[20];
		public static string[] Issuing= new string[20];
		public static string[] Nationality= new string[20];
		public static DateTime[] Pportexpiry = new DateTime[20];
		public static string[] Address1= new string[20];
		public static string[] Address2 = new string[20];
		public static string[] Town= new string[20];
		public static string[] County = new string[20];
		public static string[] Postcode = new string[20];
		public static string[] Country= new string[20];
		public static bool[] CheckedIns= new bool[20];

		public static bool[] Out= new bool[20];
		public static string[] Fullpportno= new string[20];
		/// <summary>
		/// Holds one row per slot with six columns, filled by validatethiscrew: 0 passport number,
		/// 1 first address line, 2 postcode, 3 date of birth, 4 passport expiry and 5 nationality.
		/// Each column holds its own nonzero value when the check passes and 0 when it fails.
		/// </summary>
		public static int[,] thiscrewvalidates = new int[20, 6];
		public static string[] iscrew =new string[20];
		/// <summary>
		/// Every loop in this class is bounded by MaxCrew, but the arrays above are sized with a
		/// literal 20, so changing this value means resizing each of them too.
		/// </summary>
		public const int MaxCrew=20;
		/// <summary>
		/// Removes slot n by shifting each later filled slot down one, then blanking the last one
		/// moved. thiscrewvalidates rows move with their people and the blanked row is cleared.
		/// </summary>
		public static void deleteitem(Context c, int n)
		{

			try
			{
				// Stops at the first empty slot after n. With slots 0 to 4 filled, deleting slot 2
				// copies slot 3 to 2 and slot 4 to 3, then stops with n = 4 because Fname[5] is
				// null. If n is the last filled slot the loop does not run. With all 20 filled,
				// the n + 1 < MaxCrew test ends the loop at 19 before the index can pass the array
				// end.
				while (((n + 1) < MaxCrew) && (Fname[n+1] != null))
				{
					UniqueIds[n] = UniqueIds[n + 1];
					JourneyNumbers[n] = JourneyNumbers[n + 1];
					Fname[n] = Fname[n + 1];
					Sname[n] = Sname[n + 1];
					Gender[n] = Gender[n + 1];
					Pportno[n] = Pportno[n + 1];
					DatesOfBirth[n] = DatesOfBirth[n + 1];
					Isid[n] = Isid[n + 1];
					Issuing[n] = Issuing[n + 1];
					Nationality[n] = Nationality[n + 1];
					Pportexpiry[n] = Pportexpiry[n + 1];
					Address1[n] = Address1[n + 1];
					Address2[n] = Address2[n + 1];
					Town[n] = Town[n + 1];
					County[n] = County[n + 1];
					Postcode[n] = Postcode[n + 1];
					Country[n] = Country[n + 1];
					CheckedIns[n] = CheckedIns[n + 1];
					Out[n] = Out[n + 1];
					Fullpportno[n] = Fullpportno[n + 1];
					iscrew[n] = iscrew[n + 1];
					for (int k = 0; k < 6; k++) thiscrewvalidates[n, k] = thiscrewvalidates[n + 1, k];
					n = n + 1;
				}
				// n now points at the last slot that was copied down, or at the original n, so its
				// contents already live one slot lower and can be blanked.
				UniqueIds[n] = null;
				JourneyNumbers[n] = null;
				Fname[n] = null;
				Sname[n] = null;
				Gender[n] = null;
				Pportno[n] = null;
				// Cleared dates become the current time rather than DateTime.MinValue.
				// validatethiscrew later compares them against the clock.
				DatesOfBirth[n] = DateTime.Now;
				Isid[n] = false;
				Issuing[n] = null;
				Nationality[n] = null;
				Pportexpiry[n] = DateTime.Now;
				Address1[n] = null;
				Address2[n] = null;
				Town[n] = null;
				County[n] = null;
				Postcode[n] = null;
				Country[n] = null;
				CheckedIns[n] = false;
				Out[n] = false;
				Fullpportno[n] = null;
				iscrew[n] = null;
				for (int k = 0; k < 6; k++) thiscrewvalidates[n, k] = 0;
				
			}
			catch (Exception ee)
			{
				// An n outside 0..19 throws on the first out-of-range access and ends up here as a
				// toast. Slots moved before the failure stay moved.
				Toast.MakeText(c, "error " + ee.Message, ToastLength.Long).Show();
			}
		}

		/// <summary>
		/// Clears all 20 slots and their thiscrewvalidates flags.
		/// </summary>
		public static void zeromycrew(Context c)
		{

			try {
				for (int i = 0; i < MaxCrew; i++)
				{
				UniqueIds[i] = null;
				JourneyNumbers[i] = null;
				Fname[i] = null;
				Sname[i] = null;
				Gender[i] = null;
				Pportno[i] = null;
				DatesOfBirth[i] = DateTime.Now;
				Isid[i] = false;
				Issuing[i] = null;
				Nationality[i] = null;
				Pportexpiry[i] = DateTime.Now;
				Address1[i] = null;
				Address2[i] = null;
				Town[i] = null;
				County[i] = null;
				Postcode[i] = null;
				Country[i] = null;
				CheckedIns[i] = false;
				Out[i] = false;
				Fullpportno[i] = null;
				iscrew[i] = null;
				for (int k = 0; k < 6; k++) thiscrewvalidates[i, k] = 0;
		}
			}
		catch (Exception ee)
		{
			Toast.MakeText(c, "error " + ee.Message, ToastLength.Long).Show();
		}
		}

		/// <summary>
		/// Builds one display line per filled slot, stopping at the first null Fname, so a filled
		/// slot after a gap is left out.
		/// </summary>
		public static List<string> getcrewlist()
		{
			var l = new List<string>();
			int i = 0;
			string dc = "";
			string ps = "";

			while (i < MaxCrew)
			{
				if (Fname[i] == null)
					break;
				// Null crew markers and postcodes become empty strings, so the '#' separators stay
				// in place. For example, Fname " Ann ", Sname "Lee", a null iscrew and Postcode
				// "AB1" give "Ann Lee# # AB1".
				dc = iscrew[i] ?? "";
				ps = Postcode[i] ?? "";
				l.Add(Fname[i].Trim() + " " + Sname[i].Trim() + "#" + dc + " # " + ps);
				i++;
			}
			return l;
		}

		/// <summary>
		/// Sets each flag when its check passes and clears it when it fails, so a field emptied
		/// after an earlier pass loses its marker. erf stays 0 in every case. An xn outside 0..19
		/// shows a toast.
		/// </summary>
		public static int validatethiscrew(int xn, Context cntxt)
		{
			int erf = 0;
			try
					{
				if ((Address1[xn] != null) && (Address1[xn].Length != 0))
					thiscrewvalidates[xn, 1] = 7;
				else
					thiscrewvalidates[xn, 1] = 0;

				if ((Postcode[xn] != null) && (Postcode[xn].Length != 0))
					thiscrewvalidates[xn, 2] = 11;
				else
					thiscrewvalidates[xn, 2] = 0;

				if ((Nationality[xn] != null) && (Nationality[xn].Length != 0))
					thiscrewvalidates[xn, 5] = 43;
				else
					thiscrewvalidates[xn, 5] = 0;

				if ((Pportno[xn] != null) && (Pportno[xn].Length != 0))
					thiscrewvalidates[xn, 0] = 3;
				else
					thiscrewvalidates[xn, 0] = 0;

				// The expiry must be strictly later than now. A slot cleared by deleteitem or
				// zeromycrew holds a time that has already passed when this runs, so it fails this
				// check.
				if ((Pportexpiry[xn]) > DateTime.Now)
					thiscrewvalidates[xn, 4] = 31;
				else
					thiscrewvalidates[xn, 4] = 0;

				// A cleared slot's date of birth lies in the past, so it passes this check.
				if ((DatesOfBirth[xn]) < DateTime.Now)
					thiscrewvalidates[xn, 3] = 17;
				else
					thiscrewvalidates[xn, 3] = 0;

					}
					catch (Exception ee)
					{
				// An xn outside 0..19 throws at the first Address1 access, before any flag is
				// changed.
				Toast.MakeText(cntxt, "error in validating \n" + ee.Message.ToString(), ToastLength.Long).Show();
					}
			return erf;
		}
	}

	/// <summary>
	/// Carries the myCrew fields for a single person as properties, with singular names such as
	/// DateOfBirth and CheckedIn.
	/// </summary>
	public class myCrew2
	{
		public string UniqueId { get; set; }
		public string JourneyNumber { get; set; }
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
		public bool CheckedIn { get; set; }
		public bool Out { get; set; }
		public string iscrew { get; set; }
		public string Fullpportno { get; set; }

	}

}
