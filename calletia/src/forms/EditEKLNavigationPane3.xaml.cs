/*
 * Edit-screen view whose buttons forward new, save and cancel to the edit transaction and a
 * listener, and which slides a sort panel in and out. The panel rests off-screen just past the
 * content width. OnSortClicked builds the sort list on first use (tablet view only), slides the
 * panel to 0, turns sort mode on and refreshes the sort model. OnSortStopClicked slides it back,
 * commits the model and turns sort mode off. After Dispose, every handler returns at once.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

using calletia.shared;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.android;
using calletia.ios;
using com.biz.brarivan.cloud.beans;

namespace calletia.forms
{
	public partial class EditEKLNavigationPane3 : ContentView, IContentFragment, IDisposable
	{
		/// <summary>
		/// Implemented by the owning pane: setEditEKLSortable switches sort mode, and the other two
		/// end editing.
		/// </summary>
		public interface ContentViewListener
		{
			void setEditEKLSortable(bool flag);
			void OnApplyChanges();
			void OnDiscardChanges();
		}
		private readonly EKLEditTransaction _transaction;
		private readonly ContentViewListener listener;
		/// <summary>
		/// Set once by Dispose; each handler checks it first.
		/// </summary>
		private bool disposedYet;
		/// <summary>
		/// Built on the first sort request; it stays null when not in tablet view, and then sorting
		/// never opens.
		/// </summary>
		private NativeListView2SortEKL listView;

		public bool ObservedCanSortExtendedOnDevice
		{
			get
			{
				return SharedResources.isTabletView();
			}
		}

		public EditEKLNavigationPane3(EKLEditTransaction _transaction, ContentViewListener alistener)
		{
			listener = alistener;
			this._transaction = _transaction;
			this.BindingContext = _transaction;
			InitializeComponent();
			// Puts the sort panel off-screen, 10 units beyond the main page width, before the
			// first layout.
			this.xEKLSortGrid.TranslationX = Application.Current.MainPage.Bounds.Width + 10d;
		}

		/// <summary>
		/// Binds the list to the transaction's sort model and puts it in grid column 0, row 0.
		/// </summary>
		private void prepareListView()
		{
			if (listView != null)
			{
				return;
			}
			if (!ObservedCanSortExtendedOnDevice)
			{
				return;
			}
			listView = new NativeListView2SortEKL();
			listView.VerticalOptions = LayoutOptions.FillAndExpand;
			listView.HorizontalOptions = LayoutOptions.FillAndExpand;
			listView.SetBinding(listView.getItemsProperty(), "ObservedSelectableSortModel");
			listView.BindingContext = _transaction;
			xEKLSortGrid.Children.Add
				(listView, 0, 1, 0, 1);
		}
		protected override void LayoutChildren(double x, double y, double width, double height)
		{
			base.LayoutChildren(x, y, width, height);
			// Keeps the panel hidden after each layout by placing it just past the content width.
			// An open panel (slid in to 0) is left where it is.
			if (this.xEKLSortGrid.TranslationX != 0d)
				this.xEKLSortGrid.TranslationX = this.xPageContentGrid.Width + 10d;
		}
		/// <summary>
		/// Runs teardown only once; a failure goes to the app's exception handler instead of
		/// propagating.
		/// </summary>
		public void Dispose()
		{
			if (disposedYet)
			{
				return;
			}
			disposedYet = true;
			try
			{
				OnDisposing();
			}
			catch (Exception x)
			{
				DefaultXamarinActivity.getFoodApp().handleException(x);
			}
		}
		private void OnDisposing()
		{
			// A null Content means teardown has already happened.
			if (this.Content == null)
			{
				return;
			}
			if (listView != null)
			{
				xEKLSortGrid.Children.Remove(listView);
			}
			listView = null;
			Content = null;
		}


		private void OnNewClicked(object sender, EventArgs args)
		{
			if (disposedYet)
			{
				return;
			}
			if (listener == null)
			{
				return;
			}
			// Nothing happens when the transaction offers no prototype entry.
			EKL item = _transaction.EKLNewPrototyp;
			if (item == null)
			{
				return;
			}
			// Wraps the prototype in an EKLNew event and hands it to the transaction as its
			// EKLNEWACTION menu action.
			EKLNew evt = new EKLNew(item);
			((EKLEditTransaction)this._transaction).OnDataBeanMenuAction(
				evt, null, _transaction.EKLNEWACTION);
		}

		private void OnSaveClicked(object sender, EventArgs args)
		{
			if (disposedYet)
			{
				return;
			}
			if (listener == null)
			{
				return;
			}
			listener.OnApplyChanges();
		}


		private void OnCancelClicked(object sender, EventArgs args)
		{
			if (disposedYet)
			{
				return;
			}
			if (listener == null)
			{
				return;
			}
			listener.OnDiscardChanges();
		}

		private void OnSortClicked(object sender, EventArgs args)
		{
			if (disposedYet)
			{
				return;
			}
			prepareListView();
			if (listView == null)
			{
				return;
			}
			// Slides the panel to x = 0 over 250 ms; ShouldCancelBackButton reads a TranslationX
			// of 10 or less as open.
			this.xEKLSortGrid.TranslateTo(0, this.xEKLSortGrid.Y, 250, Easing.CubicIn);
			listener.setEditEKLSortable(true);
			_transaction.refreshObservedSelectableSortModel();
		}

		private void OnSortStopClicked(Object sender, EventArgs args)
		{
			if (disposedYet)
			{
				return;
			}
			this.xEKLSortGrid.TranslateTo(this.xPageContentGrid.Width+10d, this.xEKLSortGrid.Y, 250, Easing.CubicIn);
			// The sort order is committed before the listener leaves sort mode.
			_transaction.commitObservedSelectableSortModel();
			listener.setEditEKLSortable(false);
		}
		public bool ShouldCancelBackButton()
		{
			if (this.disposedYet)
			{
				return false;
			}
			// With the panel open, Back closes sorting as the stop button would and is consumed
			// (true). Otherwise Back goes ahead.
			if (xEKLSortGrid.TranslationX <= 10d)
			{
				OnSortStopClicked(null, null);
				return true;
			}
			return false;
		}

	}
}
