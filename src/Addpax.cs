/*
 * Lets the user add one person to, or edit one person in, the crew store held in myCrew's parallel
 * arrays, with one slot per person and at most myCrew.MaxCrew slots. vineGar.CrewSelected sets the
 * mode when the activity starts and picks the slot that is written on save. Form fields can be
 * typed, set from two date pickers, filled from a phone contact, or derived from a 28-character
 * passport line that fullppnopop splits through vineGar.fullppnopopulate. bclicksave checks the
 * names, finds or reuses a slot, writes every field with some character cleaning and sets markers
 * in thiscrewvalidates, then finishes with result Ok; Back finishes with Canceled.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Xamarin.Contacts;
using System.Linq;
using Android.Text;
using System.Text;

namespace Lanvevio
{
    [Activity(Label = "")]
    public class Addpax : Activity
    {
        /// <summary>
        /// Each form field is looked up once in OnCreate. bclicksave then reads them, and loadcrew,
        /// fullppnopop, the contact fills and the date callbacks write them, so none of those may
        /// run before OnCreate has set these references.
        /// </summary>
        EditText fnamepedit, snamepedit, fullppnopedit, ppnopedit, pportexpirypedit;
        AutoCompleteTextView Nationalityacb, Issuingpeditacb;
        CheckBox gendercbpedit, inCB, outCB;
        EditText dobpedit;
        EditText add1pedit, add2pedit, townpedit, countypedit, pcodepedit, countrypedit;
        Button Bfullppno;
        Spinner iscrew;
        /// <summary>
        /// Request ids for ShowDialog: OnCreateDialog maps DATEDIALOG to the expiry picker and
        /// DATEDIALOG2 to the birth-date picker. PICK_CONTACT tags the contacts request so
        /// OnActivityResult can recognise its reply.
        /// </summary>
        const int DATEDIALOG = 10;
        const int DATEDIALOG2 = 20;
        const int PICK_CONTACT = 42;
        /// <summary>
        /// Selectors for getContact. Only PERSONNAME, PERSONADDRESS and PERSONNOTES have a case;
        /// PERSONPHONE or PERSONEMAIL fall through the switch and get an empty list back.
        /// </summary>
        const int PERSONNAME = 1;
        const int PERSONPHONE = 2;
        const int PERSONEMAIL = 3;
        const int PERSONADDRESS = 4;
        const int PERSONNOTES = 5;
        /// <summary>
        /// The contacts button opens the picker only while this is zero; nothing in this class
        /// changes it.
        /// </summary>
        public int bcontactscurrent;
        List<List<string>> astr2 = new List<List<string>>();

        /// <summary>
        /// Wires every control and its handlers, then chooses the mode. A CrewSelected of zero or
        /// more loads that stored person for editing; a negative one leaves the form blank with the
        /// gender box ticked.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.addpaxpage);

           Button bback = FindViewById<Button>(Resource.Id.Bback);
           ScrollView scrollview1 = FindViewById<ScrollView>(Resource.Id.LayoutContainer2);

            Nationalityacb = FindViewById<AutoCompleteTextView>(Resource.Id.Nationalitypedit);
            var astr = this.Resources.GetStringArray(Resource.Array.countarray);
            // One adapter over the countarray resource serves both the nationality box and the
            // issuing-state box, so both suggest the same list.
            ArrayAdapter<string> nationalities = new ArrayAdapter<string>(this, Resource.Layout.select_dialog_item, Resources.GetStringArray(Resource.Array.countarray));
            Nationalityacb.Adapter = nationalities;
            Nationalityacb.SetSelectAllOnFocus(true);

            // Back leaves without saving; bclick2 returns Canceled to the caller.
            bback.Click += (a, c) =>
            {
                bclick2();
            };

            Button add = FindViewById<Button>(Resource.Id.paxadd);
            // bclicksave finishes the activity in every case except a failed name check, which
            // keeps the form open.
            add.Click += (a, c) =>
                {
                    bclicksave();
                };

            Button contacts = FindViewById<Button>(Resource.Id.addcontacts);
            contacts.Click += (a, c) => //contacts(crew) button
            {
                    if (bcontactscurrent == 0) { bContactsClick(); }
            };
            iscrew = FindViewById<Spinner>(Resource.Id.IsCrew);

            Issuingpeditacb = FindViewById<AutoCompleteTextView>(Resource.Id.Issuingpedit);
            Issuingpeditacb.Adapter = nationalities;
            Issuingpeditacb.SetSelectAllOnFocus(true);

            fnamepedit = FindViewById<EditText>(Resource.Id.Fnamepedit);
            fnamepedit.SetSelectAllOnFocus(true);
            snamepedit = FindViewById<EditText>(Resource.Id.Snamepedit);
            snamepedit.SetSelectAllOnFocus(true);
            Bfullppno = FindViewById<Button>(Resource.Id.Bfullppno);
            fullppnopedit = FindViewById<EditText>(Resource.Id.fullppnopedit);
            // While unfocusable, a tap shows the help text below rather than letting the user
            // type. Bfullppno turns focus on, and the field's editor action turns it off again.
            fullppnopedit.Focusable = false;
            fullppnopedit.SetSelectAllOnFocus(true);
            // Any focus change, gained or lost, re-runs fullppnopop, so the fields derived from
            // the long number are refreshed each time focus enters or leaves the box.
            fullppnopedit.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
            {
                fullppnopeditfocuschange();
            };
            var ifp = fullppnopedit.Text.ToUpper();
            fullppnopedit.Click += (a, c) =>
            {
                MessageBox.Show(this, "The long passport number is optional. It simply fills in several fields at once. To use it, either put the long passport number in the notes field of your phone contacts and use add contacts button above or click on button to left of this field to enter directly. The long passport number is the machine readable number at bottom of photo page(first 28 chars). You must include > characters ");
            };

            ppnopedit = FindViewById<EditText>(Resource.Id.paxpportnedit);
            pportexpirypedit = FindViewById<EditText>(Resource.Id.pportexpirypedit);
            pportexpirypedit.SetSelectAllOnFocus(true);


            // This handler and the next both fire on the same focus change, in subscription order.
            // This one moves on to nationality; the check below then pulls focus back to the
            // expiry box if the text is not a date.
            pportexpirypedit.FocusChange += (a, c) =>
            {
                if (!pportexpirypedit.HasFocus)
                {
                    scrollview1.ScrollTo(0, 150);
                    Nationalityacb.RequestFocus();
                }
            };
            pportexpirypedit.AfterTextChanged += (sender, e) => { var fgh = (sender as EditText).Text; };
            pportexpirypedit.FocusChange += (sender, args) =>
            {
                // The text is only checked here: the parsed value is discarded, and bclicksave
                // parses it again with its own day-first formats. Formats are tried in list order
                // and the first match wins, so 5/3/2030 passes as M/d/yyyy, while 13/3/2030 fails
                // that format and passes as d/M/yyyy. The '/' in these formats stands for the
                // current culture's date separator.
                if (!args.HasFocus && !string.IsNullOrEmpty(pportexpirypedit.Text))
                {
                    var Indate = pportexpirypedit.Text;
                    DateTime MyDateTime = DateTime.Now;
                    string[] completeformats = { "M/d/yyyy", "d/M/yyyy", "MM/dd/yyyy",
                                   "dd/MM/yyyy", "MM/d/yyyy", "d/MM/yyyy",
                                   "M/d/yy", "d/M/yy","MM-dd-yy", 
                                   "dd-MM-yy", "M-dd-yy", "dd-M-yy",  "M-d-yyyy",
                                   "d-M-yyyy", "MM-dd-yyyy", "dd-MM-yyyy", "MM-d-yyyy", "d-MM-yyyy", 
                                   "M-d-yy", "d-M-yy",  "MM-dd-yy", 
                                   "dd-MM-yy", "M-dd-yy", "dd-M-yy",
                                   "M/d/yyyy", "d/M/yyyy", "MM dd yyyy", 
                                   "dd MM yyyy", "MM d yyyy",  "d MM yyyy", 
                                   "M d yy", "d M yy", "MM dd yy",
                                   "dd MM yy", "M dd yy", "dd M yy" };

                    if (!DateTime.TryParseExact(Indate, completeformats, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out MyDateTime))
                    {
                        MessageBox.Show(this, "PassPort expiry is not a valid date");
                        pportexpirypedit.RequestFocus();

                    }
                }
            };
            // Done only validates and leaves focus where it is. Any other editor action hides the
            // keyboard, scrolls, and moves on to nationality without checking the date.
            pportexpirypedit.EditorAction += (sender, e) =>
            {

                if (e.ActionId == ImeAction.Done)
                {
                    if (!string.IsNullOrEmpty(pportexpirypedit.Text))
                    {
                        var Indate = pportexpirypedit.Text;
                        DateTime MyDateTime = DateTime.Now;
                        string[] completeformats = { "M/d/yyyy", "d/M/yyyy", "MM/dd/yyyy",
                                   "dd/MM/yyyy", "MM/d/yyyy", "d/MM/yyyy",
                                   "M/d/yy", "d/M/yy","MM-dd-yy", 
                                   "dd-MM-yy", "M-dd-yy", "dd-M-yy",  "M-d-yyyy",
                                   "d-M-yyyy", "MM-dd-yyyy", "dd-MM-yyyy", "MM-d-yyyy", "d-MM-yyyy", 
                                   "M-d-yy", "d-M-yy",  "MM-dd-yy", 
                                   "dd-MM-yy", "M-dd-yy", "dd-M-yy",
                                   "M/d/yyyy", "d/M/yyyy", "MM dd yyyy", 
                                   "dd MM yyyy", "MM d yyyy",  "d MM yyyy", 
                                   "M d yy", "d M yy", "MM dd yy",
                                   "dd MM yy", "M dd yy", "dd M yy" };

                        if (!DateTime.TryParseExact(Indate, completeformats, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out MyDateTime))
                        {
                            MessageBox.Show(this, "PassPort expiry is not a valid date");
                            pportexpirypedit.RequestFocus();
                        }
                    }
                }
                else
                {
                    EditText cc = sender as EditText;
                    var dd = cc.WindowToken;
                    InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                    inputManager.HideSoftInputFromWindow(cc.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                    scrollview1.ScrollTo(0, 150);
                    Nationalityacb.RequestFocus();

                }
            };

            // Done copies the nationality into the issuing-state box as a default, so the two
            // match unless the user changes issuing later. Focus then moves to the crew/passenger
            // spinner.
            Nationalityacb.EditorAction += (sender, e) =>
            {
                {
                    if (e.ActionId == ImeAction.Done)
                    {
                        EditText cc = sender as EditText;
                        var dd = cc.WindowToken;
                        InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                        inputManager.HideSoftInputFromWindow(cc.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);

                        scrollview1.ScrollBy(0, 50);
                        Issuingpeditacb.Text = Nationalityacb.Text;
                        iscrew.RequestFocus();                                              
                    }
                }
            };

            // Opens a dialog for typing the 28-character passport line directly. Opening it also
            // makes the long-number field focusable.
            Bfullppno.Click += (a, c) =>
            {
                fullppnopedit.Focusable = true;
                int llcounter = 0;
                // a dialog with a box for the 28 chars
                AlertDialog.Builder ally = new AlertDialog.Builder(this);
                ally.SetTitle("enter 28 character Passport no");
                View al = LayoutInflater.From(this).Inflate(Resource.Layout.dialog_with_edittext, null);
                EditText fullP = al.FindViewById<EditText>(Resource.Id.EditText1);
                // The second assignment replaces the first, so the box opens with the phone pad.
                fullP.InputType = Android.Text.InputTypes.TextFlagNoSuggestions;
                fullP.InputType = Android.Text.InputTypes.ClassPhone;
                // The keyboard changes with the length as the user types: characters 1 to 10 use
                // the phone pad, 11 to 13 text, 14 to 20 the phone pad, 21 text, and 22 to 28 the
                // phone pad again. Each switch happens when the length reaches exactly 10, 13, 20
                // or 21, so the next character is typed on the new keyboard.
                fullP.TextChanged += (sender, e) =>
                {
                    var kb = (sender as EditText).Text;

                    if (kb.Length == 10)
                    {
                        fullP.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
                    }
                    if (kb.Length == 13)
                    {
                        fullP.InputType = Android.Text.InputTypes.ClassPhone;
                    }
                    if (kb.Length == 20)
                    {
                        fullP.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
                    }
                    if (kb.Length == 21)
                    {
                        fullP.InputType = Android.Text.InputTypes.ClassPhone;
                    }
                    // Reaching 28 characters applies the line at once, without waiting for OK. It
                    // is upper-cased into the long-number field and spread over the other fields
                    // by fullppnopop.
                    if (kb.Length == 28)
                    {
                        llcounter += 1;
                        fullppnopedit.Text = fullP.Text.ToUpper();
                        fullppnopop();
                        ally.Dispose();
                        InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                        inputManager.HideSoftInputFromWindow(fullppnopedit.ApplicationWindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);

                    }
                };

                ally.SetView(al);

                if (llcounter > 0) ally.Dispose();
                // OK applies whatever was typed, even if it is shorter than 28 characters.
                // fullppnopop then clears the long-number field if the parse returns no passport
                // number.
                ally.SetPositiveButton("OK", (n, o) =>
                {
                    fullppnopedit.Text = fullP.Text.ToUpper();
                    fullppnopop();
                    ally.Dispose();
                    InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                    inputManager.HideSoftInputFromWindow(fullppnopedit.ApplicationWindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);

                });

                ally.SetNegativeButton("Cancel", (p, s) => { ally.Dispose(); });

                ally.Show();
            };
            // Any editor action on the long-number field makes it unfocusable again and hides the
            // keyboard, returning it to the tap-for-help state.
            fullppnopedit.EditorAction += (sender, e) =>
            {
                fullppnopedit.Focusable = false;
                EditText cc = sender as EditText;
                var dd = cc.WindowToken;
                InputMethodManager inputManager = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(cc.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);

            };

            gendercbpedit = FindViewById<CheckBox>(Resource.Id.gendercbpedit);

            inCB = FindViewById<CheckBox>(Resource.Id.inCB);
            outCB = FindViewById<CheckBox>(Resource.Id.outCB);
            // bclicksave stores these labels as text, and loadcrew maps stored text back to a
            // position by searching for PILOT, CREW, PAS or PAX. Changing a label means changing
            // that matching too.
            string[] items = { "Pilot/skipper", "Crew", "passenger" };
            ArrayAdapter<string> adapterspaxno = new ArrayAdapter<string>(this, Resource.Layout.spinner_dropdown_item, items);
            iscrew.Adapter = adapterspaxno;
            Button dpdate = FindViewById<Button>(Resource.Id.paxdoexpirybtn);
            dpdate.Click += delegate
            {
                ShowDialog(DATEDIALOG);
            };

            dobpedit = FindViewById<EditText>(Resource.Id.dobpedit);
            dobpedit.SetSelectAllOnFocus(true);
            // Same check as the expiry box, over the same format list; on failure focus returns to
            // the birth-date box.
            dobpedit.FocusChange += (object sender, View.FocusChangeEventArgs args) =>
            {

                if (!args.HasFocus && !string.IsNullOrEmpty(dobpedit.Text))
                {
                    var Indate = dobpedit.Text;
                    DateTime MyDateTime = DateTime.Now;
                    string[] completeformats = { "M/d/yyyy", "d/M/yyyy", "MM/dd/yyyy",
                                   "dd/MM/yyyy", "MM/d/yyyy", "d/MM/yyyy",
                                   "M/d/yy", "d/M/yy","MM-dd-yy", 
                                   "dd-MM-yy", "M-dd-yy", "dd-M-yy",  "M-d-yyyy",
                                   "d-M-yyyy", "MM-dd-yyyy", "dd-MM-yyyy", "MM-d-yyyy", "d-MM-yyyy", 
                                   "M-d-yy", "d-M-yy",  "MM-dd-yy", 
                                   "dd-MM-yy", "M-dd-yy", "dd-M-yy",
                                   "M/d/yyyy", "d/M/yyyy", "MM dd yyyy", 
                                   "dd MM yyyy", "MM d yyyy",  "d MM yyyy", 
                                   "M d yy", "d M yy", "MM dd yy",
                                   "dd MM yy", "M dd yy", "dd M yy" };

                    if (!DateTime.TryParseExact(Indate, completeformats, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out MyDateTime))
                    {
                        MessageBox.Show(this, "Date of Birth expiry is not a valid date");
                        dobpedit.RequestFocus();

                    }
                }
            };

            Button doBdate = FindViewById<Button>(Resource.Id.dobbtn);
            doBdate.Click += delegate
            {
                ShowDialog(DATEDIALOG2);
            };

           add1pedit = FindViewById<EditText>(Resource.Id.add1pedit);
            add1pedit.SetSelectAllOnFocus(true);
            add2pedit = FindViewById<EditText>(Resource.Id.add2pedit);
            add2pedit.SetSelectAllOnFocus(true);
            townpedit = FindViewById<EditText>(Resource.Id.townpedit);
            townpedit.SetSelectAllOnFocus(true);
            countypedit = FindViewById<EditText>(Resource.Id.countypedit);
            countypedit.SetSelectAllOnFocus(true);
            pcodepedit = FindViewById<EditText>(Resource.Id.pcodepedit);
            pcodepedit.SetSelectAllOnFocus(true);
            countrypedit = FindViewById<EditText>(Resource.Id.countrypedit);
            countrypedit.SetSelectAllOnFocus(true);

            // bclicksave resets CrewSelected to -1 after a successful save, so the value seen here
            // is whatever the caller set before starting the activity.
            if (vineGar.CrewSelected >= 0)
            {
                loadcrew(vineGar.CrewSelected);
            }
            if (vineGar.CrewSelected < 0)
            {
                gendercbpedit.Checked = true;
            }


        }
        /// <summary>
        /// Leaves without touching the stored crew, returning Canceled so a cancel can be told
        /// apart from a save.
        /// </summary>
        void bclick2()
        {
            SetResult(Android.App.Result.Canceled);
            Finish();

        }

        //this is the big save icon click event
        public void bclicksave()
        {

            int crewserialplusone = myCrew.MaxCrew; // counts where we are in list
            bool editmode = false;//checking to see if we are editing existing or adding new
            int l;
            // Finds the first empty slot among the twenty, marked by a null first name. If every
            // slot is filled, the loop ends without a break and the index stays at twenty.
            for (l = 0; l < myCrew.MaxCrew; l++)//this loop decides if adding as new or running in edit mode
            {
                if (myCrew.Fname[l] == null) { crewserialplusone = l; break; }
            }
            // An edit overrides the free slot found above. The person is written back to the slot
            // they came from, and the crew count is not raised at the end.
            if (vineGar.CrewSelected != -1) { crewserialplusone = vineGar.CrewSelected; editmode = true; }
            // With no free slot a new person is refused here and nothing is saved. loadcrew makes
            // the same check, so the two limits must change together.
            if (crewserialplusone >= myCrew.MaxCrew)
            {
                Toast.MakeText(this, "cannot add more than 20 pax/crew in this version", ToastLength.Short).Show();
                Finish();
                return;
            }
            // Names are required. Either fixed prompt string, or a name that is blank after
            // trimming, stops the save and keeps the activity open for correction.
            if (fnamepedit.Text == "Enter fore names" || snamepedit.Text == "Family name"
             || fnamepedit.Text.Trim().Length == 0 || snamepedit.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "You cannot save - you have not entered valid names");
                return;
            }

            // Any exception while writing fields is shown as a toast and the activity still
            // finishes. Fields written before the failure stay in myCrew, the result is not set to
            // Ok, and CrewSelected and Crewnumber keep their values.
            try
            {
                string Qtmp = "";
                myCrew.Fname.SetValue(fnamepedit.Text, crewserialplusone);
                myCrew.Sname.SetValue(snamepedit.Text, crewserialplusone);

                myCrew.Fullpportno.SetValue(fullppnopedit.Text, crewserialplusone);

                DateTime ddd = new DateTime();
                // Dates are read day-first, as the pickers, loadcrew and the passport line write
                // them, whatever the phone's culture. A date that is not parsed leaves the stored
                // value and its validation column unchanged.
                string[] dayfirst = { "d/M/yyyy", "d/M/yy", "d-M-yyyy", "d-M-yy", "d M yyyy", "d M yy" };
                // Because InvariantCulture is used, '/' here means a literal slash: 7/3/1980 is
                // read as 7 March 1980.
                if (DateTime.TryParseExact(dobpedit.Text, dayfirst, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out ddd))
                {
                    myCrew.DatesOfBirth.SetValue(ddd, crewserialplusone);
                    // Each accepted field writes its fixed marker into its own column of this
                    // person's row in thiscrewvalidates. Column 3 is birth date, 0 passport
                    // number, 4 expiry, 5 nationality, 1 first address line and 2 postcode.
                    myCrew.thiscrewvalidates[crewserialplusone, 3] = 17;

                }
                myCrew.Sname.SetValue(snamepedit.Text, crewserialplusone);
                // An empty passport number keeps the stored number and its marker unchanged rather
                // than clearing them.
                if (ppnopedit.Text != null && ppnopedit.Text.Length > 0)
                {
                    myCrew.Pportno.SetValue(ppnopedit.Text, crewserialplusone);
                    myCrew.thiscrewvalidates[crewserialplusone, 0] = 3;
                }
                if (DateTime.TryParseExact(pportexpirypedit.Text, dayfirst, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out ddd))
                {
                    myCrew.Pportexpiry.SetValue(ddd, crewserialplusone);
                    myCrew.thiscrewvalidates[crewserialplusone, 4] = 31;

                }

                Qtmp = Nationalityacb.Text;
                // The nationality marker is set whenever the text is not null, which includes an
                // empty box.
                if (Qtmp != null)
                {
                    myCrew.Nationality.SetValue(Qtmp, crewserialplusone);
                    myCrew.thiscrewvalidates[crewserialplusone, 5] = 43;
                }
                Qtmp = Issuingpeditacb.Text;
                if (Qtmp != null)
                {
                    myCrew.Issuing.SetValue(Qtmp, crewserialplusone);
                }

                myCrew.CheckedIns.SetValue(inCB.Checked, crewserialplusone);
                myCrew.Out.SetValue(outCB.Checked, crewserialplusone);

                // The checkbox is the only gender input: ticked saves M, unticked saves F.
                if (gendercbpedit.Checked) myCrew.Gender.SetValue("M", crewserialplusone);
                else myCrew.Gender.SetValue("F", crewserialplusone);

                // Stores the spinner's label text, not its position.
                myCrew.iscrew.SetValue(iscrew.SelectedItem.ToString(), crewserialplusone);

                Qtmp = "";
                // Address text loses apostrophes, and forward and back slashes become spaces, so
                // 12/4 O'Brien St becomes 12 4 OBrien St. Only the first line is skipped when
                // empty and only it sets a marker; the other lines always overwrite the stored
                // value.
                if (add1pedit.Text != null && add1pedit.Text.Length > 0)
                {
                    Qtmp = add1pedit.Text;
                    Qtmp = Qtmp.Replace("'", "");
                    Qtmp = Qtmp.Replace("/", " ");
                    Qtmp = Qtmp.Replace(@"\", " ");
                    myCrew.Address1.SetValue(Qtmp, crewserialplusone);
                    myCrew.thiscrewvalidates[crewserialplusone, 1] = 7;
                }
                Qtmp = add2pedit.Text;
                Qtmp = Qtmp.Replace("'", "");
                Qtmp = Qtmp.Replace("/", " ");
                Qtmp = Qtmp.Replace(@"\", " ");
                myCrew.Address2.SetValue(Qtmp, crewserialplusone);

                Qtmp = townpedit.Text;
                Qtmp = Qtmp.Replace("'", "");
                Qtmp = Qtmp.Replace("/", " ");
                Qtmp = Qtmp.Replace(@"\", " ");
                myCrew.Town.SetValue(Qtmp, crewserialplusone);

                Qtmp = countypedit.Text;
                Qtmp = Qtmp.Replace("'", "");
                Qtmp = Qtmp.Replace("/", " ");
                Qtmp = Qtmp.Replace(@"\", " ");
                myCrew.County.SetValue(Qtmp, crewserialplusone);
                // The postcode is stored as typed, without the character cleaning, and its marker
                // is set whether or not it is empty.
                if (pcodepedit.Text != null && pcodepedit.Text.Length > 0) { myCrew.Postcode.SetValue(pcodepedit.Text, crewserialplusone); myCrew.thiscrewvalidates[crewserialplusone, 2] = 11; }
                else { myCrew.Postcode.SetValue("", crewserialplusone); myCrew.thiscrewvalidates[crewserialplusone, 2] = 11; } // fudge to allow blank

                Qtmp = countrypedit.Text;
                Qtmp = Qtmp.Replace("'", "");
                Qtmp = Qtmp.Replace("/", " ");
                Qtmp = Qtmp.Replace(@"\", " ");
                myCrew.Country.SetValue(Qtmp, crewserialplusone);
                // Ok is set only on this successful path. The full-store path above finishes
                // without it.
                SetResult(Android.App.Result.Ok);
                if (!(editmode))
                {
                    // Only a new person raises the crew count; edits reuse their slot.
                    vineGar.Crewnumber++; 
                }
                // With the selection cleared, the next start of this activity opens as a new
                // person unless the caller sets it again.
                vineGar.CrewSelected = -1;
                }
            catch (System.Exception ex) { Toast.MakeText(this, "error " + ex.Message, ToastLength.Long).Show(); }

           
            Finish();
        }

        void fullppnopeditfocuschange()
        {
             fullppnopop();
        }

        /// <summary>
        /// Passes the upper-cased long number to vineGar.fullppnopopulate and copies the six
        /// returned elements into the form: 0 passport number, 1 nationality, 2 birth date, 3
        /// gender letter, 4 expiry, 5 issuing state. These fields are overwritten whatever they
        /// held, the keyboard is hidden, and the long-number field is cleared when element 0 comes
        /// back empty.
        /// </summary>
        void fullppnopop()
        {

            var ttt = fullppnopedit.Text.ToUpper();

            string[] kayka = { "", "", "", "", "", "" };
            kayka = vineGar.fullppnopopulate(this, ttt);
            InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(fullppnopedit.ApplicationWindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            ppnopedit.Text = kayka[0];
            Nationalityacb.Text = kayka[1];
            Issuingpeditacb.Text = kayka[5];
            dobpedit.Text = kayka[2];
            pportexpirypedit.Text = kayka[4];
            var st2 = kayka[3].ToUpper();
            // Only M ticks the box. Any other letter, including an empty one, unticks it, which
            // bclicksave would then save as F.
            if (st2 == "M") { gendercbpedit.Selected = true; gendercbpedit.Checked = true; }
            else { gendercbpedit.Selected = false; gendercbpedit.Checked = false; };
            if (kayka[0] == "") { fullppnopedit.Text = ""; }
        }



        /// <summary>
        /// Copies the stored person in slot sno into the form. sno must be a slot below
        /// myCrew.MaxCrew; OnCreate passes vineGar.CrewSelected.
        /// </summary>
        public void loadcrew(int sno)
        {
            int crewcount = 0;
            for (int l = 0; l < myCrew.MaxCrew; l++)
            {
                if (myCrew.Fname[l] == null) { crewcount = l; break; }
            }
            // Same twenty-slot limit as bclicksave. It is checked before the fields are loaded; a
            // stored person holds a slot, so opening one for editing is not refused.
            if (crewcount >= myCrew.MaxCrew) { MessageBox.Show(this, "You cannot add more than 20 pax/crew in this version"); Finish(); }
            fnamepedit.Text = myCrew.Fname[sno];
            snamepedit.Text = myCrew.Sname[sno];
            fullppnopedit.Text = myCrew.Fullpportno[sno];
            ppnopedit.Text = myCrew.Pportno[sno];
            snamepedit.Text = myCrew.Sname[sno];

            // Dates are written as unpadded day/month/year: 7 March 1980 becomes 7/3/1980, the
            // form that bclicksave's d/M/yyyy reads back.
            dobpedit.Text = myCrew.DatesOfBirth[sno].Day.ToString() + "/" + myCrew.DatesOfBirth[sno].Month.ToString() + "/" + myCrew.DatesOfBirth[sno].Year.ToString();

            pportexpirypedit.Text = myCrew.Pportexpiry[sno].Day.ToString() + "/" + myCrew.Pportexpiry[sno].Month.ToString() + "/" + myCrew.Pportexpiry[sno].Year.ToString();
            Nationalityacb.Text = myCrew.Nationality[sno];
            Issuingpeditacb.Text = myCrew.Issuing[sno];
            if (myCrew.Gender[sno] == "M") { gendercbpedit.Checked = true; }
            else { gendercbpedit.Checked = false; }
            if (myCrew.CheckedIns[sno]) { inCB.Checked = true; }
            else { inCB.Checked = false; }
            if (myCrew.Out[sno]) { outCB.Checked = true; }
            else { outCB.Checked = false; }

            // A missing role counts as empty text. The checks run in order and a later match
            // overrides an earlier one; text that matches none leaves the spinner on its first
            // item.
            string kt = myCrew.iscrew[sno] ?? "";
            if (kt.ToUpper().Contains("PILOT")) iscrew.SetSelection(0);
            if (kt.ToUpper().Contains("CREW")) iscrew.SetSelection(1);
            if ((kt.ToUpper().Contains("PAS")) || (kt.ToUpper().Contains("PAX"))) iscrew.SetSelection(2);
            add1pedit.Text = myCrew.Address1[sno];

            add2pedit.Text = myCrew.Address2[sno];

            townpedit.Text = myCrew.Town[sno];
            countypedit.Text = myCrew.County[sno];
            pcodepedit.Text = myCrew.Postcode[sno];
            countrypedit.Text = myCrew.Country[sno];
            // A stored 28-character long number is applied again through fullppnopop. It
            // overwrites the passport number, nationality, issuing state, dates and gender just
            // loaded with the values parsed from that line.
            fullppnopedit.Text = myCrew.Fullpportno[sno];
            if (fullppnopedit.Text.Length == 28)
            {
                fullppnopop();
            }


        }

        /// <summary>
        /// Starts the system contacts picker; the chosen contact arrives in OnActivityResult under
        /// PICK_CONTACT.
        /// </summary>
        public void bContactsClick()
        {
            Intent contactPickerIntent = new Intent(Intent.ActionPick, ContactsContract.Contacts.ContentUri);
            StartActivityForResult(contactPickerIntent, PICK_CONTACT);
        }

        /// <summary>
        /// Fills the form from the picked contact in three steps: name, then long passport number
        /// from the notes, then postal address. An exception at any step ends the fill silently,
        /// and fields already set keep their new text.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent intent)
        {
            base.OnActivityResult(requestCode, resultCode, intent);
            if (requestCode == PICK_CONTACT)
            {
                try
                {
                    {
                        List<string> astr1 = new List<string>();

                        // The last segment of the returned contact URI is the contact id that
                        // every query in getContact filters on.
                        string id = intent.Data.LastPathSegment;

                        astr1 = getContact(id, PERSONNAME);
                        // The name list always has three entries: given, middle and family. Given
                        // and middle are joined and trimmed, so a contact with no middle name
                        // leaves no trailing space.
                        fnamepedit.Text = (astr1[0] + " " + astr1[1]).Trim();
                        snamepedit.Text = astr1[2] ?? "";
                        astr1.Clear();

                        astr1 = getContact(id, PERSONNOTES);
                        string passfull = "";
                        string bk = "";
                        // The notes list always has exactly one entry.
                        bk = astr1[0] ?? "";
                        // A '#' marks where the line starts, and the 28 characters after the first
                        // '#' are taken: a note of ref# followed by 30 characters yields the first
                        // 28 of those 30. If fewer than 28 follow, Substring throws and the
                        // address step is skipped. Without a '#', a note of 28 or more characters
                        // gives its first 28, and a shorter note gives empty text.
                        if (bk.Contains("#"))
                        {
                            passfull = bk.Substring(bk.IndexOf("#") + 1, 28);
                        }
                        else if (bk.Length >= 28) { passfull = bk.Substring(0, 28); }
                        else passfull = "";
                        fullppnopedit.Text = passfull;
                        fullppnopop();

                        astr1.Clear();

                        // The address list always has six entries, mapped in order to the six
                        // address boxes.
                        astr1 = getContact(id, PERSONADDRESS);

                        add1pedit.Text = astr1[0] ?? "";
                        add2pedit.Text = astr1[1] ?? "";
                        townpedit.Text = astr1[2] ?? "";
                        countypedit.Text = astr1[3] ?? "";
                        pcodepedit.Text = astr1[4] ?? "";
                        countrypedit.Text = astr1[5] ?? "";
                    }
                }
                catch (Exception ex)
                {
                    string x = ex.Message;

                }
            }
            intent = null;
        }

        /// <summary>
        /// Queries the contacts provider for one contact and returns a list of fixed length for the
        /// kind asked: three for PERSONNAME, six for PERSONADDRESS, one for PERSONNOTES, and empty
        /// for any other. Missing rows or null columns become empty strings, so callers can index
        /// by position without checking the count.
        /// </summary>
        public List<string> getContact(string id, int typeofcontact)
        {
            List<string> ttt = new List<string>();
            string selection = "";

            switch (typeofcontact)
            {
                case PERSONNAME:
                    // Filters the Data table by contact id and the structured-name MIME type. In
                    // that kind, per ContactsContract, data2 is the given name, data5 the middle
                    // name and data3 the family name.
                    selection = "contact_id = ? AND mimetype = ?";
                    string[] selectionArgs = new string[] { id, "vnd.android.cursor.item/name" };
                    ICursor cur = ContentResolver.Query(ContactsContract.Data.ContentUri, null, selection, selectionArgs, null);
                    // Each column check calls MoveToFirst again, so all three values come from the
                    // first matching row.
                    if (cur.MoveToFirst() && !cur.IsNull(cur.GetColumnIndex("data2")))
                    { ttt.Add(cur.GetString(cur.GetColumnIndex("data2"))); }//fname
                    else { ttt.Add(""); }
                    if (cur.MoveToFirst() && !cur.IsNull(cur.GetColumnIndex("data5")))
                    { ttt.Add(cur.GetString(cur.GetColumnIndex("data5"))); }	//mname	                
                    else { ttt.Add(""); }

                    if (cur.MoveToFirst() && !cur.IsNull(cur.GetColumnIndex("data3")))
                    { ttt.Add(cur.GetString(cur.GetColumnIndex("data3"))); }//sname
                    else { ttt.Add(""); }


                    cur.Close();
                    break;
				case PERSONADDRESS:
                    // Postal rows from StructuredPostal. In that kind, data4 is the street, data6
                    // the neighbourhood, data7 the city, data8 the region, data9 the postcode and
                    // data10 the country; only the first postal row is read.
                    Android.Net.Uri contentUri = Android.Provider.ContactsContract.CommonDataKinds.StructuredPostal.ContentUri;
                    ICursor cur3 = this.ContentResolver.Query(contentUri, null, "contact_id=?", new String[] { id }, null);
                    if (cur3.MoveToFirst() && !cur3.IsNull(cur3.GetColumnIndex("data4")))
                    { ttt.Add(cur3.GetString(cur3.GetColumnIndex("data4"))); }////"Address"
                    else ttt.Add("");
                    if (cur3.MoveToFirst() && !cur3.IsNull(cur3.GetColumnIndex("data6"))) { ttt.Add(cur3.GetString(cur3.GetColumnIndex("data6"))); }//"2 addr" 
                    else ttt.Add("");
                    if (cur3.MoveToFirst() && !cur3.IsNull(cur3.GetColumnIndex("data7"))) { ttt.Add(cur3.GetString(cur3.GetColumnIndex("data7"))); }//"city/town" 
                    else ttt.Add("");
                    if (cur3.MoveToFirst() && !cur3.IsNull(cur3.GetColumnIndex("data8"))) { ttt.Add(cur3.GetString(cur3.GetColumnIndex("data8"))); }//"province/county" 
                    else ttt.Add("");
                    if (cur3.MoveToFirst() && !cur3.IsNull(cur3.GetColumnIndex("data9"))) { ttt.Add(cur3.GetString(cur3.GetColumnIndex("data9"))); }//"postcode" 
                    else ttt.Add("");
                    if (cur3.MoveToFirst() && !cur3.IsNull(cur3.GetColumnIndex("data10"))) { ttt.Add(cur3.GetString(cur3.GetColumnIndex("data10"))); }//"country" 
                    else ttt.Add("");
                    cur3.Close();
                    break;              
                // A first note with text is returned whatever its length. Only when the first note
                // is empty and more exist are the second and then the third tried, and those count
                // only at 28 or more characters. A shorter third note, running out of rows, or a
                // null first note yields empty text.
                case PERSONNOTES:
                        selection = "contact_id = ? AND mimetype = ?";
                        string[] selectionArgs5 = new string[] { id, "vnd.android.cursor.item/note" };
                        string z = "";
                        ICursor cur5 = this.ContentResolver.Query(ContactsContract.Data.ContentUri, null, selection, selectionArgs5, null);
                        if (cur5.MoveToFirst() && !cur5.IsNull(cur5.GetColumnIndex("data1")))
                        {
                            z = cur5.GetString(cur5.GetColumnIndex("data1")) ?? "";
                            if (z == "" && cur5.Count > 1)
                            {
                                if (cur5.MoveToNext()) {
                                    z = cur5.GetString(cur5.GetColumnIndex("data1")) ?? "";                              
                                    if (z.Length >= 28) { ttt.Add(z); }
                                    else
                                    {                                   
                                      if (cur5.MoveToNext()) {
                                            z = cur5.GetString(cur5.GetColumnIndex("data1")) ?? "";
                                           if (z.Length >= 28) { ttt.Add(z); }
                                            else { ttt.Add(""); }
                                        }
                                     else { ttt.Add(""); }
                                    } 
                                }
                                else { ttt.Add(z); }
                            }
                            else ttt.Add(z); }
                        else ttt.Add(z);

                        cur5.Close();
                    break;

            }
            return ttt;

        }

         /// <summary>
         /// Fills the form from one contact through Xamarin.Mobile's AddressBook instead of raw
         /// provider queries. Only the first postal address is used, and the second address line is
         /// cleared.
         /// </summary>
         public void getContact2(Context cntxt, string id)
        {
            List<string> ttt = new List<string>();
            Contact cts = new Contact();
            cts = new AddressBook(cntxt).Load(id);
            // First and middle names are joined with a space that stays even when the middle name
            // is empty.
            fnamepedit.Text = cts.FirstName + " " + cts.MiddleName;
            snamepedit.Text = cts.LastName ?? "";
            if (cts.Addresses.Count() > 0)//Postal
            {
                add1pedit.Text = cts.Addresses.ElementAt(0).StreetAddress ?? "";
                add2pedit.Text = "";
                townpedit.Text = cts.Addresses.ElementAt(0).City ?? "";
                countypedit.Text = cts.Addresses.ElementAt(0).Region ?? "";
                pcodepedit.Text = cts.Addresses.ElementAt(0).PostalCode ?? "";
                countrypedit.Text = cts.Addresses.ElementAt(0).Country ?? "";
            }
            string passfull = "";
            // With a single note, a leading '#' is skipped and the next 28 characters are taken;
            // otherwise the first 28 are taken. A non-empty note too short for that makes
            // Substring throw, and nothing in this method catches it.
            if (cts.Notes.Count() == 1) // MobileNote
            {
                string bk = cts.Notes.ElementAt(0).Contents ?? "";
                if (bk.Length > 0) { if (bk.Substring(0, 1) == "#") { passfull = bk.Substring(1, 28); } else passfull = bk.Substring(0, 28); }
                else { passfull = ""; }
            }
            // With several notes, the first of the first three whose trimmed text has at least 28
            // characters is used, with the same '#' handling; if none qualifies, the long number
            // is empty. With exactly two notes that are both short, ElementAt(2) throws.
            if (cts.Notes.Count() > 1)
            {
                string bk = cts.Notes.ElementAt(0).Contents.Trim() ?? ""; //will grab first note with recognisable format
                if (bk.Length < 28)
                {
                    bk = cts.Notes.ElementAt(1).Contents.Trim() ?? "";
                    if (bk.Length < 28)
                    {
                        bk = cts.Notes.ElementAt(2).Contents.Trim() ?? "";
                        if (bk.Length < 28) { passfull = ""; }
                        else {
                            if (bk.Substring(0, 1) == "#") { passfull = bk.Substring(1, 28); } else passfull = bk.Substring(0, 28);
                        }
                    }
                    else
                        if (bk.Substring(0, 1) == "#") { passfull = bk.Substring(1, 28); } else passfull = bk.Substring(0, 28);
                }
                else
                    if (bk.Substring(0, 1) == "#") { passfull = bk.Substring(1, 28); } else passfull = bk.Substring(0, 28);
            }
            // The result goes through fullppnopop, like the other two ways of entering the long
            // number.
            fullppnopedit.Text = passfull;
            fullppnopop();
        }
        // ******below code is date picker helpers ***************
        protected override Dialog OnCreateDialog(int id)
        {
            // Builds the picker for each ShowDialog id. Android's DatePickerDialog takes a
            // zero-based month, so the expiry picker opens on 30 May 2013 and the birth-date
            // picker on 1 February 2011. Any other id returns null.
            switch (id)
            {
                case DATEDIALOG:
                    return new DatePickerDialog(this, DatePickerCallback, 2013, 4, 30);
                case DATEDIALOG2:
                    return new DatePickerDialog(this, DatePickerCallback2, 2011, 1, 1);
                default:
                    return null;
            }
        }
        /// <summary>
        /// Accepts only an expiry strictly after the current moment. The picked date is at
        /// midnight, so choosing today compares as not later than now and is rejected, as is any
        /// past date; the box keeps its old text.
        /// </summary>
        void DatePickerCallback(object sender, DatePickerDialog.DateSetEventArgs e)
        {

            DateTime e5 = e.Date;
            if (DateTime.Compare(DateTime.Now, e5) >= 0)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetMessage("This passport/ID is out of date \nPlease re enter ");
                builder.SetPositiveButton("OK", (a, c) =>
                {
                    builder.Dispose();                   
                });

                builder.Show();

            }
            else
            {
                // Written unpadded as day/month/year, the order bclicksave parses.
                pportexpirypedit.Text = e5.Day.ToString() + "/" + e5.Month.ToString() + "/" + e5.Year.ToString();
            }
        }

        /// <summary>
        /// Birth dates are not compared with today; any picked date is written in the same unpadded
        /// day/month/year form.
        /// </summary>
        void DatePickerCallback2(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            DateTime e1 = e.Date;
            dobpedit.Text = e1.Day.ToString() + "/" + e1.Month.ToString() + "/" + e1.Year.ToString();
        }
    }
}
