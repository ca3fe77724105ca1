// Stand-in for Android.Widget of Mono.Android: widgets keep their state (text, checked,
// selection, adapter, listeners) as Android does, so the app's own code does the work.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }
    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string t) { text = t; }
        /// <summary>As on Android, a toast is made only on a thread with a looper: here the UI thread.</summary>
        public static Toast MakeText(Context c, string text, ToastLength l) =>
            ActivityThread.OnUiThread ? new Toast(text) : throw new Java.Lang.RuntimeException("Can't toast on a thread that has not called Looper.prepare()");
        /// <summary>
        /// Show only passes the text to ActivityThread.Message, and MakeText ignores the context
        /// and the length, whereas Android draws the toast on screen for a short or long time.
        /// </summary>
        public void Show() => ActivityThread.Message("toast: " + text);
    }

    public class TextView : View
    {
        public enum BufferType { Normal, Spannable, Editable }
        string text = "";
        public TextView(Context c) : base(c) { }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        public virtual string Text
        {
            get => text;
            set
            {
                var old = text; var nv = value ?? "";
                text = nv;
                TextChanged?.Invoke(this, new TextChangedEventArgs(nv, 0, old.Length, nv.Length));
                // The Editable given to AfterTextChanged is a separate holder of the text with no
                // way to edit it, unlike Android, where a listener can change the view's text
                // through that Editable.
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new Editable(nv)));
            }
        }
        public string Hint { get; set; }
        public float TextSize { get; set; } = 14;
        public Typeface Typeface { get; set; }
        public InputTypes InputType { get; set; }
        public void SetText(string t, BufferType b) => Text = t;
        /// <summary>
        /// The unit is ignored and the size is stored as given, whereas Android converts it to
        /// pixels, for example from sp or dp.
        /// </summary>
        public void SetTextSize(ComplexUnitType u, float s) => TextSize = s;
        /// <summary>
        /// The colour here, and select-all-on-focus below, are dropped, where Android applies them
        /// to the view.
        /// </summary>
        public void SetTextColor(Color c) { }
        /// <summary>
        /// The style argument is ignored, where Android applies it to the typeface.
        /// </summary>
        public void SetTypeface(Typeface t, TypefaceStyle s) => Typeface = t;
        public void SetSelectAllOnFocus(bool b) { }
        /// <summary>The keyboard's action key (Done, Next) in this box.</summary>
        public bool OnEditorAction(ImeAction a)
        {
            // Nothing more happens when no handler takes the key, unlike Android, where an
            // unhandled Next moves focus to the next field and Done hides the keyboard.
            var e = new EditorActionEventArgs(true, a);
            EditorAction?.Invoke(this, e);
            return EditorAction != null && e.Handled;
        }
        public virtual bool OnCheckIsTextEditor() => false;

        public class EditorActionEventArgs : EventArgs
        {
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public EditorActionEventArgs(bool handled, ImeAction id) { Handled = handled; ActionId = id; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context c) : base(c) { }
        public EditText(Context c, IAttributeSet a) : base(c) { }
        public override bool OnCheckIsTextEditor() => true;
    }

    public class Button : TextView
    {
        public Button(Context c) : base(c) { }
    }

    public class CompoundButton : Button
    {
        bool chk;
        public CompoundButton(Context c) : base(c) { }
        public bool Checked
        {
            get => chk;
            // Setting Checked raises no event here, unlike Android's setChecked, which notifies
            // the checked-change listener when the value changes.
            set => chk = value;
        }
        public void Toggle() => Checked = !Checked;
        /// <summary>
        /// A disabled button is not toggled and gives false, and an enabled one always gives true;
        /// Android's performClick toggles without checking enabled and returns whether a click
        /// listener ran.
        /// </summary>
        public override bool PerformClick() { if (!Enabled) return false; Toggle(); base.PerformClick(); return true; }
    }
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context c) : base(c) { }
    }

    public class ImageView : View
    {
        public enum ScaleType { Matrix, FitXy, FitStart, FitCenter, FitEnd, Center, CenterCrop, CenterInside }
        public ImageView(Context c) : base(c) { }
        public Bitmap Bitmap { get; private set; }
        public Matrix ImageMatrix { get; set; } = new Matrix();
        public void SetImageBitmap(Bitmap b) => Bitmap = b;
        public void SetScaleType(ScaleType t) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context c) : base(c) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context c) : base(c) { }
    }
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context c) : base(c) { }
    }
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context c) : base(c) { }
        public ScrollView(Context c, IAttributeSet a) : base(c) { }
    }

    // ---- adapters ----
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    /// <summary>A .NET value handed through a Java.Lang.Object, as Xamarin's JavaObject wrapper does.</summary>
    public class JavaHolder : Java.Lang.Object
    {
        public readonly object Instance;
        public JavaHolder(object o) { Instance = o; }
        public override string ToString() => Instance?.ToString();
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event EventHandler Changed;
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public virtual long GetItemId(int position) => position;
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => new JavaHolder(this[position]);
    }

    public class ArrayAdapter : BaseAdapter
    {
        internal readonly List<object> objects;
        internal List<object> filtered;
        protected readonly Context context;
        readonly int resource, textViewId;
        public Context Context => context;
        public ArrayAdapter(Context c, int res) : this(c, res, 0, new List<object>()) { }
        public ArrayAdapter(Context c, int res, object[] items) : this(c, res, 0, items.ToList()) { }
        internal ArrayAdapter(Context c, int res, int textId, List<object> items) { context = c; resource = res; textViewId = textId; objects = items; }
        List<object> Shown => filtered ?? objects;
        public override int Count => Shown.Count;
        public override Java.Lang.Object GetItem(int position) => Shown[position] as Java.Lang.Object ?? new JavaHolder(Shown[position]);
        internal object Raw(int p) => Shown[p];
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var v = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            // With no field id and a row that is not itself a TextView, this falls back to a text1
            // child and sets nothing if none is found, where Android's ArrayAdapter throws an
            // IllegalStateException.
            var tv = textViewId != 0 ? v.FindViewById<TextView>(textViewId) : v as TextView ?? v.FindViewById<TextView>(Android.Resource.Id.Text1);
            if (tv != null) tv.Text = Shown[position]?.ToString();
            return v;
        }
        /// <summary>Android's ArrayFilter: items whose text, or one of its words, starts with the prefix.</summary>
        internal void Filter(string prefix)
        {
            if (string.IsNullOrEmpty(prefix)) { filtered = null; return; }
            var p = prefix.ToLowerInvariant();
            filtered = objects.Where(o =>
            {
                var s = (o?.ToString() ?? "").ToLowerInvariant();
                return s.StartsWith(p) || s.Split(' ').Any(w => w.StartsWith(p));
            }).ToList();
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context c, int res) : base(c, res, 0, new List<object>()) { }
        public ArrayAdapter(Context c, int res, IList<T> items) : base(c, res, 0, Wrap(items)) { }
        public ArrayAdapter(Context c, int res, T[] items) : base(c, res, 0, Wrap(items)) { }
        public ArrayAdapter(Context c, int res, int textViewResourceId, IList<T> items) : base(c, res, textViewResourceId, Wrap(items)) { }
        public ArrayAdapter(Context c, int res, int textViewResourceId, T[] items) : base(c, res, textViewResourceId, Wrap(items)) { }
        static List<object> Wrap(IEnumerable<T> items) => items == null ? new List<object>() : items.Cast<object>().ToList();
        public new T GetItem(int position) => (T)Raw(position);
        public void Add(T item) { objects.Add(item); NotifyDataSetChanged(); }
    }

    public class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        public AdapterView(Context c) : base(c) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public virtual IAdapter RawAdapter { get; set; }
        public int Count => RawAdapter?.Count ?? 0;
        public virtual bool PerformItemClick(int position)
        {
            var view = RawAdapter?.GetView(position, null, this);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, RawAdapter?.GetItemId(position) ?? position));
            return ItemClick != null;
        }
        internal void FireSelected(int position)
        {
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, RawAdapter?.GetView(position, null, this), position, RawAdapter?.GetItemId(position) ?? position));
        }
        public class ItemClickEventArgs : EventArgs
        {
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
            public ItemClickEventArgs(AdapterView p, View v, int pos, long id) { Parent = p; View = v; Position = pos; Id = id; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
            public ItemSelectedEventArgs(AdapterView p, View v, int pos, long id) { Parent = p; View = v; Position = pos; Id = id; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context c) : base(c) { }
        public IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
        /// <summary>
        /// Always null here, whereas Android returns the adapter's item at the selected position
        /// when a row is selected.
        /// </summary>
        public Java.Lang.Object SelectedItem => null;
    }

    /// <summary>
    /// As on Android, a new adapter selects its first item and ItemSelected fires once the
    /// layout pass has run, and again on every change of selection.
    /// </summary>
    public class Spinner : AdapterView
    {
        int sel = InvalidPosition;
        public Spinner(Context c) : base(c) { }
        public ISpinnerAdapter Adapter
        {
            get => (ISpinnerAdapter)RawAdapter;
            set
            {
                RawAdapter = value;
                sel = value != null && value.Count > 0 ? 0 : InvalidPosition;
                // After a data change the selection is clamped without firing any event, and there
                // is no NothingSelected event, unlike Android, which reports a changed or lost
                // selection.
                if (value is BaseAdapter b) b.Changed += (s, e) => { if (sel < 0 && b.Count > 0) SetSelection(0); if (sel >= b.Count) sel = b.Count - 1; };
                if (sel >= 0) { var at = sel; ActivityThread.Post(() => { if (RawAdapter == value && sel == at) FireSelected(sel); }); }
            }
        }
        public int SelectedItemPosition => sel;
        public Java.Lang.Object SelectedItem => sel >= 0 && sel < Count ? RawAdapter.GetItem(sel) : null;
        public void SetSelection(int position)
        {
            if (position == sel || position < 0 || position >= Count) return;
            sel = position;
            ActivityThread.Post(() => { if (sel == position) FireSelected(position); });
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context c) : base(c) { TextChanged += Refilter; }
        IListAdapter adapter;
        bool picking;
        public int Threshold { get; set; } = 2;
        public bool IsPopupShowing { get; private set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public IListAdapter Adapter { get => adapter; set { adapter = value; } }
        void Refilter(object s, TextChangedEventArgs e)
        {
            if (picking || adapter == null) return;
            var t = Text;
            // Filtering runs at once and only for an ArrayAdapter, whereas Android filters any
            // Filterable adapter on a worker thread and shows the results later.
            if (t.Length >= Threshold && IsFocused) { (adapter as ArrayAdapter)?.Filter(t); IsPopupShowing = adapter.Count > 0; }
            else IsPopupShowing = false;
        }
        /// <summary>The user taps row n of the drop-down: its text replaces the box's, then ItemClick fires.</summary>
        public void PickItem(int n)
        {
            var item = adapter.GetItem(n);
            picking = true; Text = item.ToString(); picking = false;
            IsPopupShowing = false;
            // The parent is null here, where Android passes the drop-down's list view.
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, adapter.GetView(n, null, null), n, adapter.GetItemId(n)));
        }
    }

}

namespace Android.Text
{
    [Flags] public enum InputTypes { ClassText = 1, ClassPhone = 3, TextFlagNoSuggestions = 524288 }
    public class Editable : Java.Lang.Object
    {
        readonly string s;
        public Editable(string s) { this.s = s ?? ""; }
        public override string ToString() => s;
        public static implicit operator string(Editable e) => e?.s;
        public static implicit operator Editable(string s) => new Editable(s);
    }
    public class TextChangedEventArgs : EventArgs
    {
        public IEnumerable<char> Text { get; }
        public int Start { get; } public int BeforeCount { get; } public int AfterCount { get; }
        public TextChangedEventArgs(string t, int start, int before, int after) { Text = t; Start = start; BeforeCount = before; AfterCount = after; }
    }
    public class AfterTextChangedEventArgs : EventArgs { public Editable Editable { get; } public AfterTextChangedEventArgs(Editable e) { Editable = e; } }
    public static class TextUtils
    {
        /// <summary>
        /// WebUtility.HtmlEncode also turns characters from 160 to 255 into numeric entities, which
        /// Android's TextUtils.htmlEncode leaves as they are.
        /// </summary>
        public static string HtmlEncode(string s) => System.Net.WebUtility.HtmlEncode(s);
    }
}
namespace Android.Text.Method { }
