/*
 * Serves string resources, screen size and text measurement to shared code from an Android
 * context. Display size is kept in a shared static object under a lock: UI-thread calls refresh it
 * from the current activity's decor view, and other threads get a copy of the last stored values,
 * which start at 100 by 100 portrait. Text measurement also needs the UI thread and otherwise
 * returns a fixed estimate.
 */
using System;
using com.biz.brarivan.cloud.model;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Widget;
using android.util;
using Android.Views;

namespace com.biz.brarivan.android.deferred
{

    public sealed class DeferredResources : IDeferredResources
    {
        private readonly Context _nsobject;

		/// <summary>
		/// errorMetrics is the copy returned off the UI thread or when there is no decor view;
		/// threadSafeMetrics holds the last measured values.
		/// </summary>
		private static readonly DisplayMetrics errorMetrics = new DisplayMetrics() { widthPixels = 100, heightPixels = 100, landscape = false };
		private static readonly DisplayMetrics threadSafeMetrics = new DisplayMetrics() { widthPixels = 100, heightPixels = 100, landscape = false };

		public DeferredResources(Context nsobject)
        {
            this._nsobject = nsobject;
        }

        public string getString(string resid)
        {
            // GetIdentifier returns 0 when no string resource has that name, and the name itself
            // is then returned, e.g. "title" comes back as "title".
            int id = _nsobject.Resources.GetIdentifier(resid, "string", _nsobject.PackageName);
            if (id == 0)
                return resid;
            return _nsobject.Resources.GetString(id);
        }

		public DisplayMetrics getDisplayMetrics()
		{
			// Copying first means both early returns below hand back the last measured size.
			lock (threadSafeMetrics)
			{
				errorMetrics.widthPixels = threadSafeMetrics.widthPixels;
				errorMetrics.heightPixels = threadSafeMetrics.heightPixels;
				errorMetrics.landscape = threadSafeMetrics.landscape;

			}
			if (!MyAndroidApp.isUIThread())
				return errorMetrics;

			// http://stackoverflow.com/questions/1016896/get-screen-dimensions-in-pixels-programmatically-android

			var activity = MyAndroidApp.STATIC_CURRENT_ACTIVITY;
			var window = activity != null ? activity.Window : null;
			var view = window != null ? window.PeekDecorView() : null;
			// Density turns raw pixels into density-independent units below.
			var scalar = _nsobject.Resources.DisplayMetrics.Density;

			if (view == null)
			{
				return errorMetrics;
			}

			// Guards the divisions below against a zero or negative density.
			if (scalar <= 0)
			{
				scalar = 1;
			}

			bool landscape = view.Width > view.Height;

			lock (threadSafeMetrics)
			{
				// Example: a 1080 by 1920 pixel view at density 3 stores 360 by 640 with landscape
				// false.
				threadSafeMetrics.widthPixels = (int)(view.Width / scalar);
				threadSafeMetrics.heightPixels = (int)(view.Height / scalar);
				threadSafeMetrics.landscape = landscape;
			}
			// This is the shared object itself, so a later UI-thread call can change its fields
			// under the caller.
			return threadSafeMetrics;

		}

        public double[] GetBoundingRect(double width, double height, string teststring, Object font)
        {
            // Off the UI thread the requested width and a fixed height of 20 are returned without
            // measuring.
            if (!MyAndroidApp.isUIThread())
                return new double[] { width, 20 };

            TextPaint paint = new TextView(this._nsobject).Paint;
            // Capping keeps the int cast below in range for very large widths.
            if (width > 999999)
            {
                width = 999999;
            }
            // StaticLayout wraps the text at the given width with line spacing 1.0 and no extra,
            // so Height is the wrapped text's height.
            StaticLayout textsize = new StaticLayout((string)teststring, paint, (int)width, Android.Text.Layout.Alignment.AlignNormal, 1.0f, 0, false);
            return new double[] { width, textsize.Height };
        }


    }
}
