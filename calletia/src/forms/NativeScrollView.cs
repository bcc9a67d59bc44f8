/*
 * A ScrollView that, when a device flag is set, detaches its content after each child is added and
 * keeps that content in DiscardedChild.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;

namespace calletia.forms
{
	public class NativeScrollView : global::Xamarin.Forms.ScrollView
	{

		public bool discardChildren {
			get;
			set;
		}

		public View DiscardedChild {
			get;
			set;
		}

		public NativeScrollView () : base()
		{
			this.discardChildren = com.biz.brarivan.cloud.model.BrarivanDevice.ContentFragmentHandler_NativeScrollView_DiscardContentFix;
		}


		protected override void OnChildAdded (Element child)
		{

			// The base handler runs first; then, with discardChildren on, the new Content is
			// parked in DiscardedChild and cleared.
			base.OnChildAdded (child);

			if (!this.discardChildren) {
				return;
			}

			if (this.Content != null) {
				this.DiscardedChild = this.Content;
				this.Content = null;
			}
		}
	}
}
