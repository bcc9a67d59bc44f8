/*
 * Provides a navigation view bound to an EKP0PrseUpdated4EKL0Details4EKL0Transaction. When either
 * of its two pickers loses focus, the chosen ELL or LKD entry is written back to that transaction.
 * The transaction is both the binding context and the target of those writes. Dispose tears the
 * view down once, and after that both picker handlers return at once.
 */
using calletia.shared;
namespace calletia.forms
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using android.content;
	using com.biz.brarivan.android;
	using com.biz.brarivan.app;
	using com.biz.brarivan.app.common;
	using com.biz.brarivan.cloud.beans;
	using com.biz.brarivan.cloud.lists;
	using com.biz.brarivan.cloud.logging;
	using com.biz.brarivan.cloud.model;
	using com.biz.brarivan.cloud.transactions;
	using com.biz.brarivan.toolkit;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
	public partial class EKP02EKL0NavigationPane3 : ContentView, IContentFragment, IDisposable
	{
		/// <summary>
		/// Shared with the result pane, which passes in its own list transaction.
		/// </summary>
		private readonly EKP0PrseUpdated4EKL0Details4EKL0Transaction _ekp4eklViewModel;

		private readonly ContentViewListener listener;

		/// <summary>
		/// Set by Dispose before teardown; both Unfocused handlers check it first.
		/// </summary>
		private bool disposedYet;

		public EKP02EKL0NavigationPane3(EKP0PrseUpdated4EKL0Details4EKL0Transaction _ekp4eklViewModel,
			ContentViewListener alistener)
		{
			this.listener = alistener;

			this._ekp4eklViewModel = _ekp4eklViewModel;
			// The binding context is set before InitializeComponent so the markup controls bind to
			// the transaction as they are built. The Unfocused handlers can be attached only
			// afterwards, once xELLPicker and xLKDPicker exist.
			this.BindingContext = _ekp4eklViewModel;
			InitializeComponent();
			this.xELLPicker.Unfocused += this.xELLPicker_Unfocused;
			this.xLKDPicker.Unfocused += this.xLKDPicker_Unfocused;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void xLKDPicker_Unfocused(object sender, FocusEventArgs e)
		{
			if (this.disposedYet)
			{
				return;
			}
			try
			{
				// SelectedIndex picks from ObservedLKDSearchModel by position, so the picker's
				// items must follow that list's order. Any exception from the lookup or assignment
				// goes to handleException.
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
			if (this.disposedYet)
			{
				return;
			}
			try
			{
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
			if (this.disposedYet)
			{
				return;
			}
			// The flag is set before OnDisposing, so a second Dispose returns at once, even if
			// OnDisposing threw.
			this.disposedYet = true;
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
			// A null Content means teardown already ran. Otherwise the handlers are detached, the
			// item sources cleared and the pickers disposed before Content is dropped.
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


		/// <summary>
		/// BrarivanArticleTypedResultPaneEKP04EKL0 implements this and passes itself in
		/// CreateNavigationFragment.
		/// </summary>
		public interface ContentViewListener
		{
			void notifySelectableSelected(EKL item);
		}
	}
}
