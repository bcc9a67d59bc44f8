/*
 * Builds a three-page swipeable detail pane for one article: a common page, an ingredients page
 * and a wstprse page, each a BrarivanArticleDetailsCollectionView bound to a collection on the
 * DetailFragmentHandler. The pages are HomeViewModel entries held by a SwitcherPageViewModel,
 * which is the binding context of the carousel, the pager dots and the pane itself. A swipe or dot
 * tap changes CurrentPage, which reaches UpdateSelectedPage through SelectedDetailPageProperty;
 * that method saves the index, and the constructor reads it back to reopen the same page. The
 * handler's article-changed event refreshes each page's Highlighted flag and hides the ESA dialog,
 * and Dispose unsubscribes that callback and clears the pages.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.managed;
using calletia.shared;

namespace calletia.forms
{
    public partial class BrarivanArticleDetailPane : ContentView, IDetailsContentFragment, IContentFragment, IDisposable
    {
        /// <summary>
        /// Bound one-way to the view model's CurrentPage in the constructor; its change callback is
        /// how page switches reach UpdateSelectedPage. The registered name "SelectedPage" matches
        /// the CLR wrapper below rather than the field name.
        /// </summary>
        public static readonly BindableProperty SelectedDetailPageProperty = BindableProperty.Create ("SelectedPage",
			                                                                     typeof(IHomeViewModel),
			                                                                     typeof(BrarivanArticleDetailPane),
			                                                                     default(IHomeViewModel),
			                                                                     BindingMode.OneWay,
			                                                                     propertyChanged: (bindable, oldValue, newValue) => ((BrarivanArticleDetailPane)bindable).UpdateSelectedPage(newValue as IHomeViewModel)
		                                                                     );

		/// <summary>
		/// Carousel item template: a one-column grid whose first row holds an optional header and
		/// whose second row gives the rest of the height to the page content.
		/// </summary>
		public class HomeView : Grid
		{
			public HomeView ()
			{
				this.HorizontalOptions = LayoutOptions.FillAndExpand;
				this.VerticalOptions = LayoutOptions.FillAndExpand;
				this.Padding = new Thickness (0);
				this.BackgroundColor = Color.Transparent;
				this.RowSpacing = 0;
				this.ColumnSpacing = 0;
				// The header row starts at zero height so pages without a header give all the
				// space to the content; OnBindingContextChanged switches it to Auto when a header
				// exists.
				this.RowDefinitions.Add (new RowDefinition{ Height = new GridLength (0, GridUnitType.Absolute) });
				this.RowDefinitions.Add (new RowDefinition{ Height = new GridLength (1, GridUnitType.Star) });
				this.ColumnDefinitions.Add (new ColumnDefinition{ Width = new GridLength (1, GridUnitType.Star) });
			}

            /// <summary>
            /// Rebuilds the children each time a page model is bound, so the grid never keeps an
            /// earlier page's views; a null or non-IHomeViewModel context leaves the current
            /// children in place.
            /// </summary>
            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();

                if (BindingContext == null)
                    return;

                if (!(BindingContext is IHomeViewModel))
                    return;

                Children.Clear();

                var content = ((IHomeViewModel)BindingContext).Content;
                var header = ((IHomeViewModel)BindingContext).Header;
                if (header != null)
                {
					// For example, the ingredients page (Index 1) carries prdHeaderView, so its
					// toggle layout sits above the list, while the common page (Index 0) has no
					// header and row 0 stays zero high.
					RowDefinitions [0].Height = GridLength.Auto;
					header.HorizontalOptions = LayoutOptions.FillAndExpand;
					
                    Children.Add(header, 0, 0);
                }
                      
					
					content.VerticalOptions = LayoutOptions.FillAndExpand;
					content.HorizontalOptions = LayoutOptions.FillAndExpand;
					content.BackgroundColor = Color.Transparent;
                    Children.Add(content, 0, 1);
                    
			}
		}

		/// <summary>
		/// Set once by Dispose; the article-changed callback and the ESA click handler check it so
		/// they do nothing after teardown.
		/// </summary>
		private bool disposedYet = false;
		private readonly CarouselLayout.IndicatorStyleEnum _indicatorStyle;
		private readonly SwitcherPageViewModel switcherPageViewModel;
		private readonly BrarivanArticleDetailPage parentPage;
        /// <summary>
        /// Horizontal space taken up beside the collection views, computed in the constructor from
        /// the left-border column and the shared collection view insets.
        /// </summary>
        public double         HorizontalInsets { get; private set;} = 0;
        private ESASelectionDialog esaSelectionDialog;
        private DetailFragmentHandler _detailFragmentHandler;
        private ContentFragmentHandler _contentFragmentHandler;
        private DetailFragmentHandler.BrarivanArticleDetailChangedDelegate detailChangedCallback;

        /// <summary>
        /// bean may be null, in which case every page starts unhighlighted; leftborder decides
        /// whether grid column 0 and its border label keep their width.
        /// </summary>
        public BrarivanArticleDetailPane (ContentFragmentHandler contentFragmentHandler, DetailFragmentHandler detailFragmentHandler, bool leftborder, BrarivanArticleDetailPage parentPage, BrarivanArticle bean)
		{
			_contentFragmentHandler = contentFragmentHandler;
			_detailFragmentHandler = detailFragmentHandler;

			InitializeComponent ();

            // The template selectors are assembled from DataTemplates defined in the XAML
            // resources, so InitializeComponent must run first or these lookups fail.
            Resources ["PRDXDetailTemplateSelector"] = new PRDXDetailTemplateSelector () {
				PRDXToggleIngredientsABOTemplate = (DataTemplate)Resources ["PRDXToggleIngredientsABOTemplate"],
				PRDXToggleIngredientsABOAcknowledgeTemplate = (DataTemplate)Resources ["PRDXToggleIngredientsABOAcknowledgeTemplate"],
			};
			Resources ["EKSDetailTemplateSelector"] = new EKSDetailTemplateSelector () {
				WST7ToggleWstprseEKSTemplate = (DataTemplate)Resources ["WST7ToggleWstprseEKSTemplate"],
				WST7ToggleWstprseEKSAcknowledgeTemplate = (DataTemplate)Resources ["WST7ToggleWstprseEKSAcknowledgeTemplate"],
			};

			// Pin colors are copied into Resources so the XAML templates can reference them by
			// key.
			Resources ["color_pin_ingredients_solid"] = SharedResources.color_pin_ingredients_solid;
			Resources ["color_pin_ingredients_solid_pale"] = SharedResources.color_pin_ingredients_solid_pale;
			Resources ["color_pin_wstprse_solid"] = SharedResources.color_pin_wstprse_solid;
			Resources ["color_pin_wstprse_solid_pale"] = SharedResources.color_pin_wstprse_solid_pale;

           xLabelLeftBorder.BackgroundColor = Color.Silver;

            this.parentPage = parentPage;
            if (leftborder)
            {
                // With a border the inset is the XAML width of column 0 plus the insets'
                // horizontal thickness; without one, column 0 and the label collapse to zero and
                // only the insets count.
                this.HorizontalInsets = xPageContentGrid.ColumnDefinitions[0].Width.Value + SharedResources.BrarivanArticleCollectionViewInsets.HorizontalThickness;
            }
            else
            {
                xPageContentGrid.ColumnDefinitions[0].Width = 0;
                xLabelLeftBorder.WidthRequest = 0;
                this.HorizontalInsets = 0 + SharedResources.BrarivanArticleCollectionViewInsets.HorizontalThickness;
            }
            // All three collection views share the same DetailFragmentHandler as context and
            // differ only in which of its collections they bind Items to.
            var xPrdHeaderDetailsCollectionView = new BrarivanArticleDetailsCollectionView();
			xPrdHeaderDetailsCollectionView.SetBinding(BrarivanArticleDetailsCollectionView.ItemsProperty, "ObservedDetailsCollection4IngredientsPRDX");
			xPrdHeaderDetailsCollectionView.BindingContext = detailFragmentHandler;

			var xPrdDetailsCollectionView = new BrarivanArticleDetailsCollectionView();
			xPrdDetailsCollectionView.SetBinding(BrarivanArticleDetailsCollectionView.ItemsProperty, "ObservedDetailsCollection4CommonPRDX");
			xPrdDetailsCollectionView.BindingContext = detailFragmentHandler;

			var xWst7DetailsCollectionView = new BrarivanArticleDetailsCollectionView();
			xWst7DetailsCollectionView.SetBinding(BrarivanArticleDetailsCollectionView.ItemsProperty, "ObservedDetailsCollection4WST7");
			xWst7DetailsCollectionView.BindingContext = detailFragmentHandler;

			// The ingredients and wstprse pages get header views from XAML templates, bound to the
			// handler that holds their toggle state.
			var prdHeaderView = (View)((DataTemplate)Resources ["ABOToggleLayoutTemplate"]).CreateContent ();
			prdHeaderView.BindingContext = detailFragmentHandler;

			var esHeaderView = (View)((DataTemplate)Resources ["EKSToggleLayoutTemplate"]).CreateContent ();
			esHeaderView.BindingContext = detailFragmentHandler;

			// Each Index must equal the entry's list position: UpdateSelectedPage saves Index and
			// the constructor uses the saved value to index this list.
			var pages = new List<IHomeViewModel>(){
				new HomeViewModel () {
					Title = DefaultXamarinActivity.getFoodApp().Resources.getString("prd_detail_common_row_sectionheader"),
					Content = xPrdDetailsCollectionView,
					Index = 0,
					color_on = SharedResources.color_pin_prd_solid,
					color_off = SharedResources.color_pin_prd_solid_off,
                    Highlighted = bean != null ? (bool)SharedConverter.brarivanArticleIconConverter.Convert(bean, null, "prins_icon_on", null) : false
                },
				new HomeViewModel () {
					Title = DefaultXamarinActivity.getFoodApp().Resources.getString("title_activity_prd_detail_ingredients"),
					Content = xPrdHeaderDetailsCollectionView,
					Index = 1,
					color_on = SharedResources.color_pin_ingredients_solid,
					color_off = SharedResources.color_pin_ingredients_solid_off,
					Header = prdHeaderView,
                    Highlighted = bean != null ? (bool)SharedConverter.brarivanArticleIconConverter.Convert(bean, null, "ingredients_icon_on", null) : false
                },
				new HomeViewModel () {
					Title = DefaultXamarinActivity.getFoodApp().Resources.getString("wst7detail_compact_row_sectionheader"),
					Content = xWst7DetailsCollectionView,
					Index = 2,
					color_on = SharedResources.color_pin_wstprse_solid,
					color_off = SharedResources.color_pin_wstprse_solid_off,
					Header = esHeaderView,
                    Highlighted = bean != null ? (bool)SharedConverter.brarivanArticleIconConverter.Convert(bean, null, "wstprse_icon_on", null) : false
                }
			};

			this._indicatorStyle = CarouselLayout.IndicatorStyleEnum.Dots;

			this.switcherPageViewModel = new SwitcherPageViewModel (pages);
            // The saved pane index is range-checked: any value outside 0 to Count-1, such as -1 or
            // 3, falls back to page 0.
            this.switcherPageViewModel.CurrentPage = pages [SharedResources.SELLYARTICLEDETAILS_CURRENT_PANE >= 0 && SharedResources.SELLYARTICLEDETAILS_CURRENT_PANE < pages.Count ? SharedResources.SELLYARTICLEDETAILS_CURRENT_PANE : 0];
            if (parentPage != null)
                parentPage.Title = switcherPageViewModel.CurrentPage.Title;

            var carousel = this.CreatePagesCarousel();
			var indicatorContainer = this.CreatePagerIndicatorContainer(parentPage != null);

			var pageContainerLayout = new RelativeLayout() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };

			// _indicatorStyle is fixed to Dots above, so the Dots case runs: the carousel fills
			// the parent and the dot strip is laid over its bottom edge.
			switch (carousel.IndicatorStyle)
			{
          	case CarouselLayout.IndicatorStyleEnum.Dots:
          		pageContainerLayout.Children.Add(
					carousel,
					Constraint.RelativeToParent((parent) => { return parent.X; }),
					Constraint.RelativeToParent((parent) => { return parent.Y; }),
					Constraint.RelativeToParent((parent) => { return parent.Width; }),
					Constraint.RelativeToParent((parent) => { return parent.Height; })
                    );

          		pageContainerLayout.Children.Add(
					indicatorContainer,
					Constraint.Constant(0),
					Constraint.RelativeToView(carousel, (parent, sibling) => { return sibling.Height - BrarivanDialogSizes.pin_pager_dotpaneheight; }),
					Constraint.RelativeToParent((parent) => { return parent.Width; }),
					Constraint.Constant(BrarivanDialogSizes.pin_pager_dotpaneheight)
                    );

				break;
				default:
					pageContainerLayout.Children.Add(
						carousel,
						Constraint.RelativeToParent((parent) => { return parent.X; }), 
						Constraint.RelativeToParent((parent) => { return parent.Y; }), 
						Constraint.RelativeToParent((parent) => { return parent.Width; }),
						Constraint.RelativeToParent((parent) => { return parent.Height; })
                        );
					break;
			}
			// Placed in column 1 of the page grid, to the right of the left-border column 0.
			xPageContentGrid.Children.Add (pageContainerLayout, 1, 0);

			// The binding is set before BindingContext, so assigning the context pushes the
			// initial CurrentPage into UpdateSelectedPage; if the saved index was out of range,
			// that first call stores 0 in its place.
			this.SetBinding (SelectedDetailPageProperty, new Binding("CurrentPage", BindingMode.OneWay));
            this.BindingContext = switcherPageViewModel;

            // The handler outlives this pane, so this lambda is removed from it on disposal; the
            // disposedYet check stops it touching cleared pages.
            detailChangedCallback = _article => {
                if (disposedYet)
                    return;
                
                // A null article leaves the highlight flags unchanged, but the ESA dialog is still
                // hidden.
                if (_article != null)
                {
                    ((HomeViewModel)pages[0]).Highlighted = (bool)SharedConverter.brarivanArticleIconConverter.Convert(_article, null, "prins_icon_on", null);
                    ((HomeViewModel)pages[1]).Highlighted = (bool)SharedConverter.brarivanArticleIconConverter.Convert(_article, null, "ingredients_icon_on", null);
                    ((HomeViewModel)pages[2]).Highlighted = (bool)SharedConverter.brarivanArticleIconConverter.Convert(_article, null, "wstprse_icon_on", null);
                }
                this.HideESASelectionDialog();
            };
            detailFragmentHandler.OnBrarivanArticleDetailChanged += detailChangedCallback;
        }

        public void setBrarivanArticleTileWidth(double width)
        {
            // Only pages whose content is a BrarivanArticleDetailsCollectionView receive the tile
            // width; others and null entries are skipped.
            foreach (var p in switcherPageViewModel.Pages)
			    if (p != null && p.Content != null && p.Content is BrarivanArticleDetailsCollectionView)
                    ((BrarivanArticleDetailsCollectionView)p.Content).BrarivanArticleTileWidth = (float)width;
        }

        /// <summary>
        /// A second call returns at once; an exception during teardown is passed to the app's
        /// handleException instead of being thrown to the caller.
        /// </summary>
        public void Dispose()
        {
            if (disposedYet)
                return;

            this.disposedYet = true;
            try
            {
                this.OnDisposing();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        private void OnDisposing()
        {
            // Unsubscribing comes first so the handler stops calling into this pane even when the
            // rest of the teardown is skipped.
            if (_detailFragmentHandler != null && detailChangedCallback != null)
                _detailFragmentHandler.OnBrarivanArticleDetailChanged -= detailChangedCallback;

            // Content is set to null at the end of this method, so a null Content skips the
            // remaining teardown.
            if (Content == null)
                return;

            if (this.esaSelectionDialog != null)
            {
                xPageContentGrid.Children.Remove(this.esaSelectionDialog);
                this.esaSelectionDialog.Dispose();
                this.esaSelectionDialog = null;
            }
            this.switcherPageViewModel.Clear();

            // Dropping the handler references makes the ESA click handler skip ShowDialog after
            // teardown.
            _detailFragmentHandler = null;
            _contentFragmentHandler = null;
            this.Content = null;
        }

        /// <summary>
        /// The carousel binds Pages and binds CurrentPage two-way on the shared view model, so a
        /// swipe updates CurrentPage and the pane's own binding picks it up; one HomeView is
        /// created per page.
        /// </summary>
        private CarouselLayout CreatePagesCarousel() {
			var layout = new CarouselLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				IndicatorStyle = _indicatorStyle,
				ItemTemplate = new DataTemplate(typeof(HomeView))
			};
			layout.SetBinding(CarouselLayout.ItemsSourceProperty, new Binding("Pages"));
			layout.SetBinding(CarouselLayout.SelectedItemProperty, new Binding("CurrentPage", BindingMode.TwoWay));
			layout.BindingContext = switcherPageViewModel;

            return layout;
		}

		private View CreatePagerIndicatorContainer(bool onSeparatPage)
		{
			var container = new StackLayout();
			container.Padding = BrarivanDialogSizes.marginTop4PINPagerIndicatorDots;
			// Device.OnPlatform takes iOS, Android and Windows Phone values in that order: Android
			// gets white when hosted on its own page and very light gray otherwise; the others
			// stay transparent.
			container.BackgroundColor = Device.OnPlatform<Color>(Color.Transparent, onSeparatPage ? Color.White : SharedResources.color_very_light_gray, Color.Transparent);
			container.Children.Add(CreatePagerIndicators());

			return container;
		}

		private View CreatePagerIndicators()
		{
			var foo = new CustomLayouts.PagerIndicatorDots()
			{
               DotSize = BrarivanDialogSizes.pin_pager_dotsize,
                DotColor = Color.Red
			};
			// The dots bind to the same Pages and CurrentPage as the carousel, both two-way, so
			// tapping a dot and swiping stay in step through the view model.
			foo.SetBinding(
				CustomLayouts.PagerIndicatorDots.ItemsSourceProperty,
				new Binding("Pages")
			);
			foo.SetBinding(
				CustomLayouts.PagerIndicatorDots.SelectedItemProperty,
				new Binding("CurrentPage", BindingMode.TwoWay)
			);
			foo.BindingContext = switcherPageViewModel;

			return foo;
		}

		/// <summary>
		/// Keeps the chosen pane index both in the static SharedResources field and in the app
		/// preferences; selecting the page that is already stored returns early, so neither the
		/// title nor the preference is rewritten.
		/// </summary>
		public void UpdateSelectedPage(IHomeViewModel selectedPage)
		{
			if (selectedPage == null)
				return;
			
			if (SharedResources.SELLYARTICLEDETAILS_CURRENT_PANE == selectedPage.Index)
				return;
			SharedResources.SELLYARTICLEDETAILS_CURRENT_PANE = selectedPage.Index;

            if (parentPage != null)
				parentPage.Title = selectedPage.Title;

			// A failed preference write is only reported; the in-memory index and the title are
			// already updated.
			try {
				DefaultXamarinActivity.getFoodApp ().putPreference ("i.foodapp.articles.details.pane.idx", SharedResources.SELLYARTICLEDETAILS_CURRENT_PANE);
			}  catch( Exception e) {
				DefaultXamarinActivity.getFoodApp ().handleException (e);
			}
		}


        public IHomeViewModel SelectedPage
        {
            get
            {
                return (IHomeViewModel)GetValue(SelectedDetailPageProperty);
            }
            set
            {
                SetValue(SelectedDetailPageProperty, value);
            }
        }

		/// <summary>
		/// Creates the ESA dialog lazily on the first click and reuses it afterwards; failures go
		/// to the app's exception handler.
		/// </summary>
		private void OnPriceAlertESAClicked(object sender, EventArgs args)
		{
            if (disposedYet)
                return;

            try
            {
                if (this.esaSelectionDialog == null)
                {
                    this.esaSelectionDialog = new ESASelectionDialog();
                    bool esaDialogRemoved;
                    // The dialog is added to this pane's grid, in column 1, only when
                    // AddESASelectionDialog returns false and sets esaDialogRemoved; every other
                    // outcome calls resetHorizontalPosition instead.
                    if (!_contentFragmentHandler.AddESASelectionDialog(esaSelectionDialog, out esaDialogRemoved) && esaDialogRemoved)
                        this.xPageContentGrid.Children.Add(this.esaSelectionDialog, 1, 0);
                    else
                        ((ESASelectionDialog)this.esaSelectionDialog).resetHorizontalPosition();
                }
                // With no handler, the dialog may exist but is not shown.
                if (_detailFragmentHandler != null)
                    this.esaSelectionDialog.ShowDialog(_detailFragmentHandler.ObservedEKSToggleTile);
            }
            catch( Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}

		/// <summary>
		/// Returns false when no dialog was ever created, otherwise whatever HideDialog reports;
		/// the article-changed callback ignores the result.
		/// </summary>
		public bool HideESASelectionDialog()
		{
			return this.esaSelectionDialog == null ? false : this.esaSelectionDialog.HideDialog();
		}
	}
}
