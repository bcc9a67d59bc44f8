/*
 * Shows an overlay for editing the ObservedOrderInfo text of one transaction. ShowDialog sizes the
 * grids from the main page bounds, copies the transaction's text into the entry, makes the view
 * visible at zero opacity and fades it in. The OK button writes the entry text back and hides the
 * dialog. Tapping the glass pane hides it only when the entry text is null or still equals the
 * stored text. Hiding clears the held transaction, disables the entry and fades out. The final
 * opacity or visibility change runs later through invokeLater as a PageContentOpacity runnable,
 * which checks the disposed flag first.
 */
using System;
using System.Linq;

using Xamarin.Forms;

using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.app.common;

using com.biz.brarivan.android;                // !!! PRAGMA !!! ! THIS NEEDS BE THERE ALWAYS

using calletia.shared;



namespace calletia.forms
{
    public partial class BSTRemarkDialog : ContentView, IDisposable
    {
        ////////////////////////////////////////////////////////////////////////////////////



        // MEMBERS:

        bool disposedYet = false;


        /// <summary>
        /// Transaction being edited. ShowDialog sets it and HideDialog clears it; while it is null,
        /// handleCancel and handleBeanAction do nothing.
        /// </summary>
        private com.biz.brarivan.cloud.transactions.BSP4BSTDetails4BSTTransaction _currentTransaction;





        ////////////////////////////////////////////////////////////////////////////////////



        // CONSTRUCTOR:

        public BSTRemarkDialog()
        {
            InitializeComponent();

            // Starts invisible, so the IsVisible guard in ShowDialog lets the first call through.
            _hideGUI();

            xBSTRemarkEntry.Font = Xamarin.Forms.Font.SystemFontOfSize(Xamarin.Forms.NamedSize.Default);

            this.xBSTRemarkGlassPane.Clicked += (object sender, EventArgs e) =>
            {
                handleCancel();
            };

            this.xOkButton.Clicked += (object sender, EventArgs e) =>
            {
                // Saving must run first, because HideDialog sets _currentTransaction to null and
                // handleBeanAction would then return without copying the text.
                this.handleBeanAction();
                this.HideDialog();
            };
        }

        ////////////////////////////////////////////////////////////////////////////////////







        private void handleCancel()
        {
            if (disposedYet) return;


            if (_currentTransaction == null) return;


            try
            {
                xBSTRemarkEntry.Unfocus();


                ////
                // [1] data was modified
                ////

                if (xBSTRemarkEntry.Text != null && !xBSTRemarkEntry.Text.Equals(_currentTransaction.ObservedOrderInfo)) return; // prevent exit






                ////
                // [2] simply cancel editing
                ////

                this.HideDialog();
            }
            catch (Exception e)
            {
                ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
            }
        }

        private void handleBeanAction()
        {
            if (disposedYet) return;


            if (_currentTransaction == null) return;


            try
            {
                // Copies the entry text exactly as it is, including null or empty, with no
                // trimming or length check here.
                _currentTransaction.ObservedOrderInfo = xBSTRemarkEntry.Text;
            }
            catch (Exception e)
            {
                ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
            }
        }



        ////////////////////////////////////////////////////////////////////////////////////



        #region LOGIC FOR MANAGING DIALOG VIEW (BSTREMARKDIALOG)



        /// <summary>Hide panel without animation.</summary>
        private void _hideGUI()
        {
            this.Content.Opacity = 0;
            this.IsVisible = false;
        }

        private void _prepareShow()
        {
            // Visible but transparent, so the fade in ShowDialogAsync animates opacity from 0 up
            // to 1.
            this.Content.Opacity = 0;
            this.IsVisible = true;
        }
        


        /// <summary>
        /// Show the dialog.
        /// </summary>
        /// <param name="_transaction">"Beans for" transaction.</param>
        public void ShowDialog(com.biz.brarivan.cloud.transactions.BSP4BSTDetails4BSTTransaction _transaction)
        {
            if (disposedYet)
                return;

            if (_transaction == null)
                return;

            // IsVisible only turns false after the fade-out runnable calls _hideGUI, so a call
            // made during a fade-out is ignored.
            if (this.IsVisible == true)
                return;



            var pageSize = Xamarin.Forms.Application.Current.MainPage.Bounds;
            // For an 800 by 600 page this gives 670 by 410 before the platform caps below are
            // applied.
            var remarkDialogWidth = pageSize.Width - 80 /* <- GLASS PANE PADDING */ - 50 /* <- FRAME PADDING */;
            var remarkDialogHeight = pageSize.Height - 190 /* <- GLASS PANE PADDING AND FRAME PADDING */;

            //!// Max width & height for "Remark" dialog...
            remarkDialogWidth = System.Math.Min(BrarivanDialogSizes.OnPlatform(400), remarkDialogWidth);
            // Keeps the smaller of the platform cap and the space the page actually has.
            remarkDialogHeight = System.Math.Min(BrarivanDialogSizes.OnPlatform(200), remarkDialogHeight);


            if (SharedResources.isTabletView())
            {
                this.xElementsGrid.ColumnDefinitions[0].Width = new GridLength(remarkDialogWidth);
                this.xElementsGrid.RowDefinitions[0].Height = new GridLength(remarkDialogHeight);
                this.xGridMain.RowDefinitions[0].Height = new GridLength(BrarivanDialogSizes.OnPlatform(20));
            }
            else
            {
                // Phone layout ignores the capped width: it fills the page width minus the frame's
                // horizontal padding, and the top row collapses to zero.
                this.xElementsGrid.ColumnDefinitions[0].Width = new GridLength(pageSize.Width - xBSTRemarkDialogFrame.Padding.HorizontalThickness);
                this.xElementsGrid.RowDefinitions[0].Height = new GridLength(remarkDialogHeight);
                this.xGridMain.RowDefinitions[0].Height = new GridLength(0);
            }

            this.xBSTRemarkEntry.IsEnabled = true;
            this.xBSTRemarkEntry.Text = _transaction.ObservedOrderInfo;

            this._prepareShow();
            // The transaction is stored only after the entry is filled and the view is visible.
            this._currentTransaction = _transaction;
            this.ShowDialogAsync();
        }

        /// <summary>
        /// Immediately hide the GUI and cancel all involved tasks.
        /// </summary>
        /// <returns><c>true</c>, if dialog was hidden, <c>false</c> otherwise.</returns>
        public bool HideDialog()
        {
            // Cleared before the guards, so even a disposed or already hidden dialog drops its
            // reference.
            this._currentTransaction = null;

            if (disposedYet)
                return false;

            if (this.IsVisible == false)
                return false;


            xBSTRemarkEntry.Unfocus();
            xBSTRemarkEntry.IsEnabled = false;
            // Returns true at once; the fade and the final hide finish asynchronously afterwards.
            this.HideDialogAsync();


            return true;
        }

        private async void ShowDialogAsync()
        {
            // After the fade, opacity is set to 1 again through a deferred runnable, which does
            // nothing if the dialog was disposed meanwhile.
            await this.Content.FadeTo(1, 250, Easing.CubicIn);

            ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(new PageContentOpacity()
            {
                _outer = this,
                _visible = true
            });
        }

        private async void HideDialogAsync()
        {
            await this.Content.FadeTo(0, 250, Easing.CubicOut);

            ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(new PageContentOpacity()
            {
                _outer = this,
                _visible = false
            });
        }






        //=======================================================
        // HACK
        // *** Avoids access to this.Content when disposed.

        class PageContentOpacity : Runnable
        {
            public BSTRemarkDialog _outer { get; set; }
            public bool _visible { get; set; }

            /// <summary>
            /// Runs later through invokeLater. It checks disposedYet because OnDisposing sets
            /// Content to null, which would make both branches touch a null Content.
            /// </summary>
            public void run()
            {
                if (!_outer.disposedYet)
                {
                    if (_visible == true)
                        _outer.Content.Opacity = 1;
                    else
                        _outer._hideGUI();
                }
            }
        }



        #endregion

        ////////////////////////////////////////////////////////////////////////////////////







        ////////////////////////////////////////////////////////////////////////////////////
        #region IDisposable implementation

        public void Dispose()
        {
            if (disposedYet)
                return;

            // The flag is set before OnDisposing, so a second call returns at once even if
            // disposing throws.
            disposedYet = true;

            try
            {
                OnDisposing();
            }
            catch (Exception e)
            {
                ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
            }
        }


        void OnDisposing()
        {
            if (Content == null)
                return;

            // After this, Content is null, which is why the deferred runnable checks the disposed
            // flag.
            Content = null;
        }
        
        #endregion

        ////////////////////////////////////////////////////////////////////////////////////
    }
}
