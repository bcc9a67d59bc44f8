/*
 * Shows a confirmation pane with a single OK button that reports completion to the handler. The
 * pane binds to itself unless a bindingTransaction object is passed in. That object replaces the
 * context before InitializeComponent, so the XAML bindings resolve against it. The column width is
 * three quarters of the parent's width, clamped between 160 and 240.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using calletia.shared;

namespace calletia.forms
{
	public partial class MNCProtocolCompletedPane : global::Xamarin.Forms.ContentView, IContentFragment
	{
		bool disposedYet = false;

		public interface MNCProtocolCompletedHandler
		{
			void OnProtocolCompleted ();
		}

		readonly MNCProtocolCompletedHandler mncProtocolCompletedHandler;

		/// <summary>
		/// Always false, whatever state the pane is in.
		/// </summary>
		public bool ObservedCanConfirmCompletedProtocol {

			get {
				return false;
			}
		}

		public string ObservedSubmittedProtocolIDAsStr {
			
			get {
				// Always null.
				return null;
			}
		}



		public MNCProtocolCompletedPane (com.biz.brarivan.cloud.beans.BrarivanArticle _details, global::Xamarin.Forms.ContentPage parent, MNCProtocolCompletedHandler ahandler, object bindingTransaction)
		{
			this.BindingContext = this;

			this.mncProtocolCompletedHandler = ahandler;


			// Must come before InitializeComponent so that the bindings created there use this
			// object.
			if (bindingTransaction != null) {
				this.BindingContext = bindingTransaction;
			}


			InitializeComponent ();

			// For example, a parent of 400 gives 300, which is capped at 240; a parent of 180
			// gives 135, which is raised to 160.
			double width = parent.Width * 3.0 / 4.0;
			width = Math.Min (240.0, width);
			width = Math.Max (160.0, width);

			this.xMNCProtocolCompletedPaneGrid.ColumnDefinitions [0].Width = new global::Xamarin.Forms.GridLength (width, global::Xamarin.Forms.GridUnitType.Absolute);


			this.xOkButton.Clicked += (object sender, EventArgs e) => {
				handleBeanAction ();
			};


		}
		
		
		public void Dispose () {
			if (disposedYet) {
				return;
			}
			disposedYet = true;
			try {
				
				OnDisposing ();
				
			} catch (Exception theException) {
				((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)global::com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()).handleException (theException);
			}
		}
		
		void OnDisposing () {
			if (this.Content == null) {
				return;
			}
			this.Content = null;
		}


		void handleBeanAction ()
		{
			if (disposedYet) {
				return;
			}
			// Without a handler, a tap on OK does nothing.
			if (this.mncProtocolCompletedHandler == null) {
				return;
			}



			try {

				// Any exception from the handler goes to the app's handleException instead of
				// escaping the click event.
				this.mncProtocolCompletedHandler.OnProtocolCompleted ();

			} catch (Exception theException) {
				((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()).handleException (theException);
			} finally {
			}
		}


		public void UnFocusFields ()
		{
			if (disposedYet) {
				return;
			}



			try {




			} catch (Exception theException) {
				((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()).handleException (theException);
			} finally {
			}
		}


		public bool isUnsavedData ()
		{
			if (disposedYet) {
				return false;
			}
			// Reports pending data for as long as the pane is not disposed.
			return true;
		}
	}
}
