/*
 * Builds a complaint dialog for a BrarivanArticle, showing a lazily built list of rows: section
 * headers, attribute check rows, one row per complained allergen and a remark row. Every edit to a
 * row updates a change log. The OK button is enabled only while that log has entries and the app
 * has user credentials. Saving commits each logged row and passes the article to the
 * MNCComplainBSP4MNCHandler, while cancel only notifies the handler. The dialog type chooses the
 * header texts and whether the allergen-code row appears, and the parent page's size sets the
 * dialog width and list height.
 */
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.j2pcl.util;
using System;
using System.Collections.Generic;
using System.Linq;
using calletia.shared;

namespace calletia.forms {
    public partial class MNCComplainBSP4MNCPane2 : Xamarin.Forms.ContentView, IContentFragment, System.IDisposable, IMNCComplainBSP4MNCPane, com.biz.brarivan.cloud.beans.IBrarivanDataBeanBindable {

        private bool disposedYet;
        private com.biz.brarivan.cloud.beans.BrarivanArticle _details;
        /// <summary>
        /// Dialog width after clamping; it is kept even when autoWidthAndHeight switches the grid
        /// to star sizing.
        /// </summary>
        private readonly double currentWidth;
        private readonly com.biz.brarivan.cloud.beans.IBrarivanDataBeanContext _dataBeanContext;
		private readonly MNCEditManualDialogType _edittype;
        private J2CList<calletia.shared.BrarivanArticleDetail> _observedList;
        /// <summary>
        /// Rows that reported uncommitted changes at their last change. Each row appears at most
        /// once, because MNCComplains_PropertyChanged removes a row before it adds it back.
        /// </summary>
        private J2CList<calletia.shared.BrarivanArticleDetail> _observedChangeLog;
        /// <summary>
        /// False until the end of the constructor, so row changes raised while the view is being
        /// built are not logged.
        /// </summary>
        private bool handleToggleEvents;
        private readonly MNCComplainBSP4MNCPane2.MNCComplainBSP4MNCHandler mncComplainBSP4MNCHandler;

        /// <summary>
        /// True only when at least one row has uncommitted changes and UserCredentials is set.
        /// </summary>
        private bool checkOkButton() {
            return (_observedChangeLog.Count > 0)
            && (com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().UserCredentials != null);
        }
        private void checkAndSetOkButton() {
            if (null == xOkButton) {
                return;
            }
            bool enableok = checkOkButton();

            if (xOkButton.IsEnabled != enableok) {
                xOkButton.IsEnabled = enableok;
            }
        }

        /// <summary>
        /// Built on first read; this getter also creates the change log, so checkOkButton and the
        /// change handler depend on it having been read first. Rows are added in display order. The
        /// attribute rows carry ids 1, 2, optionally 4, then 3, so the allergen-code row (id 4)
        /// sits between allergens and additives and appears only for the MNCComplainBSP4MNCPane
        /// type. Each check row starts from _details.hasAttributeBeenComplained for its id, and
        /// null allergen entries are skipped.
        /// </summary>
        public J2CList<calletia.shared.BrarivanArticleDetail> ObservedSelectedArticle4MNCComplains {
            get {
                if (null == _observedList) {
                    _observedList = new J2CVector<calletia.shared.BrarivanArticleDetail>();
                    _observedChangeLog = new J2CVector<calletia.shared.BrarivanArticleDetail>();

                    _observedList.Add(new calletia.shared.MNCComplainAttributeHeader(_dataBeanContext, com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_description")));
                    _observedList.Add(new calletia.shared.MNCComplainAttributeSelection(_dataBeanContext, 1, com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_nutrients_chkbox"), _details.hasAttributeBeenComplained(1), _details));
                    _observedList.Add(new calletia.shared.MNCComplainAttributeSelection(_dataBeanContext, 2, com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_allergens_chkbox"), _details.hasAttributeBeenComplained(2), _details));
			        if (MNCEditManualDialogType.MNCComplainBSP4MNCPane == _edittype) {
				        _observedList.Add(new calletia.shared.MNCComplainAttributeSelection(_dataBeanContext, 4, com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_allergenscode_chkbox"), _details.hasAttributeBeenComplained(4), _details));
			        }
                    _observedList.Add(new calletia.shared.MNCComplainAttributeSelection(_dataBeanContext, 3, com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_additives_chkbox"), _details.hasAttributeBeenComplained(3), _details));
                    _observedList.Add(new calletia.shared.MNCComplainAttributeHeader(_dataBeanContext, com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_allergens_description")));
                    foreach (var alrg in _details.PrdxComplainedAllergens.Allergens)
                    {
                        if (alrg == null) continue;
                        _observedList.Add(new calletia.shared.PRDDetailsAllergensManualSelection(_dataBeanContext, (PRD.Allergen)alrg));
                    }

                    _observedList.Add(new calletia.shared.MNCComplainAttributeHeader(_dataBeanContext, com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_remark_description")));
                    _observedList.Add(new calletia.shared.MNCComplainAttributeRemark(_dataBeanContext, _details.ComplainRemark, _details));
                    // Every row is subscribed so that edits feed the change log; the cast throws
                    // for any row that is not a DifferentBrarivanArticleDetail.
                    foreach (var item in _observedList) {
                        ((calletia.shared.DifferentBrarivanArticleDetail)item).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.MNCComplains_PropertyChanged);
                    }
                }

                return _observedList;
            }
        }
        /// <summary>
        /// When the article has no complained allergens, gives it a placeholder PRD with id "-1".
        /// The placeholder holds one unselected Allergen for each id in ALLERGEN_IDS4RES, named
        /// from the resource allergen_short_name_ followed by that id. The row getter iterates
        /// these allergens, so this must run before that getter.
        /// </summary>
        private void prepareComplainAllergens(com.biz.brarivan.cloud.beans.BrarivanArticle _details) {
            if(null == _details.PrdxComplainedAllergens) {
                PRD plablabels = new PRD("-1", com.biz.brarivan.cloud.model.FoodAppConstant.PRDX_XML_TMPL, true);
                J2CList<PRD.PRDAttribute> elist = new J2CVector<PRD.PRDAttribute>();
                foreach (var allergenID in com.biz.brarivan.cloud.model.FoodAppConstant.ALLERGEN_IDS4RES) {
                    elist.Add(new PRD.Allergen(allergenID.ToString(), com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("allergen_short_name_" + allergenID), "Name", "-1", "info", "text", false));
                }
                plablabels.injectAllergens(elist);
                _details.PrdxComplainedAllergens = plablabels;
            }
        }

        public MNCComplainBSP4MNCPane2(com.biz.brarivan.cloud.beans.IBrarivanDataBeanContext _dataBeanContext, com.biz.brarivan.cloud.beans.BrarivanArticle _details, Xamarin.Forms.ContentPage parent, MNCComplainBSP4MNCPane2.MNCComplainBSP4MNCHandler ahandler, MNCEditManualDialogType edittype, bool autoWidthAndHeight) {
            BindingContext = this;
            this._dataBeanContext = _dataBeanContext;
            this._details = _details;
            this.mncComplainBSP4MNCHandler = ahandler;
			_edittype = edittype;
            // Called before InitializeComponent so the allergen list exists by the time bindings
            // first read the rows.
            prepareComplainAllergens(_details);
            InitializeComponent();
            if (MNCEditManualDialogType.MNCComplainDeclarationErrorsOnMenuPane == edittype) {
                xMNCComplainBSP4MNCContentHeaderLabel.Text = com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("bsp4mnc_controlled_recipe_declaration_errors_hdr");
                xOkButton.Text = com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("action_save_changes");
            }
            // The width is three quarters of the parent's, clamped between the platform values for
            // 280 and 360. For a parent 400 wide the candidate is 300, which is kept if it lies
            // within those bounds; a parent not yet laid out has Width -1 and falls to the lower
            // bound.
            double tempwidth = parent.Width * (3.0 / 4.0);
            tempwidth = Math.Min(calletia.shared.BrarivanDialogSizes.OnPlatform(360.0), tempwidth);
            tempwidth = Math.Max(calletia.shared.BrarivanDialogSizes.OnPlatform(280.0), tempwidth);

            xMNCComplainBSP4MNCPaneGrid.ColumnDefinitions[0].Width = new Xamarin.Forms.GridLength(tempwidth);

            // The list row gets three quarters of the parent height minus 90; for example, a
            // height of 800 gives 510.
            xMNCComplainBSP4MNCPaneGrid.RowDefinitions[2].Height = new Xamarin.Forms.GridLength(((parent.Height * (3.0 / 4.0)) - 90));
            // Star sizing replaces both of the fixed sizes set just above.
            if (autoWidthAndHeight) {
                xMNCComplainBSP4MNCPaneGrid.ColumnDefinitions[0].Width = new Xamarin.Forms.GridLength(1, Xamarin.Forms.GridUnitType.Star);
                xMNCComplainBSP4MNCPaneGrid.RowDefinitions[2].Height = new Xamarin.Forms.GridLength(1, Xamarin.Forms.GridUnitType.Star);
            }
            this.currentWidth = tempwidth;
            // Sets the initial OK state; with an empty change log this leaves the button disabled.
            checkAndSetOkButton();

            xCancelButton.Clicked += delegate { handleBeanAction(false); };
            xOkButton.Clicked += delegate { handleBeanAction(true); };
            handleToggleEvents = true;
        }
        public void Dispose() {
            if (disposedYet) {
                return;
            }
            disposedYet = true;
            try {
                OnDisposing();
            }
            catch (Exception ex) {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void OnDisposing() {
            if (Content == null) return;

            // Each handler is removed through a new delegate instance. Delegate equality compares
            // the target and the method, so this detaches the handler the row getter added.
            foreach (var item in _observedList) {
                ((calletia.shared.DifferentBrarivanArticleDetail)item).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.MNCComplains_PropertyChanged);
            }
            Content = null;
        }

        /// <summary>
        /// Cancel notifies the handler without looking at the change log. Save re-checks
        /// checkOkButton, then disables OK so a second click cannot report twice. It commits every
        /// logged row and then reports the article. If a commit throws, handleException is called,
        /// OnReportComplain is skipped, and the button stays disabled until a later row change
        /// recomputes it.
        /// </summary>
        private void handleBeanAction(bool saveAction) {
            if (disposedYet) {
                return;
            }
            if (null == mncComplainBSP4MNCHandler) {
                return;
            }
            if (saveAction == false) {
                mncComplainBSP4MNCHandler.OnCancelComplain();
                return;
            }

            if ((checkOkButton() == false) && (saveAction == true)) {
                return;
            }

            xOkButton.IsEnabled = false;

            try {
                foreach (var item in _observedChangeLog) {
                    ((calletia.shared.DifferentBrarivanArticleDetail)item).commitChanges();
                }
                mncComplainBSP4MNCHandler.OnReportComplain(_details);
            }
            catch (Exception ex) {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        public void UnFocusFields() {
            if (disposedYet) {
                return;
            }
            try {
            }
            catch (Exception ex) {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        public com.biz.brarivan.cloud.beans.IBrarivanDataBeanContext DataBeanContext {
            get {
                return _dataBeanContext;
            }
        }

        /// <summary>
        /// Re-evaluates one row: the row is dropped from the change log and added back only if it
        /// still has uncommitted changes. The log therefore holds exactly the rows that currently
        /// report changes, and the OK state is refreshed from it.
        /// </summary>
        void MNCComplains_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (null == e) {
                return;
            }
            if (handleToggleEvents == false) {
                return;
            }
            if (disposedYet) {
                return;
            }
            var item = sender as calletia.shared.DifferentBrarivanArticleDetail;
            if (null == item) {
                return;
            }
            _observedChangeLog.Remove(item);
            if (item.hasUncommitedChanges()) {
                _observedChangeLog.Add(item);
            }
            checkAndSetOkButton();
        }

        /// <summary>
        /// Unsaved data is read from the enabled state of OK, which follows checkOkButton; after
        /// Dispose this always returns false.
        /// </summary>
        public bool isUnsavedData() {
            if (disposedYet) {
                return false;
            }
            return xOkButton.IsEnabled;
        }

        public double CurrentWidth {
            get { return currentWidth; }
        }

        /// <summary>
        /// Receives the dialog outcome; OnReportComplain gets the article after commitChanges has
        /// run on every logged row.
        /// </summary>
        public interface MNCComplainBSP4MNCHandler {
            void OnCancelComplain();
            void OnReportComplain(com.biz.brarivan.cloud.beans.BrarivanArticle abean);
        }

    }
}
