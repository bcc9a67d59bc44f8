/*
 * Lets the user edit a complaint about an article through allergen switches, complaint-attribute
 * checkboxes and a free-text remark. The constructor copies the article's stored state into
 * working values: ObservedChecked on each allergen, Checked on each attribute, and the remark
 * field. It then builds and sizes the layout. Each toggle or remark change reruns checkOkButton,
 * which enables OK only while some working value differs from the article. OK writes the working
 * values back into the article and passes it to the handler, while Cancel only notifies the
 * handler.
 */
using System;	
using System.Linq;
using android.text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using static com.biz.brarivan.cloud.beans.PRD;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.util;
using calletia.shared;

namespace calletia.forms
{
	public partial class MNCComplainBSP4MNCPane : ContentView, IContentFragment, System.IDisposable, IMNCComplainBSP4MNCPane
	{

		private bool disposedYet;

		private BrarivanArticle _details;

		public J2CList<PRDAttribute> ObservedSelectedArticle4MNCEditAllergens { 
			get { return _details.PrdxComplainedAllergens.Allergens; }
		}


		/// <summary>
		/// Returns true only if a change is pending and user credentials exist. A change is any
		/// allergen whose ObservedChecked differs from Checked, any attribute whose Checked differs
		/// from the article's record, or a changed remark. For the remark, an empty working value
		/// against a non-empty stored one counts as a change. A null working value against an empty
		/// stored one does not.
		/// </summary>
		private bool checkOkButton()
		{
			const bool toSetOkButton = true;
			var checkOkButton = false;

			foreach (var mncEditAllergenAttribute in ObservedSelectedArticle4MNCEditAllergens)
			{
				if (mncEditAllergenAttribute == null)
					continue;
				if (((Allergen)mncEditAllergenAttribute).ObservedChecked == ((Allergen)mncEditAllergenAttribute).Checked)
					continue;
				checkOkButton |= toSetOkButton;
				break;
			}
			foreach (var mncComplainAttribute in ObservedComplainAttributes)
			{
				if (mncComplainAttribute == null)
					continue;
				if (mncComplainAttribute.Checked == _details.hasAttributeBeenComplained(mncComplainAttribute.id))
					continue;
				checkOkButton |= toSetOkButton;
				break;
			}
			if (TextUtils.isEmpty(_observedComplainRemark) && !TextUtils.isEmpty(_details.ComplainRemark))
			{
				checkOkButton |= toSetOkButton;
			}
			else if (!TextUtils.isEmpty(_observedComplainRemark) &&
				!_observedComplainRemark.Equals(_details.ComplainRemark))
			{
				checkOkButton |= toSetOkButton;
			}
			return checkOkButton &&
			       DefaultXamarinActivity.getFoodApp().UserCredentials != null;
		}

		/// <summary>
		/// Returns early while xOkButton is still null, before the layout is built. It only assigns
		/// IsEnabled when the value actually changes.
		/// </summary>
		private void checkAndSetOkButton()
		{
			if (xOkButton == null)
				return;
			var enableOkButton = checkOkButton();
			if (xOkButton.IsEnabled == enableOkButton)
				return;
			xOkButton.IsEnabled = enableOkButton;
		}

		private J2CList<MNCComplainAttribute> _ObservedComplainAttributes;
		public J2CList<MNCComplainAttribute> ObservedComplainAttributes { 
			get { return _ObservedComplainAttributes; }
		}

		private string _observedComplainRemark;
		/// <summary>
		/// The setter skips the check until the constructor has finished and set
		/// handleToggleEvents.
		/// </summary>
		public string ObservedMNCIngredientComplainRemark {set
			{
				_observedComplainRemark = value;
				if (this.handleToggleEvents)
				{
					checkAndSetOkButton();
				}
			}
			get { return _observedComplainRemark; }
		}

		/// <summary>
		/// When the article has no complained-allergen record, one is built with an unchecked
		/// Allergen for every id in ALLERGEN_IDS4RES, each named from the resource
		/// "allergen_short_name_" plus its id. Every allergen's ObservedChecked is then seeded from
		/// Checked, so the pane opens with no pending change.
		/// </summary>
		private void prepareComplainAllergens(BrarivanArticle _details)
		{
			if(_details.PrdxComplainedAllergens == null)
			{
				var prd = new PRD("-1", FoodAppConstant.PRDX_XML_TMPL, true);
				J2CList<PRDAttribute> allergens = new J2CVector<PRDAttribute>();
				foreach (var id in FoodAppConstant.ALLERGEN_IDS4RES)
				{
					allergens.Add(new Allergen(id.ToString(),
						DefaultXamarinActivity.getFoodApp().Resources.getString("allergen_short_name_" + id),
						"Name", "-1", "info", "text", false));
				}
				prd.injectAllergens(allergens);
				_details.PrdxComplainedAllergens = prd;
			}
			foreach (PRDAttribute mncEditAllergenAttribute in _details.PrdxComplainedAllergens.Allergens)
			{
				if (mncEditAllergenAttribute == null)
					continue;
				((Allergen)mncEditAllergenAttribute).ObservedChecked = ((Allergen)mncEditAllergenAttribute).Checked;
			}
		}

		/// <summary>
		/// Builds attributes with ids 1, 2, then 4 (only for the MNCComplainBSP4MNCPane type), then
		/// 3. List order is display order, so 4 precedes 3. Each Checked value is seeded from what
		/// the article already records.
		/// </summary>
		private void prepareComplainAttributes()
		{
			var attrs = new J2CVector<MNCComplainAttribute>();
			attrs.add(new MNCComplainAttribute()
			{
				Name = DefaultXamarinActivity.getFoodApp().Resources
					.getString("action_menu_plb_ins_complain_nutrients_chkbox"),
				id = 1
			});
			attrs.add(new MNCComplainAttribute()
			{
				Name = DefaultXamarinActivity.getFoodApp().Resources
					.getString("action_menu_plb_ins_complain_allergens_chkbox"),
				id = 2
			});
			if (MNCEditManualDialogType.MNCComplainBSP4MNCPane == _edittype) {
				attrs.add(new MNCComplainAttribute()
				{
					Name = DefaultXamarinActivity.getFoodApp().Resources
						.getString("action_menu_plb_ins_complain_allergenscode_chkbox"),
					id = 4
				});
			}
			attrs.add(new MNCComplainAttribute()
			{
				Name = DefaultXamarinActivity.getFoodApp().Resources
					.getString("action_menu_plb_ins_complain_additives_chkbox"),
				id = 3
			});
			this._ObservedComplainAttributes = attrs;
			foreach (var mncComplainAttribute in attrs)
			{
				if (mncComplainAttribute == null)
					continue;
				mncComplainAttribute.Checked = _details.hasAttributeBeenComplained(mncComplainAttribute.id);
			}
		}

		private readonly double currentWidth;
		private readonly MNCEditManualDialogType _edittype;
		private readonly MNCComplainBSP4MNCHandler mncComplainBSP4MNCHandler;

		/// <summary>
		/// Stays false during construction, so toggle and remark events fired while the layout
		/// initialises are ignored.
		/// </summary>
		private bool handleToggleEvents;

		public MNCComplainBSP4MNCPane(BrarivanArticle _details,
			ContentPage parent, MNCComplainBSP4MNCHandler ahandler,
			MNCEditManualDialogType edittype,
			bool autoWidthAndHeight)
		{
			this.BindingContext = this;

			this._details = _details;
			this.mncComplainBSP4MNCHandler = ahandler;
			this._edittype = edittype;

			// The working values must exist before InitializeComponent, since BindingContext is
			// this pane.
			prepareComplainAllergens(_details);
			prepareComplainAttributes();
			this._observedComplainRemark = _details.ComplainRemark;

			InitializeComponent();

			if (MNCEditManualDialogType.MNCComplainDeclarationErrorsOnMenuPane == edittype)
			{
				this.xMNCComplainBSP4MNCContentHeaderLabel.Text =
					DefaultXamarinActivity.getFoodApp().Resources.getString("bsp4mnc_controlled_recipe_declaration_errors_hdr");
				this.xOkButton.Text = DefaultXamarinActivity.getFoodApp().Resources.getString("action_save_changes");
			}

			// The column width is three quarters of the parent width, clamped between the
			// platform-adjusted 280 and 360 bounds. Row 2 gets three quarters of the parent height
			// minus 90.
			var width = (parent.Width * (3d / 4d));

			width = Math.Min(BrarivanDialogSizes.OnPlatform(360d), width);
			width = Math.Max(BrarivanDialogSizes.OnPlatform(280d), width);

			this.xMNCComplainBSP4MNCPaneGrid.ColumnDefinitions[0].Width = new GridLength(width);

			this.xMNCComplainBSP4MNCPaneGrid.RowDefinitions[2].Height =
				new GridLength((parent.Height*(3d/4d)) - 90);

			// Star sizing replaces both explicit sizes here, yet currentWidth still records the
			// clamped width.
			if (autoWidthAndHeight)
			{
				xMNCComplainBSP4MNCPaneGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
				xMNCComplainBSP4MNCPaneGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
			}
			currentWidth = width;

			// Runs once with events still disabled, so OK starts enabled only if the seeded state
			// already differs, for example a remark that was not seeded.
			this.checkAndSetOkButton();

			this.xCancelButton.Clicked += (sender, e) => { this.handleBeanAction(false); };
			this.xOkButton.Clicked += (sender, e) => { this.handleBeanAction(true); };
			this.handleToggleEvents = true;
        }

		/// <summary>
		/// A second call does nothing. Exceptions from teardown go to the app's handleException
		/// instead of propagating.
		/// </summary>
		public void Dispose()
		{
			if (this.disposedYet)
				return;
			this.disposedYet = true;
			try
			{
				OnDisposing();
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		private void OnDisposing()
		{
			if (this.Content == null)
				return;
			this.Content = null;
		}

		/// <summary>
		/// Cancel skips the change check. Save rechecks, disables OK against a repeat click, then
		/// copies allergen, attribute and remark values into the article before calling
		/// OnReportComplain. If anything throws, OK stays disabled and the exception goes to
		/// handleException.
		/// </summary>
		private void handleBeanAction(bool saveAction)
		{
			if (this.disposedYet)
				return;
			if (this.mncComplainBSP4MNCHandler == null)
				return;
			if (!saveAction)
			{
				this.mncComplainBSP4MNCHandler.OnCancelComplain();
				return;
			}
			if (!(this.checkOkButton()) && saveAction) //double check against possible race condition
				return;
			this.xOkButton.IsEnabled = false;
			try
			{
				foreach (var allergen in ObservedSelectedArticle4MNCEditAllergens)
				{
					if (allergen == null)
						continue;
					((Allergen)allergen).Checked = ((Allergen)allergen).ObservedChecked;
				}
				foreach (var mncComplainAttribute in this.ObservedComplainAttributes)
				{
					if (mncComplainAttribute == null)
						continue;
					_details.ComplainedAboutAttribute(mncComplainAttribute.id, mncComplainAttribute.Checked);
				}

				_details.ComplainRemark = _observedComplainRemark;
				mncComplainBSP4MNCHandler.OnReportComplain(_details);
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		/// <summary>
		/// Besides removing focus, this also disables the remark entry, so the remark cannot be
		/// edited afterwards.
		/// </summary>
		public void UnFocusFields()
		{
			if (disposedYet)
				return;
			try
			{
				this.xMNCIngredientComplainRemarkEntry.Unfocus();
				this.xMNCIngredientComplainRemarkEntry.IsEnabled = false;
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		/// <summary>
		/// Ignores null args, events during construction and events after disposal.
		/// </summary>
		private void mncEditAllergensPicker_Toggled(object sender, ToggledEventArgs e)
		{
			if (e == null)
				return;
			if (!this.handleToggleEvents)
				return;
			if (this.disposedYet)
				return;
			this.checkAndSetOkButton();
		}

		private void mncComplainAttribute_Toggled(object sender, ToggledEventArgs e)
		{
			if (e == null)
				return;
			if (!this.handleToggleEvents)
				return;
			if (this.disposedYet)
				return;
			this.checkAndSetOkButton();
		}

		/// <summary>
		/// Unsaved data is read straight from OK's enabled state, which reflects checkOkButton's
		/// last result.
		/// </summary>
		public bool isUnsavedData()
		{
			if (this.disposedYet)
				return false;
			return xOkButton.IsEnabled;
		}

		public double CurrentWidth
		{
			get { return this.currentWidth; }
		}

		/// <summary>
		/// Receives either a cancel notice or the article with the edited complaint already written
		/// into it.
		/// </summary>
		public interface MNCComplainBSP4MNCHandler
		{
			void OnCancelComplain();

			void OnReportComplain(BrarivanArticle abean);
		}
	}
}
