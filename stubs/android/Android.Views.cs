// Stand-in for the Android API (Mono.Android): Android.Views and Android.Views.Animations (view tree, listeners, inflater, window, animations).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int)0x80000000),
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 0x2,
        AdjustResize = 0x10,
        AdjustPan = 0x20,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public enum DragAction
    {
        Started = 1,
        Location = 2,
        Drop = 3,
        Ended = 4,
        Entered = 5,
        Exited = 6,
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }

    public enum Keycode
    {
        Back = 4,
        Enter = 66,
        Menu = 82,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        float _x, _y;
        MotionEvent() { }
        public MotionEventActions Action { get; private set; }
        public float GetX() => _x;
        public float GetY() => _y;
        /// <summary>
        /// The down time, event time and meta state are dropped. Android's MotionEvent keeps them
        /// and reports them through its getters.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
            => new MotionEvent { Action = action, _x = x, _y = y };
    }

    public sealed class DragEvent : Java.Lang.Object
    {
        float _x, _y;
        DragEvent() { }
        public DragAction Action { get; private set; }
        public Java.Lang.Object LocalState { get; private set; }
        public ClipData ClipData { get; private set; }
        public float GetX() => _x;
        public float GetY() => _y;
        /// <summary>Host helper: an event of the drag started by <see cref="View.StartDrag"/>.</summary>
        public static DragEvent Obtain(DragAction action, float x, float y, Java.Lang.Object localState, ClipData data)
            => new DragEvent { Action = action, _x = x, _y = y, LocalState = localState, ClipData = data };
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public interface IViewParent
    {
        IViewParent Parent { get; }
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    /// <summary>
    /// A view keeps its state (tag, visibility, colours, padding, layout params, bounds) and its
    /// listeners; the host acts on it through PerformClick, DispatchTouchEvent and DispatchDragEvent.
    /// </summary>
    public class View : Java.Lang.Object
    {
        IOnClickListener _onClick;
        IOnTouchListener _onTouch;
        IOnDragListener _onDrag;
        int _left, _top, _right, _bottom;
        Animation _animation;

        public View(Context context) { Context = context; }
        /// <summary>
        /// The attribute set and style arguments are ignored, so attributes from a layout never
        /// reach the view. Android reads them here.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }

        public Context Context { get; private set; }
        public Resources Resources => Context?.Resources ?? Resources.Default;
        /// <summary>NO_ID (-1) until set.</summary>
        public int Id { get; set; } = -1;
        public virtual Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public float Alpha { get; set; } = 1f;
        public Drawable Background { get; set; }
        public int BackgroundResourceId { get; private set; }
        public IViewParent Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public bool Clickable { get; set; }
        public bool IsAttachedToWindow { get; private set; }
        public int MinimumHeight { get; private set; }
        public int MinimumWidth { get; private set; }
        public Animation Animation => _animation;

        public int Left => _left;
        public int Top => _top;
        public int Right => _right;
        public int Bottom => _bottom;
        public int Width => _right - _left;
        public int Height => _bottom - _top;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        /// <summary>As in Xamarin.Android, the Click event and SetOnClickListener share the one click-listener slot: setting a listener drops the event handlers.</summary>
        public event EventHandler Click
        {
            add
            {
                if (!(_onClick is ClickEventDispatcher d)) { d = new ClickEventDispatcher(); _onClick = d; }
                d.Handlers += value;
                Clickable = true;
            }
            remove { if (_onClick is ClickEventDispatcher d) d.Handlers -= value; }
        }

        sealed class ClickEventDispatcher : Java.Lang.Object, IOnClickListener
        {
            public EventHandler Handlers;
            public void OnClick(View v) => Handlers?.Invoke(v, EventArgs.Empty);
        }

        public void SetBackgroundResource(int resid)
        {
            BackgroundResourceId = resid;
            Background = resid == 0 ? null : Resources.GetDrawable(resid);
        }

        public virtual void SetBackgroundColor(Color color)
        {
            BackgroundResourceId = 0;
            Background = new ColorDrawable(color);
        }

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;
        public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

        public void SetOnClickListener(IOnClickListener l) { _onClick = l; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => _onTouch = l;
        public void SetOnDragListener(IOnDragListener l) => _onDrag = l;

        /// <summary>Raises Click and the click listener, as a tap does. Returns false when nothing listens or the view is disabled.</summary>
        public virtual bool PerformClick()
        {
            // Android's PerformClick does not check the enabled state and calls the listener on a
            // disabled view too. This stub returns false instead.
            if (!Enabled) return false;
            if (_onClick == null) return false;
            _onClick.OnClick(this);
            return true;
        }

        /// <summary>
        /// Only the touch listener is asked, and there is no OnTouchEvent fallback, so a touch
        /// never turns into a click. A ViewGroup also does not pass the event on to its children.
        /// Android does both.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e) => _onTouch != null && Enabled && _onTouch.OnTouch(this, e);
        /// <summary>
        /// Unlike Android, the drag listener is called even on a disabled view. There is also no
        /// OnDragEvent fallback and no dispatch to children.
        /// </summary>
        public virtual bool DispatchDragEvent(DragEvent e) => _onDrag != null && _onDrag.OnDrag(this, e);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(v => v.Id == id);
        public View FindViewWithTag(Java.Lang.Object tag) => tag == null ? null : FindViewTraversal(v => tag.Equals(v.Tag));
        internal virtual View FindViewTraversal(Func<View, bool> match) => match(this) ? this : null;

        /// <summary>
        /// The listener's start callback runs at once and no transformation is ever applied to the
        /// view, FillAfter included. Android starts the animation on the next frame and draws it.
        /// </summary>
        public void StartAnimation(Animation animation)
        {
            ClearAnimation();
            _animation = animation;
            animation.Begin(this);
        }

        public void ClearAnimation()
        {
            _animation?.Cancel();
            _animation = null;
        }

        internal void AnimationFinished(Animation a) { if (_animation == a) _animation = null; }

        ViewPropertyAnimator _animator;
        public ViewPropertyAnimator Animate() => _animator ??= new ViewPropertyAnimator(this);

        /// <summary>The drag in progress, if any (host side of drag and drop).</summary>
        public static (View Source, ClipData Data, DragShadowBuilder Shadow, Java.Lang.Object LocalState)? CurrentDrag { get; private set; }

        /// <summary>
        /// Only records the drag: no Started event is sent to other views, the flags are ignored
        /// and the shadow is never drawn. Android dispatches the drag to every view.
        /// </summary>
        public bool StartDrag(ClipData data, DragShadowBuilder shadowBuilder, Java.Lang.Object myLocalState, int flags)
        {
            shadowBuilder?.OnProvideShadowMetrics(new Point(), new Point());
            CurrentDrag = (this, data, shadowBuilder, myLocalState);
            return true;
        }

        public static void EndDrag() => CurrentDrag = null;

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(GetDefaultSize(Math.Max(MinimumWidth, SuggestedWidth()), widthMeasureSpec),
                                 GetDefaultSize(Math.Max(MinimumHeight, SuggestedHeight()), heightMeasureSpec));
        }

        /// <summary>
        /// Android's suggested minimum size is the larger of the minimum size and the background's
        /// minimum size, and it leaves padding out. Here the padding sum is the suggested size.
        /// </summary>
        internal virtual int SuggestedWidth() => PaddingLeft + PaddingRight;
        internal virtual int SuggestedHeight() => PaddingTop + PaddingBottom;

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public static int GetDefaultSize(int size, int measureSpec)
        {
            var mode = MeasureSpec.GetMode(measureSpec);
            int specSize = MeasureSpec.GetSize(measureSpec);
            switch (mode)
            {
                case MeasureSpecMode.Exactly: return specSize;
                // Android's GetDefaultSize returns the spec size for AtMost, as it does for
                // Exactly. This stub takes the smaller of the two, so views here can measure
                // smaller than on Android.
                case MeasureSpecMode.AtMost: return Math.Min(size, specSize);
                default: return size;
            }
        }

        public void Layout(int l, int t, int r, int b)
        {
            int oldw = Width, oldh = Height;
            bool changed = l != _left || t != _top || r != _right || b != _bottom;
            _left = l; _top = t; _right = r; _bottom = b;
            if (changed && (oldw != Width || oldh != Height)) OnSizeChanged(Width, Height, oldw, oldh);
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }

        internal virtual void DispatchAttached()
        {
            if (IsAttachedToWindow) return;
            IsAttachedToWindow = true;
            OnAttachedToWindow();
        }

        internal virtual void DispatchDetached()
        {
            if (!IsAttachedToWindow) return;
            IsAttachedToWindow = false;
            OnDetachedFromWindow();
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnDragListener
        {
            bool OnDrag(View v, DragEvent e);
        }

        public class DragShadowBuilder : Java.Lang.Object
        {
            public DragShadowBuilder(View view) { View = view; }
            public View View { get; }
            public virtual void OnProvideShadowMetrics(Point outShadowSize, Point outShadowTouchPoint)
            {
                outShadowSize.Set(View.Width, View.Height);
                outShadowTouchPoint.Set(View.Width / 2, View.Height / 2);
            }
            public virtual void OnDrawShadow(Canvas canvas) { }
        }

        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }
    }

    /// <summary>A view that keeps an ordered list of children (concrete here, so the inflater can return a plain one).</summary>
    public class ViewGroup : View, IViewParent
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => _children.Count;
        public bool DisallowInterceptTouchEvent { get; private set; }

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;
        public int IndexOfChild(View child) => _children.IndexOf(child);

        public void AddView(View child) => AddView(child, -1);
        public void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child == null) throw new ArgumentNullException(nameof(child));
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params ?? GenerateDefaultLayoutParams();
            if (index < 0 || index > _children.Count) _children.Add(child); else _children.Insert(index, child);
            child.Parent = this;
            if (IsAttachedToWindow) child.DispatchAttached();
        }

        public virtual void RemoveView(View view)
        {
            if (view == null || !_children.Remove(view)) return;
            view.Parent = null;
            view.DispatchDetached();
        }

        public void RemoveAllViews()
        {
            foreach (var c in _children.ToList()) RemoveView(c);
        }

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            DisallowInterceptTouchEvent = disallowIntercept;
            (Parent as IViewParent)?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        /// <summary>
        /// The attribute set is ignored and every child gets MatchParent by WrapContent margin
        /// params. Android builds the params from the layout attributes.
        /// </summary>
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        internal override View FindViewTraversal(Func<View, bool> match)
        {
            if (match(this)) return this;
            foreach (var c in _children.ToList())
            {
                var v = c.FindViewTraversal(match);
                if (v != null) return v;
            }
            return null;
        }

        /// <summary>Children stacked at the top-left at their measured size (subclasses lay out their own way).</summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var c in _children.ToList())
            {
                if (c.Visibility == ViewStates.Gone) continue;
                c.Measure(View.MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.AtMost));
                int w = c.LayoutParameters?.Width == LayoutParams.MatchParent ? r - l : c.MeasuredWidth;
                int h = c.LayoutParameters?.Height == LayoutParams.MatchParent ? b - t : c.MeasuredHeight;
                c.Layout(PaddingLeft, PaddingTop, PaddingLeft + w, PaddingTop + h);
            }
        }

        internal override int SuggestedWidth() => base.SuggestedWidth() + (_children.Count == 0 ? 0 : _children.Max(c => c.MeasuredWidth));
        internal override int SuggestedHeight() => base.SuggestedHeight() + (_children.Count == 0 ? 0 : _children.Max(c => c.MeasuredHeight));

        internal override void DispatchAttached()
        {
            base.DispatchAttached();
            foreach (var c in _children.ToList()) c.DispatchAttached();
        }

        internal override void DispatchDetached()
        {
            foreach (var c in _children.ToList()) c.DispatchDetached();
            base.DispatchDetached();
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    /// <summary>
    /// Builds views from layout ids. Layout factories are registered by a later step (from 001's
    /// Resources/layout files) in <see cref="Layouts"/>; an id with no factory gives a plain, empty
    /// ViewGroup and is noted in <see cref="MissingLayouts"/>.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        /// <summary>Layout id to factory (context, parent or null) returning the layout's root view.</summary>
        public static readonly Dictionary<int, Func<Context, ViewGroup, View>> Layouts = new Dictionary<int, Func<Context, ViewGroup, View>>
        {
            [Android.Resource.Layout.SimpleListItem1] = (ctx, parent) => new Android.Widget.TextView(ctx) { Id = Android.Resource.Id.Text1 },
        };

        public static readonly HashSet<int> MissingLayouts = new HashSet<int>();

        public static void Register(int layoutId, Func<Context, ViewGroup, View> factory)
        {
            lock (Layouts) Layouts[layoutId] = factory;
        }

        LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            Func<Context, ViewGroup, View> factory;
            lock (Layouts) Layouts.TryGetValue(resource, out factory);
            View view;
            if (factory != null) view = factory(Context, root);
            else
            {
                lock (MissingLayouts) MissingLayouts.Add(resource);
                view = new ViewGroup(Context);
            }
            if (root != null)
            {
                // As on Android, the root view of the layout gets params of the parent's kind, keeping the size and margins the layout gave it.
                var lp = root.GenerateLayoutParams(null);
                if (view.LayoutParameters != null)
                {
                    lp.Width = view.LayoutParameters.Width;
                    lp.Height = view.LayoutParameters.Height;
                    if (view.LayoutParameters is ViewGroup.MarginLayoutParams m && lp is ViewGroup.MarginLayoutParams n)
                        n.SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
                }
                view.LayoutParameters = lp;
                if (attachToRoot)
                {
                    root.AddView(view, view.LayoutParameters);
                    return root;
                }
            }
            return view;
        }
    }

    /// <summary>The activity's window: a decor FrameLayout that holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            // The decor view itself is the content frame and carries the content id. On Android
            // the content frame is a view inside the decor view.
            DecorView = new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content };
        }

        public Android.Widget.FrameLayout DecorView { get; }
        bool _attached;

        public View PeekDecorView() => _attached ? DecorView : null;

        internal void SetContentView(View view)
        {
            DecorView.RemoveAllViews();
            DecorView.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            if (_attached) DecorView.Layout(DecorView.Left, DecorView.Top, DecorView.Right, DecorView.Bottom);
        }

        internal void Attach()
        {
            _attached = true;
            DecorView.DispatchAttached();
            DecorView.Layout(DecorView.Left, DecorView.Top, DecorView.Right, DecorView.Bottom);
        }

        internal void Detach()
        {
            _attached = false;
            DecorView.DispatchDetached();
        }
    }

    /// <summary>The view's one animator: applies the target alpha at once and runs the end action after the duration on the UI thread, unless cancelled or started again first.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View _view;
        float? _alpha;
        long _duration = 300;
        Java.Lang.IRunnable _end;
        int _runs;

        internal ViewPropertyAnimator(View view) { _view = view; }

        public ViewPropertyAnimator Alpha(float value) { _alpha = value; return this; }
        public ViewPropertyAnimator SetDuration(long duration) { _duration = duration; return this; }
        public ViewPropertyAnimator SetInterpolator(IInterpolator interpolator) => this;
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable) { _end = runnable; return this; }

        public void Start()
        {
            if (_alpha.HasValue) _view.Alpha = _alpha.Value;
            var end = _end;
            var run = ++_runs;
            _alpha = null;
            _end = null;
            if (end != null) new Handler(Looper.MainLooper).PostDelayed(() => { if (run == _runs) end.Run(); }, _duration);
        }

        public void Cancel() => _runs++;
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator
    {
        float GetInterpolation(float input);
    }

    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public AccelerateInterpolator() { }
        public float GetInterpolation(float input) => input * input;
    }

    /// <summary>An animation from a resource id; it starts at once and ends (listener called) after StartOffset + Duration on the UI thread.</summary>
    public class Animation : Java.Lang.Object
    {
        IAnimationListener _listener;
        bool _cancelled;

        public Animation(int resourceId) { ResourceId = resourceId; }

        public int ResourceId { get; }
        public long StartOffset { get; set; }
        public long Duration { get; set; }
        public bool FillAfter { get; set; }
        public bool HasEnded { get; private set; }

        public void SetAnimationListener(IAnimationListener listener) => _listener = listener;

        internal void Begin(View view)
        {
            _cancelled = false;
            HasEnded = false;
            _listener?.OnAnimationStart(this);
            new Handler(Looper.MainLooper).PostDelayed(() =>
            {
                if (_cancelled) return;
                HasEnded = true;
                view.AnimationFinished(this);
                _listener?.OnAnimationEnd(this);
            }, StartOffset + Duration);
        }

        internal void Cancel() => _cancelled = true;

        public interface IAnimationListener
        {
            void OnAnimationStart(Animation animation);
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
        }
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// The animation resource is never read: every id gives a 300 ms animation with no start
        /// offset. Android loads the XML definition and throws for an unknown id.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation(id) { Duration = 300 };
    }
}
