/*
 * Reads every GAR element of an XML document into flat string dictionaries, one per flight leg,
 * and passes the whole list to readlogtosql. Each GAR gets vehicle and contact fields, then the
 * fields of its LegIn or LegOut. Dates become UTC "u" strings, and each manifest person is packed
 * into one '#'-joined string under a slot name taken in order from getpaxfields. Two dictionaries,
 * logdict and logdict2, are reused for every GAR, so each is cleared at the start and copied
 * before being stored. A GAR with both legs gives two records, the outbound one first, and an
 * exception not caught around a date parse ends the read with -666 before readlogtosql is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Globalization;
using System.Threading;

namespace Lanvevio
{
	public static partial class vineGar
	{
		#region garxml
		/// <summary>
		/// Returns -666 when reading fails; otherwise it returns the value readlogtosql gives for
		/// the collected list. It sets the current thread's culture to en-GB and leaves it set
		/// after returning.
		/// </summary>
		public static int readlogbook(XDocument xd4)
		{
			//Forces decimal points not commas
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			// Collects one separate dictionary per leg record; this list is what readlogtosql
			// receives.
			List<Dictionary<string, string>> logbook = new List<Dictionary<string, string>>();
			// logdict holds the inbound leg, or the outbound leg when a GAR has only LegOut;
			// logdict2 holds the outbound leg only when a GAR has both.
			Dictionary<string, string> logdict = getlogDict();
			Dictionary<string, string> logdict2 = getlogDict();

			CultureInfo enGB = CultureInfo.GetCultureInfo("en-GB");
			CultureInfo invC = CultureInfo.InvariantCulture;

			string datestr = "";
			string datestr1 = "";
			string datestr3 = "";
			// Leg code for each GAR: 1 means only LegIn, 2 only LegOut, 3 both, and 0 neither.
			int dps = 0;
			// Ordered slot names; the nth kept person of a leg is stored under the nth name.
			List<string> paxfields = getpaxfields();
			try
			{
				foreach (var element in xd4.Descendants("GAR"))
				{
					// Clearing here also drops any keys getlogDict put in, so only keys set below
					// reach a record.
					logdict.Clear();
					logdict2.Clear();
					dps = 0;
					if (element.Element("LegIn") != null && element.Element("LegOut") != null)
					{
						dps = 3;
					}

					if (element.Element("LegIn") != null && element.Element("LegOut") == null)
					{
						dps = 1;
					}

					if (element.Element("LegIn") == null && element.Element("LegOut") != null)
					{
						dps = 2;
					}

					// Each .Value is read from an element that must exist: a missing gar_id,
					// Vehicle or any of these children throws NullReferenceException, and the
					// outer catch turns that into -666 for the whole document.
					logdict["garid"] = element.Element("gar_id").Value.ToString();
					logdict["areg"] = (element.Element("Vehicle").Element("vehicle_reg").Value) ?? "";
					logdict["aowner"] = (element.Element("Vehicle").Element("vehicle_owner").Value) ?? "";
					logdict["abase"] = (element.Element("Vehicle").Element("vehicle_base").Value) ?? "";
					logdict["atype"] = (element.Element("Vehicle").Element("vehicle_type").Value) ?? "";
					logdict["aoptel"] = (element.Element("gar_contactnum").Value) ?? "";
					logdict["freecirc"] = (element.Element("Vehicle").Element("vehicle_freecirc").Value) ?? "";
					logdict["garid"] = (element.Element("gar_id").Value) ?? "";
					logdict["garsenttime"] = (element.Element("gar_submitted").Value) ?? "";

					// The same common fields go into logdict2 so an outbound record stands on its
					// own; for codes 1 and 2 it is filled but never stored.
					logdict2["garid"] = element.Element("gar_id").Value.ToString();
					logdict2["areg"] = (element.Element("Vehicle").Element("vehicle_reg").Value) ?? "";
					logdict2["aowner"] = (element.Element("Vehicle").Element("vehicle_owner").Value) ?? "";
					logdict2["abase"] = (element.Element("Vehicle").Element("vehicle_base").Value) ?? "";
					logdict2["atype"] = (element.Element("Vehicle").Element("vehicle_type").Value) ?? "";
					logdict2["aoptel"] = (element.Element("gar_contactnum").Value) ?? "";
					logdict2["freecirc"] = (element.Element("Vehicle").Element("vehicle_freecirc").Value) ?? "";
					logdict2["garid"] = (element.Element("gar_id").Value) ?? "";
					logdict2["garsenttime"] = (element.Element("gar_submitted").Value) ?? "";

					// LegIn goes into logdict for codes 1 and 3; code 3 then also builds the
					// LegOut record in logdict2 further down.
					if (dps == 3 || dps == 1)
					{
						logdict["garreceipt"] = (element.Element("LegIn").Element("garleg_confcode").Value) ?? "";
						logdict["gardepfield"] = (element.Element("LegIn").Element("garleg_from").Value) ?? "";
						logdict["gardestfield"] = (element.Element("LegIn").Element("garleg_to").Value) ?? "";
						//check for not in UTC time format
						datestr = (element.Element("LegIn").Element("garleg_departure").Value);
						// A blank or all-space departure skips parsing and is stored unchanged, so
						// "  " stays "  "; an unparseable one becomes empty.
						if (datestr.Trim().Length > 0)
						{
							try
							{
								DateTime dtx;
								// A time with a UTC marker or offset is brought to UTC; one without
								// is kept as it is. "u" then formats it, e.g. 5 Mar 2014 14:30
								// becomes "2014-03-05 14:30:00Z".
								if (DateTime.TryParse(datestr, enGB, DateTimeStyles.AdjustToUniversal, out dtx))
									datestr = dtx.ToString("u");
								else
									datestr = "";
							}
							catch (System.SystemException gg)
							{
								var m = gg.Message;
							}
						}
						// The date and time keys get the same full "u" string; it is not split
						// into parts.
						logdict["gardepdate"] = datestr;
						logdict["gardeptime"] = datestr;
						// Arrival has no blank check, so an empty string fails TryParse and is
						// stored as empty. Example: "01/02/2015 09:05" is read day-first under
						// en-GB as 1 February and, with no zone marker, becomes "2015-02-01
						// 09:05:00Z".
						datestr = (element.Element("LegIn").Element("garleg_arrival").Value) ?? "";

						try
						{
							DateTime dtx;
							if (DateTime.TryParse(datestr, enGB, DateTimeStyles.AdjustToUniversal, out dtx))
								datestr = dtx.ToString("u");
							else
								datestr = "";
						}
						catch { }

						logdict["gardestdate"] = datestr;
						logdict["gardesttime"] = datestr;
						logdict["garete"] = (element.Element("LegIn").Element("garleg_ete").Value) ?? "";

						// Each Manifest element is read as one person through GarPax and Pax; a
						// person whose garpax_in is not "true" in any letter case is skipped and
						// takes no slot.
						if (element.Descendants("Manifest").Count() > 0)
						{
							string pxstr;
							int jj = 0;
							foreach (XElement pax in element.Descendants("Manifest"))
							{
								if (pax.Element("GarPax").Element("garpax_in").Value.ToString().ToLower() == "true")
								{
									pxstr = (pax.Element("GarPax").Element("Pax").Element("pax_firstnames").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_familyname").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_passport").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_gender").Value) ?? "";

									// This is an exact, case-sensitive match: alias "P" writes
									// False, and any other alias, empty included, writes True.
									if (pax.Element("GarPax").Element("Pax").Element("DocumentType").Element("documenttype_alias").Value == "P")//pax_documenttype
									{
										pxstr = pxstr + "#False";
									}
									else
									{
										pxstr = pxstr + "#True";
									}

									var pc = "";
									pc = (pax.Element("GarPax").Element("Pax").Element("CountryNationality").Element("country_iso3").Value) ?? "";
									pxstr = pxstr + "#" + pc;
									datestr3 = (pax.Element("GarPax").Element("Pax").Element("pax_dob").Value) ?? "";

									// Dates longer than 10 characters are cut to their first
									// 10 characters. Shorter dates are kept whole.
									if (datestr3.Length >= 10)
									{
										// For example, "1980-04-12T00:00:00" becomes "1980-04-12",
										// while "1980-4-2" is kept as it is.
										datestr3 = datestr3.Substring(0, 10);
									}
									pxstr = pxstr + "#" + datestr3;

									//temporary use pc for " country of issue
									pc = (pax.Element("GarPax").Element("Pax").Element("CountryIssuingDocument").Element("country_iso3").Value) ?? "";
									pxstr = pxstr + "#" + pc;
									datestr3 = (pax.Element("GarPax").Element("Pax").Element("pax_expiry").Value) ?? "";

									if (datestr3.Length >= 10)
									{
										datestr3 = datestr3.Substring(0, 10);
									}
									pxstr = pxstr + "#" + datestr3;

									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_address1").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_address2").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_town").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_county").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_postcode").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("CountryAddress").Element("country_desc").Value) ?? "";
									// These are two constant fields, written the same for every
									// person.
									pxstr = pxstr + "#true";
									pxstr = pxstr + "#true";


									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_fullpassport").Value) ?? "";
									//add extra Joined Pax Detail field
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("paxtype_desc").Value) ?? "";
									// Slots fill from index 0 in manifest order; more kept people
									// than paxfields names makes ElementAt throw, and the outer
									// catch returns -666.
									logdict[paxfields.ElementAt(jj)] = pxstr;
									jj++;
								}
							}
						}

						// Only a GAR with both legs makes a second record; the outbound fields go
						// to logdict2 so the inbound ones already in logdict are kept.
						if (dps == 3)
						{
							logdict2["garreceipt"] = (element.Element("LegOut").Element("garleg_confcode").Value) ?? "";
							logdict2["gardepfield"] = (element.Element("LegOut").Element("garleg_from").Value) ?? "";
							logdict2["gardestfield"] = (element.Element("LegOut").Element("garleg_to").Value) ?? "";
							datestr1 = (element.Element("LegOut").Element("garleg_departure").Value) ?? "";
							DateTime dtx;

							// The same parsing rules as the inbound dates apply, but there is no
							// inner try, so a throw here reaches the outer catch.
							if (datestr1.Trim().Length > 0)
							{
								if (DateTime.TryParse(datestr1, enGB, DateTimeStyles.AdjustToUniversal, out dtx))
								{
									datestr1 = dtx.ToString("u");
								}
								else
								{
									datestr1 = "";
								}
							}
							logdict2["gardepdate"] = datestr1;
							logdict2["gardeptime"] = datestr1;
							// Unlike the inbound arrival, a blank outbound arrival is kept
							// unchanged rather than emptied.
							datestr1 = (element.Element("LegOut").Element("garleg_arrival").Value) ?? "";

							if (datestr1.Trim().Length > 0)
							{
								if (DateTime.TryParse(datestr1, enGB, DateTimeStyles.AdjustToUniversal, out dtx))
								{
									datestr1 = dtx.ToString("u");
								}
								else
								{
									datestr1 = "";
								}
							}

							logdict2["gardestdate"] = datestr1;
							logdict2["gardesttime"] = datestr1;
							logdict2["garete"] = (element.Element("LegOut").Element("garleg_ete").Value) ?? "";
							// The manifest is packed again into logdict2, for the people whose
							// garpax_out is "true", with its own slot counter starting at 0.
							if (element.Descendants("Manifest").Count() > 0)
							{
								int j = 0;
								string pxstr;
								foreach (XElement pax in element.Descendants("Manifest"))
								{
									if (pax.Element("GarPax").Element("garpax_out").Value.ToString().ToLower() == "true")
									{
										pxstr = (pax.Element("GarPax").Element("Pax").Element("pax_firstnames").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_familyname").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_passport").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_gender").Value) ?? "";

										if (pax.Element("GarPax").Element("Pax").Element("DocumentType").Element("documenttype_alias").Value == "P")//pax_documenttype
										{
											pxstr = pxstr + "#False";
										}
										else
										{
											pxstr = pxstr + "#True";
										}

										var pc = "";
										pc = (pax.Element("GarPax").Element("Pax").Element("CountryNationality").Element("country_iso3").Value) ?? "";
										pxstr = pxstr + "#" + pc;
										datestr3 = (pax.Element("GarPax").Element("Pax").Element("pax_dob").Value) ?? "";

										if (datestr3.Length >= 10)
										{
											datestr3 = datestr3.Substring(0, 10);
										}
										pxstr = pxstr + "#" + datestr3;

										//temporary use pc for " country of issue
										pc = (pax.Element("GarPax").Element("Pax").Element("CountryIssuingDocument").Element("country_iso3").Value) ?? "";
										pxstr = pxstr + "#" + pc;
										datestr3 = (pax.Element("GarPax").Element("Pax").Element("pax_expiry").Value) ?? "";

										if (datestr3.Length >= 10)
										{
											datestr3 = datestr3.Substring(0, 10);
										}
										pxstr = pxstr + "#" + datestr3;

										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_address1").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_address2").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_town").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_county").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_postcode").Value) ?? "";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("CountryAddress").Element("country_desc").Value) ?? "";
										pxstr = pxstr + "#true";
										pxstr = pxstr + "#true";
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_fullpassport").Value) ?? "";
										//add extra Joined Pax Detail field
										pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("paxtype_desc").Value) ?? "";
										logdict2[paxfields.ElementAt(j)] = pxstr;
										j++;
									}
								}
							}
							// Copies logdict2 into a new dictionary, dropping null values; without
							// the copy, the stored record would be the same object that is cleared
							// on the next GAR.
							var dictFiltered = logdict2
								.Where(kv => (kv.Value != null))
								.ToDictionary(kv => kv.Key, kv => kv.Value);


							// This is added before the inbound record of the same GAR, so a GAR
							// with both legs appears outbound first.
							logbook.Add(dictFiltered);
							dictFiltered = null;

						}
					}


					else if (dps == 2)
					{
						// Code 2 puts its single outbound leg into logdict, so a one-leg GAR
						// always ends up in logdict whichever leg it has.
						logdict["garreceipt"] = (element.Element("LegOut").Element("garleg_confcode").Value) ?? "";
						logdict["gardepfield"] = (element.Element("LegOut").Element("garleg_from").Value) ?? "";
						logdict["gardestfield"] = (element.Element("LegOut").Element("garleg_to").Value) ?? "";
						datestr = (element.Element("LegOut").Element("garleg_departure").Value) ?? "";
						DateTime dtx;

						try
						{
							// There is no blank check here either, so an empty departure or
							// arrival is stored as empty.
							if (DateTime.TryParse(datestr, enGB, DateTimeStyles.AdjustToUniversal, out dtx))
							{
								datestr = dtx.ToString("u");
							}
							else
							{
								datestr = "";
							}
						}
						catch { }

						logdict["gardepdate"] = datestr;
						logdict["gardeptime"] = datestr;
						datestr = (element.Element("LegOut").Element("garleg_arrival").Value) ?? "";

						try
						{
							if (DateTime.TryParse(datestr, enGB, DateTimeStyles.AdjustToUniversal, out dtx))
							{
								datestr = dtx.ToString("u");
							}
							else
							{
								datestr = "";
							}
						}
						catch { }

						logdict["gardestdate"] = datestr;
						logdict["gardesttime"] = datestr;
						logdict["garete"] = (element.Element("LegOut").Element("garleg_ete").Value) ?? "";

						if (element.Descendants("Manifest").Count() > 0)
						{
							int j = 0;
							string pxstr;
							foreach (XElement pax in element.Descendants("Manifest"))
							{
								// People are chosen by garpax_out, with slots counted from 0 in
								// logdict.
								if (pax.Element("GarPax").Element("garpax_out").Value.ToString().ToLower() == "true")
								{
									pxstr = (pax.Element("GarPax").Element("Pax").Element("pax_firstnames").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_familyname").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_passport").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_gender").Value) ?? "";

									if (pax.Element("GarPax").Element("Pax").Element("DocumentType").Element("documenttype_alias").Value == "P")//pax_documenttype
									{
										pxstr = pxstr + "#False";
									}
									else
									{
										pxstr = pxstr + "#True";
									}

									var pc = "";
									pc = (pax.Element("GarPax").Element("Pax").Element("CountryNationality").Element("country_iso3").Value) ?? "";
									pxstr = pxstr + "#" + pc;
									datestr3 = (pax.Element("GarPax").Element("Pax").Element("pax_dob").Value) ?? "";

									if (datestr3.Length >= 10)
									{
										datestr3 = datestr3.Substring(0, 10);
									}
									pxstr = pxstr + "#" + datestr3;

									//temporary use pc for " country of issue
									pc = (pax.Element("GarPax").Element("Pax").Element("CountryIssuingDocument").Element("country_iso3").Value) ?? "";
									pxstr = pxstr + "#" + pc;
									datestr3 = (pax.Element("GarPax").Element("Pax").Element("pax_expiry").Value) ?? "";

									if (datestr3.Length >= 10)
									{
										datestr3 = datestr3.Substring(0, 10);
									}
									pxstr = pxstr + "#" + datestr3;

									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_address1").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_address2").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_town").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_county").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_postcode").Value) ?? "";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("CountryAddress").Element("country_desc").Value) ?? "";
									pxstr = pxstr + "#true";
									pxstr = pxstr + "#true";
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("pax_fullpassport").Value) ?? "";
									//add extra Joined Pax Detail field
									pxstr = pxstr + "#" + (pax.Element("GarPax").Element("Pax").Element("paxtype_desc").Value) ?? "";
									logdict[paxfields.ElementAt(j)] = pxstr;
									j++;
								}
							}
						}
					}
					// This runs for every GAR, code 0 included, which stores a record of the
					// common fields only.
					var dict2Filtered = logdict
					.Where(kv => (kv.Value != null))
					.ToDictionary(kv => kv.Key, kv => kv.Value);

					logbook.Add(dict2Filtered);
					dict2Filtered = null;
				}
			}


			catch (Exception)
			{
				// The list built so far is dropped, and readlogtosql is not called.
				return -666;
			}
			// This call sits outside the try, so exceptions from it reach the caller.
			return readlogtosql(logbook);
		}
		#endregion

	}
}
