// Stand-in for Android.App of Mono.Android: activities, their stack and life cycle, dialogs and
// the main looper. The phone (stubs/Phone) drives it; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
    public enum DefaultKey { Disable = 0, Dialer = 1, SearchLocal = 3 }

    /// <summary>
    /// The system side of the stand-in: the UI thread's message queue, the activity stack and the
    /// device's state (phone folder, network, location, toasts, intents handed to other apps).
    /// </summary>
    public static class ActivityThread
    {
        public static Assembly AppAssembly;
        public static string ResDir, AssetsDir, PhoneDir;
        public static Thread UiThread;
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<string> Messages = new List<string>();
        public static bool Wifi = true, Mobile = true;
        static readonly Queue<Action> queue = new Queue<Action>();
        static int idleWorkers;

        public static void Init(Assembly app, string resDir, string assetsDir, string phoneDir)
        {
            AppAssembly = app; ResDir = resDir; AssetsDir = assetsDir; PhoneDir = phoneDir;
            UiThread = Thread.CurrentThread;
            Stack.Clear(); Messages.Clear(); lock (queue) queue.Clear();
            Wifi = Mobile = true;
            ThreadPool.GetAvailableThreads(out idleWorkers, out _);
            Android.Runtime.ResourceIdManager.Reset();
        }

        public static void Post(Action a) { lock (queue) queue.Enqueue(a); }
        public static bool OnUiThread => Thread.CurrentThread == UiThread;
        public static void Message(string m) { lock (Messages) Messages.Add(m); }

        /// <summary>Runs posted work until the queue is empty and no background work is running.</summary>
        public static void Settle(int timeoutMs = 60000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            int quiet = 0;
            while (quiet < 4 && DateTime.Now < end)
            {
                Action a = null;
                lock (queue) if (queue.Count > 0) a = queue.Dequeue();
                if (a != null) { a(); quiet = 0; continue; }
                ThreadPool.GetAvailableThreads(out int free, out _);
                quiet = free >= idleWorkers ? quiet + 1 : 0;
                Thread.Sleep(15);
            }
        }

        public static Activity Top => Stack.LastOrDefault(a => !a.IsFinishing) ?? Stack.LastOrDefault();

        public static void Launch(Context from, Intent intent, int requestCode)
        {
            Type t = intent.ComponentType;
            if (t == null)
            {
                if (External != null && External(from, intent, requestCode)) return;
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }
            var caller = from as Activity;
            Post(() =>
            {
                var a = (Activity)Activator.CreateInstance(t);
                a.Init(intent, caller, requestCode);
                var prev = Top;
                prev?.DoPause();
                Stack.Add(a);
                a.DoCreate();
                prev?.DoStop();
            });
        }

        /// <summary>Hook for intents that no activity of the app handles (pickers, mail): the phone answers them.</summary>
        public static Func<Context, Intent, int, bool> External;

        internal static void Finished(Activity a)
        {
            Post(() =>
            {
                if (!Stack.Contains(a)) return;
                bool top = Stack.Last() == a;
                if (top) a.DoPause();
                Stack.Remove(a);
                if (top && Stack.Count > 0)
                {
                    var back = Stack.Last();
                    if (a.Caller == back && a.RequestCode >= 0)
                        back.DoResult(a.RequestCode, a.ResultCode, a.ResultData);
                    back.DoRestart();
                }
                a.DoStop();
                a.DoDestroy();
            });
        }


        /// <summary>The phone is switched off: the top activity pauses and every activity stops.</summary>
        public static void Shutdown()
        {
            Top?.DoPause();
            for (int i = Stack.Count - 1; i >= 0; i--) { Stack[i].DoStop(); Stack[i].DoDestroy(); }
            Stack.Clear();
            Settle(5000);
        }
    }

    public class Activity : ContextWrapper
    {
        public Intent Intent { get; set; }
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        public bool IsFinishing { get; private set; }
        public View ContentView { get; private set; }
        public readonly List<Dialog> Dialogs = new List<Dialog>();
        readonly Dictionary<int, Dialog> managed = new Dictionary<int, Dialog>();
        public string Title { get; set; }
        /// <summary>
        /// Only stored here: the activity is never rotated or recreated, whereas Android applies
        /// the requested orientation to the screen.
        /// </summary>
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);

        internal void Init(Intent i, Activity caller, int rc) { Intent = i; Caller = caller; RequestCode = rc; }
        internal void DoCreate() { OnCreate(null); OnStart(); OnResume(); }
        internal void DoPause() => OnPause();
        internal void DoStop() => OnStop();
        internal void DoDestroy() => OnDestroy();
        internal void DoRestart() { OnRestart(); OnStart(); OnResume(); }
        internal void DoResult(int rc, Result code, Intent data) => OnActivityResult(rc, code, data);
        /// <summary>The user goes to the home screen and comes back to this activity.</summary>
        public void Home() { OnPause(); OnStop(); DoRestart(); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        protected virtual Dialog OnCreateDialog(int id) => null;
        protected virtual void OnPrepareDialog(int id, Dialog dialog) { }

        /// <summary>
        /// The mode is ignored here, whereas Android's SetDefaultKeyMode changes how key presses
        /// that no view handles are treated.
        /// </summary>
        public void SetDefaultKeyMode(DefaultKey mode) { }
        public void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));
        public void SetContentView(View view) { ContentView = view; }
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public void RunOnUiThread(Action a) { if (ActivityThread.OnUiThread) a(); else ActivityThread.Post(a); }
        public virtual void Finish() { if (IsFinishing) return; IsFinishing = true; foreach (var d in Dialogs.ToList()) d.Dismiss(); ActivityThread.Finished(this); }
        public void SetResult(Result code) => SetResult(code, null);
        public void SetResult(Result code, Intent data) { ResultCode = code; ResultData = data; }
        public void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.Launch(this, intent, requestCode);
        public void StartActivityForResult(Type t, int requestCode) => StartActivityForResult(new Intent(this, t), requestCode);
        public void ShowDialog(int id)
        {
            if (!managed.TryGetValue(id, out var d)) { d = OnCreateDialog(id); if (d == null) return; managed[id] = d; }
            OnPrepareDialog(id, d);
            d.Show();
        }
    }


    public class Application : ContextWrapper
    {
        public static Application Instance { get; } = new Application();
    }


    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Context Context { get; }
        public string TitleText, MessageText;
        public View View;
        public bool Showing { get; private set; }
        public bool Cancelable = true;
        public Dialog(Context context) { Context = context; }
        public bool IsShowing => Showing;
        public Activity Owner => Context as Activity ?? ActivityThread.Top;
        public virtual void Show()
        {
            if (Showing) return;
            var o = Owner;
            if (o == null) return;
            o.Dialogs.Add(this); Showing = true; OnShow();
        }
        protected virtual void OnShow() { }
        public virtual void Dismiss()
        {
            if (!Showing) return;
            Showing = false; Owner?.Dialogs.Remove(this);
        }
        /// <summary>
        /// Hide here dismisses the dialog and removes it from its owner, unlike Android, where Hide
        /// only hides a dialog that a later Show brings back.
        /// </summary>
        public void Hide() => Dismiss();
        /// <summary>
        /// Cancel here is the same as Dismiss; Android's Cancel also calls the dialog's cancel
        /// listener before dismissing it.
        /// </summary>
        public void Cancel() => Dismiss();
        public void SetTitle(string t) => TitleText = t;
        public void SetContentView(int layout) => View = LayoutInflater.From(Context).Inflate(layout, null);
        public void SetContentView(View v) => View = v;
        public View FindViewById(int id) => View?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public void SetCancelable(bool c) => Cancelable = c;
        /// <summary>
        /// Ignored: a touch outside a dialog never cancels it here, whatever the value, unlike
        /// Android.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool c) { }
        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);
        /// <summary>The back key on a dialog: cancels it where it may be cancelled.</summary>
        public virtual void Back() { if (Cancelable) Cancel(); }
        /// <summary>Buttons by their text, for the phone to press.</summary>
        public virtual IList<(string text, Action press)> Buttons => new List<(string, Action)>();
    }

    public class AlertDialog : Dialog
    {
        internal readonly List<(string text, int which, EventHandler<DialogClickEventArgs> h)> buttons = new List<(string, int, EventHandler<DialogClickEventArgs>)>();
        public AlertDialog(Context c) : base(c) { }
        public void SetMessage(string m) => MessageText = m;
        public void SetView(View v) => View = v;
        /// <summary>
        /// The icon is ignored here; Android shows it beside the title.
        /// </summary>
        public void SetIcon(int icon) { }
        public void SetInverseBackgroundForced(bool b) { }
        public void SetButton(string text, EventHandler<DialogClickEventArgs> h) => SetButton(-1, text, h);
        public void SetButton(int which, string text, EventHandler<DialogClickEventArgs> h) { buttons.RemoveAll(b => b.which == which); buttons.Add((text, which, h)); }
        public override IList<(string text, Action press)> Buttons =>
            buttons.Select(b => (b.text, (Action)(() => { b.h?.Invoke(this, new DialogClickEventArgs(b.which)); Dismiss(); }))).ToList();

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog d;
            public Context Context { get; }
            public Builder(Context c) { Context = c; d = new AlertDialog(c); }
            public Builder SetTitle(string t) { d.TitleText = t; return this; }
            public Builder SetMessage(string m) { d.MessageText = m; return this; }
            public Builder SetView(View v) { d.View = v; return this; }
            public Builder SetView(int layout) { d.View = LayoutInflater.From(Context).Inflate(layout, null); return this; }
            public Builder SetIcon(int i) => this;
            public Builder SetCancelable(bool c) { d.Cancelable = c; return this; }
            public Builder SetInverseBackgroundForced(bool b) => this;
            public Builder SetPositiveButton(string t, EventHandler<DialogClickEventArgs> h) { d.SetButton(-1, t, h); return this; }
            public Builder SetNegativeButton(string t, EventHandler<DialogClickEventArgs> h) { d.SetButton(-2, t, h); return this; }
            public Builder SetNeutralButton(string t, EventHandler<DialogClickEventArgs> h) { d.SetButton(-3, t, h); return this; }
            /// <summary>
            /// Create hands back the one dialog this builder holds, so every call returns the same
            /// instance, unlike Android, which builds a new AlertDialog on each call.
            /// </summary>
            public AlertDialog Create() => d;
            public AlertDialog Show() { d.Show(); return d; }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context c) : base(c) { }
        public new void SetMessage(string m) { base.SetMessage(m); if (IsShowing) ActivityThread.Message("progress: " + m); }
        /// <summary>
        /// Nothing is drawn: showing records the title and message in ActivityThread.Messages, and
        /// SetMessage while showing records the new text, where Android shows a spinner with the
        /// message.
        /// </summary>
        protected override void OnShow() => ActivityThread.Message("progress: " + (TitleText != null ? TitleText + " - " : "") + MessageText);
    }

    public class DatePickerDialog : AlertDialog
    {
        public class DateSetEventArgs : EventArgs
        {
            public DateTime Date { get; }
            public DateSetEventArgs(DateTime d) { Date = d; }
        }
        readonly EventHandler<DateSetEventArgs> set;
        public DateTime Date;
        public DatePickerDialog(Context c, EventHandler<DateSetEventArgs> callback, int year, int monthOfYear, int dayOfMonth) : base(c)
        { set = callback; Date = new DateTime(year, monthOfYear + 1, dayOfMonth); TitleText = "date picker"; }
        /// <summary>The user picks a date and presses Set.</summary>
        public void Answer(DateTime d) { Date = d; Dismiss(); set?.Invoke(this, new DateSetEventArgs(d)); }
    }

    public class TimePickerDialog : AlertDialog
    {
        public class TimeSetEventArgs : EventArgs
        {
            public int HourOfDay { get; }
            public int Minute { get; }
            public TimeSetEventArgs(int h, int m) { HourOfDay = h; Minute = m; }
        }
        readonly EventHandler<TimeSetEventArgs> set;
        public int Hour, Minute;
        /// <summary>
        /// The is24HourView argument is ignored; Android uses it to choose between 24-hour and
        /// AM/PM display.
        /// </summary>
        public TimePickerDialog(Context c, EventHandler<TimeSetEventArgs> callback, int hourOfDay, int minute, bool is24HourView) : base(c)
        { set = callback; Hour = hourOfDay; Minute = minute; TitleText = "time picker"; }
        public void Answer(int h, int m) { Hour = h; Minute = m; Dismiss(); set?.Invoke(this, new TimeSetEventArgs(h, m)); }
    }
}
