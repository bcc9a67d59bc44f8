/*
 * Renders a NativeListView2T<T> as a native swipe list view whose rows come from
 * NativeAndroidListViewAdapter4BrarivanArticle, and it rebuilds that adapter whenever the
 * element's Items property changes. A nested swipe listener receives row clicks and swallows the
 * click while any row is swiped open. Otherwise the clicked item becomes the element's Selected
 * value at once. Telling the element about the selection is debounced: a background runnable waits
 * until 100 ms pass without another click, then posts a single GUI call. Dispose sets the
 * disposedYet flag once, and after that every callback does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Widget;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using FortySevenDeg.SwipeListView;
using calletia.forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using calletia.shared;

using System.Threading;
using com.biz.brarivan.cloud.model;
using calletia.Droid;
using com.biz.brarivan.j2pcl.lang;
using System.Collections;

namespace calletia.android
{
	public abstract class NativeAndroidListViewRenderer4BrarivanArticle<T> : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<View, FortySevenDeg.SwipeListView.SwipeListView> where T : BrarivanArticle
	{
		private FortySevenDeg.SwipeListView.SwipeListView listView = null;
		private NativeAndroidListViewAdapter4BrarivanArticle<T> adapter = null;
		private bool disposedYet = false;

		/// <summary>
		/// One-element array that serves as the lock and monitor for the debounce and also holds
		/// its state. A value of 0 means no notification is pending. A positive value is the
		/// Unix-millisecond deadline at which the pending notification fires.
		/// </summary>
		long[] notifyItemSelected = new long[] { 0 };

		protected NativeAndroidListViewRenderer4BrarivanArticle()
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<View> e)
		{
			base.OnElementChanged(e);
			if (listView != null)
			{
				// Clearing the cached control makes CreateNativeControl inflate a fresh list view
				// instead of returning the old one.
				listView = null;
			}

			if (e.NewElement != null)
			{
				// This cast throws if the new element is not a NativeListView2T<T>, before any
				// native control is created.
				var viewelement = (NativeListView2T<T>)e.NewElement;
				SetNativeControl(CreateNativeControl());

				this.listView.ChoiceMode = Android.Widget.ChoiceMode.Single;
				this.listView.SetSwipeListViewListener(new SwipeListViewListener(this));
			}
		}

		class SwipeListViewListener : BaseSwipeListViewListener
		{
			private NativeAndroidListViewRenderer4BrarivanArticle<T> _outer;
			public SwipeListViewListener(NativeAndroidListViewRenderer4BrarivanArticle<T> outer)
			{
				_outer = outer;
			}

			/// <summary>
			/// Positions of rows that are currently swiped open. OnOpened and OnClosed keep this
			/// list free of duplicates.
			/// </summary>
			readonly IList<int> opened = new List<int>();
			public override void OnClickFrontView(int p0)
			{
				base.OnClickFrontView(p0);
				if (_outer.disposedYet)
				{
					return;
				}
				// Any front-view click first closes the open rows. If a row was open, the click
				// only closes it and clears the tracking list, so no item is selected.
				_outer.listView.CloseOpenedItems();

				if (opened.Count > 0) // dont select item
				{
					opened.Clear();
					return;
				}
				_outer.OnItemClicked(p0);
			}

			public override void OnOpened(int p0, bool p1)
			{
				base.OnOpened(p0, p1);
				if (_outer.disposedYet)
				{
					return;
				}
				if (!opened.Contains(p0))
				{
					opened.Add(p0);
				}
			}

			public override void OnClosed(int p0, bool p1)
			{
				base.OnClosed(p0, p1);
				if (_outer.disposedYet)
				{
					return;
				}
				if (opened.Contains(p0))
				{
					opened.Remove(p0);
				}
			}

			/// <summary>
			/// List width for which the left offset was last computed. It stays -1 until both the
			/// list and the txtname view have a positive width. The offset is therefore computed on
			/// the first open that can measure both, and again only after the list width changes.
			/// </summary>
			int leftOffsetSetForWidth = -1;
			public override void OnStartOpen(int p0, int p1, bool p2)
			{
				base.OnStartOpen(p0, p1, p2);
				if (_outer.disposedYet)
				{
					return;
				}

				_outer.adapter.setupRowActions(p0);

				if (_outer.listView.Width == leftOffsetSetForWidth) {
					return; 
				}

				int viewwidth;
				if ((viewwidth = _outer.listView.Width) <= 0)
				{
					return;
				}

				LinearLayout txtname = _outer.listView.FindViewById<LinearLayout>(Resource.Id.txtname);
				if (txtname == null) {
					return; 
				}

				int txtnamewidth;
				if ((txtnamewidth = txtname.Width) <= 0) {
					return; 
				}

				leftOffsetSetForWidth = viewwidth;
				// The offset keeps the txtname part of the row visible while it is swiped. For
				// example, a 1080 px list with a 300 px txtname gives an offset of 780.
				_outer.listView.SetOffsetLeft(viewwidth - txtnamewidth);
			}
		}

		private void OnItemClicked(int position)
		{
			if (listView == null)
			{
				return;
			}
			if (disposedYet)
			{
				return;
			}

			// Positions outside the current Items range are ignored, such as a click that arrives
			// after the list shrank.
			if (position < 0 || position >= ((NativeListView2T<T>)Element).Items.Count)
			{
				return;
			}

			// The adapter receives the old and new selection before Selected is replaced, so it
			// can still see the previous item.
			adapter.markSelection(((NativeListView2T<T>)Element).Selected, ((NativeListView2T<T>)Element).Items[position]);
			((NativeListView2T<T>)Element).Selected = ((NativeListView2T<T>)Element).Items[position];

			lock (notifyItemSelected)
			{
				var d = DateTimeHelperClass.CurrentUnixTimeMillis() + 100;
				// A worker is already waiting. Moving the deadline later and pulsing makes it
				// recompute its wait. Clicks at 1000 and 1050 ms therefore produce one
				// notification at about 1150 ms.
				if (notifyItemSelected[0] > 0)
				{
					notifyItemSelected[0] = d;
					Monitor.PulseAll(notifyItemSelected);
					return;
				}

				notifyItemSelected[0] = d;
				BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), NotifyItemSelectedAsync);
			}
		}

		private void NotifyItemSelectedAsync(IAsyncRunnableParameters p)
		{
			lock (notifyItemSelected)
			{
				// Dispose may have reset the state before this runnable started.
				if (notifyItemSelected[0] <= 0)
				{
					return;
				}
				bool wait = false;
				// Monitor.Wait releases the lock, which lets OnItemClicked move the deadline. The
				// loop repeats after each wake-up or timeout until the current deadline has
				// passed.
				do
				{
					var n = DateTimeHelperClass.CurrentUnixTimeMillis();
					var settime = notifyItemSelected[0];
					var rest = settime - n;
					wait = false;
					if (rest > 0)
					{
						Monitor.Wait(notifyItemSelected, TimeSpan.FromMilliseconds(rest));
						wait = true;
					}
				}
				while (wait);

				// A value of zero here means Dispose ran during the wait, so nothing is posted.
				if (notifyItemSelected[0] <= 0)
				{
					return;
				}
				BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), NotifyItemSelectedGUI);
				// Resetting to 0 lets the next click start a new worker.
				notifyItemSelected[0] = 0;
			}
		}

		private void NotifyItemSelectedGUI(IGUIRunnableParameters p)
		{
			// The posted GUI call can run after disposal, hence this check. It reports whichever
			// item is Selected when it runs.
			if (disposedYet)
			{
				return;
			}
			((NativeListView2T<T>)Element).NotifyItemSelected(((NativeListView2T<T>)Element).Selected);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// A new Items value replaces the adapter entirely: the old one is disposed and a new
			// one is built over the current items. This happens only when both the list view and
			// the element exist.
			if (e.PropertyName == "Items")
			{
				if (listView != null)
				{
					if (Element != null)
					{
						if (adapter != null)
						{
							adapter.Dispose();
							adapter = null;
						}
						this.listView.Adapter = adapter = new NativeAndroidListViewAdapter4BrarivanArticle<T>(Xamarin.Forms.Forms.Context as Android.App.Activity,
							((NativeListView2T<T>)Element).Items, this.listView, (NativeListView2T<T>)Element);
					}
				}
			}
		}

		protected override FortySevenDeg.SwipeListView.SwipeListView CreateNativeControl()
		{
			// Returns the cached list while one exists; OnElementChanged clears the cache to force
			// a rebuild.
			if (this.listView != null)
			{
				return this.listView;
			}
			this.listView = (FortySevenDeg.SwipeListView.SwipeListView)((Xamarin.Forms.Forms.Context as Android.App.Activity).LayoutInflater.Inflate(Resource.Layout.NativeAndroidListViewRenderer4BrarivanArticle, null));
			this.listView.SetAnimationTime(250);
			this.listView.SetSelector(Resource.Drawable.bglist);

			// Without an element no adapter is attached here, so one is created only by a later
			// Items property change.
			if (Element != null)
			{
				this.listView.Adapter = adapter = new NativeAndroidListViewAdapter4BrarivanArticle<T>(Xamarin.Forms.Forms.Context as Android.App.Activity,
												((NativeListView2T<T>)Element).Items, this.listView, (NativeListView2T<T>)Element);
			}
			return this.listView;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			try
			{
				// Cleanup runs only once even if Dispose is called repeatedly, while base.Dispose
				// runs first on every call.
				if (!disposedYet) 
				{
					disposedYet = true;
					lock (notifyItemSelected)
					{
						// Zeroing the deadline makes a waiting or not-yet-started worker exit
						// without posting.
						notifyItemSelected[0] = 0;
					}

					if (adapter != null)
					{
						// jeweiliges Item immer als gesehen ablegen, auch beim wechsel auf andere Seite. aber nur einmalig
						if (adapter.AnimatedFirstImpressionKey != null)
						{
							// Adds one to the preference counter stored under the adapter's
							// first-impression key.
							DefaultXamarinActivity.getFoodApp().PresentationModel.putPrefLong(adapter.AnimatedFirstImpressionKey, 
								DefaultXamarinActivity.getFoodApp().PresentationModel.getPrefLong(adapter.AnimatedFirstImpressionKey) + 1);
						}
						adapter.Dispose();
						adapter = null;
					}
					if (listView != null)
					{
						listView.Dispose();
					}
				}
			}
			catch (Exception e1)
			{
				// Failures during cleanup go to the app's exception handler instead of
				// propagating.
				DefaultXamarinActivity.getFoodApp().handleException(e1);
			}
		}

		protected void ScrollIntoView(T bean)
		{
			if (disposedYet)
			{
				return;
			}
			if (adapter == null)
			{
				return;
			}
			adapter.ScrollIntoView(bean);
		}
	}
}
