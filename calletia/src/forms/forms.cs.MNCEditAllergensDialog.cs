/*
 * Shows an allergen editing pane for one article as an overlay on a page and fades it in and out.
 * ShowDialog checks its inputs and replaces any earlier picker in the grid with a new pane: one
 * picker type on Android, another elsewhere. It then stores the bean, action and handlers and
 * starts a fade-in. Tapping the glass pane passes any unsaved changes to the manual edit handler,
 * and then HideDialog clears that state and fades out. Each fade ends by queuing a
 * PageContentOpacity runnable through the app's invokeLater, which sets the final opacity or hides
 * the view unless the dialog was disposed in the meantime.
 */
using System;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.toolkit.pcl2.control;

using com.biz.brarivan.android;
using calletia.shared;

namespace calletia.forms {
	public partial class MNCEditAllergensDialog : ContentView , IDisposable {
	    /// <summary>
	    /// Set once by Dispose; after that, showing, bean actions, the unsaved check and the queued
	    /// opacity runnable do nothing.
	    /// </summary>
	    private bool disposedYet;

		BrarivanArticle _currentBean;
		IFoodAppMenueAction _currentAction;
		IDataBeanMenuActionHandler _currentHandler;

		/// <summary>
		/// Created by ShowDialog and released by HideDialog; its isUnsavedData decides whether
		/// closing reports a manual change.
		/// </summary>
		IMNCEditAllergensPicker _currentAllergensPane;
		IMNCManualEditHandler _manualEditHandler;

		public MNCEditAllergensDialog (){
			InitializeComponent ();
            // Starts hidden at zero opacity, so the first ShowDialog fades in from transparent.
            this._hideGUI();

			// A tap outside the pane closes the dialog, first handing the current article, cast to
			// BSP4MNC, to the manual edit handler when the picker reports unsaved data.
			this.xMNCEditAllergensGlassPane.Clicked += (sender, e) => {
				if(this.isUnsavedData()) { 
                    if (_manualEditHandler != null) {
                        _manualEditHandler.OnMNCManuallyChanged((BSP4MNC)_currentBean);
                    }
                }
				this.HideDialog ();
			}; 
		}

		/// <summary>
		/// Passes the chosen item to the stored handler together with the current bean and action.
		/// Returns false when disposed or when any of these is missing. Returns true once the
		/// handler was called, even if it threw, because exceptions go to the app's handler.
		/// </summary>
		bool handleBeanAction (MNC amcn){
            if (disposedYet || _currentBean == null || _currentHandler == null || _currentAction == null || amcn == null) {
                return false;
            }

			try {
				_currentHandler.OnDataBeanMenuAction (_currentBean, amcn, _currentAction);
			}
			catch (Exception e) {
				((DefaultFoodApp)DefaultXamarinActivity.getFoodApp ()).handleException (e);
			}
            return true;
		}

	    private void _hideGUI()
	    {
            this.Content.Opacity = 0;
            this.IsVisible = false;
	    }

        private void _prepareShow() {
            this.Content.Opacity = 0.0;
            this.IsVisible = true;
        }

		public void ShowDialog (IBrarivanDataBeanContext _dataBeanContext, BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction, Xamarin.Forms.ContentPage parent, IMNCManualEditHandler manualEditHandler){
            // The IsVisible check means a second show while the dialog is open is ignored, so the
            // current pane and state stay in place.
            if (disposedYet || bean == null || handler == null || beanaction == null)
            {
                return;
            }
            if (this.IsVisible)
            {
                return;
            }

            // Disposes and removes the previous picker so the grid holds only the new pane.
            this.disposeChildren(this.xMNCEditAllergensDialogPickerGrid);
            
            if (BrarivanDevice.OS == BrarivanTargetPlatform.ANDROID)
            {
                this._currentAllergensPane = new MNCEditAllergensPicker(bean, parent, manualEditHandler);
            }
            else {
                this._currentAllergensPane = new MNCEditAllergensPicker2(_dataBeanContext, bean, parent, manualEditHandler);
            }
            this.xMNCEditAllergensDialogPickerGrid.Children.Add((ContentView)this._currentAllergensPane);

		    // The view is now visible but still transparent; ShowDialogAsync fades it to full
		    // opacity.
		    this._prepareShow();

			this._currentBean = bean;
			this._currentAction = beanaction;
			this._currentHandler = handler;
            _manualEditHandler = manualEditHandler;

            this.ShowDialogAsync();
		}


		/// <summary>
		/// Clears the stored bean, action and handlers even when it then returns false because the
		/// dialog is disposed or already hidden; true means a fade-out was started.
		/// </summary>
		public bool HideDialog(){

			this._currentBean = null;
			this._currentAction = null;
			this._currentHandler = null;
		    this._manualEditHandler = null;

		    if (disposedYet) {
		        return false;
            }

            if (!this.IsVisible) {
                return false;
            }

		    if (this._currentAllergensPane != null) {
		        this._currentAllergensPane.UnFocusFields();
		        this._currentAllergensPane = null;
		    }

			this.HideDialogAsync ();

		    return true;
		}

        /// <summary>
        /// Not awaited by ShowDialog, so the 125 ms fade runs after it returns; the final opacity
        /// is applied later through invokeLater.
        /// </summary>
        private async void ShowDialogAsync(){
            await this.Content.FadeTo(1.0, 125, Easing.CubicIn);

            ((DefaultFoodApp)DefaultXamarinActivity.getFoodApp()).invokeLater(new PageContentOpacity() { _outer = this, _visible = true});
        }

        private async void HideDialogAsync(){
            await this.Content.FadeTo(0.0, 125, Easing.CubicOut);

            ((DefaultFoodApp)DefaultXamarinActivity.getFoodApp()).invokeLater(new PageContentOpacity() { _outer = this, _visible = false});
        }


        public void Dispose() {
            if (this.disposedYet) {
                return;
            }
            this.disposedYet = true;
            try {
                this.OnDisposing();
            }
            catch (Exception e) {
                ((DefaultFoodApp)DefaultXamarinActivity.getFoodApp()).handleException(e);
            }
        }
        private void OnDisposing() {
            if (this.Content == null) {
                return;
            }

            this.disposeChildren(this.xMNCEditAllergensDialogPickerGrid);
            this.Content = null;
        }

        /// <summary>
        /// Disposes each child that implements IContentFragment, such as the Android picker, then
        /// empties the grid.
        /// </summary>
        private void disposeChildren(Grid agrid) {
            if (agrid == null) {
                return;
            }

            foreach(View vitem in agrid.Children) {
                if (vitem != null && vitem is IContentFragment) {
                   ((IContentFragment)vitem).Dispose();
                }
            }
            agrid.Children.Clear();
        }

        bool isUnsavedData(){
		    if (this.disposedYet) {
		        return false;
            }
		    return _currentAllergensPane != null && _currentAllergensPane.isUnsavedData();
		}

        /// <summary>
        /// Runs after a fade: it sets opacity to 1 when showing, or returns the view to its hidden
        /// state, and does nothing if the dialog was disposed meanwhile.
        /// </summary>
        private class PageContentOpacity : Runnable{
            public MNCEditAllergensDialog _outer{ get; set; }
            public bool _visible{ get; set; }

            public void run(){
                if (!this._outer.disposedYet) {
                    if (this._visible) {
                        this._outer.Content.Opacity = 1.0;
                    }
                    else {
                        this._outer._hideGUI();
                    }
                }
            }
        }
    }
}
