/*
 * A SearchBar that adds three events raised from code. OnSearchTextCompleted raises
 * SearchTextCompleted, and Focus and Unfocus raise FocusedCompleted or UnfocusedCompleted after
 * the base call.
 */
using System;
using System.Runtime.CompilerServices;

namespace calletia.forms
{
	public class NativeSearchBar : global::Xamarin.Forms.SearchBar
	{
		public event EventHandler SearchTextCompleted;

		public event EventHandler<global::Xamarin.Forms.FocusEventArgs> FocusedCompleted;

		public event EventHandler<global::Xamarin.Forms.FocusEventArgs> UnfocusedCompleted;


		public NativeSearchBar () : base ()
		{
		}

		public void OnSearchTextCompleted()
		{
			if (this.SearchTextCompleted == null) {
				return;
			}
			this.SearchTextCompleted (this, EventArgs.Empty);
		}


		/// <summary>
		/// This hides the base method rather than overriding it, so a call through a base-typed
		/// reference raises no event. The event fires even when base.Focus returns false.
		/// </summary>
		public new bool Focus()
		{
			var ret = base.Focus ();

			if (this.FocusedCompleted != null) {
				this.FocusedCompleted (this, new global::Xamarin.Forms.FocusEventArgs(this, true));
			}
			return ret;
		}

		public new void Unfocus()
		{
			base.Unfocus ();

			if (this.UnfocusedCompleted != null) {
				this.UnfocusedCompleted (this, new global::Xamarin.Forms.FocusEventArgs(this, false));
			}
		}
	}
}
