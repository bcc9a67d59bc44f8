/*
 * Shows a modal overlay in which the user picks a future date for a transaction object from a
 * calendar. ShowDialog sizes the frame for tablet or phone, preselects the transaction's stored
 * date if it is still in the future, makes the view visible at zero opacity and fades it in.
 * Picking a later date writes it back and hides the view, and so does tapping the glass pane. Each
 * fade ends by queuing a PageContentOpacity runnable through the app's invokeLater, which sets the
 * final opacity or hides the view. The current transaction is held only while the dialog is shown
 * and is cleared on every hide.
 */
using System;
using Xamarin.Forms;

using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using calletia.shared;
using com.biz.brarivan.cloud.transactions;

namespace calletia.forms {
	public partial class BSTLDateDialog : ContentView, IDisposable {
		private bool disposedYet = false;

		private BSP4BSTDetails4BSTTransaction _currentTransaction = null;

		public BSTLDateDialog() {
			InitializeComponent();

			this._hideGUI();

			xBSTRemarkGlassPane.Clicked += (object sender, EventArgs e) => {
				this.HideDialog();
			};

			// The calendar covers 31 days before now through 124 days after now, since MaxDate is
			// 155 days past MinDate.
			this.xBSTLDateCalendarView.MinDate = DateTime.Now.Subtract(TimeSpan.FromDays(31));
			this.xBSTLDateCalendarView.MaxDate = this.xBSTLDateCalendarView.MinDate.Add(TimeSpan.FromDays(155));
			this.xBSTLDateCalendarView.ShowNavigationArrows = true;

			this.xBSTLDateCalendarView.SelectedDateBackgroundColor = SharedResources.color_navi_or_menue_selection_item_fg;
			this.xBSTLDateCalendarView.TodayDateForegroundColor = SharedResources.color_navi_or_menue_selection_item_fg;
			this.xBSTLDateCalendarView.TodayDateBackgroundColor = SharedResources.color_very_light_gray;

			// handle changes of the date selection
			this.xBSTLDateCalendarView.DateSelected += (object sender, DateTime e) => {
				// handleBeanAction returns true only when the date was stored, so a rejected date
				// leaves the dialog open.
				if (this.handleBeanAction(e))
					this.HideDialog();
			};
		}

		private bool handleBeanAction(DateTime dt) {
			if (this.disposedYet)
				return false;

			if (this._currentTransaction == null)
				return false;

			try {
				// Only a moment strictly later than now is accepted; anything else leaves the
				// transaction unchanged and returns false.
				if (dt.CompareTo(DateTime.Now) > 0) {
					this._currentTransaction.ObservedSelectedLDate = dt;
					return true;
				}
			} catch (Exception e) {
				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}

			return false;
		}

		private void _hideGUI() {
			this.Content.Opacity = 0.0;
			this.IsVisible = false;
		}

		private void _prepareShow() {
			this.Content.Opacity = 0.0;
			this.IsVisible = true;
		}

		public void ShowDialog(BSP4BSTDetails4BSTTransaction _transaction) {
			if (this.disposedYet)
				return;

			if (_transaction == null)
				return;

			// A second call while visible is ignored, so the first transaction stays bound.
			if (this.IsVisible)
				return;

			// prepare the dialog size
			if (SharedResources.isTabletView()) {
				this.xBSTRemarkDialogFrame.Padding = BrarivanDialogSizes.ldateCalendarPaddingTablet;
				this.xBSTRemarkDialogFrame.HorizontalOptions = LayoutOptions.Center;
				this.xElementsGrid.ColumnDefinitions[0].Width = BrarivanDialogSizes.ldateCalendarWidthTablet;
				this.xElementsGrid.RowDefinitions[0].Height = BrarivanDialogSizes.ldateCalendarHeightTablet;
				if (BrarivanDevice.OS == BrarivanTargetPlatform.ANDROID) {
					// On Android tablets an absolute row height is capped to the page height less
					// the frame's vertical padding and 50. For example, an 800 page with 20
					// padding top and bottom gives a cap of 710.
					double maxH = Application.Current.MainPage.Bounds.Height
						- this.xBSTRemarkDialogFrame.Padding.VerticalThickness
						- 50;
					if (this.xElementsGrid.RowDefinitions[0].Height.GridUnitType == GridUnitType.Absolute) {
						if (this.xElementsGrid.RowDefinitions[0].Height.Value > maxH)
							this.xElementsGrid.RowDefinitions[0].Height = new GridLength(maxH, GridUnitType.Absolute);
					}
				}
				this.xGridMain.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
			} else {
				double W = Application.Current.MainPage.Bounds.Width;
				// Phones use the full page width and three quarters of its height, so a 1000 high
				// page gives 750.
				double H = Application.Current.MainPage.Bounds.Height * 3.0 / 4.0;
				this.xBSTRemarkDialogFrame.Padding = BrarivanDialogSizes.ldateCalendarPaddingPhone;
				this.xBSTRemarkDialogFrame.HorizontalOptions = LayoutOptions.FillAndExpand;
				this.xElementsGrid.ColumnDefinitions[0].Width = BrarivanDialogSizes.getLdateCalendarWidthPhone(W);
				this.xElementsGrid.RowDefinitions[0].Height = BrarivanDialogSizes.getLdateCalendarHeightPhone(H);
				this.xGridMain.RowDefinitions[0].Height = new GridLength(0, GridUnitType.Absolute);
			}

			// A missing or past stored date gives no preselection.
			this.xBSTLDateCalendarView.SelectedDate = (_transaction.ObservedSelectedLDate == null || _transaction.ObservedSelectedLDate <= DateTime.Now) ? (DateTime?)null : _transaction.ObservedSelectedLDate;

			// Visible at opacity 0, so the fade-in starts from transparent.
			this._prepareShow();

			this._currentTransaction = _transaction;
			this.ShowDialogAsync();
		}

		public bool HideDialog() {
			// Cleared before the guards, so after any hide a late date selection cannot write to
			// the old transaction.
			this._currentTransaction = null;

			if (this.disposedYet)
				return false;

			if (!this.IsVisible)
				return false;

			this.HideDialogAsync();

			return true;
		}

		private async void ShowDialogAsync() {
			// Fade it in
			await Content.FadeTo(1, 250, Easing.CubicIn);

			((BrarivanApp<FoodAppPresentationModel>)(DefaultXamarinActivity.getFoodApp())).invokeLater(new PageContentOpacity() {
				_outer = this
				,
				_visible = true
			});
		}

		private async void HideDialogAsync() {
			// Fade it out
			await Content.FadeTo(0, 250, Easing.CubicOut);

			((BrarivanApp<FoodAppPresentationModel>)(DefaultXamarinActivity.getFoodApp())).invokeLater(new PageContentOpacity() {
				_outer = this
				,
				_visible = false
			});
		}

		public void Dispose() {
			if (this.disposedYet)
				return;

			// Set first so repeated calls return early, and queued runnables and handlers then do
			// nothing.
			this.disposedYet = true;

			try {
				this.OnDisposing();
			} catch (Exception e) {
				((BrarivanApp<FoodAppPresentationModel>)(DefaultXamarinActivity.getFoodApp())).handleException(e);
			}
		}
		private void OnDisposing() {
			if (this.Content == null)
				return;

			this.Content = null;
		}

		private class PageContentOpacity : com.biz.brarivan.j2pcl.lang.Runnable {
			public BSTLDateDialog _outer { get; set; }
			public bool _visible { get; set; }

			public void run() {
				// Dispose may have set Content to null before this runs, hence the check.
				if (_outer.disposedYet)
					return;

				if (_visible)
					_outer.Content.Opacity = 1.0;
				else
					_outer._hideGUI();
			}
		}
	}
}
