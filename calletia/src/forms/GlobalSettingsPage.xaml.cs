/*
 * Settings page that binds its XAML to its own properties, showing module version strings and
 * scanner and inspection toggles, and starting two server-backed activities when a user is signed
 * in. The scanner toggles read and write the app's presentation model directly, while the
 * food-inspection toggle is loaded once from preferences in the constructor and written back only
 * when it changes. Content padding centres a 512-wide column and is recomputed on every size
 * change. Dispose sets disposedYet, which makes most later handler calls return at once, and
 * clears Content. ViewDidLoad runs its body at most once.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using calletia.shared;
using android.util;
using android.content;

using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;

using calletia.ios;

namespace calletia.forms
{
    public partial class GlobalSettingsPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
    {
        #region Synchronization For Disposing Stuff
        /// <summary>
        /// Set only by Dispose and never cleared. The size, click, back-button, reload and toolbar
        /// handlers return early once it is true.
        /// </summary>
        bool disposedYet = false;

        /// <summary>
        /// Set before OnViewDidLoad runs, so a load that throws is not retried on a later
        /// ViewDidLoad call.
        /// </summary>
        bool didLoadYet = false;
        #endregion

        public String ScanModuleVersion
		{
			get 
			{
				// Concatenating with an empty string always produces a string, and a null field
				// becomes "" rather than null.
				return SharedResources.scanModuleVersion+"";
			}
		}

        public String DBModuleVersion
        {
			get 
			{
				return SharedResources.dbModuleVersion+"";
			}
		}

        public String ToolkitModuleVersion
        {
			get 
			{
				return FoodAppUtils.getVersionName(DefaultXamarinActivity.getFoodApp());
			}
		}
        

        /// <summary>
        /// Both accessors go straight to the app's presentation model, so the page keeps no copy of
        /// this flag.
        /// </summary>
        public bool ColdStoreExternalScannerEnabled
		{
			get
			{ 
				return DefaultXamarinActivity.getFoodApp().PresentationModel.ColdStoreExternalScannerEnabled;
			}
			set
			{
				DefaultXamarinActivity.getFoodApp().PresentationModel.ColdStoreExternalScannerEnabled = value;	
			}
		}
        
		public bool BSP4BSTExternalScannerEnabled
		{
			get
			{ 
				return DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4BSTExternalScannerEnabled;
			}
			set
			{
				DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4BSTExternalScannerEnabled = value;	
			}
		}
        /// <summary>
        /// Local copy of the inspection preference, filled in the constructor so the getter avoids
        /// a preference lookup.
        /// </summary>
        private bool _observedFoodinspectionEnabled = false;
		public bool ObservedFoodinspectionEnabled
		{
			get
			{ 
				return _observedFoodinspectionEnabled;
			}
			set
			{
				// Skips rewriting the preference when a binding sets the same value again.
				if( _observedFoodinspectionEnabled == value ) 
                    return;
                
                _observedFoodinspectionEnabled = value;
                
                // The value is stored as the text "true" or "false". The constructor treats any
                // stored text other than exactly "true" as false.
                DefaultXamarinActivity.getFoodApp().PresentationModel.
                    putPrefString(
                        "i.foodapp.app.mode.food.inspection",
                        _observedFoodinspectionEnabled ? "true" : "false"
                    );
            }
		}

		public GlobalSettingsPage(android.content.Intent intent)
		{
            // Set before InitializeComponent so XAML bindings resolve against this page's
            // properties.
            BindingContext = this;

            // A missing preference defaults to "false". Calling Equals on the literal also works
            // when the lookup returns null.
            _observedFoodinspectionEnabled = "true".Equals( DefaultXamarinActivity.getFoodApp().PresentationModel.getPrefString(
                "i.foodapp.app.mode.food.inspection",
                "false"
            ) );

            InitializeComponent();

            // Falls back to an empty title when the intent carries no title extra.
            this.Title = (intent.getStringExtra("page.navigate.title")!=null)? intent.getStringExtra("page.navigate.title") : "";

            if ( DefaultXamarinActivity.getFoodApp().UserCredentials == null ) {
                // The ELL frame is only dimmed, not disabled. Both settings click handlers return
                // without acting when there are no credentials.
                xSettingsELLFrame.Opacity = 0.33;
            }
            
            // With the custom navigation bar enabled, the first grid row shrinks to fit the bar
            // added to the grid.
            if  ( BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled ) {
                xCalleTiaPageMainContentGrid.RowDefinitions[0].Height = GridLength.Auto;
                xCalleTiaPageMainContentGrid.Children.Add( new NavigationBarPane(this, false, intent) );
            }

            // Runs once before subscribing, so padding is correct before the first SizeChanged
            // event.
            OnSizeChanged();
            this.SizeChanged += (object sender, EventArgs e) => 
            {
                OnSizeChanged();  
            };
		}

        private void OnSizeChanged()
        {
            if(disposedYet)
                return;

            try 
            {
                // Example: a width of 800 gives horizontal padding (800-512)/2 = 144 on each side
                // plus 10 vertically, leaving 512 for content. Widths under 512 get a uniform 10.
                double hostWidth = Application.Current.MainPage.Bounds.Width;
                if(hostWidth>= 512) {
                    xSettingsScrollPane.Padding = new Thickness( (hostWidth-512)/2, 10 );
                } else {
                    xSettingsScrollPane.Padding = new Thickness( 10 );
                }
            } catch ( System.Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }
		private void OnELLSettingsClicked(object sender, EventArgs args)
		{
            if (disposedYet)
				return;
            
			try 
			{
                if ( DefaultXamarinActivity.getFoodApp().UserCredentials == null ) {
                    return;
                }
                
                // The activity is looked up by the enum value's name. A null result means nothing
                // is registered, and the click does nothing.
                ICalleTiaActivity activity = DefaultXamarinActivity.currentInstance().getActivity( CalleTiaActivity.AType.ADD_ELL.ToString() );
                if( activity != null ) 
                {
                    // Starts the activity with the app and a server transaction prepared by the
                    // current instance.
                    activity.executeStartTask(
                        DefaultXamarinActivity.getFoodApp(),
                        DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), 
                        true,
                        null,
                        null
                    );
                }
			} catch ( System.Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		private void OnLKDSettingsClicked(object sender, EventArgs args)
		{
            if (disposedYet)
				return;
            
			try 
			{
                if ( DefaultXamarinActivity.getFoodApp().UserCredentials == null ) {
                    return;
                }
                
                // Same flow as the ELL handler, but for the ADD_LKD activity.
                ICalleTiaActivity activity = DefaultXamarinActivity.currentInstance().getActivity( CalleTiaActivity.AType.ADD_LKD.ToString() );
                if( activity != null ) 
                {
                    activity.executeStartTask(
                        DefaultXamarinActivity.getFoodApp(),
                        DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), 
                        true,
                        null,
                        null
                    );
                }
			} catch ( System.Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

        /// <summary>
        /// Returns false in every path, so the back press is never cancelled here.
        /// </summary>
        public bool ShouldCancelBackButton()
        {
            if(disposedYet)
                return false;
            
            try {
                
            } catch ( System.Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }

            return false;
        }

        public void ViewDidLoad()
        {
            if ( didLoadYet ) 
                return;

            didLoadYet = true;

            try {
                OnViewDidLoad();
            } catch ( System.Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }


        /// <summary>
        /// Repeated calls do nothing. The flag is set before OnDisposing, so the page counts as
        /// disposed even if that call throws.
        /// </summary>
        public void Dispose()
        {
            if(disposedYet)
                return;

            disposedYet = true;
            try 
            {
                OnDisposing();
            } catch (System.Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        private void OnViewDidLoad ()
        {
            
        }

        private void OnDisposing ()
        {
            // Clearing Content releases the page's view tree. A second call finds it null and
            // returns.
            if (this.Content == null) 
                return;

            this.Content = null;
        }

        /// <summary>
        /// Keeps the platform's default back handling unchanged.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            return base.OnBackButtonPressed();
        }

        public void ViewWillDisappear ()
        {
        }

        public void OnSubIntentStarted (ICalleTiaPage subPage, android.content.Intent subIntent)
        {
        }

        public calletia.shared.IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

        public void reloadContent()
        {
            if(disposedYet)
                return;

            try 
            {
            } catch (System.Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        public void OnResetToolbar()
        {
            if(disposedYet)
                return;

            try 
            {
            } catch (System.Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }
    }
}
