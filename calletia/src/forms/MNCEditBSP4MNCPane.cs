/*
 * A pane for editing one BSP4MNC article: the user picks an MNC from the shared MNC search list
 * and types an ingredient name. The constructor records the starting MNC and name, sets the pane
 * width and wires the buttons. Bound property setters and the picker's Unfocused handler update
 * this state and recompute whether OK is enabled. Saving builds a new WST/BSP/BSP4MNC chain, puts
 * it in place of the old entry in BSP4FISearchModel and then calls the handler. After Dispose
 * every public entry point returns early.
 */
namespace calletia.forms
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using android.text;
	using com.biz.brarivan.android;
	using com.biz.brarivan.app.common;
	using com.biz.brarivan.cloud.beans;
	using com.biz.brarivan.cloud.lists;
	using com.biz.brarivan.cloud.model;
	using com.biz.brarivan.j2pcl.io;
	using com.biz.brarivan.j2pcl.lang;
	using com.biz.brarivan.j2pcl.math;
	using Xamarin.Forms;
	using com.biz.brarivan.j2pcl.util;
	using calletia.shared;

	public partial class MNCEditBSP4MNCPane : ContentView, IContentFragment, IDisposable {
		public MNCEditBSP4MNCPane(BrarivanArticle _details, Xamarin.Forms.ContentPage parent, MNCEditBSP4MNCHandler ahandler) : base(){
			// The pane is its own binding source, so the Observed* properties below are what the
			// XAML binds to.
			this.BindingContext = this;
			this._details = _details;
			this.mncEditBSP4MNCHandler = ahandler;
			// The original MNC is kept separately so that checkOkButton can tell whether the user
			// changed it.
			this.originalSelectedMNC = this.currentlySelectedMNC = FoodApp.PresentationModel.MNCSearchModel.getItem(new MNC(((BSP4MNC)_details.BSP0).MncId, "", BigDecimal.ZERO))

;
			this.currentIngredientName = _details.Name;
			this.InitializeComponent();
			var mPaneWidth = ((Xamarin.Forms.VisualElement)parent).Width;
			// For example, a parent width of 400 gives 300, which is then clamped between the two
			// platform bounds.
			double paneWidth = mPaneWidth * 3 / 4;
			paneWidth = Math.Min (BrarivanDialogSizes.OnPlatform (360), paneWidth);
			paneWidth = Math.Max (BrarivanDialogSizes.OnPlatform (280), paneWidth);
			xMNCEditBSP4MNCPaneGrid.ColumnDefinitions[0].Width = new GridLength(paneWidth, GridUnitType.Absolute);
			xMNCPicker.Unfocused += xMNCPicker_Unfocused;
			// Runs once the controls exist, because setters that fire during InitializeComponent
			// find no button yet.
			this.checkAndSetOkButton();
			xCancelButton.Clicked += (object sender, EventArgs e) => {
				this.handleBeanAction(false);
			};
			xOkButton.Clicked += (object sender, EventArgs e) => {
				this.handleBeanAction(true);
			};
			xMNCIngredientNameEntry.Completed += (object sender, EventArgs e) => {
				this.handleBeanAction(true);
			};
			var pos = FoodApp.PresentationModel.BSP4FISearchModel.getItemPos((BSP4MNC)_details);
			// -1 means the article is not in the BSP4FI list, so the pane is adding a new entry
			// and gets the "add manually" header.
			if (pos == -1) {
				xMNCEditBSP4MNCContentHeaderLabel.Text = FoodApp.Resources.getString("action_foodinspection_add_bsp4mnc_manually");
			}
			
		}

		/// <summary>
		/// The app object is fetched and cast again on every access.
		/// </summary>
		private static BrarivanApp<FoodAppPresentationModel> FoodApp {
			get { return (BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp(); }
		}

		public J2CList<MNC> ObservedMNCSearchModel {get{return FoodApp.PresentationModel.MNCSearchModel.List;}}
		public MNC ObservedMNCSelected {get {return this.currentlySelectedMNC;
			} set {this.currentlySelectedMNC = value;
				this.checkAndSetOkButton ();
			} }
		public String ObservedMNCIngredientName {get {return this.currentIngredientName;
			} set {this.currentIngredientName = value;
				this.checkAndSetOkButton ();
			} }

		/// <summary>
		/// OK is valid only with an MNC and a non-empty name, and only if the MNC or the name
		/// differs from the starting values.
		/// </summary>
		private bool checkOkButton(){
			if (this.currentlySelectedMNC == null) {
				return false;
			}
			if (TextUtils.isEmpty(this.currentIngredientName)) {
				return false;
			}
			if (this.currentlySelectedMNC.Equals(this.originalSelectedMNC) && this.currentIngredientName.Equals(this._details.Name)) {
				return false;
			}
			return true;
		}

		private void checkAndSetOkButton(){
			// This can be null while InitializeComponent is still applying bindings.
			if (this.xOkButton == null) {
				return;
			}
			var enabled = this.checkOkButton ();
			if (this.xOkButton.IsEnabled != enabled) {
				this.xOkButton.IsEnabled = enabled;				 	
			}
		}

		private void xMNCPicker_Unfocused(object sender, FocusEventArgs e){
			if (this.disposedYet) {
				return;
			}
			try {
				// The picker's index is applied to the same list the picker shows; any failure is
				// passed to handleException and leaves the selection unchanged.
				ObservedMNCSelected = this.ObservedMNCSearchModel [this.xMNCPicker.SelectedIndex];
			} catch (Exception ex) {
				FoodApp.handleException (ex);
			}
		}

		public void Dispose() {
			if (this.disposedYet) {
				return;
			}
			// The flag is set before teardown, so a second Dispose and late event callbacks return
			// early even if OnDisposing throws.
			this.disposedYet = true;
			try{
				OnDisposing ();
			} catch (Exception ex) {
				FoodApp.handleException (ex);
			}
		}

		private void OnDisposing(){
			if (this.Content == null) {
				return;
			}
			// Unhooking the handler and clearing ItemsSource releases the picker's links to this
			// pane and to the shared list.
			this.xMNCPicker.Unfocused -= xMNCPicker_Unfocused;
			this.xMNCPicker.ItemsSource = null;
			this.xMNCPicker.Dispose ();
			this.Content = null;
		}

		private void handleBeanAction(bool saveAction){
			if (this.disposedYet) {
				return;
			}
			if (this.mncEditBSP4MNCHandler == null) {
				return;
			}
			if (!saveAction) {
				this.mncEditBSP4MNCHandler.OnCancel ();
				return;
			}
			if (!this.checkOkButton () && saveAction) {
				return;
			}
			// Disabling OK blocks repeated submits and makes isUnsavedData report false. It stays
			// off until an edit runs checkAndSetOkButton again.
			this.xOkButton.IsEnabled = false;
			try {
				saveManualIngredient (this._details);
				// By this point saveManualIngredient has replaced _details with the new bean if it
				// succeeded.
				this.mncEditBSP4MNCHandler.OnBSP4MNCSaved ((BSP4MNC)this._details);
			} catch (Exception e) {
				FoodApp.handleException (e);
			}
		}

		private void saveManualIngredient (BrarivanArticle previousBean) {
			try {
				// Besonderheit bei nachträglich eingefuegtem ingredient:
				// Die AID ist kleiner als 0.
				long nextAID = -FoodAppUtils.nextUniqueID ();
				var mncToSave = this.currentlySelectedMNC;
				var prd = previousBean.PRD0;
				if (mncToSave == null) {
					return;
				}
				WST wst = new WST (BigDecimal.valueOf (nextAID), 
					           this.currentIngredientName, 
					           FoodApp.Resources.getString ("bsp4mnc_manual_default_lif_name"), 
					           "", 
					           null, 
					           null, 
					           null, 
					           null, 
					           null, 
					           null, 
					           BigDecimal.ONE, 
					           BigDecimal.ZERO, 
					           BigDecimal.ZERO, 
					           BigDecimal.ZERO, 
					           BigDecimal.ZERO, 
					           BigDecimal.ZERO, 
					           BigDecimal.ZERO, 
					           mncToSave.Name, 
					           FoodApp.Resources.getString ("bsp4mnc_manual_default_group_name"), 
					           null, 
					           0);
				// The new ingredient keeps the old article's PRD0.
				wst.PRD0 = prd;
				// WST, BSP and BSP4MNC all share the same negative id.
				BSP bsp = new BSP (0, 
					BigDecimal.valueOf (nextAID), 
					wst.Name, 
					wst, 
					mncToSave.id, 
					BigDecimal.valueOf(-1), 
					null, 
					BigDecimal.ZERO, 
					mncToSave.id, 
					BigDecimal.ZERO, 
					mncToSave.Name, 
					null, 
					null);
				BSP4MNC bsp4mnc = new BSP4MNC (
					(int)nextAID, 
					bsp, 
					BigDecimal.ZERO, 
					mncToSave.id, 
					mncToSave.Name, 
					false);
				int pos = FoodApp.PresentationModel.BSP4FISearchModel.getItemPos((BSP4MNC)previousBean);
				// Inserting at the old index keeps the edited row in its place in the list; an
				// article that was not listed is appended instead.
				if (pos != -1) {
					FoodApp.PresentationModel.BSP4FISearchModel.remove((BSP4MNC)previousBean);
					FoodApp.PresentationModel.BSP4FISearchModel.List.Insert(pos, bsp4mnc);
				} else {
					FoodApp.PresentationModel.BSP4FISearchModel.add(bsp4mnc, true);
				}
				FoodApp.PresentationModel.BSP4FISearchModel.Selected = bsp4mnc;
				FoodApp.PresentationModel.BSP4FISearchModel.notifyDataHasChanged();
				FoodApp.PresentationModel.BSP4MNCSearchModel.Selected = bsp4mnc;
				// The preferred-MNC preference is written only when the user picked an MNC
				// different from the starting one.
				if (originalSelectedMNC != null && currentlySelectedMNC != null &&
				    !originalSelectedMNC.Equals(currentlySelectedMNC)) {
					FoodApp.PresentationModel.putPrefLong("i.foodapp.bsp4mnc.preferred.mnc.id", currentlySelectedMNC.id.longValue());
				}
				_details = bsp4mnc;
			} catch (Exception e) {
				FoodApp.handleException(e);
			}
		}

		/// <summary>
		/// The fields are disabled as well as unfocused, and nothing in this pane enables them
		/// again.
		/// </summary>
		public void UnFocusFields () {
			if (this.disposedYet) {
				return;
			}
			try {
				this.xMNCIngredientNameEntry.Unfocus();
				this.xMNCIngredientNameEntry.IsEnabled = false;
				this.xMNCPicker.Unfocus ();
				this.xMNCPicker.IsEnabled = false;
			} catch (Exception e) {
				FoodApp.handleException (e);
			}
		}

		public bool isUnsavedData () {
			if (this.disposedYet) {
				return false;
			}
			// The enabled state of OK doubles as the dirty flag, because it is true only for
			// valid, changed input.
			return this.xOkButton.IsEnabled;
		}

		private bool disposedYet;
		private BrarivanArticle _details;
		private MNC currentlySelectedMNC = null;
		private MNC originalSelectedMNC = null;
		private string currentIngredientName = null;
		private readonly MNCEditBSP4MNCHandler mncEditBSP4MNCHandler = null;

		/// <summary>
		/// The owner gets OnCancel for Cancel, and OnBSP4MNCSaved after a save has been attempted.
		/// </summary>
		public interface MNCEditBSP4MNCHandler {
			void OnCancel ();
			void OnBSP4MNCSaved (BSP4MNC abean);
		}
	}
}
