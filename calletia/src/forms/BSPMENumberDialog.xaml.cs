/*
 * A quantity-entry overlay that lets the user type a whole number for an article and, depending on
 * the menu action's descriptor, stores it as the basket or position quantity before passing the
 * article to a handler. ShowDialog stores the article, handler and action, sets the header and
 * starting text, and fades the content in. The OK button or completing the entry applies the
 * value, and HideDialog then clears that state and fades the content out; tapping the glass pane
 * hides the dialog without applying anything. Each fade ends by posting a PageContentOpacity
 * runnable through invokeLater, which sets the final opacity or hides the view unless the dialog
 * has been disposed.
 */
using System;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using global::Xamarin.Forms;
using com.biz.brarivan.j2pcl.lang;

namespace calletia.forms
{

    public partial class BSPMENumberDialog : ContentView, IDisposable
    {

        /// <summary>
        /// Checked by ShowDialog, HideDialog, handleBeanAction and the posted runnable, so nothing
        /// touches Content after Dispose has set it to null.
        /// </summary>
        bool disposedYet = false;

        public BSPMENumberDialog()
        {
            InitializeComponent();

            // The overlay starts invisible and fully transparent until ShowDialog is called.
            _hideGUI();

            xBSPMeGlassPane.Clicked += (object sender, EventArgs e) =>
            {
                HideDialog();
            };

            xOkButton.Clicked += (object sender, EventArgs e) =>
            {
                // The dialog closes only when handleBeanAction returns true, so text that does not
                // parse as an integer leaves it open for correction.
                if (handleBeanAction())
                {
                    HideDialog();
                }
            };

            xBspMeEntry.Completed += (object sender, EventArgs e) =>
            {
                if (handleBeanAction())
                {
                    HideDialog();
                }
            };

            xBspMeEntry.Focused += (object sender, FocusEventArgs e) =>
            {
                // Focusing clears the entry, so the user types a new number instead of adding to
                // the prefilled one.
                xBspMeEntry.Text = "";
            };
        }

        private BrarivanArticle _currentBean;
        private IFoodAppMenueAction _currentAction;
        private IDataBeanMenuActionHandler _currentHandler;
        /// <summary>
        /// Unix time in milliseconds before which HideDialog refuses to hide on Windows Phone
        /// platforms; 0 means no block.
        /// </summary>
        private long nextHideStmp = 0;

        /// <summary>
        /// Returns false when disposed, when any stored reference is null, or when the text is not
        /// an int. Zero and negative values pass int.TryParse and are stored as typed, for example
        /// "-3" becomes -3. If an exception is caught, the method still returns true, so the dialog
        /// closes.
        /// </summary>
        private bool handleBeanAction ()
        {
            if (disposedYet) {
                return false;
            }

            if (_currentBean == null || _currentHandler == null || _currentAction == null) {
                return false;
            }

            try {
                int quantity = 0;
                if (!int.TryParse(xBspMeEntry.Text, out quantity))
                {
                    return false;
                }

                // Any other descriptor stores no quantity, but the handler is still called.
                switch (_currentAction.Descriptor) {
                    case MenuActionDescriptor.ADD2BSP_ME: {
                        _currentBean.Added2BasketME = quantity;
                    }
                    break;
                    case MenuActionDescriptor.PROSENT_ME: {
                        _currentBean.PosME = quantity;
                    }
                    break;
                    default: {
                        ;
                    }
                    break;
                }

                _currentHandler.OnDataBeanMenuAction (_currentBean, null, _currentAction);

            } catch (Exception e) {
                DefaultXamarinActivity.getFoodApp ().handleException (e);
            }

            return true;
        }

        private void _hideGUI ()
        {
            // Opacity is reset to 0 so the next fade-in starts from fully transparent.
            Content.Opacity = 0;
            IsVisible = false;
        }

        private void _prepareShow ()
        {
            Content.Opacity = 0;
            IsVisible = true;
        }

        public void ShowDialog (BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
        {
            if (disposedYet) {
                return;
            }
            if (bean == null || handler == null || beanaction == null) {
                return;
            }
            // A second ShowDialog call while the dialog is open is ignored and keeps the first
            // article, handler and action.
            if (IsVisible) {
                // dialog already visible
                return;
            }

            if (BrarivanDevice.OS == BrarivanTargetPlatform.WINDOWS_PHONE_RT) {
                // adapt wpstepper
                xBspMeStepper.VerticalOptions = LayoutOptions.FillAndExpand;
                xBspMeStepper.WidthRequest = 150;
                xBspMeStepper.MinimumWidthRequest = 150;

                // Assumes the grid defines at least five rows; otherwise this index throws.
                xBspMeDialogFrameGrid.RowDefinitions[4].Height = new GridLength(50, GridUnitType.Absolute);
            }

            xBspMeEntry.IsEnabled = true;

            switch (beanaction.Descriptor) {
                case MenuActionDescriptor.ADD2BSP_ME: {
                    xBspMeHeaderLabel.Text = DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_wst_add_x_2_bspme_header");
                    // The prefilled value is at least 1, so an Added2BasketME of 0 shows "1".
                    xBspMeEntry.Text = Math.Max(1, bean.Added2BasketME).ToString();
                }
                break;
                case MenuActionDescriptor.PROSENT_ME: {
                    // If the Id matches neither constant, the header keeps whatever text it last
                    // had.
                    if (ServerEventType4FoodAppConst.LGP_DML == beanaction.Id) {
                        xBspMeHeaderLabel.Text = DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_wst_add_x_2_lgpme_header");
                    } else if (ServerEventType4FoodAppConst.EKP_DML == beanaction.Id) {
                        xBspMeHeaderLabel.Text = DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_wst_add_x_2_ekpme_header");
                    }
                    xBspMeEntry.Text = Math.Max(1, bean.PosME).ToString();
                }
                break;
                default: {
                    // Returns before any state is stored or _prepareShow runs, so the dialog stays
                    // hidden.
                    return;
                }
            }

            _prepareShow();
            this._currentBean = bean;
            this._currentAction = beanaction;
            this._currentHandler = handler;

            if (BrarivanDevice.OS == BrarivanTargetPlatform.WINDOWS_PHONE ||
                BrarivanDevice.OS == BrarivanTargetPlatform.WINDOWS_PHONE_RT) {
                // If the dialog is shown at time T, HideDialog returns false until T+750 ms on
                // these platforms.
                nextHideStmp = DateTimeHelperClass.CurrentUnixTimeMillis () + 750;
            }
            ShowDialogAsync();
        }

        public bool HideDialog ()
        {
            if (BrarivanDevice.OS == BrarivanTargetPlatform.WINDOWS_PHONE ||
                BrarivanDevice.OS == BrarivanTargetPlatform.WINDOWS_PHONE_RT) {
                // Returns without clearing the stored state, so a later OK can still apply the
                // value.
                if (DateTimeHelperClass.CurrentUnixTimeMillis () < nextHideStmp) {
                    return false;
                }
            }
            // The references are cleared before the disposed and visibility checks, so even a hide
            // that returns false drops them.
            this._currentBean = null;
            this._currentAction = null;
            this._currentHandler = null;

            if (disposedYet) {
                return false;
            }

            if (!IsVisible) {
                // dialog already hidden
                return false;
            }
            // Stops further input into the entry while it fades out.
            xBspMeEntry.Unfocus();
            xBspMeEntry.IsEnabled = false;
            HideDialogAsync();
            return true;
        }

        /// <summary>
        /// Runs as async void, so ShowDialog returns before the fade finishes and no caller
        /// observes exceptions thrown here.
        /// </summary>
        private async void ShowDialogAsync()
        {
            await Content.FadeTo(1, 125, Easing.CubicIn);
            DefaultXamarinActivity.getFoodApp().invokeLater (new PageContentOpacity () { _outer = this, _visible = true });
        }

        private async void HideDialogAsync()
        {
            await Content.FadeTo(0, 125, Easing.CubicOut);
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity() { _outer = this, _visible = false });
        }

        /// <summary>
        /// Applies the end state of a fade: opacity 1 when showing, or _hideGUI when hiding.
        /// </summary>
        private class PageContentOpacity : Runnable
        {
            public BSPMENumberDialog _outer { get; set; }

            public bool _visible { get; set; }

            public void run()
            {
                if (!_outer.disposedYet)
                {
                    if (_visible) {
                        _outer.Content.Opacity = 1;
                    } else {
                        // Setting IsVisible to false here lets the next ShowDialog get past its
                        // visibility check.
                        _outer._hideGUI();
                    }
                }
            }
        }

        public void Dispose ()
        {
            if (disposedYet) {
                return;
            }
            // The flag is set before OnDisposing runs, so a second Dispose returns early even if
            // the first one threw.
            disposedYet = true;
            try {
                OnDisposing ();
            } catch (Exception e) {
                DefaultXamarinActivity.getFoodApp ().handleException (e);
            }
        }

        private void OnDisposing ()
        {
            if (this.Content == null) {
                return;
            }
            this.Content = null;
        }

    }
}
