/*
 * Shows a confirmation overlay bound to a transaction, starting hidden. Showing makes the view
 * visible at zero opacity and fades its content in over 250 ms. Hiding fades the content out over
 * 250 ms. After each fade, a runnable queued through invokeLater completes the visual state.
 * Tapping the glass pane hides the overlay, and tapping OK runs handleBeanAction and then hides
 * it. Once Dispose has set disposedYet, every entry point returns early.
 */
using System;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.lang;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calletia.forms
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class BSTConfirmDialog : ContentView, IDisposable
	{
		public BSTConfirmDialog (BSP4BSTDetails4BSTTransaction _currentTransaction)
		{
			this.BindingContext = _currentTransaction;
			InitializeComponent ();

			// Starting hidden lets the first ShowDialog pass its IsVisible check.
			_hideGUI ();

			xBSPMeGlassPane.Clicked += (object sender, EventArgs e) => {
				this.HideDialog ();
			};
			this.xOkButton.Clicked += (object sender, EventArgs e) => {
				handleBeanAction();
				this.HideDialog ();
			};
		}

		void handleBeanAction ()
		{
			if (disposedYet) {
				return;
			}

			try {
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}

		void _hideGUI()
		{
			Content.Opacity = 0;
			IsVisible = false;
		}

		void _prepareShow()
		{
			Content.Opacity = 0;
			IsVisible = true;
		}

		public void ShowDialog()
		{
			if (disposedYet) {
				return;
			}

			// IsVisible turns false only when the queued hide runnable runs, so a ShowDialog
			// during a fade-out returns here.
			if (IsVisible) {
				return;
			}

			this._prepareShow ();
			this.ShowDialogAsync ();

		}

		public bool HideDialog()
		{
			if (disposedYet) {
				return false;
			}

			if (!IsVisible) {
				return false;
			}

			this.HideDialogAsync();

			return true;
		}

		async void ShowDialogAsync()
		{
			await Content.FadeTo (1, 250, Easing.CubicIn);
			DefaultXamarinActivity.getFoodApp().invokeLater (new PageContentOpacity(){_outer = this, _visible=true});
		}
			
		async void HideDialogAsync()
		{
			await Content.FadeTo (0, 250, Easing.CubicOut);
			DefaultXamarinActivity.getFoodApp().invokeLater (new PageContentOpacity(){_outer=this, _visible=false});
		}

		/// <summary>
		/// Runs after a fade finishes. Showing pins opacity at 1, and hiding resets opacity to 0
		/// and clears IsVisible.
		/// </summary>
		class PageContentOpacity : Runnable
		{
			public BSTConfirmDialog _outer { get; set; }

			public bool _visible { get; set; }

			public void run ()
			{
				// Dispose can run between the fade and this call and nulls Content, so the flag
				// stops the runnable touching it.
				if (_outer.disposedYet) {
					return;
				}

				if (_visible) {
					_outer.Content.Opacity = 1;
					return;
				}

				_outer._hideGUI ();
			}
		}

		#region IDisposable Support

		private bool disposedYet = false; 

		public void Dispose()
		{
			if (disposedYet) {
				return;
			}
			// The flag is set before teardown, so repeated calls and a failing OnDisposing still
			// leave the view disposed.
			disposedYet = true;

			try {
				this.OnDisposing ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}

		void OnDisposing()
		{
			if (Content == null) {
				return;
			}

			Content = null;
		}
		#endregion
	}
}
