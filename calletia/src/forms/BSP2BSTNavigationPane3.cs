/*
 * Shows a transaction's details pane bound to its view model and passes user actions on to a
 * listener. Two pickers copy the chosen entry from their search lists into the view model when
 * they lose focus. Taps on the remark and date controls, list selections and a confirmed submit
 * are forwarded to the listener together with the view model. After Dispose every handler returns
 * early, and exceptions in the picker and list handlers go to the app's handleException instead of
 * escaping.
 */
using System;

using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using com.biz.brarivan.toolkit;

using Xamarin.Forms;

using calletia.shared;
using calletia.forms;


namespace calletia.forms
{
	public partial class BSP2BSTNavigationPane3 : ContentView, IContentFragment, IDisposable
	{
		/// <summary>
		/// Used as the BindingContext, filled in by the pickers, and passed to the listener on
		/// every callback.
		/// </summary>
		private readonly BSP4BSTDetails4BSTTransaction _bsp4bstViewModel;

		/// <summary>
		/// May be null; each forwarding step checks it and then does nothing.
		/// </summary>
		private readonly ContentViewListener listener;

		private bool disposedYet;

		public	BSP2BSTNavigationPane3(BSP4BSTDetails4BSTTransaction _bsp4bstViewModel, ContentViewListener alistener)
		{
			this.listener = alistener;
			this._bsp4bstViewModel = _bsp4bstViewModel;

			// Set before InitializeComponent so the bindings it creates resolve against the view
			// model.
			BindingContext = _bsp4bstViewModel;
			this.InitializeComponent();
			this.xBSTRemarkLabel.TextColor = SharedResources.color_tint;
			this.xLDateLabel.TextColor = SharedResources.color_tint;

			// Subscribed here and removed again in OnDisposing.
			xELLPicker.Unfocused += xELLPicker_Unfocused;
			xLKDPicker.Unfocused += xLKDPicker_Unfocused;
		}

		private void xLKDPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (disposedYet) return;
			try { 
				// The picker's SelectedIndex chooses the matching entry of the search list.
				_bsp4bstViewModel.ObservedLKDSelected = _bsp4bstViewModel.ObservedLKDSearchModel[xLKDPicker.SelectedIndex];
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		private void OnLDateClicked(Object sender, EventArgs args)
		{
			if (disposedYet) return;
			if (null != listener) {
				listener.OnBSTLDateClicked(_bsp4bstViewModel);
			}
		}

		private void OnRemarkClicked(Object sender, EventArgs args)
		{
			if (disposedYet) return;
			if (null != listener) {
				listener.OnBSTRemarkClicked(_bsp4bstViewModel);
			}
		}

		private async void OnSubmitClicked(Object sender, EventArgs args)
		{
			if (disposedYet) return;
			// Cancel makes DisplayAlert return false, so nothing is submitted.
			if(!(await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
			DefaultXamarinActivity.getFoodApp().Resources.getString("action_bst_checkout_now_question"), null,
			DefaultXamarinActivity.getFoodApp().Resources.getString("ok"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"))))return;
			 
			// The runnable checks disposedYet again when it runs, because the pane may be disposed
			// after it is handed to invokeLater.
			DefaultXamarinActivity.getFoodApp().invokeLater(new SubmitOrderNowRunnableGUI(this));
		}

		private sealed class SubmitOrderNowRunnableGUI : com.biz.brarivan.j2pcl.lang.Runnable {
			private readonly BSP2BSTNavigationPane3 _outer;
			
			public SubmitOrderNowRunnableGUI(BSP2BSTNavigationPane3 outer) {
				_outer = outer;
			}

			public void run() {
				if (_outer.disposedYet) return;
				if (null != _outer.listener) {
					_outer.listener.OnSubmitOrderNow (_outer._bsp4bstViewModel);
				}
			}
		}

		private void xELLPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (disposedYet) return;
			try { 
				_bsp4bstViewModel.ObservedELLSelected = _bsp4bstViewModel.ObservedELLSearchModel[xELLPicker.SelectedIndex];
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		private void xBSTList_ItemSelected(object sender, SelectedItemChangedEventArgs e) {
			if (disposedYet) return;
			try {
				if (null == e) return;
				if (null != listener) {
					// A null SelectedItem is passed on as null; an item that is not a BST fails
					// the cast and goes to handleException.
					listener.notifySelectableSelected((BST)e.SelectedItem);
				}
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		public void Dispose()
		{
			if (disposedYet) return;
			// Set before cleanup so a second call and any later event return early, even if
			// OnDisposing throws.
			disposedYet = true;
			try { 
				this.OnDisposing();
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		private void OnDisposing()
		{
			// Returns when Content is already cleared, so there are no controls left to release.
			if (null == this.Content) return;

			xELLPicker.Unfocused -= xELLPicker_Unfocused;
			xLKDPicker.Unfocused -= xLKDPicker_Unfocused;

			// Item lists are detached before each picker is disposed, and then Content is cleared.
			xELLPicker.ItemsSource = null;
			xLKDPicker.ItemsSource = null;

			xELLPicker.Dispose();
			xLKDPicker.Dispose();

			base.Content = null;
		}

		public interface ContentViewListener
		{
			void notifySelectableSelected(BST item);

			void OnBSTRemarkClicked(BSP4BSTDetails4BSTTransaction _transaction);

			void OnBSTLDateClicked(BSP4BSTDetails4BSTTransaction _transaction);

			void OnSubmitOrderNow(BSP4BSTDetails4BSTTransaction _transaction);
		}
	}
}
