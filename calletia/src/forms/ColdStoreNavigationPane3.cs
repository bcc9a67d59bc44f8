/*
 * Edits a cold-store transaction view model through two pickers and a group list. Each picker
 * copies its selected entry into the model's matching Observed property only when it loses focus.
 * The group list binds its items and a two-way selection to properties of the model's
 * ObservedDetails4ColdStoreTransaction. Each selection is forwarded to an optional listener. All
 * handlers check the shared disposedYet flag. Dispose runs teardown once: it unhooks the handlers,
 * clears and disposes the pickers, and drops Content.
 */
using System;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.db;
using com.biz.brarivan.cloud.transactions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calletia.shared;

namespace calletia.forms
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ColdStoreNavigationPane3 : ContentView, IContentFragment, IDisposable
	{
		private readonly BSP4BSTDetails4ColdStoreTransaction _coldstoreViewModel;
		/// <summary>
		/// May be null, in which case list selections are not forwarded.
		/// </summary>
		private readonly ContentViewListener listener;

		public ColdStoreNavigationPane3 (
			BSP4BSTDetails4ColdStoreTransaction aColdstoreViewModel,
			ContentViewListener alistener)
		{
			this.listener = alistener;
			this._coldstoreViewModel = aColdstoreViewModel;

			this.BindingContext = aColdstoreViewModel;
			this.InitializeComponent ();

			this.xELLPicker.Unfocused += xELLPicker_Unfocused;
			this.xLKDPicker.Unfocused += xLKDPicker_Unfocused;

			this.xBSPTGroupList.VerticalOptions = LayoutOptions.FillAndExpand;
			// These bindings resolve against the list's own BindingContext,
			// ObservedDetails4ColdStoreTransaction, assigned just below, not against the view
			// model bound to the pane.
			xBSPTGroupList.SetBinding (
				NativeListView2BSPTGroup.ItemsProperty,
				new Binding (nameof(BSP4BSTDetails4ColdStoreTransaction.ObservedBSPTGroupSearchModel)));
			xBSPTGroupList.SetBinding (
				NativeListView2BSPTGroup.SelectedProperty,
				new Binding (nameof(BSP4BSTDetails4ColdStoreTransaction.ObservedBSPTGroupSelected), 
					BindingMode.TwoWay));
			((BindableObject)xBSPTGroupList).BindingContext = aColdstoreViewModel.ObservedDetails4ColdStoreTransaction;
			this.xBSPTGroupList.ItemSelected += xBSPTGroupList_ItemSelected;
		}

		void xLKDPicker_Unfocused (object sender, FocusEventArgs e)
		{
			if (disposedYet) {
				return;
			}

			try {
				// The selection is read by index into the search model. Any failure of the lookup
				// or assignment goes to the app's exception handler, and the previous selection
				// stays.
				_coldstoreViewModel.ObservedLKDSelected = _coldstoreViewModel.ObservedLKDSearchModel [xLKDPicker.SelectedIndex];
			} catch (Exception f) {
				DefaultXamarinActivity.getFoodApp ().handleException (f);
			}
		}

		void xELLPicker_Unfocused (object sender, FocusEventArgs e)
		{
			if (disposedYet) {
				return;
			}

			try {
				_coldstoreViewModel.ObservedELLSelected = _coldstoreViewModel.ObservedELLSearchModel [xELLPicker.SelectedIndex];
			} catch (Exception f) {
				DefaultXamarinActivity.getFoodApp ().handleException (f);
			}
		}
	
		void xBSPTGroupList_ItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			if (disposedYet) {
				return;
			}

			try {
				if (e == null) {
					return;
				}

				if (listener != null) {
					// If SelectedItem is not a BSTTGroupSelectable, the cast throws and the
					// exception goes to the handler below.
					listener.notifySelectableSelected ((BSPTContract.BSTTGroupSelectable)e.SelectedItem);	
				}
			} catch (Exception f) {
				DefaultXamarinActivity.getFoodApp ().handleException (f);
			}
		}

		/// <summary>
		/// Receives the group item chosen in the list.
		/// </summary>
		public interface ContentViewListener
		{
			void notifySelectableSelected (BSPTContract.BSTTGroupSelectable item);
		}

		#region IDisposable implementation

		bool disposedYet = false;
		
		public void Dispose ()
		{
			if (disposedYet) {
				return;
			}
			// The flag is set before teardown, so later events and repeated calls return early
			// even if OnDisposing throws.
			disposedYet = true;

			try {
				OnDisposing ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}

		void OnDisposing ()
		{
			// A null Content means there is nothing left to tear down.
			if (Content == null) {
				return;
			}

			// Unhooking before disposing the pickers stops late events reaching this view.
			this.xBSPTGroupList.ItemSelected -= xBSPTGroupList_ItemSelected;

			this.xELLPicker.Unfocused -= xELLPicker_Unfocused;
			this.xLKDPicker.Unfocused -= xLKDPicker_Unfocused;

			this.xELLPicker.ItemsSource = null;
			this.xLKDPicker.ItemsSource = null;

			this.xELLPicker.Dispose ();
			this.xLKDPicker.Dispose ();

			Content = null;
		}

		#endregion

	}
}
