/*
 * Shows a transaction's details pane bound to its view model, with three pickers and a list of WGR
 * items. When a picker loses focus, its chosen entry is copied from the matching search list into
 * the view model. The list reads its items from ObservedWGRSearchModel, keeps its selection in
 * sync with ObservedWGRSelected, and passes each selected item to the listener. Once Dispose has
 * run, every handler returns early, and OnDisposing detaches handlers and item sources before it
 * disposes the pickers.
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
	public partial class WST4WGRNavigationPane3 : ContentView, IContentFragment, IDisposable
	{
		private readonly WST4WGRDetails4WGRTransaction _wst4wgrViewModel;

		private readonly ContentViewListener listener;

		private bool disposedYet;

		public	WST4WGRNavigationPane3(WST4WGRDetails4WGRTransaction _wst4wgrViewModel, ContentViewListener alistener)
		{
			this.listener = alistener;
			this._wst4wgrViewModel = _wst4wgrViewModel;

			BindingContext = _wst4wgrViewModel;
			this.InitializeComponent();

			xELLPicker.Unfocused += xELLPicker_Unfocused;
			xLKDPicker.Unfocused += xLKDPicker_Unfocused;
			xLSTPicker.Unfocused += xLSTPicker_Unfocused;

			// The list's own BindingContext is set here so its two bindings resolve against the
			// view model.
			this.xWGRList.VerticalOptions = LayoutOptions.FillAndExpand;
			this.xWGRList.SetBinding(NativeListView2WGR.ItemsProperty, "ObservedWGRSearchModel");
			// TwoWay means a selection made in the list is written back to ObservedWGRSelected.
			this.xWGRList.SetBinding(NativeListView2WGR.SelectedProperty, new Binding("ObservedWGRSelected", BindingMode.TwoWay));
			this.xWGRList.BindingContext = this._wst4wgrViewModel;
			this.xWGRList.ItemSelected += xWGRList_ItemSelected;
		}

		private void xLSTPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (disposedYet) return;
			try { 
				// Any exception from this lookup goes to handleException instead of leaving the
				// focus handler.
				_wst4wgrViewModel.ObservedLSTSelected = _wst4wgrViewModel.ObservedLSTSearchModel[xLSTPicker.SelectedIndex];
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		private void xLKDPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (disposedYet) return;
			try { 
				_wst4wgrViewModel.ObservedLKDSelected = _wst4wgrViewModel.ObservedLKDSearchModel[xLKDPicker.SelectedIndex];
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		private void xELLPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (disposedYet) return;
			try { 
				_wst4wgrViewModel.ObservedELLSelected = _wst4wgrViewModel.ObservedELLSearchModel[xELLPicker.SelectedIndex];
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		private void xWGRList_ItemSelected(object sender, SelectedItemChangedEventArgs e) {
			if (disposedYet) return;
			try {
				if (null == e) return;
				if (null != listener) {
					// A null SelectedItem is passed on as null; an item that is not a WGR fails
					// the cast and goes to handleException.
					listener.notifySelectableSelected((WGR)e.SelectedItem);
				}
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		public void Dispose()
		{
			if (disposedYet) return;
			// Set before cleanup so a repeated call returns at once, even when OnDisposing throws.
			disposedYet = true;
			try { 
				this.OnDisposing();
			} catch (Exception ex) { DefaultXamarinActivity.getFoodApp().handleException(ex); }
		}

		private void OnDisposing()
		{
			if (null == this.Content) return;

			// Every handler added in the constructor is removed here before the controls are
			// released.
			this.xWGRList.ItemSelected -= xWGRList_ItemSelected;
			xLSTPicker.Unfocused -= xLSTPicker_Unfocused;
			xELLPicker.Unfocused -= xELLPicker_Unfocused;
			xLKDPicker.Unfocused -= xLKDPicker_Unfocused;

			xLSTPicker.ItemsSource = null;
			xELLPicker.ItemsSource = null;
			xLKDPicker.ItemsSource = null;

			xLSTPicker.Dispose ();
			xELLPicker.Dispose();
			xLKDPicker.Dispose();

			base.Content = null;
		}

		public interface ContentViewListener
		{
			void notifySelectableSelected(WGR item);
		}
	}
}
