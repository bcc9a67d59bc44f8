/*
 * Builds a page's top navigation bar, with the page itself as BindingContext. Unless the intent
 * sets the hide-goback extra, the left button shows an organize icon on the home page and a back
 * icon elsewhere. A tap either toggles the DashBoard navigation or, unless the page vetoes it,
 * asks the current activity to go back. When the extra is set, the button is removed from the grid
 * instead. Callers then add toolbar buttons, each in a new right-hand column, or a component in
 * column 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using calletia.shared;


namespace calletia.forms
{
	public partial class NavigationBarPane : global::Xamarin.Forms.ContentView, IContentFragment
	{
		bool disposedYet = false;

		public NavigationBarPane (calletia.shared.ICalleTiaPage apage, bool isHomePage, android.content.Intent intent)
		{
			this.BindingContext = apage;

			InitializeComponent ();

			this.xNavigationBarBackgroundCanvas.BackgroundColor = Color.White;

			// If the extra is missing, it defaults to false, so the button is shown.
			if (!intent.getBooleanExtra ("page.navigate.custom.hide.goback", false)) {
				
				if (isHomePage) {
					this.xNavigationBarNaviBtn.Image = (FileImageSource)"Images/Tabbar_organize.png";
				}
				else {
					this.xNavigationBarNaviBtn.Image = (FileImageSource)"Images/Tabbar_go_back.png";
				}
				
				xNavigationBarNaviBtn.Clicked += (object c, EventArgs e) => {
					try {
						
						if (disposedYet) {
							return;
						}
						// A home page that is not a DashBoard falls through to the go-back path.
						if (isHomePage && apage is DashBoard) {
							
							
							((DashBoard)apage).toggleNavigation();
							
						} else {
							
							// The page can cancel the back navigation; when it does, nothing else
							// happens.
							if(apage.ShouldCancelBackButton()) {
								return;
							}
							
							((calletia.ios.CalleTiaDefaultActivity)com.biz.brarivan.android.DefaultXamarinActivity.currentInstance())
							.OnGoBack(apage);
						}
					}
					catch(Exception theException)
					{
						((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()).handleException(theException);
					}
				};
			} else {
				xNavigationBarContentGrid.Children.Remove (xNavigationBarNaviBtn);
			}
		}
		
		
		public void AddToolbarItem(Button abtn)
		{
			if(disposedYet) {
				return;
			}
			if (abtn == null) {
				return;
			}
			abtn.HorizontalOptions = LayoutOptions.Center;
			abtn.VerticalOptions = LayoutOptions.Center;
			
			// The first button goes into the existing last column. Each later button first appends
			// a 10-unit spacer column and a 44-unit column, then goes into that new last column,
			// two columns to the right of the previous one.
			if (this.xNavigationBarToolBtnContainer.Children.Count > 0) {
				this.xNavigationBarToolBtnContainer.ColumnDefinitions.Add (new ColumnDefinition(){ Width = new GridLength(10.0, GridUnitType.Absolute)});
				this.xNavigationBarToolBtnContainer.ColumnDefinitions.Add (new ColumnDefinition(){ Width = new GridLength(44.0, GridUnitType.Absolute)});
			}
			
			this.xNavigationBarToolBtnContainer.Children.Add (abtn, this.xNavigationBarToolBtnContainer.ColumnDefinitions.Count - 1, 0);
		}
		
		
		public void AddToolbarComponent(View aview)
		{
			if(disposedYet) {
				return;
			}
			if (aview == null) {
				return;
			}
			aview.HorizontalOptions = Xamarin.Forms.LayoutOptions.Center;
			aview.VerticalOptions = Xamarin.Forms.LayoutOptions.Center;
			
			
			
			// Column 0 is set to Auto so that it sizes to the component placed there.
			this.xNavigationBarToolBtnContainer.ColumnDefinitions[0].Width = GridLength.Auto;
			
			this.xNavigationBarToolBtnContainer.Children.Add (aview, 0, 0);
		}
		
		
		public void Dispose () {
			if (disposedYet) {
				return;
			}
			
			// The flag is set before OnDisposing runs, so later taps and add calls are ignored
			// even if disposal throws.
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
	}
}
