// Stand-in for the FortySevenDeg.SwipeListView binding: a ListView whose rows open (swipe) to show back buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace FortySevenDeg.SwipeListView
{
    public interface ISwipeListViewListener
    {
        void OnOpened(int position, bool toRight);
        void OnClosed(int position, bool fromRight);
        void OnStartOpen(int position, int action, bool right);
        void OnStartClose(int position, bool right);
        void OnClickFrontView(int position);
        void OnClickBackView(int position);
    }

    public class BaseSwipeListViewListener : Java.Lang.Object, ISwipeListViewListener
    {
        public virtual void OnOpened(int p0, bool p1) { }
        public virtual void OnClosed(int p0, bool p1) { }
        public virtual void OnStartOpen(int p0, int p1, bool p2) { }
        public virtual void OnStartClose(int p0, bool p1) { }
        public virtual void OnClickFrontView(int p0) { }
        public virtual void OnClickBackView(int p0) { }
    }

    /// <summary>
    /// The host taps a row's front with <see cref="PerformClickFrontView"/> and swipes it open with
    /// <see cref="OpenAnimate"/>; the back view's buttons are ordinary child views.
    /// </summary>
    public class SwipeListView : ListView
    {
        public const int SwipeActionReveal = 0;

        ISwipeListViewListener _listener;
        readonly HashSet<int> _opened = new HashSet<int>();

        public SwipeListView(Context context) : base(context) { }
        public SwipeListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IReadOnlyCollection<int> OpenedPositions => _opened;

        public void SetSwipeListViewListener(ISwipeListViewListener listener) => _listener = listener;
        /// <summary>
        /// Both settings are ignored. Rows open and close at once and move nothing on screen, where
        /// the library slides each row over the given time.
        /// </summary>
        public void SetOffsetLeft(float offsetLeft) { }
        public void SetAnimationTime(long animationTime) { }

        /// <summary>Resets a handed-out row to closed (front shown).</summary>
        public void Recycle(View convertView, int position) => _opened.Remove(position);

        public void PerformClickFrontView(int position) => _listener?.OnClickFrontView(position);

        public void OpenAnimate(int position)
        {
            if (_opened.Contains(position)) return;
            _listener?.OnStartOpen(position, SwipeActionReveal, false);
            _opened.Add(position);
            _listener?.OnOpened(position, false);
        }

        public void CloseAnimate(int position)
        {
            if (!_opened.Remove(position)) return;
            _listener?.OnStartClose(position, false);
            _listener?.OnClosed(position, false);
        }

        public void CloseOpenedItems()
        {
            foreach (var p in _opened.ToList()) CloseAnimate(p);
        }
    }
}
