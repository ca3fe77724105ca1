// The phone's screen as text: the top activity, each view with its id name, type and state, then
// any dialog on top, then the toasts and progress messages since the last command.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Lanvevio.Phone
{
    static class Screens
    {
        public static string IdName(int id) =>
            id == Android.Resource.Id.Text1 ? "text1" : id == Android.Resource.Id.List ? "list" : id == 0 ? null : ResourceIdManager.Name("Id", id);

        public static string Print()
        {
            var sb = new StringBuilder();
            var top = ActivityThread.Top;
            sb.AppendLine("== " + (top == null ? "(home screen)" : top.GetType().Name + (top.Title != null ? " \"" + top.Title + "\"" : "")) + " ==");
            if (top?.ContentView != null) Tree(sb, top.ContentView, "");
            foreach (var d in top?.Dialogs.ToList() ?? new List<Dialog>())
            {
                sb.AppendLine("-- dialog" + (d.TitleText != null ? ": " + d.TitleText : "") + " --");
                if (d is DatePickerDialog dp) sb.AppendLine("  date " + dp.Date.ToString("dd/MM/yyyy"));
                if (d is TimePickerDialog tp) sb.AppendLine("  time " + tp.Hour.ToString("D2") + ":" + tp.Minute.ToString("D2"));
                if (d.MessageText != null) sb.AppendLine("  " + d.MessageText.Replace("\n", "\n  "));
                if (d.View != null) Tree(sb, d.View, "  ");
                if (d.Buttons.Count > 0) sb.AppendLine("  " + string.Join(" ", d.Buttons.Select(b => "[" + b.text + "]")));
            }
            List<string> msgs;
            lock (ActivityThread.Messages) { msgs = ActivityThread.Messages.ToList(); ActivityThread.Messages.Clear(); }
            foreach (var m in msgs) sb.AppendLine(m);
            return sb.ToString().TrimEnd();
        }

        static void Tree(StringBuilder sb, View v, string indent)
        {
            if (v.Visibility == ViewStates.Gone) return;
            var line = Describe(v);
            if (line != null)
                sb.AppendLine(indent + line + (v.Visibility == ViewStates.Invisible ? " (invisible)" : "") + (!v.Enabled ? " (disabled)" : ""));
            if (v is MapView mv) Map(sb, mv.Map, indent + "  ");
            if (v is ViewGroup g && !(v is AdapterView))
                foreach (var c in g.Children.ToList()) Tree(sb, c, indent);
        }

        static string Describe(View v)
        {
            var name = IdName(v.Id);
            var head = (name != null ? name + " " : "") + v.GetType().Name;
            switch (v)
            {
                case CompoundButton c: return head + " " + (c.Checked ? "[x]" : "[ ]") + " \"" + c.Text + "\"";
                case AutoCompleteTextView a:
                    var s = head + " \"" + a.Text + "\"" + Hint(a);
                    if (a.IsPopupShowing)
                        s += "\n    suggestions: " + string.Join(" | ", Enumerable.Range(0, Math.Min(a.Adapter.Count, 20)).Select(i => "[" + i + "] " + a.Adapter.GetItem(i)));
                    return s;
                case TextView t: return t is Button || t is EditText || name != null || t.Text.Length > 0 ? head + " \"" + t.Text + "\"" + Hint(t) : null;
                case Spinner sp:
                    var count = sp.Count;
                    return head + " selected " + (sp.SelectedItemPosition >= 0 ? "[" + sp.SelectedItemPosition + "] " + sp.SelectedItem : "none") +
                        (count > 0 ? "\n    items: " + string.Join(" | ", Enumerable.Range(0, Math.Min(count, 40)).Select(i => "[" + i + "] " + sp.RawAdapter.GetItem(i))) : "");
                case AdapterView list:
                    // Every row is listed, where a phone shows only the rows that fit the screen,
                    // and each row is built anew by GetView with no view to reuse.
                    var rows = Enumerable.Range(0, list.Count).Select(i => "    [" + i + "] " + RowText(list.RawAdapter.GetView(i, null, list)));
                    return head + " " + list.Count + " rows" + (list.Count > 0 ? "\n" + string.Join("\n", rows) : "");
                case ImageView img: return head + (img.Bitmap != null ? " image " + img.Bitmap : " no image");
                case ProgressBar pb: return v.Visibility == ViewStates.Visible ? head + " (busy)" : null;
                case WebView w: return head + " " + (w.Url ?? "") + "\n    " + PageText(w.Html).Replace("\n", "\n    ");
                default: return name != null ? head : null;
            }
        }

        static string Hint(TextView t) => t.Text.Length == 0 && t.Hint != null ? " (" + t.Hint + ")" : "";

        static string RowText(View row) =>
            string.Join(" | ", row.All().OfType<TextView>().Select(t => t.Text).Where(t => !string.IsNullOrEmpty(t)));

        /// <summary>The text a web page shows: tags dropped, entities decoded, blank runs collapsed.</summary>
        public static string PageText(string html)
        {
            if (html == null) return "";
            // Script, style and head blocks are removed rather than run or applied, so text that a
            // browser would add, hide or restyle through them shows differently here.
            var s = Regex.Replace(html, "<(script|style|head)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<br\\s*/?>|</p>|</tr>|</h\\d>|</div>|</li>", "\n", RegexOptions.IgnoreCase);
            s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", " "));
            s = Regex.Replace(s, "[ \\t\\r]+", " ");
            return Regex.Replace(s, "\\s*\\n\\s*", "\n").Trim();
        }

        static void Map(StringBuilder sb, GoogleMap map, string indent)
        {
            if (map.Camera != null) sb.AppendLine(indent + "camera " + map.Camera.Target + " zoom " + map.Camera.Zoom);
            foreach (var m in map.Markers)
                sb.AppendLine(indent + "marker \"" + m.Title + "\" " + m.Snippet + " " + BitmapDescriptorFactory.HueName(m.Icon.Hue) + " at " + m.Position);
            foreach (var l in map.Polylines)
                sb.AppendLine(indent + "line " + string.Join(" -> ", l.Points));
        }
    }
}
