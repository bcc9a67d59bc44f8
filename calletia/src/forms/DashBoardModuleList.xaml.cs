/*
 * Shows dashboard modules from two shared collections as tappable tiles bound to this view, and
 * routes a tap to a DashBoardModuleClickListener. A tap goes from OnModuleClicked, which tints the
 * tile, to FakeClickEvent, which nudges the tile and then queues a ClickListenerRunnable through
 * invokeLater; that runnable's run calls showModule. A private converter reads the second
 * collection to decide whether an item's separator line is visible.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using System.Collections.ObjectModel;
using calletia.shared;
using android.text;
using calletia.ios;

namespace calletia.forms
{
    public partial class DashBoardModuleList : ContentView
    {
        private readonly ObservedCalleTiaModuleCollection _observedModuleListSearchModel;
        public ObservableCollection<ICalleTiaActivity> ObservedModuleListSearchModel{
            get { return _observedModuleListSearchModel; }
        }
        /// <summary>
        /// The separator converter also reads this collection, and it treats the collection's last
        /// item differently.
        /// </summary>
        private readonly ObservedCalleTiaModuleCollection _observedModule3ListSearchModel;
        public ObservableCollection<ICalleTiaActivity> ObservedModule3ListSearchModel{
            get { return _observedModule3ListSearchModel; }
        }
        private readonly DashBoardModuleClickListener clickListener;
        public DashBoardModuleList (DashBoardModuleClickListener clickListener, 
                                    ObservedCalleTiaModuleCollection observedModuleListSearchModel,
                                    ObservedCalleTiaModuleCollection observedModule3ListSearchModel)
		{
		    this.clickListener = clickListener;
		    BindingContext = this;
            // Both collections are stored before InitializeComponent runs, so bindings built from
            // the XAML, which use this view as their context, find the properties already set.
            this._observedModuleListSearchModel = observedModuleListSearchModel;
            this._observedModule3ListSearchModel = observedModule3ListSearchModel;
		    InitializeComponent();
		    // The converter is registered only after InitializeComponent, under the key
		    // DashBoardModuleListVisualConverter, and it is given the same collection object held
		    // in _observedModule3ListSearchModel.
		    this.Resources["DashBoardModuleListVisualConverter"] = new DashBoardModuleListVisualConverter(observedModule3ListSearchModel);
        }

        void OnModuleClicked(object sender, EventArgs args)
        {
		    try {
                if(sender == null){
                    return;
                }

                if(args== null){
                    return;
                }

				// Only a Button whose BindingContext is the tapped module counts, and its Parent
				// is cast to the tile Grid. Any failed cast or other exception ends the handler
				// through the empty catch.
				if (sender is Button && ((Button)sender).BindingContext != null) {
					Grid atile = (Grid)((Button)sender).Parent;
					ICalleTiaActivity _item = (ICalleTiaActivity)((Button)sender).BindingContext;
					if (_item == null) {
						return ;
					}
					if (clickListener == null) {
						return;
					}

					//Animation
					atile.BackgroundColor = SharedResources.color_very_light_gray;

					FakeClickEvent(atile, _item, clickListener);


				}
			} catch {
			}
		}

		async void FakeClickEvent(Grid atile, ICalleTiaActivity _item, DashBoardModuleClickListener _clickListener)
		{
			// Moves the tile down 2 units and back, 75 ms each way, and then clears the gray tint,
			// so the listener is queued only after about 150 ms of animation.
			await atile.TranslateTo(0, 2, 75, Easing.CubicInOut);
			await atile.TranslateTo(0, 0, 75, Easing.CubicInOut);
			atile.BackgroundColor = Color.Transparent;

			DefaultXamarinActivity.getFoodApp().invokeLater(
				new ClickListenerRunnable()
				{
					item = _item,
					clickListener = _clickListener
				}
			);
		}


		private sealed class DashBoardModuleListVisualConverter : IValueConverter{
            private readonly ObservedCalleTiaModuleCollection observedModule3ListSearchModel;

		    public DashBoardModuleListVisualConverter (ObservedCalleTiaModuleCollection observedModule3ListSearchModel)
		    {
		        this.observedModule3ListSearchModel = observedModule3ListSearchModel;
		    }
		    
		    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		    {
		        var param = (string)parameter;
		        // For this parameter, null gives false, and an item outside the second collection
		        // gives true. An item inside it gives true unless it is, by reference, the last
		        // one: with [A, B, C], B gives true and C gives false. Any other parameter yields
		        // null.
		        if(param == "is_separator_line_visible"){
		            if(value == null){
		                return false;
		            }
		            
		            if(!observedModule3ListSearchModel.Contains((ICalleTiaActivity)value)){
		                return true;
		            }
		            
		            return !(value == observedModule3ListSearchModel[observedModule3ListSearchModel.Count - 1]);
		        }
		        return null;
		    }
		    
		    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		    {
		        return null;
		    }
        }
        
        private sealed class ClickListenerRunnable : Runnable
        {
            public ICalleTiaActivity item { get; set; }
            public DashBoardModuleClickListener clickListener { get; set; }

            /// <summary>
            /// Checks the item again when it runs and passes it to showModule, and any exception
            /// from the listener is swallowed.
            /// </summary>
            public void run()
            {
                try {
                    if(item == null){
                        return;
                    }

                    if (clickListener != null) {
                        clickListener.showModule(item);
                    }
                } catch {
                }
            }   
        }
	}
}
