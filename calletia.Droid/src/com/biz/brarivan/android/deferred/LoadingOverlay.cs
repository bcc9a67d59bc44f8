/*
 * A full-size RelativeLayout drawn over a page: a white layer at 55% opacity with a large spinner
 * centred on it. Show attaches the overlay once to the given container and afterwards only
 * restores its opacity and visibility. Hide fades it out over one second and then sets it Gone
 * without removing it, so the next Show can reuse it. OnLayout places the children itself,
 * stretching the white layer to the full bounds and centring the spinner at its measured size.
 */
using System;
using android.content;
using android.util;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using com.biz.brarivan.android.deferred;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.j2pcl.lang;
using Color = Android.Graphics.Color;

namespace com.biz.brarivan.android.deferred
{
	public class LoadingOverlay : RelativeLayout
	{
		private readonly com.biz.brarivan.android.FoodApp sellyapp;
		private readonly View _alphaview;
		public LoadingOverlay(com.biz.brarivan.android.FoodApp sellyapp, FrameLayout view) : base(view.Context)
		{
			this.sellyapp = sellyapp;
			this.SetBackgroundColor(Color.Transparent);

			this.Alpha = 1.0f;
			// -1 is MatchParent, so the overlay fills its container.
			this.LayoutParameters = new FrameLayout.LayoutParams(-1, -1);


			var alp = new FrameLayout(view.Context);

			// The white layer matches the parent; the spinner below uses -2, WrapContent.
			var rl = new RelativeLayout.LayoutParams(-1, -1);
			alp.SetBackgroundColor(Color.White);
			alp.Alpha = 0.55f;
			rl.AddRule(LayoutRules.CenterHorizontal);
			rl.AddRule(LayoutRules.CenterVertical);
			alp.LayoutParameters = rl;
			this._alphaview = alp;

			var ai = new ProgressBar(view.Context, null, Android.Resource.Attribute.ProgressBarStyleLarge);

			var mam = new RelativeLayout.LayoutParams(-2, -2);
			mam.AddRule(LayoutRules.CenterHorizontal);
			mam.AddRule(LayoutRules.CenterVertical);


			ai.LayoutParameters = mam;

			AddView(alp);
			AddView(ai);
		}



		public void Show(ViewGroup aview)
		{
			if (aview == null)
			{
				return;
			}

			if (this.Parent == aview)
			{
				// Cancelling the fade stops its end action from setting the overlay Gone after
				// this show.
				this.Animate().Cancel();
				this.Alpha = 1;
				this.Visibility = ViewStates.Visible;
				return;
			}
			// AddView throws if the overlay already belongs to a different container.
			aview.AddView(this);
			// Clickable with an empty handler so taps are consumed and don't reach the page
			// underneath.
			this.Clickable = true;
			this.Click += delegate { };

		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			var count = this.ChildCount;
			var width = r - l;
			var height = b - t;
			for (int i = 0; i < count; i++)
			{
				var child = this.GetChildAt(i);
				// Only the spinner is measured; the white layer takes the full bounds without
				// measuring.
				if (child != _alphaview)
					child.Measure(MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.AtMost), MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.AtMost));

				var childWidth = child != _alphaview ? child.MeasuredWidth : r - l;
				var childHeight = child != _alphaview ? child.MeasuredHeight : b - t;
				// Example: 1080 wide bounds and a 144 wide spinner give left (1080 - 144) / 2 =
				// 468; the white layer gets left 0.
				var childLeft = (r - l - childWidth) / 2;
				var childTop = (b - t - childHeight) / 2;
				child.Layout(childLeft, childTop, childLeft + childWidth, childTop + childHeight);
			}
		}

		public void Hide()
		{
			this.ClearAnimation();
			// Fades opacity to 0 over 1000 ms with an accelerating curve, then sets Gone while the
			// overlay stays attached.
			this.Animate()
				.Alpha(0.0f)
				.SetDuration(1000)
				.SetInterpolator(new AccelerateInterpolator())
				.WithEndAction(new Java.Lang.Runnable(() => Visibility = ViewStates.Gone)).Start();
		}
	}
}
