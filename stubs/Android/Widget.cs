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
        public static Toast MakeText(Context c, string text, ToastLength l) => new Toast(text);
        public static Toast MakeText(Context c, int resId, ToastLength l) => new Toast(c.GetString(resId));
        public void Show() => ActivityThread.Message("toast: " + text);
        public void SetGravity(GravityFlags g, int x, int y) { }
    }

    public class TextView : View
    {
        public enum BufferType { Normal, Spannable, Editable }
        string text = "";
        public TextView(Context c) : base(c) { }
        public TextView(Context c, IAttributeSet a) : base(c) { }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        public virtual string Text
        {
            get => text;
            set
            {
                var old = text; var nv = value ?? "";
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, nv.Length));
                text = nv;
                TextChanged?.Invoke(this, new TextChangedEventArgs(nv, 0, old.Length, nv.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new Editable(nv)));
            }
        }
        public string TextFormatted => text;
        public string Hint { get; set; }
        public float TextSize { get; set; } = 14;
        public Typeface Typeface { get; set; }
        public InputTypes InputType { get; set; }
        public GravityFlags Gravity { get; set; }
        public int CurrentTextColor { get; private set; }
        public ImeAction ImeOptions { get; set; }
        public int Length() => text.Length;
        public void SetText(string t, BufferType b) => Text = t;
        public void SetText(string t) => Text = t;
        public void SetTextSize(ComplexUnitType u, float s) => TextSize = s;
        public void SetTextColor(Color c) => CurrentTextColor = c.ToArgb();
        public void SetTypeface(Typeface t, TypefaceStyle s) => Typeface = t;
        public void SetSingleLine(bool b) { }
        public void SetLines(int n) { }
        public void SetMaxLines(int n) { }
        public void SetHorizontallyScrolling(bool b) { }
        public void Append(string t) => Text = text + t;
        public void SetSelectAllOnFocus(bool b) { }
        public void SetSelection(int i) { }
        public void SetRawInputType(InputTypes t) => InputType = t;
        public void SetKeyListener(object k) { }
        /// <summary>The keyboard's action key (Done, Next) in this box.</summary>
        public bool OnEditorAction(ImeAction a)
        {
            var e = new EditorActionEventArgs(true, a, null);
            EditorAction?.Invoke(this, e);
            return EditorAction != null && e.Handled;
        }
        public virtual bool OnCheckIsTextEditor() => false;

        public class EditorActionEventArgs : EventArgs
        {
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
            public EditorActionEventArgs(bool handled, ImeAction id, KeyEvent e) { Handled = handled; ActionId = id; Event = e; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context c) : base(c) { }
        public EditText(Context c, IAttributeSet a) : base(c) { }
        public void SelectAll() { }
        public override bool OnCheckIsTextEditor() => true;
    }

    public class Button : TextView
    {
        public Button(Context c) : base(c) { }
        public Button(Context c, IAttributeSet a) : base(c) { }
    }
    public class ImageButton : ImageView
    {
        public ImageButton(Context c) : base(c) { }
        public ImageButton(Context c, IAttributeSet a) : base(c) { }
    }

    public class CompoundButton : Button
    {
        bool chk;
        public CompoundButton(Context c) : base(c) { }
        public CompoundButton(Context c, IAttributeSet a) : base(c) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public bool Checked
        {
            get => chk;
            set { if (chk == value) return; chk = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        public void Toggle() => Checked = !Checked;
        public override bool PerformClick() { if (!Enabled) return false; Toggle(); base.PerformClick(); return true; }
        public class CheckedChangeEventArgs : EventArgs { public bool IsChecked { get; } public CheckedChangeEventArgs(bool c) { IsChecked = c; } }
    }
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context c) : base(c) { }
        public CheckBox(Context c, IAttributeSet a) : base(c) { }
    }
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context c) : base(c) { }
        public RadioButton(Context c, IAttributeSet a) : base(c) { }
    }
    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context c) : base(c) { }
        public ToggleButton(Context c, IAttributeSet a) : base(c) { }
    }

    public class ImageView : View
    {
        public enum ScaleType { Matrix, FitXy, FitStart, FitCenter, FitEnd, Center, CenterCrop, CenterInside }
        public ImageView(Context c) : base(c) { }
        public ImageView(Context c, IAttributeSet a) : base(c) { }
        public Bitmap Bitmap { get; private set; }
        public Matrix ImageMatrix { get; set; } = new Matrix();
        public void SetImageBitmap(Bitmap b) => Bitmap = b;
        public void SetImageResource(int r) { }
        public void SetImageDrawable(Android.Graphics.Drawables.Drawable d) { }
        public void SetImageURI(Android.Net.Uri u) { }
        public void SetScaleType(ScaleType t) { }
        public void SetAdjustViewBounds(bool b) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context c) : base(c) { }
        public ProgressBar(Context c, IAttributeSet a) : base(c) { }
        public int Progress { get; set; }
        public int Max { get; set; } = 100;
        public bool Indeterminate { get; set; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context c) : base(c) { }
        public LinearLayout(Context c, IAttributeSet a) : base(c) { }
        public Orientation Orientation { get; set; }
        public new class LayoutParams : ViewGroup.MarginLayoutParams { public LayoutParams(int w, int h) : base(w, h) { } }
    }
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context c) : base(c) { }
        public RelativeLayout(Context c, IAttributeSet a) : base(c) { }
    }
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context c) : base(c) { }
        public FrameLayout(Context c, IAttributeSet a) : base(c) { }
    }
    public class TableLayout : LinearLayout
    {
        public TableLayout(Context c) : base(c) { }
        public TableLayout(Context c, IAttributeSet a) : base(c) { }
    }
    public class TableRow : LinearLayout
    {
        public TableRow(Context c) : base(c) { }
        public TableRow(Context c, IAttributeSet a) : base(c) { }
    }
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context c) : base(c) { }
        public ScrollView(Context c, IAttributeSet a) : base(c) { }
        public void FullScroll(FocusSearchDirection d) { }
    }
    public enum FocusSearchDirection { Up = 33, Down = 130 }
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context c) : base(c) { }
        public HorizontalScrollView(Context c, IAttributeSet a) : base(c) { }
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
    public interface IFilterable { }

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
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public virtual bool HasStableIds => false;
        public bool IsEmpty => Count == 0;
    }
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => new JavaHolder(this[position]);
    }

    public class ArrayAdapter : BaseAdapter, IFilterable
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
            var tv = textViewId != 0 ? v.FindViewById<TextView>(textViewId) : v as TextView ?? v.FindViewById<TextView>(Android.Resource.Id.Text1);
            if (tv != null) tv.Text = Shown[position]?.ToString();
            return v;
        }
        public void SetDropDownViewResource(int r) { }
        public void Clear() { objects.Clear(); filtered = null; NotifyDataSetChanged(); }
        public void SetNotifyOnChange(bool b) { }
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
        public static ArrayAdapter CreateFromResource(Context c, int arrayRes, int layout) =>
            new ArrayAdapter(c, layout, 0, c.Resources.GetStringArray(arrayRes).Cast<object>().ToList());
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
        public void AddAll(ICollection<T> items) { objects.AddRange(items.Cast<object>()); NotifyDataSetChanged(); }
        public void Insert(T item, int index) { objects.Insert(index, item); NotifyDataSetChanged(); }
        public void Remove(T item) { objects.Remove(item); filtered?.Remove(item); NotifyDataSetChanged(); }
        public int GetPosition(T item) => objects.IndexOf(item);
        public void Sort(IComparer<T> c) { var l = objects.Cast<T>().ToList(); l.Sort(c); objects.Clear(); objects.AddRange(l.Cast<object>()); }
    }

    public class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        public AdapterView(Context c) : base(c) { }
        public AdapterView(Context c, IAttributeSet a) : base(c) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;
        public virtual IAdapter RawAdapter { get; set; }
        public int Count => RawAdapter?.Count ?? 0;
        public Java.Lang.Object GetItemAtPosition(int p) => RawAdapter?.GetItem(p);
        public virtual bool PerformItemClick(int position)
        {
            var view = RawAdapter?.GetView(position, null, this);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, RawAdapter?.GetItemId(position) ?? position));
            return ItemClick != null;
        }
        public bool PerformItemLongClick(int position)
        {
            var view = RawAdapter?.GetView(position, null, this);
            var e = new ItemLongClickEventArgs(true, this, view, position, position);
            ItemLongClick?.Invoke(this, e);
            return ItemLongClick != null;
        }
        internal void FireSelected(int position)
        {
            if (position < 0) { NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this)); return; }
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, RawAdapter?.GetView(position, null, this), position, RawAdapter?.GetItemId(position) ?? position));
        }
        public class ItemClickEventArgs : EventArgs
        {
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
            public ItemClickEventArgs(AdapterView p, View v, int pos, long id) { Parent = p; View = v; Position = pos; Id = id; }
        }
        public class ItemLongClickEventArgs : EventArgs
        {
            public bool Handled { get; set; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
            public ItemLongClickEventArgs(bool h, AdapterView p, View v, int pos, long id) { Handled = h; Parent = p; View = v; Position = pos; Id = id; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
            public ItemSelectedEventArgs(AdapterView p, View v, int pos, long id) { Parent = p; View = v; Position = pos; Id = id; }
        }
        public class NothingSelectedEventArgs : EventArgs { public AdapterView Parent { get; } public NothingSelectedEventArgs(AdapterView p) { Parent = p; } }
    }

    public class ListView : AdapterView
    {
        public ListView(Context c) : base(c) { }
        public ListView(Context c, IAttributeSet a) : base(c) { }
        public IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
        public ChoiceMode ChoiceMode { get; set; }
        public Java.Lang.Object SelectedItem => null;
        public void SetItemChecked(int p, bool v) { }
        public void SetSelection(int p) { }
        public void SmoothScrollToPosition(int p) { }
        public bool TextFilterEnabled { get; set; }
        public bool FastScrollEnabled { get; set; }
    }
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }
    public class GridView : AdapterView
    {
        public GridView(Context c) : base(c) { }
        public GridView(Context c, IAttributeSet a) : base(c) { }
        public IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
    }

    /// <summary>
    /// As on Android, a new adapter selects its first item and ItemSelected fires once the
    /// layout pass has run, and again on every change of selection.
    /// </summary>
    public class Spinner : AdapterView
    {
        int sel = InvalidPosition;
        public Spinner(Context c) : base(c) { }
        public Spinner(Context c, IAttributeSet a) : base(c) { }
        public string Prompt { get; set; }
        public ISpinnerAdapter Adapter
        {
            get => (ISpinnerAdapter)RawAdapter;
            set
            {
                RawAdapter = value;
                sel = value != null && value.Count > 0 ? 0 : InvalidPosition;
                if (value is BaseAdapter b) b.Changed += (s, e) => { if (sel < 0 && b.Count > 0) SetSelection(0); if (sel >= b.Count) sel = b.Count - 1; };
                if (sel >= 0) { var at = sel; ActivityThread.Post(() => { if (RawAdapter == value && sel == at) FireSelected(sel); }); }
            }
        }
        public int SelectedItemPosition => sel;
        public long SelectedItemId => sel;
        public Java.Lang.Object SelectedItem => sel >= 0 && sel < Count ? RawAdapter.GetItem(sel) : null;
        public View SelectedView => sel >= 0 ? RawAdapter.GetView(sel, null, this) : null;
        public void SetSelection(int position) => SetSelection(position, false);
        public void SetSelection(int position, bool animate)
        {
            if (position == sel || position < 0 || position >= Count) return;
            sel = position;
            ActivityThread.Post(() => { if (sel == position) FireSelected(position); });
        }
        public void SetPrompt(string p) => Prompt = p;
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context c) : base(c) { TextChanged += Refilter; }
        public AutoCompleteTextView(Context c, IAttributeSet a) : base(c) { TextChanged += Refilter; }
        IListAdapter adapter;
        bool picking;
        public int Threshold { get; set; } = 2;
        public bool IsPopupShowing { get; private set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;
        public IListAdapter Adapter { get => adapter; set { adapter = value; } }
        public void SetAdapter(IListAdapter a) => adapter = a;
        void Refilter(object s, TextChangedEventArgs e)
        {
            if (picking || adapter == null) return;
            var t = Text;
            if (t.Length >= Threshold && IsFocused) { (adapter as ArrayAdapter)?.Filter(t); IsPopupShowing = adapter.Count > 0; }
            else IsPopupShowing = false;
        }
        public void ShowDropDown() { IsPopupShowing = adapter != null && adapter.Count > 0; }
        public void DismissDropDown() => IsPopupShowing = false;
        /// <summary>The user taps row n of the drop-down: its text replaces the box's, then ItemClick fires.</summary>
        public void PickItem(int n)
        {
            var item = adapter.GetItem(n);
            picking = true; Text = item.ToString(); picking = false;
            IsPopupShowing = false;
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, adapter.GetView(n, null, null), n, adapter.GetItemId(n)));
        }
    }
    public class MultiAutoCompleteTextView : AutoCompleteTextView
    {
        public MultiAutoCompleteTextView(Context c) : base(c) { }
        public MultiAutoCompleteTextView(Context c, IAttributeSet a) : base(c) { }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context c) : base(c) { }
        public DatePicker(Context c, IAttributeSet a) : base(c) { }
        public DateTime DateTime { get; set; } = DateTime.Today;
    }
    public class TimePicker : FrameLayout
    {
        public TimePicker(Context c) : base(c) { }
        public TimePicker(Context c, IAttributeSet a) : base(c) { }
    }
}

namespace Android.Text
{
    [Flags] public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, NumberFlagDecimal = 8192, TextFlagNoSuggestions = 524288, TextFlagCapCharacters = 4096, TextVariationPassword = 128, DatetimeVariationDate = 16, DatetimeVariationTime = 32 }
    public class Editable : Java.Lang.Object
    {
        readonly string s;
        public Editable(string s) { this.s = s ?? ""; }
        public override string ToString() => s;
        public int Length() => s.Length;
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
        public static string HtmlEncode(string s) => System.Net.WebUtility.HtmlEncode(s);
        public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
    }
    public static class Html { public static string FromHtml(string s) => System.Text.RegularExpressions.Regex.Replace(s ?? "", "<[^>]*>", ""); }
}
namespace Android.Text.Method { }
