// Stand-in for the Android support libraries (Android.Support.V4 / V7 bindings): compat helpers, AppCompatActivity, Toolbar, RecyclerView, CardView.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id).ToArgb();
        public static ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id);
        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
        public static Permission CheckSelfPermission(Context context, string permission) => PackageManager.CheckPermission(permission);
    }
}

namespace Android.Support.V4.App
{
    /// <summary>Permission requests are recorded in <see cref="Requests"/>; the stand-in user grants them and the activity gets its result on the UI thread.</summary>
    public static class ActivityCompat
    {
        public static readonly List<(int RequestCode, string[] Permissions)> Requests = new List<(int, string[])>();

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            lock (Requests) Requests.Add((requestCode, permissions));
            // Every requested permission is added to the granted set at once, with no prompt. On
            // Android the user is asked and may refuse.
            lock (PackageManager.GrantedPermissions) foreach (var p in permissions) PackageManager.GrantedPermissions.Add(p);
            if (activity == null) return;
            var results = permissions.Select(PackageManager.CheckPermission).ToArray();
            new Handler(Looper.MainLooper).Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results));
        }
    }

    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly Context _context;
        readonly List<Intent> _intents = new List<Intent>();
        TaskStackBuilder(Context context) { _context = context; }

        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);

        /// <summary>Activities have no declared parents here, so the back stack gets nothing.</summary>
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) => this;
        public TaskStackBuilder AddNextIntent(Intent nextIntent) { _intents.Add(nextIntent); return this; }
        public PendingIntent GetPendingIntent(int requestCode, int flags) => new PendingIntent(_context, requestCode, _intents, flags);
    }

    public class NotificationCompat
    {
        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }
            public BigTextStyle BigText(string cs) { Text = cs; return this; }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification _n = new Notification();
            public Builder(Context context) { }
            public Builder SetSmallIcon(int icon) { _n.SmallIcon = icon; return this; }
            public Builder SetLargeIcon(Bitmap icon) { _n.LargeIcon = icon; return this; }
            /// <summary>
            /// Only a BigTextStyle's text is copied, and only at this call. A later BigText call on
            /// the style is therefore lost, and other styles are dropped. Android keeps the style
            /// and applies it when the notification is built.
            /// </summary>
            public Builder SetStyle(Style style) { if (style is BigTextStyle b) _n.BigText = b.Text; return this; }
            public Builder SetContentTitle(string title) { _n.Title = title; return this; }
            public Builder SetContentText(string text) { _n.Text = text; return this; }
            public Builder SetWhen(long when) { _n.When = when; return this; }
            public Builder SetContentInfo(string info) { _n.ContentInfo = info; return this; }
            public Builder SetDefaults(int defaults) { _n.Defaults = defaults; return this; }
            public Builder SetTicker(string tickerText) { _n.Ticker = tickerText; return this; }
            public Builder SetAutoCancel(bool autoCancel) { _n.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _n.ContentIntent = intent; return this; }
            /// <summary>
            /// Returns the same Notification on every call, so setters called after Build change
            /// notifications already returned. Android builds a new notification on each call.
            /// </summary>
            public Notification Build() => _n;
        }
    }
}

namespace Android.Support.V7.App
{
    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar) { Toolbar = toolbar; }
        public Android.Support.V7.Widget.Toolbar Toolbar { get; }
        public bool DisplayHomeAsUpEnabled { get; private set; }
        public bool HomeButtonEnabled { get; private set; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUpEnabled = showHomeAsUp;
        public void SetHomeButtonEnabled(bool enabled) => HomeButtonEnabled = enabled;
        public string Title { get => Toolbar?.Title; set { if (Toolbar != null) Toolbar.Title = value; } }
    }

    public class AppCompatActivity : Activity
    {
        public ActionBar SupportActionBar { get; private set; }
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public int TitleTextColor { get; private set; }
        public int SubtitleTextColor { get; private set; }
        public void SetTitleTextColor(int color) => TitleTextColor = color;
        public void SetSubtitleTextColor(int color) => SubtitleTextColor = color;
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public float Radius { get; set; }
        public float CardElevation { get; set; }
        public bool PreventCornerOverlap { get; set; } = true;
        public bool UseCompatPadding { get; set; }
    }

    /// <summary>
    /// Shows every item of its adapter as a child (holders are reused by view type) and rebinds
    /// on the UI thread after each data change.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        Adapter _adapter;
        LayoutManager _layout;
        readonly List<IOnItemTouchListener> _touchListeners = new List<IOnItemTouchListener>();
        readonly List<ViewHolder> _holders = new List<ViewHolder>();
        bool _posted;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool HasFixedSize { get; set; }

        public void SetLayoutManager(LayoutManager layout) { _layout = layout; PostRebuild(); }
        public LayoutManager GetLayoutManager() => _layout;

        public void SetAdapter(Adapter adapter)
        {
            _adapter?.Detach(this);
            _adapter = adapter;
            _adapter?.Attach(this);
            foreach (var h in _holders) RemoveView(h.ItemView);
            _holders.Clear();
            PostRebuild();
        }

        public Adapter GetAdapter() => _adapter;

        public void AddOnItemTouchListener(IOnItemTouchListener listener) => _touchListeners.Add(listener);

        /// <summary>Touch events go to the item touch listeners first (host side of touch).</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            foreach (var l in _touchListeners.ToList()) if (l.OnInterceptTouchEvent(this, e)) { l.OnTouchEvent(this, e); return true; }
            return base.DispatchTouchEvent(e);
        }

        /// <summary>
        /// The attribute set is ignored and the layout manager's default params are used. Android
        /// reads the layout attributes from it.
        /// </summary>
        public override LayoutParams GenerateLayoutParams(IAttributeSet attrs) => _layout?.GenerateLayoutParams() ?? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => GenerateLayoutParams(null);

        internal void PostRebuild()
        {
            if (_posted) return;
            _posted = true;
            new Handler(Looper.MainLooper).Post(() => { _posted = false; Rebuild(); });
        }

        internal void PostRebind(int position)
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (_adapter != null && position >= 0 && position < _holders.Count && _holders[position].ItemViewType == _adapter.GetItemViewType(position))
                    _adapter.OnBindViewHolder(_holders[position], position);
                else Rebuild();
            });
        }

        /// <summary>Creates or reuses a holder per item, binds it and shows it, in item order.</summary>
        public void Rebuild()
        {
            var adapter = _adapter;
            var spare = _holders.ToList();
            foreach (var h in _holders) RemoveView(h.ItemView);
            _holders.Clear();
            if (adapter == null || _layout == null) return;
            for (int pos = 0; pos < adapter.ItemCount; pos++)
            {
                int type = adapter.GetItemViewType(pos);
                var holder = spare.FirstOrDefault(h => h.ItemViewType == type);
                if (holder != null) spare.Remove(holder);
                else
                {
                    holder = adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
                }
                holder.AdapterPosition = pos;
                if (holder.ItemView.Parent is ViewGroup p) p.RemoveView(holder.ItemView);
                AddView(holder.ItemView, holder.ItemView.LayoutParameters ?? GenerateLayoutParams(null));
                adapter.OnBindViewHolder(holder, pos);
                _holders.Add(holder);
            }
        }

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            public virtual LayoutParams GenerateLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView)); }
            public View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
            public int ItemViewType { get; internal set; }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<RecyclerView> _views = new List<RecyclerView>();
            internal void Attach(RecyclerView v) => _views.Add(v);
            internal void Detach(RecyclerView v) => _views.Remove(v);

            public abstract int ItemCount { get; }
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public virtual int GetItemViewType(int position) => 0;

            public void NotifyDataSetChanged() { foreach (var v in _views.ToList()) v.PostRebuild(); }
            public void NotifyItemChanged(int position) { foreach (var v in _views.ToList()) v.PostRebind(position); }
        }

        public interface IOnItemTouchListener
        {
            bool OnInterceptTouchEvent(RecyclerView recyclerView, MotionEvent e);
            void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept);
            void OnTouchEvent(RecyclerView recyclerView, MotionEvent e);
        }
    }

    /// <summary>
    /// Span count and orientation are only stored. RecyclerView here lays its children out with the
    /// plain ViewGroup stacking, not in staggered columns as on Android.
    /// </summary>
    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public StaggeredGridLayoutManager(int spanCount, int orientation) { SpanCount = spanCount; Orientation = orientation; }
        public int SpanCount { get; set; }
        public int Orientation { get; set; }

        public override RecyclerView.LayoutParams GenerateLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public class LayoutParams : RecyclerView.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public bool FullSpan { get; set; }
        }
    }
}
