/*
 * Shows two statistics panels, ABO and EKS, in a grid whose layout (portrait or landscape) is
 * fixed when the view is built. Both panels bind to this view, so when update() replaces a
 * statistics object and raises PropertyChanged, the matching panel redraws. A button tap in a
 * panel nudges its tile with a short animation. The click is then queued on the app through
 * invokeLater, and a runnable passes an index (0 for ABO, 1 for EKS) and a null article to the
 * listener.
 */
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android;
using com.biz.brarivan.j2pcl.lang;
using calletia.shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;

namespace calletia.forms
{
	public partial class DashBoardStatistics : ContentView, INotifyPropertyChanged
	{
		private readonly DashBoardStatisticsClickListener clickListener;

		private readonly StatisticsOrientation orientation;

		/// <summary>
		/// Starts as a dummy rather than null so that update() can call Equals on it directly;
		/// update() never stores null, so the field stays non-null.
		/// </summary>
		private ABOStatistics aboStatistics = FoodAppConstant.ABOStatisticDummy;

		private EKSStatistics eksStatistics = FoodAppConstant.EKSStatisticDummy;

		public ABOStatistics ABOStatistics
		{
			get { return aboStatistics; }
		}

		public EKSStatistics EKSStatistics
		{
			get { return eksStatistics; }
		}


		public DashBoardStatistics(DashBoardStatisticsClickListener clickListener,
			StatisticsOrientation orientation, DashboardBrarivanArticleAttributeConverter brarivanArticleAttributeConverter)
		{
			this.clickListener = clickListener;
			this.orientation = orientation;

			BindingContext = this;

			InitializeComponent();

			// Added to Resources before the templates below are turned into views, so those views
			// can find the converter by this key.
			Resources["DashboardBrarivanArticleAttributeConverter"] = brarivanArticleAttributeConverter;

			View aABOStatisticsContent =
				((DataTemplate)Resources["ABOStatisticsTemplate"]).CreateContent() as View;
			aABOStatisticsContent.BindingContext = this;

			View aEKSStatisticsContent =
				((DataTemplate)Resources["EKSStatisticsTemplate"]).CreateContent() as View;
			aEKSStatisticsContent.BindingContext = this;

			// Children.Add takes column then row. Portrait stacks the panels in column 1, at rows
			// 0 and 2. Landscape puts them side by side in row 0, at columns 0 and 2.
			if (orientation == StatisticsOrientation.PORTRAIT)
			{
				Grid aContentGrid = (Grid)((DataTemplate)Resources["DashBoardStatisticsContentGridPortrait"]).CreateContent();

				aContentGrid.Children.Add(aABOStatisticsContent, 1, 0);

				aContentGrid.Children.Add(aEKSStatisticsContent, 1, 2);

				Content = aContentGrid;
			}
			else
			{
				Grid aContentGrid = (Grid)((DataTemplate)Resources["DashBoardStatisticsContentGridLandscape"]).CreateContent();

				aContentGrid.Children.Add(aABOStatisticsContent, 0, 0);

				aContentGrid.Children.Add(aEKSStatisticsContent, 2, 0);

				Content = aContentGrid;
			}
		}
		/// <summary>
		/// A null argument leaves that panel unchanged, so a caller can refresh one panel alone. A
		/// new object that Equals the current one raises no notification.
		/// </summary>
		public void update(ABOStatistics _aboStatistics, EKSStatistics _eksStatistics)
		{
			if (!aboStatistics.Equals(_aboStatistics))
			{
				if (_aboStatistics != null)
				{
					aboStatistics = _aboStatistics;
					OnPropertyChanged("ABOStatistics");
				}
			}

			if (!eksStatistics.Equals(_eksStatistics))
			{
				if (_eksStatistics != null)
				{
					eksStatistics = _eksStatistics;
					OnPropertyChanged("EKSStatistics");
				}
			}
		}

		/// <summary>
		/// Moves the tile 2 units right and down over 75 ms, then back over another 75 ms. Only
		/// after that is the listener call queued, so it runs later rather than inside the tap
		/// handler.
		/// </summary>
		private async void FakeClickEvent(Grid atile, int _which, BrarivanArticle _bean,
			DashBoardStatisticsClickListener _clickListener)
		{
			await atile.TranslateTo(2, 2, 75, Easing.CubicInOut);
			await atile.TranslateTo(0, 0, 75, Easing.CubicInOut);

			((BrarivanApp<FoodAppPresentationModel>)(DefaultXamarinActivity.getFoodApp()))
                .invokeLater(new ClickListenerRunnable() {
                    which = _which, bean = _bean, clickListener = _clickListener});
                }
		
		private void OnABOUpdatedStatisticsClicked(object sender, System.EventArgs args)
		{
			try
			{
				if (sender == null)
				{
					return;
				}
				if (args == null)
				{
					return;
				}
				if (sender is Button)
				{
					BrarivanArticle aBrarivanArticle = null;

					// The "Updated" buttons sit two levels below their tile, and the "Watched"
					// buttons sit three levels below. If the layout nesting changes, this cast
					// throws, the catch swallows the error, and the tap does nothing.
					Grid aTile = (Grid) ((Button) sender).Parent.Parent;

					if (clickListener != null)
					{
						FakeClickEvent(aTile, 0, aBrarivanArticle, clickListener);
					}
				}
			}
			catch
			{
			}
		}

		private void OnABOWatchedStatisticsClicked(object sender, System.EventArgs args)
		{
			try
			{
				if (sender == null)
				{
					return;
				}
				if (args == null)
				{
					return;
				}
				if (sender is Button)
				{
					BrarivanArticle aBrarivanArticle = null;

					Grid aTile = (Grid) ((Button) sender).Parent.Parent.Parent;
					if (clickListener != null)
					{
						// Both ABO buttons report index 0 and both EKS buttons report index 1, so
						// the listener cannot tell "Updated" from "Watched".
						FakeClickEvent(aTile, 0, aBrarivanArticle, clickListener);
					}
				}
			}
			catch
			{
			}
		}

		private void OnEKSUpdatedStatisticsClicked(object sender, System.EventArgs args)
		{
			try
			{
				if (sender == null)
				{
					return;
				}
				if (args == null)
				{
					return;
				}
				if (sender is Button)
				{
					BrarivanArticle aBrarivanArticle = null;


					Grid aTile = (Grid) ((Button) sender).Parent.Parent;
					if (clickListener != null)
					{
						FakeClickEvent(aTile, 1, aBrarivanArticle, clickListener);
					}
				}
			}
			catch
			{
			}
		}

		private void OnEKSWatchedStatisticsClicked(object sender, System.EventArgs args)
		{
			try
			{
				if (sender == null)
				{
					return;
				}
				if (args == null)
				{
					return;
				}
				if (sender is Button)
				{
					BrarivanArticle aBrarivanArticle = null;

					Grid aTile = (Grid) ((Button) sender).Parent.Parent.Parent;
					if (clickListener != null)
					{
						FakeClickEvent(aTile, 1, aBrarivanArticle, clickListener);
					}
				}
			}
			catch
			{
			}
		}

		private sealed class ClickListenerRunnable : Runnable
		{
			public int which { get; set; }

			public BrarivanArticle bean { get; set; }

			public DashBoardStatisticsClickListener clickListener { get; set; }

			/// <summary>
			/// Runs when the app processes the queued item. Any exception the listener throws is
			/// swallowed here.
			/// </summary>
			public void run()
			{
				try
				{
					if (clickListener != null)
					{
						clickListener.OnStatisticsClicked(which, bean);
					}
				}
				catch
				{
				}
			}
		}
	}
}
