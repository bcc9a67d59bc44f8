/*
 * Shows one edit pane for an article inside an overlay grid and relays that pane's save and cancel
 * callbacks to the outside handlers passed into ShowDialog. The dialog type chooses the pane.
 * ShowDialog disposes the previous pane, builds the new one with this dialog as its handler,
 * stores the bean and handlers, then starts a fade-in. HideDialog clears the handlers, unfocuses
 * and drops the pane references, and starts a fade-out. When a fade ends, a runnable posted
 * through invokeLater sets the final opacity or hides the view. After Dispose the public methods
 * do nothing further, and a glass-pane click hides the dialog only when the active pane reports no
 * unsaved data.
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
    /// A dialog that shows one of several edit panes for an article.
    /// It is an overlay dialog, a glass pane that covers the full width and height of a content page. 
    /// Clicking the glass pane hides the dialog unless the current pane holds unsaved data.
    /// The dialog can now be shown on call of ShowDialog().
    /// The dialog is hidden on call of HideDialog().
    /// You need to dispose the MNCEditManualDialog manually on your content page by calling Dispose().
    /// </summary>
    public partial class MNCEditManualDialog : ContentView,
        IDisposable,
        MNCEditBSP4MNCPane.MNCEditBSP4MNCHandler,
        MNCComplainBSP4MNCPane.MNCComplainBSP4MNCHandler,
        MNCComplainBSP4MNCPane2.MNCComplainBSP4MNCHandler,
        MNCEditEKFAddress4BSP4MNCPane.MNCEditEKFAddress4BSP4MNCHandler,
        MNCEditRecipe4BSP4MNCPane.MNCEditRecipe4BSP4MNCHandler,
        MNCProtocolCompletedPane.MNCProtocolCompletedHandler {

        /// <summary>
        /// Set only by Dispose and never reset. The entry points check it so that late callbacks,
        /// such as those from pane events or pending fades, do nothing after disposal.
        /// </summary>
        private bool disposedYet = false;

        /// <summary>
        /// Used only to build MNCComplainBSP4MNCPane2 on non-iOS platforms.
        /// </summary>
        private readonly IBrarivanDataBeanContext _dataBeanContext;

        private BrarivanArticle _currentBean;
        /// <summary>
        /// HideDialog nulls all of these references. After a normal show and hide cycle, only the
        /// pane built by the latest ShowDialog is set. isUnsavedData consults them in this
        /// declaration order, and the first non-null one decides.
        /// </summary>
        private MNCEditBSP4MNCPane _currentEditPane;
        private IMNCComplainBSP4MNCPane _currentComplainPane;
        private MNCEditEKFAddress4BSP4MNCPane _currentAddressPane;
        private MNCEditRecipe4BSP4MNCPane _currentRecipePane;
        private MNCProtocolCompletedPane _currentProtocolCompletedPane;

        /// <summary>
        /// ShowDialog assigns these handlers and HideDialog nulls them. A pane callback that
        /// arrives after hiding therefore reaches no outside handler.
        /// </summary>
        private IMNCComplainHandler _complainHandler;
        private IMNCAddressHandler _addressHandler;
        private IMNCRecipeHandler _recipeHandler;
        private IMNCManualEditHandler _manualEditHandler;
        private IMNCProtocolCompletedHandler _protocolCompletedHandler;

        /// <summary>
        /// The view starts invisible and fully transparent, and stays that way until ShowDialog
        /// runs.
        /// </summary>
        public MNCEditManualDialog(IBrarivanDataBeanContext _dataBeanContext) {
            this._dataBeanContext = _dataBeanContext;
            InitializeComponent();
            _hideGUI();
            // While the active pane holds unsaved changes the click is ignored, so the user has to
            // leave through the pane's own save or cancel.
            this.xMNCEditManualGlassPane.Clicked += (sender, e) => {
                if (!this.isUnsavedData()) {
                    this.HideDialog();
                }
            };
        }


        /// <summary>
        /// IsVisible is the flag that ShowDialog and HideDialog test to decide whether the dialog
        /// is currently shown. Opacity is reset as well so the next fade-in starts from 0.
        /// </summary>
        private void _hideGUI() {
            this.Content.Opacity = 0;
            this.IsVisible = false;
        }

        /// <summary>
        /// Makes the view visible but fully transparent, so ShowDialogAsync can fade it from 0 to
        /// 1.
        /// </summary>
        private void _prepareShow() {
            this.Content.Opacity = 0;
            this.IsVisible = true;
        }

        /// <summary>
        /// Ignored when disposed, when the bean is null, or while the dialog is already visible,
        /// including during a fade-out. A second call therefore never replaces the shown pane.
        /// bindingTransaction is used only by the protocol-completed pane, and updateDialogPosition
        /// only by the declaration-errors type.
        /// </summary>
        public void ShowDialog(BrarivanArticle bean, ContentPage parent, MNCEditManualDialogType edittype, IMNCComplainHandler complainHandler, IMNCAddressHandler addressHandler, IMNCRecipeHandler recipeHandler, IMNCManualEditHandler manualEditHandler, IMNCProtocolCompletedHandler protocolCompletedHandler, Object bindingTransaction, bool updateDialogPosition) {
            if (this.disposedYet) {
                return;
            }
            if (bean == null) {
                return;
            }
            if (this.IsVisible) {
                return;
            }
            //Clears the MNCEditManualDialog for the next showing
            disposeChildren(this.xMNCEditManualDialogPaneGrid);

            //resets the grids width definition
            this.xGridMain.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);

            //Parameters for the various Pane types (BSP-MNC, Complain, Recipe, EKF-Address, Protocol completed) are assigned here
            switch (edittype) {
                case MNCEditManualDialogType.MNCEditBSP4MNCPane:
                    this.xMNCEditManualDialogPaneGrid.Children.Add(_currentEditPane = new MNCEditBSP4MNCPane(bean, parent, this));
                    break;
                case MNCEditManualDialogType.MNCComplainBSP4MNCPane:
                    // iOS gets MNCComplainBSP4MNCPane and other platforms get
                    // MNCComplainBSP4MNCPane2. Both are held as IMNCComplainBSP4MNCPane, so the
                    // rest of the dialog treats them alike.
                    if (BrarivanDevice.OS == BrarivanTargetPlatform.iOS) {
                        _currentComplainPane = new MNCComplainBSP4MNCPane(bean, parent, this, edittype, false);
                    } else {
                        _currentComplainPane = new MNCComplainBSP4MNCPane2(_dataBeanContext, bean, parent, this, edittype, false);
                    }
                    this.xMNCEditManualDialogPaneGrid.Children.Add(_currentComplainPane as ContentView);
                    break;
                case MNCEditManualDialogType.MNCComplainDeclarationErrorsOnMenuPane:
                    if (BrarivanDevice.OS == BrarivanTargetPlatform.iOS) {
                        _currentComplainPane = new MNCComplainBSP4MNCPane(bean, parent, this, edittype, false);
                    } else {
                        _currentComplainPane = new MNCComplainBSP4MNCPane2(_dataBeanContext, bean, parent, this, edittype, false);
                    }
                    this.xMNCEditManualDialogPaneGrid.Children.Add(_currentComplainPane as ContentView);
                    // Example: with a parent width of 1000 and a pane CurrentWidth of 300, (500 -
                    // 300) / 2 = 100, so column 0 becomes 100 absolute units. When the pane is 500
                    // wide or wider, the result is 0 or less, and the column keeps the one-star
                    // width reset above.
                    if (updateDialogPosition && (((parent.Width / 2.0) - _currentComplainPane.CurrentWidth) / 2.0) > 0.0) {
                        this.xGridMain.ColumnDefinitions[0].Width = new GridLength((((parent.Width / 2.0) - _currentComplainPane.CurrentWidth) / 2.0), GridUnitType.Absolute);
                    }
                    break;
                case MNCEditManualDialogType.MNCEditEKFAddress4BSP4MNCPane:
                    this.xMNCEditManualDialogPaneGrid.Children.Add(_currentAddressPane = new MNCEditEKFAddress4BSP4MNCPane(bean, parent, this));
                    break;
                case MNCEditManualDialogType.MNCEditRecipe4BSP4MNCPane:
                    this.xMNCEditManualDialogPaneGrid.Children.Add(_currentRecipePane = new MNCEditRecipe4BSP4MNCPane(bean, parent, this));
                    break;
                case MNCEditManualDialogType.MNCProtocolCompletedPane:
                    this.xMNCEditManualDialogPaneGrid.Children.Add(_currentProtocolCompletedPane = new MNCProtocolCompletedPane(bean, parent, this, bindingTransaction));
                    break;
                // An unknown type adds no pane, but the dialog is still shown. With no pane set,
                // isUnsavedData returns false, so a glass-pane click hides it.
                default:
                    break;
            }

            // ShowDialogAsync is async void and is not awaited, so ShowDialog returns while the
            // fade-in is still running.
            _prepareShow();
            _currentBean = bean;
            _complainHandler = complainHandler;
            _addressHandler = addressHandler;
            _recipeHandler = recipeHandler;
            _manualEditHandler = manualEditHandler;
            _protocolCompletedHandler = protocolCompletedHandler;
            this.ShowDialogAsync();
        }

        /** External way to hide the dialog. Returns whether or not any dialog was actually hidden. */
        public bool HideDialog() {
            _currentBean = null;
            _complainHandler = null;
            _addressHandler = null;
            _recipeHandler = null;
            _manualEditHandler = null;
            _protocolCompletedHandler = null;
            if (this.disposedYet) {
                return false;
            }
            if (!this.IsVisible) {
                return false;
            }

            if (this._currentEditPane != null) {
                this._currentEditPane.UnFocusFields();
                this._currentEditPane = null;
            }
            if (this._currentComplainPane != null) {
                this._currentComplainPane.UnFocusFields();
                this._currentComplainPane = null;
            }
            if (this._currentAddressPane != null) {
                this._currentAddressPane.UnFocusFields();
                this._currentAddressPane = null;
            }
            if (this._currentRecipePane != null) {
                this._currentRecipePane.UnFocusFields();
                this._currentRecipePane = null;
            }
            if (this._currentProtocolCompletedPane != null) {
                this._currentProtocolCompletedPane.UnFocusFields();
                this._currentProtocolCompletedPane = null;
            }

            // IsVisible stays true until the posted runnable calls _hideGUI. A ShowDialog during
            // the fade-out is therefore ignored.
            this.HideDialogAsync();
            return true;
        }

        /// <summary>
        /// Fades in over 125 ms, then posts a runnable that sets the opacity to exactly 1.0.
        /// </summary>
        private async void ShowDialogAsync() {
            await Content.FadeTo(1.0, 125, Easing.CubicIn);
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity() { _outer = this, _visible = true });
        }

        /// <summary>
        /// Fades out over 125 ms. Only the posted runnable actually makes the view invisible.
        /// </summary>
        private async void HideDialogAsync() {
            await Content.FadeTo(0.0, 125, Easing.CubicOut);
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity() { _outer = this, _visible = false });
        }

        /// <summary>
        /// Carries the dialog and the target state to invokeLater. The disposal check matters
        /// because OnDisposing sets Content to null, and a fade that finishes after Dispose would
        /// otherwise dereference that null Content.
        /// </summary>
        private class PageContentOpacity : com.biz.brarivan.j2pcl.lang.Runnable {

            public MNCEditManualDialog _outer { get; set; }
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
        /// Runs once. The flag is set before OnDisposing, so the dialog counts as disposed even if
        /// teardown throws, and such exceptions go to the app's handler instead of the caller.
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

        /// <summary>
        /// Disposes the hosted pane and then detaches Content. A null Content means teardown
        /// already happened.
        /// </summary>
        private void OnDisposing() {
            if (this.Content == null) {
                return;
            }
            disposeChildren(this.xMNCEditManualDialogPaneGrid);
            this.Content = null;
        }

        /// <summary>
        /// Disposes every child that implements IContentFragment, then clears the grid whether or
        /// not any child was disposable. A null grid is ignored.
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

        /// <summary>
        /// The cancel callbacks only hide the dialog and notify no outside handler.
        /// </summary>
        public void OnCancel() {
            if (this.disposedYet) {
                return;
            }
            this.HideDialog();
        }

        /// <summary>
        /// The handler is read before HideDialog, because HideDialog nulls it.
        /// </summary>
        public void OnBSP4MNCSaved(BSP4MNC abean) {
            if (this.disposedYet) {
                return;
            }
            if (this._manualEditHandler != null) {
                this._manualEditHandler.OnMNCManuallyChanged(abean);
            }
            this.HideDialog();
        }

        public void OnCancelComplain() {
            if (this.disposedYet) {
                return;
            }
            this.HideDialog();
        }

        /// <summary>
        /// Forwards the article to the complain handler, if one was given, before hiding.
        /// </summary>
        public void OnReportComplain(BrarivanArticle abean) {
            if (this.disposedYet) {
                return;
            }
            if (this._complainHandler != null) {
                this._complainHandler.OnReportComplain(abean);
            }
            this.HideDialog();
        }

        public void OnCancelEditEKFAddress() {
            if (this.disposedYet) {
                return;
            }
            this.HideDialog();
        }

        /// <summary>
        /// Notifies the address handler, which gets no arguments, then hides.
        /// </summary>
        public void OnSaveEditEKFAddress() {
            if (this.disposedYet) {
                return;
            }
            if (this._addressHandler != null) {
                this._addressHandler.OnEKFAddressChanged();
            }
            this.HideDialog();
        }

        public void OnCancelEditRecipe() {
            if (this.disposedYet) {
                return;
            }
            this.HideDialog();
        }

        /// <summary>
        /// Notifies the recipe handler, which gets no arguments, then hides.
        /// </summary>
        public void OnSaveEditRecipe() {
            if (this.disposedYet) {
                return;
            }
            if (this._recipeHandler != null) {
                this._recipeHandler.OnRecipeChanged();
            }
            this.HideDialog();
        }

        /// <summary>
        /// Notifies the protocol-completed handler, if one was given, then hides.
        /// </summary>
        public void OnProtocolCompleted() {
            if (this.disposedYet) {
                return;
            }
            if (this._protocolCompletedHandler != null) {
                this._protocolCompletedHandler.OnProtocolCompleted();
            }
            this.HideDialog();
        }

        /// <summary>
        /// Returns false when disposed or when no pane is set. Otherwise it returns the answer of
        /// the first non-null pane in this fixed order.
        /// </summary>
        private bool isUnsavedData() {
            if (this.disposedYet) {
                return false;
            }
            if (this._currentEditPane != null) {
                return this._currentEditPane.isUnsavedData();
            }
            if (this._currentComplainPane != null) {
                return this._currentComplainPane.isUnsavedData();
            }
            if (this._currentAddressPane != null) {
                return this._currentAddressPane.isUnsavedData();
            }
            if (this._currentRecipePane != null) {
                return this._currentRecipePane.isUnsavedData();
            }
            if (this._currentProtocolCompletedPane != null) {
                return this._currentProtocolCompletedPane.isUnsavedData();
            }
            return false;
        }

    }

}
