/*
 * Edits a company address and contact person kept as eight app preferences, and enables the OK
 * button only for valid, changed input. The constructor copies the stored values into the backing
 * fields, checks the email, sizes the grid from the parent page, wires the three buttons, and only
 * then sets handleToggleEvents. After that, each property setter stores its value and re-evaluates
 * the OK button through checkAndSetOkButton and checkOkButton. Save trims the values, writes them
 * back to the same preference keys and calls the handler; Cancel calls the handler without
 * writing. After Dispose, the action, unfocus, clear and unsaved-data methods do nothing or return
 * false.
 */
using System;
using System.Linq;
using Debug = System.Diagnostics.Debug;

using android.text;

using Xamarin.Forms;
using com.biz.brarivan.cloud.model;

using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android.pcl;
using com.biz.brarivan.toolkit;
using com.biz.brarivan.android;
using calletia.shared;

namespace calletia.forms {
    public partial class MNCEditEKFAddress4BSP4MNCPane : ContentView, IContentFragment, IDisposable {
    
        private bool disposedYet = false;
        /// <summary>
        /// Stays false until the constructor has finished, so setter calls made during
        /// InitializeComponent skip the OK button check; clearAllFields also clears it for a
        /// moment.
        /// </summary>
        private bool handleToggleEvents = false;
    
        /// <summary>
        /// Working copies of the eight edited values, compared in checkOkButton against the
        /// preferences with the same order of keys.
        /// </summary>
        private string _observedEditEKFAddress4Company;
        private string _observedEditEKFAddress4Str;
        private string _observedEditEKFAddress4ZIP;
        private string _observedEditEKFAddress4City;
        private string _observedEditEKFAddress4FN;
        private string _observedEditEKFAddress4LN;
        private string _observedEditEKFAddress4TEL;
        private string _observedEditEKFAddress4EMAIL;
        /// <summary>
        /// Recomputed only in the constructor and in the email setter while handleToggleEvents is
        /// set; otherwise the email colours reuse the last result.
        /// </summary>
        private bool isValidEmailAddress;
        /// <summary>
        /// Receives the cancel and save outcomes; when it is null, handleBeanAction ignores both
        /// buttons.
        /// </summary>
        private readonly MNCEditEKFAddress4BSP4MNCHandler mncEditEKFAddress4BSP4MNCHandler;

        public interface MNCEditEKFAddress4BSP4MNCHandler {
            void OnCancelEditEKFAddress();
            void OnSaveEditEKFAddress();
        }
        
        /// <summary>
        /// Reports whether newval differs from the stored oldval. Null and "" both count as empty,
        /// so empty against empty is no change. The comparison is exact and untrimmed, so "Main St"
        /// against "Main St " counts as changed.
        /// </summary>
        private bool _checkfield(string oldval, string newval) {
            bool ischanged = false;

            if (TextUtils.isEmpty(newval) && !TextUtils.isEmpty(oldval)) {
                ischanged |= true;
            } else if (!TextUtils.isEmpty(newval) && !newval.Equals(oldval)) {
                ischanged |= true;
            }
            return ischanged;
        }

        /// <summary>
        /// Returns true only when the company has at least 5 non-blank characters, the email passed
        /// validation, and at least one of the eight values differs from its stored preference. The
        /// preferences are read again on each call, so a save just made counts as the new baseline.
        /// </summary>
        private bool checkOkButton() {
            bool ischanged = false;
            // required for first entry
            if (TextUtils.isEmpty(_observedEditEKFAddress4Company) || _observedEditEKFAddress4Company.Trim().Length < 5) {
                return false;
            }
            // required for email entry
            if (!isValidEmailAddress) {
                return false;
            }
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.name"), _observedEditEKFAddress4Company);
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.str"), _observedEditEKFAddress4Str);
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.zip"), _observedEditEKFAddress4ZIP);
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.city"), _observedEditEKFAddress4City);
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.fn"), _observedEditEKFAddress4FN);
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.ln"), _observedEditEKFAddress4LN);
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.tel"), _observedEditEKFAddress4TEL);
            ischanged |= _checkfield(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.email"), _observedEditEKFAddress4EMAIL);
            return ischanged;
        }

        /// <summary>
        /// Does nothing when the button is not created yet. It only assigns IsEnabled when the
        /// value differs, which avoids redundant property-change notifications.
        /// </summary>
        private void checkAndSetOkButton() {
            if (xOkButton == null) {
                return;
            }
            bool istoggle = checkOkButton();
            if (xOkButton.IsEnabled != istoggle) {
                xOkButton.IsEnabled = istoggle;
            }
        }

        /// <summary>
        /// The first two checks below run only after construction, but the highlight runs on every
        /// set. A company under 5 trimmed characters, e.g. "Abc ", gets the selection background.
        /// </summary>
        public string ObservedEditEKFAddress4Company {
            get {
                return _observedEditEKFAddress4Company;
            }
            set {
                _observedEditEKFAddress4Company = value;
                if (handleToggleEvents) {
                    checkAndSetOkButton();
                }

                if (xMNCIngredientEditEKFAddress4CompanyEntry != null) {
                    bool condmet = !TextUtils.isEmpty(_observedEditEKFAddress4Company) && _observedEditEKFAddress4Company.Trim().Length >= 5;
                    xMNCIngredientEditEKFAddress4CompanyEntry.BackgroundColor = condmet ? Color.Default : SharedResources.color_selection_dialog_item_background;
                }
            }
        }
    
        public string ObservedEditEKFAddress4Str {
            get {
                return _observedEditEKFAddress4Str;
            }
            set {
                _observedEditEKFAddress4Str = value;
                if (handleToggleEvents) {
                    checkAndSetOkButton();
                }
            }
        }
    
        public string ObservedEditEKFAddress4ZIP {
            get {
                return _observedEditEKFAddress4ZIP;
            }
            set {
                _observedEditEKFAddress4ZIP = value;
                if (handleToggleEvents) {
                    checkAndSetOkButton();
                }
            }
        }
    
        public string ObservedEditEKFAddress4City {
            get {
                return _observedEditEKFAddress4City;
            }
            set {
                _observedEditEKFAddress4City = value;
                if (handleToggleEvents) {
                    checkAndSetOkButton();
                }
            }
        }
    
        public string ObservedEditEKFAddress4FN {
            get {
                return _observedEditEKFAddress4FN;
            }
            set {
                _observedEditEKFAddress4FN = value;
                if (handleToggleEvents) {
                    checkAndSetOkButton();
                }
            }
        }
    
        public string ObservedEditEKFAddress4LN {
            get {
                return _observedEditEKFAddress4LN;
            }
            set {
                _observedEditEKFAddress4LN = value;
                if (handleToggleEvents) {
                    checkAndSetOkButton();
                }
            }
        }
    
        public string ObservedEditEKFAddress4TEL {
            get {
                return _observedEditEKFAddress4TEL;
            }
            set {
                _observedEditEKFAddress4TEL = value;
                if (handleToggleEvents) {
                    checkAndSetOkButton();
                }
            }
        }
    
        public string ObservedEditEKFAddress4EMAIL {
            get {
                return _observedEditEKFAddress4EMAIL;
            }
            set {
                // The colours below run even when handleToggleEvents is false, and then they
                // reflect the previous validation result.
                _observedEditEKFAddress4EMAIL = value;

                if (handleToggleEvents) {
                    isValidEmailAddress = FoodAppUtils.isValidEmailAddress(_observedEditEKFAddress4EMAIL);
                    checkAndSetOkButton();
                }

                if (xMNCIngredientEditEKFAddress4EMAILEntry != null) {
                    xMNCIngredientEditEKFAddress4EMAILEntry.TextColor = isValidEmailAddress ? Color.Default : Color.Red;
                    xMNCIngredientEditEKFAddress4EMAILEntry.BackgroundColor = isValidEmailAddress ? Color.Default : SharedResources.color_selection_dialog_item_background;
                }
            }
        }

        public MNCEditEKFAddress4BSP4MNCPane(BrarivanArticle _details, ContentPage parent, MNCEditEKFAddress4BSP4MNCHandler ahandler) {
            // Bindings resolve against this view's own Observed properties.
            BindingContext = this;
            this.mncEditEKFAddress4BSP4MNCHandler = ahandler;

            // These are assigned to the fields before InitializeComponent so the setters and their
            // UI side effects do not run while the controls are still missing.
            this._observedEditEKFAddress4Company = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.name");
            this._observedEditEKFAddress4Str = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.str");
            this._observedEditEKFAddress4ZIP = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.zip");
            this._observedEditEKFAddress4City = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.city");
            this._observedEditEKFAddress4FN = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.fn");
            this._observedEditEKFAddress4LN = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.ln");
            this._observedEditEKFAddress4TEL = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.tel");
            this._observedEditEKFAddress4EMAIL = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.bsp4mnc.controlled.company.ap.email");
            this.isValidEmailAddress = FoodAppUtils.isValidEmailAddress(_observedEditEKFAddress4EMAIL);
            InitializeComponent();

            // Three quarters of the parent width, capped at OnPlatform(360) and then raised to at
            // least OnPlatform(280). A 600-wide parent gives 450, which the cap then reduces.
            double pw = parent.Width * 3.0 / 4.0;
            pw = Math.Min(BrarivanDialogSizes.OnPlatform(360), pw);
            pw = Math.Max(BrarivanDialogSizes.OnPlatform(280), pw);

            xMNCEditEKFAddress4BSP4MNCPaneGrid.ColumnDefinitions[0].Width = new GridLength(pw, GridUnitType.Absolute);

            const int height4neededmoreitem = 90;
            // Three quarters of the parent height minus 90 reserved for the other rows; an
            // 800-high parent gives 510 for row 2. A parent not laid out yet, or lower than 120,
            // leaves row 2 at its automatic height.
            var maxheight = parent.Height * 3.0 / 4.0 - height4neededmoreitem;
            xMNCEditEKFAddress4BSP4MNCPaneGrid.RowDefinitions[2].Height = maxheight > 0 ? new GridLength(maxheight, GridUnitType.Absolute) : GridLength.Auto;

            // check mandatory
            bool condmet = !TextUtils.isEmpty(_observedEditEKFAddress4Company) && _observedEditEKFAddress4Company.Trim().Length >= 5;
            xMNCIngredientEditEKFAddress4CompanyEntry.BackgroundColor = condmet ? Color.Default : SharedResources.color_selection_dialog_item_background;
            xMNCIngredientEditEKFAddress4EMAILEntry.BackgroundColor = isValidEmailAddress ? Color.Default : SharedResources.color_selection_dialog_item_background;
            // This is the initial OK state: the button is disabled until a valid change is made,
            // since the loaded values equal the preferences.
            checkAndSetOkButton();
            xCancelButton.Clicked += (sender, e) => { handleBeanAction(false);};
            xOkButton.Clicked += (sender, e) => { 
                handleBeanAction(true);
            };
            xClearButton.Clicked += (sender, e) => { clearAllFields(); };
            // From here on, setter calls re-evaluate the OK button.
            handleToggleEvents = true;
        }

        /// <summary>
        /// Marks the view as disposed before cleanup, so a second call returns at once. Any
        /// exception goes to the app's handleException instead of reaching the caller.
        /// </summary>
        public void Dispose() {
            if (disposedYet) {
                return;
            }
            disposedYet = true;
            try {
                OnDisposing();
            } catch (Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }
    
        /// <summary>
        /// Detaches the content tree; the later guard clauses stop the controls from being used
        /// after this.
        /// </summary>
        private void OnDisposing() {
            if (this.Content == null) {
                return;
            }
            this.Content = null;
        }

        /// <summary>
        /// Cancel goes to the handler without any checks. Save runs checkOkButton again and returns
        /// silently when the input is invalid or unchanged. It disables OK before writing, so a
        /// second click cannot save twice. Empty values are stored as "", and the rest are trimmed.
        /// If a write throws, the keys already written stay changed, the handler is not told, and
        /// the exception goes to handleException.
        /// </summary>
        private void handleBeanAction(bool saveAction) {
            if (disposedYet) {
                return;
            }
            if (mncEditEKFAddress4BSP4MNCHandler == null) {
                return;
            }
            if (!saveAction) {
                mncEditEKFAddress4BSP4MNCHandler.OnCancelEditEKFAddress();
                return;
            }
            var ischanged = checkOkButton();
            if (!ischanged && saveAction) {
                return;
            }
            xOkButton.IsEnabled = false;

            try {
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.name", TextUtils.isEmpty(_observedEditEKFAddress4Company) ? "" : _observedEditEKFAddress4Company.Trim());
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.str", TextUtils.isEmpty(_observedEditEKFAddress4Str) ? "" : _observedEditEKFAddress4Str.Trim());
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.zip", TextUtils.isEmpty(_observedEditEKFAddress4ZIP) ? "" : _observedEditEKFAddress4ZIP.Trim());
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.city", TextUtils.isEmpty(_observedEditEKFAddress4City) ? "" : _observedEditEKFAddress4City.Trim());
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.ap.fn", TextUtils.isEmpty(_observedEditEKFAddress4FN) ? "" : _observedEditEKFAddress4FN.Trim());
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.ap.ln", TextUtils.isEmpty(_observedEditEKFAddress4LN) ? "" : _observedEditEKFAddress4LN.Trim());
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.ap.tel", TextUtils.isEmpty(_observedEditEKFAddress4TEL) ? "" : _observedEditEKFAddress4TEL.Trim());
                DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.bsp4mnc.controlled.company.ap.email", TextUtils.isEmpty(_observedEditEKFAddress4EMAIL) ? "" : _observedEditEKFAddress4EMAIL.Trim());
                mncEditEKFAddress4BSP4MNCHandler.OnSaveEditEKFAddress();
            } catch (Exception ex) {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// Removes focus from all eight entries and disables them, in the same order as the fields.
        /// A failure is reported to handleException instead of being thrown.
        /// </summary>
        public void UnFocusFields() {
            if (disposedYet) {
                return;
            }
            try {
                xMNCIngredientEditEKFAddress4CompanyEntry.Unfocus();
                xMNCIngredientEditEKFAddress4CompanyEntry.IsEnabled = false;
                xMNCIngredientEditEKFAddress4StrEntry.Unfocus();
                xMNCIngredientEditEKFAddress4StrEntry.IsEnabled = false;
                xMNCIngredientEditEKFAddress4ZIPEntry.Unfocus();
                xMNCIngredientEditEKFAddress4ZIPEntry.IsEnabled = false;
                xMNCIngredientEditEKFAddress4CityEntry.Unfocus();
                xMNCIngredientEditEKFAddress4CityEntry.IsEnabled = false;
                xMNCIngredientEditEKFAddress4FNEntry.Unfocus();
                xMNCIngredientEditEKFAddress4FNEntry.IsEnabled = false;
                xMNCIngredientEditEKFAddress4LNEntry.Unfocus();
                xMNCIngredientEditEKFAddress4LNEntry.IsEnabled = false;
                xMNCIngredientEditEKFAddress4TELEntry.Unfocus();
                xMNCIngredientEditEKFAddress4TELEntry.IsEnabled = false;
                xMNCIngredientEditEKFAddress4EMAILEntry.Unfocus();
                xMNCIngredientEditEKFAddress4EMAILEntry.IsEnabled = false;
            } catch (Exception ex) {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// The OK button's state stands for unsaved data. It is true only for valid, changed input,
        /// so invalid edits and the disabled state after a save both report false.
        /// </summary>
        public bool isUnsavedData() {
            if (disposedYet) {
                return false;
            }
            return xOkButton.IsEnabled;
        }

        /// <summary>
        /// Blanks all eight values and marks the email invalid, so OK ends up disabled because the
        /// company is empty.
        /// </summary>
        private void clearAllFields() {
            if (disposedYet) {
                return;
            }
            _observedEditEKFAddress4Company = "";
            _observedEditEKFAddress4Str = "";
            _observedEditEKFAddress4ZIP = "";
            _observedEditEKFAddress4City = "";
            _observedEditEKFAddress4FN = "";
            _observedEditEKFAddress4LN = "";
            _observedEditEKFAddress4TEL = "";
            _observedEditEKFAddress4EMAIL = "";
            isValidEmailAddress = false;
            // The flag is cleared around the notifications so that any setter call they cause
            // skips the per-field button check. A single check runs after the flag is restored.
            handleToggleEvents = false;
            OnPropertyChanged("ObservedEditEKFAddress4Company");
            OnPropertyChanged("ObservedEditEKFAddress4Str");
            OnPropertyChanged("ObservedEditEKFAddress4ZIP");
            OnPropertyChanged("ObservedEditEKFAddress4City");
            OnPropertyChanged("ObservedEditEKFAddress4FN");
            OnPropertyChanged("ObservedEditEKFAddress4LN");
            OnPropertyChanged("ObservedEditEKFAddress4TEL");
            OnPropertyChanged("ObservedEditEKFAddress4EMAIL");
            handleToggleEvents = true;
            checkAndSetOkButton();
        }
    }
}
