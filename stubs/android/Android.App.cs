// Stand-in for the Android API (Mono.Android): Android.App (activities, dialogs, notifications, manifest attributes).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
    }

    /// <summary>Marks the app's application class, which Android creates before any activity.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ApplicationAttribute : Attribute { }

    public class Application : Context
    {
        static Application _instance;
        public static Context Context => _instance ?? (_instance = new Application());

        public Application() { }
        protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public virtual void OnCreate() { }

        /// <summary>The system's side: creates the app's application (its [Application] class, else a plain one) and calls OnCreate, before any activity.</summary>
        public static void Create(Type type)
        {
            _instance = type == null ? new Application() : (Application)System.Activator.CreateInstance(type, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            _instance.OnCreate();
        }
    }

    /// <summary>
    /// An activity with a window (decor view) and the usual lifecycle. The host drives the lifecycle
    /// through the Perform* methods; <see cref="Start"/> (used by Context.StartActivity) keeps a back
    /// stack in <see cref="Stack"/>.
    /// </summary>
    public class Activity : Context
    {
        static readonly List<Activity> _stack = new List<Activity>();

        public Activity()
        {
            Window = new Window(this);
        }

        /// <summary>The started activities, bottom first.</summary>
        public static IReadOnlyList<Activity> Stack { get { lock (_stack) return _stack.ToList(); } }
        public static Activity Current { get { lock (_stack) return _stack.Count > 0 ? _stack[_stack.Count - 1] : null; } }

        public Intent Intent { get; set; }
        public Window Window { get; }
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public int ThemeResId { get; private set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public bool IsResumed { get; private set; }
        public string Title { get; set; }

        public virtual void SetTheme(int resid) => ThemeResId = resid;

        public void SetContentView(View view) => Window.SetContentView(view);
        public void SetContentView(int layoutResID) => Window.SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);
        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back) { OnBackPressed(); return true; }
            return false;
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        /// <summary>
        /// Unlike Android, where finishing only schedules the teardown and onPause and onDestroy
        /// come later, this stub pauses and destroys the activity at once, removes it from Stack
        /// and, if it was on top, resumes the activity now on top.
        /// </summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            bool wasTop = Current == this;
            if (IsResumed) PerformPause();
            PerformDestroy();
            lock (_stack) _stack.Remove(this);
            if (wasTop) Current?.PerformResume();
        }

        // ---- host entry points (the system's side of the lifecycle) ----

        public void PerformCreate(Bundle savedInstanceState)
        {
            Window.DecorView.Layout(0, 0, Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels);
            OnCreate(savedInstanceState);
            Window.Attach();
            OnStart();
        }

        public void PerformResume()
        {
            if (IsResumed || IsDestroyed) return;
            OnResume();
            IsResumed = true;
        }

        public void PerformPause()
        {
            if (!IsResumed) return;
            OnPause();
            IsResumed = false;
        }

        /// <summary>The activity is no longer visible (the user went home): OnStop.</summary>
        public void PerformStop()
        {
            if (_stopped || IsDestroyed) return;
            OnStop();
            _stopped = true;
        }

        /// <summary>A stopped activity comes back (the user returned to the app): it is restarted and started.</summary>
        public void PerformRestart()
        {
            // Android calls onRestart before onStart when a stopped activity comes back; this stub
            // has no OnRestart and calls only OnStart.
            if (!_stopped || IsDestroyed) return;
            _stopped = false;
            OnStart();
        }

        bool _stopped;

        public void PerformDestroy()
        {
            if (IsDestroyed) return;
            if (!_stopped) OnStop();
            OnDestroy();
            IsDestroyed = true;
            Window.Detach();
        }

        /// <summary>Creates the intent's activity, pauses the current one, then creates and resumes the new one.</summary>
        public static Activity Start(Context from, Intent intent)
        {
            if (intent?.ComponentType == null) throw new ActivityNotFoundException(intent?.Action);
            // With ClearTop this stub always reuses the existing activity, finishing the ones
            // above it and only replacing its Intent. Android, for the standard launch mode
            // without SingleTop, finishes and recreates that activity; otherwise it hands the
            // activity the intent through onNewIntent, which this stub never calls.
            if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                var existing = Stack.LastOrDefault(a => a.GetType() == intent.ComponentType);
                if (existing != null)
                {
                    foreach (var above in Stack.SkipWhile(a => a != existing).Skip(1).Reverse()) above.Finish();
                    existing.Intent = intent;
                    existing.PerformRestart();
                    existing.PerformResume();
                    return existing;
                }
            }
            var activity = (Activity)System.Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            Current?.PerformPause();
            lock (_stack) _stack.Add(activity);
            activity.PerformCreate(null);
            activity.PerformResume();
            return activity;
        }

        sealed class MenuItem : Java.Lang.Object, IMenuItem
        {
            public MenuItem(int id) { ItemId = id; }
            public int ItemId { get; }
        }
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string what) : base("No activity found for " + what) { }
    }

    /// <summary>A dialog the host can see in <see cref="Showing"/> and answer.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        static readonly List<Dialog> _showing = new List<Dialog>();
        IDialogInterfaceOnDismissListener _onDismiss;
        IDialogInterfaceOnCancelListener _onCancel;

        public Dialog(Context context) { Context = context; }

        /// <summary>The dialogs now on screen, oldest first.</summary>
        public static IReadOnlyList<Dialog> Showing { get { lock (_showing) return _showing.ToList(); } }

        public Context Context { get; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; set; } = true;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _onDismiss = listener;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _onCancel = listener;
        public void SetCancelable(bool flag) => Cancelable = flag;

        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            lock (_showing) _showing.Add(this);
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            lock (_showing) _showing.Remove(this);
            _onDismiss?.OnDismiss(this);
        }

        /// <summary>What the back key or a tap outside does.</summary>
        public void Cancel()
        {
            if (!IsShowing) return;
            _onCancel?.OnCancel(this);
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        readonly Dictionary<int, Button> _buttons = new Dictionary<int, Button>();

        protected AlertDialog(Context context) : base(context) { }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public View View { get; private set; }

        /// <summary>The button for a DialogButtonType (-1, -2, -3). A button that was not set is Gone.</summary>
        public Button GetButton(int whichButton) => _buttons.TryGetValue(whichButton, out var b) ? b : null;

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title, _message;
            View _view;
            bool _cancelable = true;
            readonly Dictionary<int, (string text, IDialogInterfaceOnClickListener listener)> _buttons = new Dictionary<int, (string, IDialogInterfaceOnClickListener)>();

            public Builder(Context context) { _context = context; }

            public Builder SetTitle(string title) { _title = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(_context.Resources.GetString(titleId));
            public Builder SetMessage(string message) { _message = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(_context.Resources.GetString(messageId));
            public Builder SetView(View view) { _view = view; return this; }
            public Builder SetCancelable(bool cancelable) { _cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => SetButton(DialogButtonType.Positive, text, listener);
            public Builder SetPositiveButton(int textId, IDialogInterfaceOnClickListener listener) => SetButton(DialogButtonType.Positive, _context.Resources.GetString(textId), listener);
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => SetButton(DialogButtonType.Negative, text, listener);
            public Builder SetNegativeButton(int textId, IDialogInterfaceOnClickListener listener) => SetButton(DialogButtonType.Negative, _context.Resources.GetString(textId), listener);
            public Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) => SetButton(DialogButtonType.Neutral, text, listener);
            public Builder SetNeutralButton(int textId, IDialogInterfaceOnClickListener listener) => SetButton(DialogButtonType.Neutral, _context.Resources.GetString(textId), listener);

            Builder SetButton(DialogButtonType which, string text, IDialogInterfaceOnClickListener listener)
            {
                _buttons[(int)which] = (text, listener);
                return this;
            }

            public AlertDialog Create()
            {
                var d = new AlertDialog(_context) { Title = _title, Message = _message, View = _view, Cancelable = _cancelable };
                foreach (int which in new[] { (int)DialogButtonType.Positive, (int)DialogButtonType.Negative, (int)DialogButtonType.Neutral })
                {
                    var button = new Button(_context);
                    if (_buttons.TryGetValue(which, out var spec))
                    {
                        button.Text = spec.text;
                        var listener = spec.listener;
                        int w = which;
                        // A dialog button calls its listener, then closes the dialog.
                        button.SetOnClickListener(new ButtonHandler(d, w, listener));
                    }
                    else
                    {
                        button.Visibility = ViewStates.Gone;
                    }
                    d._buttons[which] = button;
                }
                return d;
            }

            /// <summary>The dialog's own handler on each button: it calls the listener, then closes the dialog.</summary>
            sealed class ButtonHandler : Java.Lang.Object, View.IOnClickListener
            {
                readonly AlertDialog _dialog;
                readonly int _which;
                readonly IDialogInterfaceOnClickListener _listener;
                public ButtonHandler(AlertDialog dialog, int which, IDialogInterfaceOnClickListener listener) { _dialog = dialog; _which = which; _listener = listener; }
                public void OnClick(View v)
                {
                    _listener?.OnClick(_dialog, _which);
                    _dialog.Dismiss();
                }
            }

            public AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
    }

    /// <summary>The posted notifications (<see cref="Posted"/>, by id); the host shows them and the user taps them (<see cref="Tap"/>).</summary>
    public class NotificationManager : Java.Lang.Object
    {
        public static readonly Dictionary<int, Notification> Posted = new Dictionary<int, Notification>();
        public void Notify(int id, Notification notification) { lock (Posted) Posted[id] = notification; }
        public void Cancel(int id) { lock (Posted) Posted.Remove(id); }

        /// <summary>The system's side of a tap on the notification with this title: its pending intent is sent, an auto-cancel one goes away; false when none has it.</summary>
        public static bool Tap(string title)
        {
            Notification n;
            lock (Posted)
            {
                var posted = Posted.FirstOrDefault(p => p.Value.Title == title);
                if (posted.Value == null) return false;
                n = posted.Value;
                if (n.AutoCancel) Posted.Remove(posted.Key);
            }
            n.ContentIntent?.Send();
            return true;
        }
    }

    public class Notification : Java.Lang.Object
    {
        public int SmallIcon { get; set; }
        public Android.Graphics.Bitmap LargeIcon { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string BigText { get; set; }
        public string Ticker { get; set; }
        public string ContentInfo { get; set; }
        public long When { get; set; }
        public int Defaults { get; set; }
        public bool AutoCancel { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public override string ToString() => Title + ": " + Text;
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x08000000,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        internal PendingIntent(Context context, int requestCode, IList<Intent> intents, int flags)
        {
            Context = context;
            RequestCode = requestCode;
            Intents = intents.ToList();
            Flags = (PendingIntentFlags)flags;
        }
        public Context Context { get; }
        public int RequestCode { get; }
        public IReadOnlyList<Intent> Intents { get; }
        /// <summary>
        /// Flags are only stored and Send ignores them, so a OneShot pending intent can be sent
        /// again. Send also starts only the last intent, whereas Android starts every activity
        /// intent of the pending intent as a back stack.
        /// </summary>
        public PendingIntentFlags Flags { get; }

        /// <summary>What tapping the notification does: starts the last intent.</summary>
        public void Send() => Context.StartActivity(Intents[Intents.Count - 1]);
    }
}
