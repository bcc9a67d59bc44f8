/*
 * Shows an MNCSelectionPicker for one article in an overlay and turns the picker's choice into a
 * menu action on the handler passed to ShowDialog. ShowDialog replaces the grid's children with a
 * new picker that reports back to this dialog, stores the article, action and handler, and starts
 * a fade-in. When the picker calls mncSelected, the handler receives OnDataBeanMenuAction(article,
 * chosen MNC, action), and the dialog hides only if that call was attempted. A glass-pane click
 * always tries to hide. Fades, the runnables posted through invokeLater and the disposed flag work
 * as in the edit dialog.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using calletia.shared;

namespace calletia.forms {
    /// <summary>
    /// A dialog to select one of the suggested MNC entries for an article.
    /// It is an overlay dialog, a glass pane that covers the full width and height of a content page. 
    /// Clicking the glass pane hides the dialog.
    /// The dialog can now be shown on call of ShowDialog().
    /// The dialog is hidden on call of HideDialog().
    /// You need to dispose the MNCSelectionDialog manually on your content page by calling Dispose().
    /// </summary>
    public partial class MNCSelectionDialog : ContentView, MNCSelectionPicker.MNCSelectionClickListener, IDisposable {

        /// <summary>
        /// Set only by Dispose. Every entry point checks it first.
        /// </summary>
        private bool disposedYet = false;
        private BrarivanArticle _currentBean;
        private IFoodAppMenueAction _currentAction;
        private IDataBeanMenuActionHandler _currentHandler;

        public MNCSelectionDialog() {
            InitializeComponent();
            _hideGUI();
            this.xMNCSelectionGlassPane.Clicked += (sender, e) => {
                this.HideDialog();
            };
        }


        /// <summary>
        /// Returns false without calling the handler when disposed or when the article, handler,
        /// action or chosen MNC is null, for example after HideDialog has cleared them. Returns
        /// true even if the handler throws, because the exception is reported and swallowed, so
        /// mncSelected still hides the dialog.
        /// </summary>
        private bool handleBeanAction(MNC amcn) {
            if (this.disposedYet) {
                return false;
            }
            if (_currentBean == null ||
                _currentHandler == null ||
                _currentAction == null ||
                amcn == null) {
                return false;
            }
            try {
                _currentHandler.OnDataBeanMenuAction(_currentBean, amcn, _currentAction);
            } catch (Exception exc) {
                DefaultXamarinActivity.getFoodApp().handleException(exc);
            }
            return true;
        }


        private void _hideGUI() {
            this.Content.Opacity = 0;
            this.IsVisible = false;
        }

        private void _prepareShow() {
            this.Content.Opacity = 0;
            this.IsVisible = true;
        }

        /// <summary>
        /// All three arguments are required. The call is ignored while the dialog is visible, which
        /// includes a running fade-out.
        /// </summary>
        public void ShowDialog(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction) {
            if (this.disposedYet) {
                return;
            }
            if (bean == null || handler == null || beanaction == null) {
                return;
            }
            if (this.IsVisible) {
                return;
            }
            
            //Clears the MNCSelectionDialog for the next showing
            disposeChildren(this.xMNCSelectionDialogPickerGrid);
            // The picker gets this dialog as its click listener, so its selection comes back
            // through mncSelected.
            this.xMNCSelectionDialogPickerGrid.Children.Add(new MNCSelectionPicker(bean, this));

            _prepareShow();
            _currentBean = bean;
            _currentAction = beanaction;
            _currentHandler = handler;
            this.ShowDialogAsync();
        }

        /** External way to hide the dialog. Returns whether or not any dialog was actually hidden. */
        public bool HideDialog() {
            _currentBean = null;
            _currentAction = null;
            _currentHandler = null;
            if (this.disposedYet) {
                return false;
            }
            if (!this.IsVisible) {
                return false;
            }
            // The fade-out is not awaited. IsVisible stays true until the posted runnable calls
            // _hideGUI.
            this.HideDialogAsync();
            return true;
        }

        private async void ShowDialogAsync() {
            await Content.FadeTo(1.0, 125, Easing.CubicIn);
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity() { _outer = this, _visible = true });
        }

        private async void HideDialogAsync() {
            await Content.FadeTo(0.0, 125, Easing.CubicOut);
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity() { _outer = this, _visible = false });
        }

        /// <summary>
        /// The disposal check keeps a fade that finishes after Dispose from touching Content, which
        /// OnDisposing has set to null.
        /// </summary>
        private class PageContentOpacity : com.biz.brarivan.j2pcl.lang.Runnable {

            public MNCSelectionDialog _outer { get; set; }
            public bool _visible { get; set; }

            public void run() {
                if (_outer.disposedYet) {
                    return;
                }
                if (_visible) {
                    _outer.Content.Opacity = 1.0;
                } else {
                    _outer._hideGUI();
                }
            }

        }


        /// <summary>
        /// Runs once. The flag is set before teardown, and exceptions from teardown go to the app's
        /// handler.
        /// </summary>
        public void Dispose() {
            if (this.disposedYet) {
                return;
            }
            this.disposedYet = true;
            try {
                OnDisposing();
            } catch (Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        private void OnDisposing() {
            if (this.Content == null) {
                return;
            }
            disposeChildren(this.xMNCSelectionDialogPickerGrid);
            this.Content = null;
        }

        /// <summary>
        /// The adetails argument is not used. The article stored by ShowDialog is passed to the
        /// handler instead, and the dialog hides only when handleBeanAction returns true.
        /// </summary>
        public void mncSelected(com.biz.brarivan.cloud.beans.BrarivanArticle adetails, MNC amcn) {
            if (this.disposedYet) {
                return;
            }
            try {
                if (this.handleBeanAction(amcn)) {
                    this.HideDialog();
                }
            } catch (Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        /// <summary>
        /// Disposes each child that implements IContentFragment, such as the picker, then clears
        /// the grid.
        /// </summary>
        private void disposeChildren(Grid agrid) {
            if (agrid == null) {
                return;
            }
            foreach (View child in agrid.Children) {
                if (child != null && child is IContentFragment) {
                    ((IContentFragment)child).Dispose();
                }
            }
            agrid.Children.Clear();
        }

    }

}
