/*
 * Shows an edit pane for one name that is stored as an app preference under a fixed key. The
 * constructor loads the stored name into _observedEditRecipe4Name, sets the dialog width and wires
 * Cancel and OK to handleBeanAction. The pane is its own BindingContext, so edits arrive through
 * ObservedEditRecipe4Name, which recomputes the OK button state. OK is enabled only when the
 * trimmed name has at least 5 characters and differs from the stored preference. Saving writes the
 * trimmed name back and then calls OnSaveEditRecipe on the handler. Once the pane is disposed, its
 * public actions do nothing.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using calletia.shared;

namespace calletia.forms
{
	public partial class MNCEditRecipe4BSP4MNCPane : global::Xamarin.Forms.ContentView, IContentFragment
	{
		/// <summary>
		/// Set once by Dispose; handleBeanAction, UnFocusFields and isUnsavedData return early
		/// after that.
		/// </summary>
		bool disposedYet = false;

		/// <summary>
		/// Stays false until the constructor finishes, so setter calls made during
		/// InitializeComponent do not touch the OK button; the constructor computes that state once
		/// itself.
		/// </summary>
		bool handleToggleEvents = false;

		/// <summary>
		/// Callbacks the owner receives when the user cancels or when a save has been written.
		/// </summary>
		public interface MNCEditRecipe4BSP4MNCHandler
		{
			void OnCancelEditRecipe();
			void OnSaveEditRecipe();
		}

		readonly MNCEditRecipe4BSP4MNCHandler mncEditRecipe4BSP4MNCHandler;

		/// <summary>
		/// Reports a change, with no trimming: old "Soup" and new "" gives true, old "" and new ""
		/// gives false, and old "Soup" and new "Soup" gives false.
		/// </summary>
		bool _checkfield (string oldval, string newval)
		{
			var ret = false;

			if (android.text.TextUtils.isEmpty (newval) && !android.text.TextUtils.isEmpty (oldval)) {
				ret |= true;
			} else if (!android.text.TextUtils.isEmpty (newval) && !newval.Equals (oldval)) {
				ret |= true;
			} 

			return ret;
		}

		bool checkOkButton ()
		{
			var ret = false;

			// An empty name or one under 5 characters after trimming never enables OK. For
			// example, "  abc " trims to 3 characters, so clearing the field is never savable.
			if (android.text.TextUtils.isEmpty (_observedEditRecipe4Name) || _observedEditRecipe4Name.Trim().Length < 5) {
				return false;
			}

			// The comparison uses the untrimmed text: with "Lunch" stored, "Lunch " passes the
			// length check and differs from the stored value, so OK is enabled.
			ret |= _checkfield(
				((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp())
					.getPreference ("i.foodapp.bsp4mnc.controlled.meal.name"),
				_observedEditRecipe4Name);

			return ret;
		}

		void checkAndSetOkButton ()
		{
			// Guards against calls made before InitializeComponent has created the button.
			if (xOkButton == null) {
				return;
			}
			var shouldTrue = checkOkButton ();
			if (this.xOkButton.IsEnabled != shouldTrue) {
				this.xOkButton.IsEnabled = shouldTrue;
			}
		}

		string _observedEditRecipe4Name = null;

		public string ObservedEditRecipe4Name {
			get {
				return _observedEditRecipe4Name;
			}
			set {

				_observedEditRecipe4Name = value;

				if (handleToggleEvents) {


					checkAndSetOkButton ();

				}

			}
		}

		public MNCEditRecipe4BSP4MNCPane (com.biz.brarivan.cloud.beans.BrarivanArticle _details, global::Xamarin.Forms.ContentPage parent, MNCEditRecipe4BSP4MNCHandler ahandler)
		{
			this.BindingContext = this;

			this.mncEditRecipe4BSP4MNCHandler = ahandler;

			// Loaded before InitializeComponent, so the first binding pass reads the stored name.
			this._observedEditRecipe4Name = ((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)global::com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp())
			.getPreference ("i.foodapp.bsp4mnc.controlled.meal.name");

			InitializeComponent ();

			// For example, a parent width of 400 gives 300, which is then clamped between the
			// platform-adjusted 280 and 360. A parent width of zero or less ends up at the lower
			// bound.
			double width = parent.Width * 3.0 / 4.0;
			width = Math.Min (global::calletia.shared.BrarivanDialogSizes.OnPlatform(360.0), width);
			width = Math.Max (global::calletia.shared.BrarivanDialogSizes.OnPlatform(280.0), width);

			this.xMNCEditRecipe4BSP4MNCPaneGrid.ColumnDefinitions [0].Width = new global::Xamarin.Forms.GridLength (width, global::Xamarin.Forms.GridUnitType.Absolute);

			checkAndSetOkButton ();

			this.xCancelButton.Clicked += (object sender, EventArgs e) => {
				handleBeanAction (false);
			};
			this.xOkButton.Clicked += (object sender, EventArgs e) => {
				handleBeanAction (true);
			};

			// From now on, each setter call re-evaluates the OK button.
			handleToggleEvents = true;
		}
		
		
		public void Dispose () {
			if (disposedYet) {
				return;
			}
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


		void handleBeanAction (bool saveAction)
		{
			if (disposedYet) {
				return;
			}
			if (this.mncEditRecipe4BSP4MNCHandler == null) {
				return;
			}

			if (!saveAction) {
				this.mncEditRecipe4BSP4MNCHandler.OnCancelEditRecipe ();
				return;
			}


			// Validation runs again here, so a save only happens for a name that currently passes
			// checkOkButton.
			if (!checkOkButton () && saveAction) {
				return;
			}

			// Disabled before writing, so repeated taps cannot save twice, and isUnsavedData
			// reports false afterwards. The button also stays disabled if the write throws.
			this.xOkButton.IsEnabled = false;


			try {
				((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp())
					.putPreference ("i.foodapp.bsp4mnc.controlled.meal.name", string.IsNullOrEmpty(this._observedEditRecipe4Name) ? "" : this._observedEditRecipe4Name.Trim());

				this.mncEditRecipe4BSP4MNCHandler.OnSaveEditRecipe ();
			} catch (Exception theException) {
				((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()).handleException (theException);
			} finally {
			}
		}


		public void UnFocusFields ()
		{
			if (disposedYet) {
				return;
			}



			try {



				xMNCIngredientEditRecipe4NameEntry.Unfocus ();
				// Also disabled, so no more edits can be made after this call.
				xMNCIngredientEditRecipe4NameEntry.IsEnabled = false;


			} catch (Exception theException) {
				((com.biz.brarivan.app.common.BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()).handleException (theException);
			} finally {
			}
		}


		public bool isUnsavedData ()
		{
			if (disposedYet) {
				return false;
			}
			// Unsaved data means exactly that OK is enabled, which is a valid, changed name that
			// has not been saved.
			return this.xOkButton.IsEnabled;
		}
	}
}
