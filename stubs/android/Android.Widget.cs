// Stand-in for the Android API (Mono.Android): Android.Widget (text views, buttons, layouts, list views and adapters, toasts).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text = "";
        Java.Lang.ICharSequence _formatted;

        /// <summary>
        /// Text size is fixed at 14 scaled pixels here, not taken from a theme or style as on
        /// Android, and the attribute and style arguments of the other constructors are ignored.
        /// </summary>
        public TextView(Context context) : base(context) { Paint = new TextPaint { TextSize = 14f * Resources.DisplayMetrics.ScaledDensity }; }
        public TextView(Context context, IAttributeSet attrs) : this(context) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }

        public virtual string Text
        {
            get => _text;
            set
            {
                string old = _text;
                _text = value ?? "";
                _formatted = null;
                // The event fires only when the text actually changes. Android raises its
                // text-change callbacks on every set, even when the text is the same.
                if (old != _text) TextChanged?.Invoke(this, new TextChangedEventArgs(_text));
            }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => _formatted ?? new Java.Lang.String(_text);
            set { Text = value?.ToString(); _formatted = value; }
        }

        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;
        public TextUtils.TruncateAt? Ellipsize { get; set; }
        public TextPaint Paint { get; }
        public float TextSize => Paint.TextSize;
        public int MaxLines { get; private set; } = int.MaxValue;
        public int MinWidth { get; private set; }
        public int MinHeight { get; private set; }
        public TypefaceStyle TypefaceStyle { get; private set; }
        public int CurrentTextColor { get; private set; } = unchecked((int)0xFF000000);
        public ColorStateList TextColors { get; private set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetTypeface(Typeface tf, TypefaceStyle style) { TypefaceStyle = style; Paint.Typeface = tf; }
        public void SetTextSize(ComplexUnitType unit, float size) => Paint.TextSize = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public void SetMinWidth(int minPixels) { MinWidth = minPixels; SetMinimumWidth(minPixels); }
        public void SetMinHeight(int minPixels) { MinHeight = minPixels; SetMinimumHeight(minPixels); }
        public void SetTextColor(Color color) { CurrentTextColor = color.ToArgb(); TextColors = new ColorStateList(CurrentTextColor); }
        public void SetTextColor(ColorStateList colors) { TextColors = colors; if (colors != null) CurrentTextColor = colors.DefaultColor; }

        /// <summary>
        /// The width is one unwrapped run of the whole string. Android lays out and wraps the text
        /// instead.
        /// </summary>
        internal override int SuggestedWidth() => base.SuggestedWidth() + (int)Math.Ceiling(Paint.MeasureText(_text));
        internal override int SuggestedHeight()
        {
            int lines = Math.Max(1, Math.Min(MaxLines, _text.Split('\n').Length));
            // Each line is counted as 1.2 times the text size, rather than taken from font
            // metrics. For example, 3 lines at 14 px give 3 × 14 × 1.2 = 50.4, which rounds up to
            // 51.
            return base.SuggestedHeight() + (int)Math.Ceiling(lines * Paint.TextSize * 1.2f);
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ImageResourceId { get; private set; }
        public Bitmap ImageBitmap { get; private set; }
        /// <summary>The address of the picture shown (set by the image loader).</summary>
        public string ImageUri { get; set; }

        public void SetImageResource(int resId) { ImageResourceId = resId; ImageBitmap = null; }
        public void SetImageBitmap(Bitmap bm) { ImageBitmap = bm; ImageResourceId = 0; }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { StyleAttr = defStyleAttr; }
        public int StyleAttr { get; }
        /// <summary>
        /// The size is a fixed 48 px whatever the style or density, unlike Android, where it comes
        /// from the progress bar's style.
        /// </summary>
        internal override int SuggestedWidth() => 48;
        internal override int SuggestedHeight() => 48;
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    /// <summary>Children in a row (or column), sized by their layout params; weights share what is left.</summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        /// <summary>
        /// The attribute set is ignored, so values from XML such as width, height or weight never
        /// reach the params, unlike Android, which reads them from the attributes.
        /// </summary>
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        /// <summary>
        /// Margins and each child's gravity are not applied here, though Android's layout honours
        /// both. Every child is placed at the start padding on the cross axis.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            bool vertical = Orientation == Orientation.Vertical;
            int avail = (vertical ? b - t - PaddingTop - PaddingBottom : r - l - PaddingLeft - PaddingRight);
            int cross = (vertical ? r - l - PaddingLeft - PaddingRight : b - t - PaddingTop - PaddingBottom);
            var kids = Enumerable.Range(0, ChildCount).Select(GetChildAt).Where(c => c.Visibility != ViewStates.Gone).ToList();
            float weights = 0;
            int used = 0;
            foreach (var c in kids)
            {
                c.Measure(View.MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.AtMost));
                var lp = c.LayoutParameters as LayoutParams;
                weights += lp?.Weight ?? 0;
                int main = vertical ? SizeOf(lp?.Height, c.MeasuredHeight, avail) : SizeOf(lp?.Width, c.MeasuredWidth, avail);
                if ((lp?.Weight ?? 0) == 0) used += main;
            }
            int rest = Math.Max(0, avail - used), pos = vertical ? PaddingTop : PaddingLeft;
            foreach (var c in kids)
            {
                var lp = c.LayoutParameters as LayoutParams;
                int main = (lp?.Weight ?? 0) > 0 ? (int)(rest * lp.Weight / weights)
                    : vertical ? SizeOf(lp?.Height, c.MeasuredHeight, avail) : SizeOf(lp?.Width, c.MeasuredWidth, avail);
                int other = vertical ? SizeOf(lp?.Width, c.MeasuredWidth, cross) : SizeOf(lp?.Height, c.MeasuredHeight, cross);
                if (vertical) c.Layout(PaddingLeft, pos, PaddingLeft + other, pos + main);
                else c.Layout(pos, PaddingTop, pos + main, PaddingTop + other);
                pos += main;
            }
        }

        static int SizeOf(int? spec, int measured, int parent) => spec == ViewGroup.LayoutParams.MatchParent ? parent : spec >= 0 ? spec.Value : measured;

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
            public float Weight { get; set; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        /// <summary>
        /// The attribute set is ignored here, unlike Android, which builds the params from the XML
        /// attributes.
        /// </summary>
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum LayoutRules
    {
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        public new class LayoutParams : ViewGroup.MarginLayoutParams
        {
            /// <summary>
            /// The rules are only stored: nothing shown here reads them when placing children,
            /// unlike Android's relative layout, which positions children by them.
            /// </summary>
            readonly Dictionary<LayoutRules, int> _rules = new Dictionary<LayoutRules, int>();
            public LayoutParams(int width, int height) : base(width, height) { }
            public void AddRule(LayoutRules verb) => _rules[verb] = -1;
            public void AddRule(LayoutRules verb, int subject) => _rules[verb] = subject;
        }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        int GetItemViewType(int position);
        int ViewTypeCount { get; }
        bool IsEmpty { get; }
        void RegisterDataSetObserver(Android.Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Android.Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        readonly List<Android.Database.DataSetObserver> _observers = new List<Android.Database.DataSetObserver>();

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int GetItemViewType(int position) => 0;
        public virtual int ViewTypeCount => 1;
        public virtual bool IsEmpty => Count == 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;

        public void RegisterDataSetObserver(Android.Database.DataSetObserver observer) { lock (_observers) _observers.Add(observer); }
        public void UnregisterDataSetObserver(Android.Database.DataSetObserver observer) { lock (_observers) _observers.Remove(observer); }

        public virtual void NotifyDataSetChanged()
        {
            Android.Database.DataSetObserver[] obs;
            lock (_observers) obs = _observers.ToArray();
            foreach (var o in obs) o.OnChanged();
        }

    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public abstract T Adapter { get; set; }
    }

    /// <summary>
    /// A list that shows <see cref="VisibleRowCount"/> rows from <see cref="FirstVisiblePosition"/>,
    /// built by its adapter (with view recycling) whenever the data changes or it scrolls. Rows are
    /// its children, so FindViewWithTag/FindViewById reach them.
    /// </summary>
    public class ListView : AdapterView<IListAdapter>
    {
        /// <summary>How many rows a list shows at once (a phone screen's worth).</summary>
        public static int VisibleRowCount = 10;

        IListAdapter _adapter;
        readonly Observer _observer;
        bool _layoutPosted;

        public ListView(Context context) : base(context) { _observer = new Observer(this); }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { _observer = new Observer(this); }

        public ChoiceMode ChoiceMode { get; set; }
        public int SelectorResourceId { get; private set; }
        public int FirstVisiblePosition { get; private set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public override IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter?.UnregisterDataSetObserver(_observer);
                _adapter = value;
                _adapter?.RegisterDataSetObserver(_observer);
                FirstVisiblePosition = 0;
                RemoveAllViews();
                PostLayoutRows();
            }
        }

        /// <summary>
        /// Only the resource id is kept; no selector drawable is loaded or shown.
        /// </summary>
        public void SetSelector(int resID) => SelectorResourceId = resID;

        public void SmoothScrollToPosition(int position)
        {
            if (_adapter == null) return;
            int count = _adapter.Count;
            // The jump happens at once with no animation, unlike Android's smooth scroll. It only
            // moves far enough to bring the position into view.
            if (position < FirstVisiblePosition) FirstVisiblePosition = Math.Max(0, position);
            else if (position >= FirstVisiblePosition + VisibleRowCount) FirstVisiblePosition = Math.Max(0, position - VisibleRowCount + 1);
            FirstVisiblePosition = Math.Max(0, Math.Min(FirstVisiblePosition, count - 1));
            PostLayoutRows();
        }

        /// <summary>Scrolls by a distance in pixels (one row per 100 px here).</summary>
        public void SmoothScrollBy(int distance, int duration)
        {
            // The duration is ignored and there is no animation. Distances under 100 px in either
            // direction give no rows, so they do nothing.
            int rows = distance / 100;
            if (rows == 0 || _adapter == null) return;
            FirstVisiblePosition = Math.Max(0, Math.Min(_adapter.Count - 1, FirstVisiblePosition + rows));
            PostLayoutRows();
        }

        /// <summary>The adapter position shown by a child row, or -1.</summary>
        public int GetPositionForView(View row)
        {
            int i = IndexOfChild(row);
            return i < 0 ? -1 : FirstVisiblePosition + i;
        }

        /// <summary>Host helper: a tap on a row. Raises ItemClick when the adapter enables the row.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (_adapter == null || position < 0 || position >= _adapter.Count || !_adapter.IsEnabled(position)) return false;
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        void PostLayoutRows()
        {
            if (_layoutPosted) return;
            _layoutPosted = true;
            new Handler(Looper.MainLooper).Post(() => { _layoutPosted = false; LayoutRows(); });
        }

        /// <summary>Builds the visible rows now, passing the old row in the same slot as convertView.</summary>
        public void LayoutRows()
        {
            var adapter = _adapter;
            if (adapter == null) { RemoveAllViews(); return; }
            int count = adapter.Count;
            if (FirstVisiblePosition >= count) FirstVisiblePosition = Math.Max(0, count - VisibleRowCount);
            var old = Enumerable.Range(0, ChildCount).Select(GetChildAt).ToList();
            var rows = new List<View>();
            for (int slot = 0; slot < VisibleRowCount && FirstVisiblePosition + slot < count; slot++)
            {
                // A recycled view is offered by slot index alone, whatever its view type. Android
                // only passes a convertView of the same view type.
                var convert = slot < old.Count ? old[slot] : null;
                if (convert != null) RemoveView(convert);
                rows.Add(adapter.GetView(FirstVisiblePosition + slot, convert, this));
            }
            foreach (var v in old) RemoveView(v);
            foreach (var v in rows)
            {
                if (v.Parent is ViewGroup p) p.RemoveView(v);
                AddView(v);
            }
            int y = 0;
            foreach (var v in rows)
            {
                // Each row is measured at the list's current width, or at least 1 px, with an
                // unconstrained height. Rows are then stacked top to bottom without clipping to
                // the list's height.
                v.Measure(View.MeasureSpec.MakeMeasureSpec(Math.Max(Width, 1), MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                v.Layout(0, y, Math.Max(Width, v.MeasuredWidth), y + v.MeasuredHeight);
                y += v.MeasuredHeight;
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b) { if (changed) PostLayoutRows(); }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        sealed class Observer : Android.Database.DataSetObserver
        {
            readonly ListView _list;
            public Observer(ListView list) { _list = list; }
            public override void OnChanged() => _list.PostLayoutRows();
            public override void OnInvalidated() => _list.PostLayoutRows();
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>Shown toasts are kept in <see cref="Shown"/> for the host to print.</summary>
    public class Toast : Java.Lang.Object
    {
        public static readonly List<string> Shown = new List<string>();

        Toast(string text, ToastLength duration) { Text = text; Duration = duration; }
        public string Text { get; }
        public ToastLength Duration { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.Resources.GetString(resId), duration);
        /// <summary>
        /// Nothing is displayed: the text is only appended to the shared list, unlike Android,
        /// which shows it on screen for the chosen length.
        /// </summary>
        public void Show() { lock (Shown) Shown.Add(Text); }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text) { Text = text; }
        public string Text { get; }
    }
}
