// The phone's own apps that answer the intents the app hands to the system: the contacts picker
// (ACTION_PICK on contacts, from the phone's contacts.txt) and mail (ACTION_SEND, printed).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Widget;

namespace Lanvevio.Phone
{
    static class Apps
    {
        public static bool Handle(Context from, Intent intent, int requestCode)
        {
            if (intent.Action == Intent.ActionPick && intent.Data?.ToString() == ContactsContract.Contacts.ContentUri.ToString())
            {
                ActivityThread.Launch(from, new Intent(from, typeof(ContactsPicker)), requestCode);
                return true;
            }
            // Android would start a mail app or a chooser for this intent; here the mail is only
            // printed, and the intent counts as handled.
            if (intent.Action == Intent.ActionSend)
            {
                var to = intent.GetStringArrayExtra(Intent.ExtraEmail);
                ActivityThread.Message("mail: to=" + string.Join(",", to ?? new string[0]) +
                    " subject=" + intent.GetStringExtra(Intent.ExtraSubject) + "\n  " + (intent.GetStringExtra(Intent.ExtraText) ?? "").Replace("\n", "\n  "));
                return true;
            }
            return false;
        }
    }

    /// <summary>The contacts app's picker: a list of the contacts; a row returns that contact.</summary>
    [Activity(Label = "Choose a contact")]
    public class ContactsPicker : Activity
    {
        protected override void OnCreate(Bundle b)
        {
            Title = "Choose a contact";
            var cur = ContentResolver.Query(ContactsContract.Contacts.ContentUri, null, null, null, null);
            var ids = new List<string>();
            var names = new List<string>();
            if (cur.MoveToFirst())
                do { ids.Add(cur.GetString(cur.GetColumnIndex("_id"))); names.Add(cur.GetString(cur.GetColumnIndex("display_name"))); } while (cur.MoveToNext());
            var list = new ListView(this) { Id = Android.Resource.Id.List, Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, names) };
            list.ItemClick += (s, e) =>
            {
                SetResult(Result.Ok, new Intent().SetData(Android.Net.Uri.WithAppendedPath(ContactsContract.Contacts.ContentUri, ids[e.Position])));
                Finish();
            };
            SetContentView(list);
        }
    }
}
