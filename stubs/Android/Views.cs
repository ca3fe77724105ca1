// Stand-in for Android.Views of Mono.Android: the view tree, its events and the layout inflater,
// which builds views from the app's Resources/layout XML. Nothing is measured or drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        public MotionEventActions Action { get; }
        public MotionEvent(MotionEventActions a, float x, float y) { Action = a; this.x = x; this.y = y; }
        public float GetX() => x;
        public float GetY() => y;
    }

    public class GestureDetector : Java.Lang.Object
    {
        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
        readonly IOnGestureListener l;
        MotionEvent down;
        public GestureDetector(Context c, IOnGestureListener listener) { l = listener; }
        public GestureDetector(IOnGestureListener listener) { l = listener; }
        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down: down = e; return l.OnDown(e);
                // Distances are measured from the down event, whereas Android's OnScroll gets the
                // distance since the previous scroll event. Fling, long press and show press are
                // never reported here.
                case MotionEventActions.Move: return down != null && l.OnScroll(down, e, down.GetX() - e.GetX(), down.GetY() - e.GetY());
                // Any up after a down counts as a tap, even after moves, whereas Android calls
                // OnSingleTapUp only when the finger stayed within the tap region.
                case MotionEventActions.Up: return down != null && l.OnSingleTapUp(e);
            }
            return false;
        }
    }

    public interface IWindowManager { Display DefaultDisplay { get; } }
    class WindowManagerImpl : IWindowManager { public Display DefaultDisplay { get; } = new Display(); }
    public class Display
    {
        public int Width => 480;
        public int Height => 800;
        public void GetMetrics(DisplayMetrics m) { m.WidthPixels = Width; m.HeightPixels = Height; }
    }

    public class View : Java.Lang.Object
    {
        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; } = true;
        public bool Clickable { get; set; } = true;
        public bool KeepScreenOn { get; set; }
        public bool Selected { get; set; }
        public object Tag { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public bool HasFocus => IsFocused;
        public bool IsFocused { get; internal set; }
        public IBinder WindowToken { get; } = new IBinder();
        public IBinder ApplicationWindowToken => WindowToken;
        /// <summary>
        /// The sizes are fixed because nothing is measured, whereas Android reports the laid-out
        /// size, which is zero before layout.
        /// </summary>
        public int Width => 480;
        public int Height => 60;
        public View(Context context) { Context = context; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<TouchEventArgs> Touch;

        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        /// <summary>
        /// A disabled view returns false without raising Click, whereas Android's PerformClick
        /// calls the click listener whatever the enabled state.
        /// </summary>
        public virtual bool PerformClick() { if (!Enabled) return false; Click?.Invoke(this, EventArgs.Empty); return Click != null; }
        public bool PerformLongClick() { if (!Enabled) return false; var e = new LongClickEventArgs(true); LongClick?.Invoke(this, e); return LongClick != null; }
        public bool RequestFocus()
        {
            // Visibility and Enabled are not checked here, whereas Android refuses focus to a view
            // that is hidden or disabled.
            if (!Focusable || IsFocused) return IsFocused;
            var root = Root;
            var old = root.All().FirstOrDefault(v => v.IsFocused);
            if (old != null) { old.IsFocused = false; old.FocusChange?.Invoke(old, new FocusChangeEventArgs(false)); }
            IsFocused = true; FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }
        public void ClearFocus() { if (!IsFocused) return; IsFocused = false; FocusChange?.Invoke(this, new FocusChangeEventArgs(false)); }
        public View Root { get { View v = this; while (v.Parent != null) v = v.Parent; return v; } }
        public virtual IEnumerable<View> All() { yield return this; }
        public void SetBackgroundColor(Android.Graphics.Color c) { }
        public void SetPadding(int l, int t, int r, int b) { }
        public void SetMinimumWidth(int w) { }
        public void SetMinimumHeight(int h) { }
        public void RefreshDrawableState() { }
        public void ScrollTo(int x, int y) { }
        public void ScrollBy(int x, int y) { }

        public class LongClickEventArgs : EventArgs { public bool Handled { get; set; } public LongClickEventArgs(bool h) { Handled = h; } }
        public class FocusChangeEventArgs : EventArgs { public bool HasFocus { get; } public FocusChangeEventArgs(bool f) { HasFocus = f; } }
        public class TouchEventArgs : EventArgs { public bool Handled { get; set; } public MotionEvent Event { get; } public TouchEventArgs(bool h, MotionEvent e) { Handled = h; Event = e; } }
    }

    public class IBinder : Java.Lang.Object { }

    public class ViewGroup : View
    {
        public readonly List<View> Children = new List<View>();
        public ViewGroup(Context c) : base(c) { }
        public void AddView(View v) { Children.Add(v); v.Parent = this; }
        public override View FindViewById(int id) => Id == id ? this : Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
        public override IEnumerable<View> All() => new[] { (View)this }.Concat(Children.SelectMany(c => c.All()));
        public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;

        public class LayoutParams : Java.Lang.Object { }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context ctx;
        LayoutInflater(Context c) { ctx = c; }
        public static LayoutInflater From(Context c) => new LayoutInflater(c);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attach)
        {
            var v = InflateLayout(resource);
            if (root != null && attach) root.AddView(v);
            return v;
        }

        View InflateLayout(int resource)
        {
            if (Android.Resource.Layout.Builtin(resource) is string builtin)
                return new TextView(ctx) { Id = Android.Resource.Id.Text1 };
            string name = ResourceIdManager.Name("Layout", resource);
            var file = name == null ? null : Path.Combine(ActivityThread.ResDir, "layout", name + ".axml");
            if (file == null || !File.Exists(file))
                throw new InflateException("Binary XML file: layout resource 0x" + resource.ToString("x") + " (" + name + ") not found");
            return Build(XDocument.Load(file).Root);
        }

        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        View Build(XElement e)
        {
            string tag = e.Name.LocalName;
            var t = tag.Contains(".")
                ? ActivityThread.AppAssembly.GetType(tag)
                : typeof(View).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Webkit." + tag);
            if (t == null) throw new InflateException("Binary XML file: Error inflating class " + tag);
            // Android's inflater requires the (Context, IAttributeSet) constructor and passes the
            // real attributes. Here null is passed, a (Context) constructor is the fallback, and
            // only id, text and hint are read.
            var v = t.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null
                ? (View)Activator.CreateInstance(t, ctx, null)
                : (View)Activator.CreateInstance(t, ctx);
            var id = (string)e.Attribute(A + "id");
            if (id != null) v.Id = ResourceIdManager.Id("Id", id.Substring(id.IndexOf('/') + 1));
            if (v is TextView tv)
            {
                tv.Text = (string)e.Attribute(A + "text");
                tv.Hint = (string)e.Attribute(A + "hint");
            }
            if (v is ViewGroup g) foreach (var c in e.Elements()) g.AddView(Build(c));
            return v;
        }
    }

    public class InflateException : Exception { public InflateException(string m) : base(m) { } }

}

namespace Android.Views.InputMethods
{
    public enum ImeAction { None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1 }
    public enum ShowFlags { Implicit = 1, Forced = 2 }
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder token, HideSoftInputFlags f) => true;
        public bool ShowSoftInput(View v, ShowFlags f) => true;
        public void ShowSoftInputFromInputMethod(IBinder token, ShowFlags f) { }
    }
}

namespace Android.Views.Animations { }

namespace Android.Util
{
    public interface IAttributeSet { }
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3 }
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels = 480, HeightPixels = 800;
        public float Density = 1f;
    }
}

namespace Android
{
    /// <summary>The framework's own resources (android.R) that the app names.</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
            internal static string Builtin(int r) => r >= 17367040 && r < 17367100 ? "builtin" : null;
        }
        public static class Id
        {
            public const int Text1 = 16908308, List = 16908298;
        }
    }
}
