/*
 * Shows and hides a loading overlay on the view group that DeferredPageCreator holds as the
 * current page container. One overlay is created lazily per container and cached in a table keyed
 * by that container, so repeated show and hide calls reuse it. Visibility is judged by finding a
 * view with the shared tag inside the container. Hiding is posted through the app's invokeLater
 * and only starts a fade that leaves the overlay attached but gone.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.system;
using Debug = System.Diagnostics.Debug;
using com.biz.brarivan.j2pcl.lang;
using android.util;

namespace com.biz.brarivan.android.deferred
{
	public sealed class DeferredProgress : IDeferredProgress
	{
		/// <summary>
		/// One overlay per container; entries are added here and never removed.
		/// </summary>
		private readonly global::com.biz.brarivan.cloud.lists.Hashtable<ViewGroup, LoadingOverlay> hoverlay = new global::com.biz.brarivan.cloud.lists.Hashtable<ViewGroup, LoadingOverlay>();
		/// <summary>
		/// Carries one overlay to a later Hide call; exceptions are reported to the app rather than
		/// thrown.
		/// </summary>
		private sealed class HideRunnable : Runnable
		{
			private readonly LoadingOverlay _overlay;
			public HideRunnable(LoadingOverlay overlay)
			{
				this._overlay = overlay;
			}

			public void run()
			{
				try
				{
					this._overlay.Hide();
				}
				catch(Exception e)
				{
					DefaultXamarinActivity.getFoodApp().handleException(e);
				}
			}
		}
		public void showProgress()
		{

			// A visible overlay may be fading out after a hide: Show restores it, and is a no-op
			// for one that is fully shown.
			ViewGroup aview;
			if((aview = this.getCurrentView()) == null)
			{
				return;
			}

			LoadingOverlay aoverlay = this.getOverlay(aview);

			if(aoverlay == null)
			{
				return;
			}

			aoverlay.Show(aview);
		}

		public void hideProgress()
		{

			// With no overlay attached or already hidden, the call does nothing and posts no work.
			if(!isVisible())
			{
				return;
			}

			ViewGroup aview;
			if((aview = this.getCurrentView()) == null)
			{
				return;
			}

			LoadingOverlay aoverlay = this.getOverlay(aview);
			if(aoverlay == null)
			{
				return;
			}

			// The fade is started later, not during this call, so isVisible can still report true
			// right after hideProgress returns.
			DefaultXamarinActivity.getFoodApp().invokeLater(new HideRunnable(aoverlay));
		}


		public bool isVisible()
		{
			var aview = this.getCurrentView();
			if(aview == null)
			{
				return false;
			}

			// Must match the tag set in getOverlay; the lookup searches the container and its
			// children.
			var overlay = aview.FindViewWithTag("12345600");

			return overlay != null && overlay.Visibility == ViewStates.Visible;
		}

		private ViewGroup getCurrentView()
		{
			// The cast throws if a different page creator type is registered.
			DeferredPageCreator creator = ((DeferredPageCreator)DefaultPageCreationManager.getDeferredPageCreator());
			return creator.navigationPageView;
		}

		private LoadingOverlay getOverlay(ViewGroup view)
		{
			if (view == null)
			{
				return null;
			}

			LoadingOverlay res = this.hoverlay[view];

			if (res != null)
			{
				return res;
			}

			// The container must be a FrameLayout: otherwise the cast gives null and the overlay
			// constructor fails when it reads the view's Context.
			res = new LoadingOverlay(DefaultXamarinActivity.getFoodApp(), view as FrameLayout);
			res.Tag = "12345600";
			this.hoverlay[view] = res;

			return res;
		}

		/// <summary>
		/// The network activity indicator has no effect on this platform.
		/// </summary>
		public void showNetworkActivityStatus(bool state)
		{
		}
	}
}
