/*
 * Gives EKP2EKLNavigationPane3 the same picker handling and teardown as the EKP02EKL0 pane, bound
 * to an EKP4EKLDetails4EKLTransaction. When either picker loses focus, the chosen ELL or LKD entry
 * is copied into that transaction. Dispose releases the pickers only once.
 */
namespace calletia.forms
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using com.biz.brarivan.android;
	using com.biz.brarivan.app;
	using com.biz.brarivan.app.common;
	using com.biz.brarivan.cloud.beans;
	using com.biz.brarivan.cloud.jdbc;
	using com.biz.brarivan.cloud.lists;
	using com.biz.brarivan.cloud.logging;
	using com.biz.brarivan.cloud.model;
	using com.biz.brarivan.cloud.transactions;
	using com.biz.brarivan.toolkit;
	using Xamarin.Forms;

	[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors"), ExportingApi]
	public partial class EKP2EKLNavigationPane3
	{
		public EKP2EKLNavigationPane3(EKP4EKLDetails4EKLTransaction _ekp4eklViewModel,
			ContentViewListener alistener)
		{
			this.listener = alistener;

			this._ekp4eklViewModel = _ekp4eklViewModel;
			// BindingContext is set before InitializeComponent so bindings resolve against the
			// transaction. The handlers attach afterwards because the pickers are created there.
			BindingContext = _ekp4eklViewModel;

			InitializeComponent();
			this.xELLPicker.Unfocused += this.xELLPicker_Unfocused;
			this.xLKDPicker.Unfocused += this.xLKDPicker_Unfocused;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void xLKDPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (disposedYet)
			{
				return;
			}
			try
			{
				// SelectedIndex picks from ObservedLKDSearchModel by position. Exceptions from the
				// lookup are reported through handleException instead of escaping the focus event.
				this._ekp4eklViewModel.ObservedLKDSelected =
					this._ekp4eklViewModel.ObservedLKDSearchModel[this.xLKDPicker.SelectedIndex];
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void xELLPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (disposedYet)
			{
				return;
			}
			try
			{
				// The ELL picker maps to ObservedELLSearchModel in the same way.
				this._ekp4eklViewModel.ObservedELLSelected =
					this._ekp4eklViewModel.ObservedELLSearchModel[this.xELLPicker.SelectedIndex];
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}


		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly"),
		 SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public void Dispose()
		{
			if (disposedYet)
			{
				return;
			}
			// Marking the pane disposed before OnDisposing turns repeated calls into no-ops, even
			// when teardown fails.
			disposedYet = true;
			try
			{
				this.OnDisposing();
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void OnDisposing()
		{
			// Returns early if Content was already cleared. Otherwise the handlers are detached
			// before the pickers are disposed and Content is set to null.
			if (this.Content == null)
			{
				return;
			}
			this.xELLPicker.Unfocused -= this.xELLPicker_Unfocused;
			this.xLKDPicker.Unfocused -= this.xLKDPicker_Unfocused;
			this.xELLPicker.ItemsSource = null;
			this.xLKDPicker.ItemsSource = null;
			this.xELLPicker.Dispose();
			this.xLKDPicker.Dispose();
			this.Content = null;
		}
	}
}
