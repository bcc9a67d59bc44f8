/*
 * Defines Android detail-row cells built on BrarivanArticleDetailCell. The abstract base creates
 * up to two TextViews, a header and a value, chosen by isHeader and isValue overrides that run
 * during base construction, adds them to ContentView, fills the header from element.header on each
 * UpdateRowOverride, and on layout hides either view whose text is empty. Subclasses turn those
 * views off or on, add their own views in their constructors after the base's, and, after calling
 * the base UpdateRowOverride, fill their views from the element, the bean or a shared converter.
 * The compact-header cells also load a supplier image from a URL template, and the special-actions
 * cell keeps the last bound detail so its button's click handler can dispatch a menu action.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android;
using System;
using calletia.shared;
using calletia.android;
using Java.Util;
using Xamarin.Forms;

using Android.App;

using View = Android.Views.View;
using Button = Android.Widget.Button;
using calletia.Droid;

namespace calletia.android
{
	/// <summary>
	/// Base for header/value rows: subclasses decide which of the two standard labels exist by
	/// overriding isHeader and isValue, and any extra views they add in their own constructors land
	/// below these in ContentView.
	/// </summary>
	public abstract class DefaultBrarivanArticleDetailHeaderValueCell : BrarivanArticleDetailCell
	{
		
		/// <summary>
		/// Null when isHeader returns false, so every use has to check for null or belong to a
		/// subclass that keeps the header.
		/// </summary>
		protected TextView headerView { get; private set; }
		/// <summary>
		/// Null when isValue returns false; subclasses that write valueView.Text directly rely on
		/// isValue staying true.
		/// </summary>
		protected TextView valueView { get; private set; }
		
		
		
		/// <summary>
		/// isHeader and isValue are virtual calls made from this constructor, so a subclass
		/// override runs before the subclass constructor body and must not read subclass fields;
		/// every override here returns a constant.
		/// </summary>
		protected DefaultBrarivanArticleDetailHeaderValueCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas, true)
		{
			if (isHeader ()) {
				headerView = new TextView (ContentView.Context);
				headerView.SetTypeface (null, HEADERFONT.style);
				headerView.SetTextSize (Android.Util.ComplexUnitType.Sp, HEADERFONT.size);
				headerView.Gravity = Android.Views.GravityFlags.Left;
				// The header is capped at two lines with an end ellipsis; the value label gets no
				// line cap here, so it wraps freely unless a subclass calls prepareLabel on it.
				headerView.SetMaxLines (2);
				headerView.Ellipsize = TextUtils.TruncateAt.End;
				LinearLayout.LayoutParams headerLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
				ContentView.AddView (headerView, headerLP);
			}

			if (isValue ()) {
				valueView = new TextView (ContentView.Context);
				valueView.SetTypeface (null, BASEFONT.style);
				valueView.SetTextSize (Android.Util.ComplexUnitType.Sp, BASEFONT.size);
				valueView.Gravity = Android.Views.GravityFlags.Left;
				valueView.Ellipsize = TextUtils.TruncateAt.End;
				LinearLayout.LayoutParams valueLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
				ContentView.AddView (valueView, valueLP);
			}
		}
		
		/// <summary>
		/// Shared setup for subclass labels: applies the ellipsis mode, the font's style and size
		/// in sp, and the gravity; lines defaults to 0, which leaves the TextView's existing line
		/// limit untouched.
		/// </summary>
		protected void prepareLabel (TextView alabel, UIFont font, TextUtils.TruncateAt trim, int lines = 0, Android.Views.GravityFlags align = Android.Views.GravityFlags.Left)
		{
			alabel.Ellipsize = trim;
			alabel.SetTypeface (null, font.style);
			alabel.SetTextSize (Android.Util.ComplexUnitType.Sp, font.size);
			alabel.Gravity = align;
			if (lines != 0)
				alabel.SetMaxLines (lines);
			
		}

		
		/// <summary>
		/// Stacks header then value from Y 0, hiding a label whose text is empty; a null label
		/// falls into the else branch, where layoutView ignores it, so cells without these labels
		/// pass through harmlessly.
		/// </summary>
		protected override void layoutViewsOverride (float _contentWidth)
		{
			base.layoutViewsOverride (_contentWidth);
						
			float currentY = 0;
			// Gone rather than Invisible, so an empty header takes no vertical space in the row.
			if (headerView != null && TextUtils.IsEmpty (headerView.Text)) {
				headerView.Visibility = Android.Views.ViewStates.Gone;
			} else {
				layoutView (headerView, _contentWidth, currentY, out currentY);
				
			}

			// HEADERGAP is added only when the header step left currentY above 0; with currentY
			// still 0 no gap is inserted before the value.
			if (currentY > 0) {
				currentY += HEADERGAP;
			}
			if (valueView != null && TextUtils.IsEmpty (valueView.Text)) {
				valueView.Visibility = Android.Views.ViewStates.Gone;
			} else {
				
				layoutView (valueView, _contentWidth, currentY, out currentY);
					
			}

		}
		
		/// <summary>
		/// Makes a non-null view visible and reports initialY back through currentY; the width and
		/// X arguments are not read, so the Y value the caller gets is the one it passed in.
		/// </summary>
		protected void layoutView (Android.Views.View view, float _contentWidth, float initialY, out float currentY, float X = 0)
		{
			currentY = initialY;
			if (view != null) {
				// Resetting to Visible lets a label that was set Gone during an earlier layout,
				// when its text was empty, appear again once it has text.
				view.Visibility = ViewStates.Visible;
				
			}
		}
			
		
		/// <summary>
		/// Binds only the header text; the value label is filled by each subclass after it calls
		/// this, since the source of the value differs per cell type.
		/// </summary>
		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
						
			if (headerView != null) {
							
				// getNonNullText wraps element.header, so the TextView receives the helper's
				// result rather than a raw null.
				headerView.Text = getNonNullText (element.header);
							
				
			}
			
						
		}
		
		protected override float getPreferredHeightOverride ()
		{
			return base.getPreferredHeightOverride ();
		}

		/// <summary>
		/// Default keeps both labels; a subclass returning false here means the label is never
		/// created, not merely hidden.
		/// </summary>
		protected virtual bool isHeader ()
		{
			return true;
		}
		protected virtual bool isValue ()
		{
			return true;
		}
	}
	
	/// <summary>
	/// Plain two-label row: header from the detail element, value either computed by the converter
	/// or taken from element.value.
	/// </summary>
	public class BrarivanArticleDetailHeaderValueCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDHEADERVALUE = "BrarivanArticleDetailHeaderValueCell";
		
		public BrarivanArticleDetailHeaderValueCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
		}
		
		
		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			
			
			// A non-null converterparam selects the converter path, so the converter must be
			// non-null whenever a parameter is supplied; with a null parameter element.value is
			// shown and the converter is not touched.
			if (converterparam != null) {
				// The converter result is cast to string: a null result passes through to
				// getNonNullText, while a non-string object would throw InvalidCastException.
				valueView.Text = getNonNullText ((string)converter.Convert (bean, null, converterparam, null));
			} else {
				valueView.Text = getNonNullText (element.value);
			}

		}
		

	}
	
	/// <summary>
	/// Value-only row: no header label is created, and the value always comes from the converter.
	/// </summary>
	public class BrarivanArticleDetailValueOnlyCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDVALUEONLY = "BrarivanArticleDetailValueOnlyCell";
		
		public BrarivanArticleDetailValueOnlyCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
			
		}
		
		
		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			// Unlike the header/value cell there is no null check on converterparam, so this cell
			// needs a converter on every bind.
			valueView.Text = getNonNullText ((string)converter.Convert (bean, null, converterparam, null));		
		}
		protected override bool isHeader ()
		{
			return false;
		}
	}
	
	/// <summary>
	/// Action row with neither label; its only content is one button whose caption and click
	/// behaviour depend on the ActionType of the bound PRDXSpecialActions detail.
	/// </summary>
	public class BrarivanArticlePRDSpecialActionsCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDPRDSpecialActions = "BrarivanArticlePRDSpecialActionsCell";
		
		
		
		/// <summary>
		/// Written on each bind and read by the click listener, so a click always acts on the most
		/// recently bound detail; null means clicks do nothing.
		/// </summary>
		BrarivanArticleDetail CurrentDetail { get; set; }
		readonly Button complainButton;
		
		public BrarivanArticlePRDSpecialActionsCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
			// Runs after the base constructor, which created no labels because both isHeader and
			// isValue return false, so the button is the first view this constructor adds.
			complainButton = addComplainActionButton ();
			CurrentDetail=null;
		}
		
		/// <summary>
		/// Inherits Java.Lang.Object because Xamarin.Android requires managed implementations of
		/// Java interfaces such as View.IOnClickListener to do so; it keeps a reference to the cell
		/// to reach CurrentDetail at click time.
		/// </summary>
		class PRDActionClickListener : Java.Lang.Object, View.IOnClickListener
		{
			private readonly BrarivanArticlePRDSpecialActionsCell _outer;
			

			public PRDActionClickListener(BrarivanArticlePRDSpecialActionsCell aouter) {
				
				_outer = aouter;
			}
			
			public void OnClick (View v)
			{
				if (_outer.CurrentDetail == null) {
					return;
				}
				try {
					// The detail is cast to PRDXSpecialActions; a detail of another type throws
					// InvalidCastException, which the catch below hands to the app's exception
					// handler instead of crashing the click.
					switch (((PRDXSpecialActions)_outer.CurrentDetail).ActionType) {
					case PRDXSpecialActions.SpecialActionType.BRANDSHOP:
						// Each case builds a FoodAppMenueAction from a server event constant, a
						// menu descriptor and a localized title, and passes it with the article
						// bean to the detail's DataBeanContext; an ActionType matching neither
						// case does nothing.
						_outer.CurrentDetail.DataBeanContext.OnDataBeanMenuAction(((PRDXSpecialActions)_outer.CurrentDetail).ArticleBean, null, new FoodAppMenueAction (ServerEventType4FoodAppConst.PRD7_SEARCH,
					                                            MenuActionDescriptor.SHOWBRANDING, DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_menu_show_brandshop_special")));
						break;
					case PRDXSpecialActions.SpecialActionType.PRDXCOMPLAIN:
						_outer.CurrentDetail.DataBeanContext.OnDataBeanMenuAction (((PRDXSpecialActions)_outer.CurrentDetail).ArticleBean, null, new FoodAppMenueAction (ServerEventType4FoodAppConst.WST7_R_PLB_INS,
						                                                                                                                                              MenuActionDescriptor.SELLYDOCCOMPLAIN, DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_menu_plb_ins_complain_menutxt")));
						break;
					}
				} catch (Exception e) {
					DefaultXamarinActivity.getFoodApp ().handleException (e);
				}
			}
		}
		
		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			
			// Stored before the null check, so binding a null element also clears the previous
			// detail and disables the button's action.
			CurrentDetail = element;
			
			try {
				if (CurrentDetail == null) {
					return;
				}
				// Any ActionType other than the two cases leaves the button text from the previous
				// bind, or the title set in addComplainActionButton.
				switch (((PRDXSpecialActions)CurrentDetail).ActionType) {
				case PRDXSpecialActions.SpecialActionType.BRANDSHOP:
					// The brandshop caption is a localized template whose {0} is replaced with the
					// manufacturer name ERZ_NAME from the article's PRD0 data.
					complainButton.Text = DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_menu_show_brandshop_special").Replace ("{0}", ((PRDXSpecialActions)CurrentDetail).ArticleBean.PRD0.ERZ_NAME);
					break;
				case PRDXSpecialActions.SpecialActionType.PRDXCOMPLAIN:
					complainButton.Text = DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_menu_plb_ins_complain_special");
					break;
				}
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp ().handleException (e);
			}
		}
				
		protected override bool isHeader ()
		{
			return false;
		}
		protected override bool isValue ()
		{
			return false;
		}
		/// <summary>
		/// Builds the single action button, styles it, attaches the click listener and appends it
		/// to ContentView with top and bottom margins.
		/// </summary>
		private Button addComplainActionButton ()
		{
			
			LinearLayout.LayoutParams ActionButtonLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

			Button bt = new Button (ContentView.Context);
			bt.SetBackgroundResource (Resource.Drawable.yellowish_button_rounded_corners);
			
			bt.Text = DefaultXamarinActivity.getFoodApp ().Resources.getString ("title_activity_brandshop");
			
			bt.SetTextColor (Android.Support.V4.Content.ContextCompat.GetColorStateList(ContentView.Context,Resource.Color.brarivan_green));
			// Each dimension is scaled by THEME_FACTOR and truncated by the int cast; for example,
			// 41 px times 1.25 gives 51.25, which becomes 51.
			bt.SetMinWidth ((int)(ContentView.Resources.GetDimensionPixelSize (Resource.Dimension.detail_action_button_min_width) * SharedResources.THEME_FACTOR));
			bt.SetMinHeight ((int)(ContentView.Resources.GetDimensionPixelSize (Resource.Dimension.detail_action_button_min_height) * SharedResources.THEME_FACTOR));
	
			
			bt.SetOnClickListener (new PRDActionClickListener (this));
			ActionButtonLP.TopMargin = (int)(ContentView.Resources.GetDimensionPixelSize (Resource.Dimension.card_related_action) * SharedResources.THEME_FACTOR);
			ActionButtonLP.BottomMargin = (int)(ContentView.Resources.GetDimensionPixelSize (Resource.Dimension.card_related_action) * SharedResources.THEME_FACTOR);
			ContentView.AddView (bt, ActionButtonLP);
			return bt;
		}
	}
	
	
	public class BrarivanArticleDetailCopyrightCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDCOPYRIGHT = "BrarivanArticleDetailCopyrightCell";
		
		
		public BrarivanArticleDetailCopyrightCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
			// Guarded because ContentView may not have layout parameters yet; when present they
			// are cast to MarginLayoutParams, which throws for any other parameter type.
			if (ContentView.LayoutParameters != null) {
				ViewGroup.MarginLayoutParams lp = (ViewGroup.MarginLayoutParams)ContentView.LayoutParameters;
						
				lp.TopMargin = (int)(ContentView.Resources.GetDimensionPixelSize (Resource.Dimension.margin_details_cr_title_top) * SharedResources.THEME_FACTOR);
				lp.BottomMargin = (int)(ContentView.Resources.GetDimensionPixelSize (Resource.Dimension.margin_details_cr_title_bottom) * SharedResources.THEME_FACTOR);
			}
		}
		
		
		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			
			valueView.Text = getNonNullText (element.value);				
			
		}
		protected override bool isHeader ()
		{
			return false;
		}
	}

	/// <summary>
	/// Section title row: keeps only the value label, restyled as a single-line bar, and shows the
	/// element's header text in it.
	/// </summary>
	public class BrarivanArticleDetailSectionHeaderCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDSECTIONHEADER = "BrarivanArticleDetailSectionHeaderCell";
		public BrarivanArticleDetailSectionHeaderCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
			// Safe to use valueView here because the base constructor has already created it,
			// isValue returning true; it is narrowed to one line in SECTIONHEADERFONT.
			prepareLabel (valueView, SECTIONHEADERFONT, TextUtils.TruncateAt.End,1);
			valueView.SetTextColor (Android.Support.V4.Content.ContextCompat.GetColorStateList(ContentView.Context,Resource.Color.brarivan_section_header));
			valueView.SetBackgroundResource (Resource.Drawable.bar_section_header);
		}

		protected override void layoutViewsOverride (float _contentWidth)
		{
			base.layoutViewsOverride (_contentWidth);
			
		}

		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			
			// The section title is taken from element.header but written into valueView, since
			// this cell has no header label.
			valueView.Text = getNonNullText (element.header);				
			
		}
		protected override bool isHeader ()
		{
			return false;
		}
		/// <summary>
		/// Stated explicitly because the constructor and UpdateRowOverride both dereference
		/// valueView.
		/// </summary>
		protected override bool isValue ()
		{
			return true;
		}
		/// <summary>
		/// Returning 0 removes the default bottom margin so the section bar sits directly above the
		/// next row.
		/// </summary>
		protected override float getDefaultBottomMargin ()
		{
			return 0;
		}
		
	}

	/// <summary>
	/// Shared compact header: an inflated layout holding a rounded supplier image beside three text
	/// lines (name, supplier, brand or group); subclasses supply the texts and image id on each
	/// bind.
	/// </summary>
	public abstract class BrarivanArticleDetailCompactHeaderCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		
		protected readonly TextView prdname;
		protected readonly TextView supplier;
		protected readonly TextView brandOrGroup;
		
		/// <summary>
		/// Set by subclasses on each bind to whether an icon id was found.
		/// </summary>
		protected bool isimage=false;
		readonly UniversalImageLoader.Core.ImageLoader imageLoader;
		readonly UniversalImageLoader.Core.DisplayImageOptions userimgoptions;
		readonly View imageBorder;
		readonly ImageView imageView;



		protected BrarivanArticleDetailCompactHeaderCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
			imageLoader = UniversalImageLoader.Core.ImageLoader.Instance;
			// Options used for every image this cell loads: rounded corners scaled by
			// THEME_FACTOR, transparent while loading, the user icon for an empty URI or a failed
			// load, and caching in memory and on disk.
			userimgoptions = new UniversalImageLoader.Core.DisplayImageOptions.Builder()
			.Displayer(new UniversalImageLoader.Core.Display.RoundedBitmapDisplayer((int)(ContentView.Resources.GetDimensionPixelSize (Resource.Dimension.sellydrawerusertitleimagerounded) * SharedResources.THEME_FACTOR)))
			.ShowImageOnLoading(Android.Resource.Color.Transparent)
			.ShowImageForEmptyUri(Resource.Drawable.user_icon)
			.ShowImageOnFail(Resource.Drawable.user_icon)
			.CacheInMemory(true)
			.CacheOnDisk(true)
			.Build();

			prdname = new TextView (ContentView.Context);
			supplier = new TextView (ContentView.Context);
			brandOrGroup = new TextView (ContentView.Context);

			// Product name gets up to four lines in the medium caption font; supplier and brand
			// lines get two lines each in the base font.
			prepareLabel (prdname, CAPTIONFONTMEDIUM, TextUtils.TruncateAt.End, 4);
			prepareLabel (supplier, BASEFONT, TextUtils.TruncateAt.End, 2);
			prepareLabel (brandOrGroup, BASEFONT, TextUtils.TruncateAt.End, 2);

			// Inflated with attachToRoot false so the parent only supplies layout parameters; the
			// view is attached explicitly at the end of the constructor.
			View header = LayoutInflater.From (ContentView.Context).Inflate (Resource.Layout.prdsupplierlayout, (ViewGroup)ContentView, false);
			imageBorder = header.FindViewById<FrameLayout> (Resource.Id.supplierlayout_imageborder);
			imageView = header.FindViewById<ImageView> (Resource.Id.supplierlayout_image);
			LinearLayout textlayout = header.FindViewById<LinearLayout> (Resource.Id.supplierlayout_textlayout);

			LinearLayout.LayoutParams prdLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
			LinearLayout.LayoutParams supplierLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
			LinearLayout.LayoutParams brandLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
			LinearLayout.LayoutParams headerLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
			// The three labels go into the inflated text column, not into ContentView directly, so
			// they sit beside the image.
			textlayout.AddView (prdname, prdLP);
			textlayout.AddView (supplier, supplierLP);
			textlayout.AddView (brandOrGroup, brandLP);

			ContentView.AddView (header, headerLP);

		}
		protected override void layoutViewsOverride (float _contentWidth)
		{
			 base.layoutViewsOverride (_contentWidth);
		}
		private bool layoutImage (float _contentwidth, float currentY)
		{
			return isimage;
		}
		
		
		
		/// <summary>
		/// Shows the image for picid, or hides the image frame and returns null when picid is null
		/// or empty; otherwise it returns the URI it requested.
		/// </summary>
		protected Uri updateImage (string picid, string erzid, string lifid, string TX, string usrid, NSIndexPath indexPath,
		                           BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			if (TextUtils.IsEmpty (picid)) {
				imageBorder.Visibility = ViewStates.Gone;
				return null;
			}
			imageBorder.Visibility = ViewStates.Visible;
			
			Uri PICTURE;
			// Fills the semi-large image URL template, replacing missing ids with "0" and a
			// missing transaction module with "UNKNOWN"; for example picid "p1" with null erzid
			// puts "p1" at {0} and "0" at {1}.
			PICTURE = new Uri((calletia.shared.SharedResources._BrarivanArticleImageSemiLargeURL).Replace ("{0}", picid).Replace ("{1}", erzid ?? "0").Replace ("{2}", lifid ?? "0").Replace ("{4}", usrid ?? "0").Replace ("{3}", TX ?? "UNKNOWN"));
			
			

			// The loader applies userimgoptions, so a slow or failed download shows the
			// transparent placeholder or user icon in imageView.
			imageLoader.DisplayImage (PICTURE.ToString (), imageView, userimgoptions);
			
			return PICTURE;
			
		}
		
		
			
		
		protected override bool isHeader ()
		{
			return false;
		}
		protected override bool isValue ()
		{
			return false;
		}
			
	}
	
	/// <summary>
	/// Compact header filled from the manufacturer data in element.PRD0.
	/// </summary>
	public class BrarivanArticleDetailMANUFACTURERINFOCell : BrarivanArticleDetailCompactHeaderCell
	{
		public const string CellIDMANUFACTURERINFO = "BrarivanArticleDetailMANUFACTURERINFOCell";
		
		public BrarivanArticleDetailMANUFACTURERINFOCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
		}
		
		
		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
					
			
			// Each text comes from the shared manufacturer attribute converter, keyed by attribute
			// name, and passes through getNonNullText.
			prdname.Text = getNonNullText ((string)SharedConverter.prdDetailsManufacturerAttributeConverter.Convert (element.PRD0, null, "prdname", null));
			
			supplier.Text = getNonNullText ((string)SharedConverter.prdDetailsManufacturerAttributeConverter.Convert (element.PRD0, null, "name", null));
			
			brandOrGroup.Text = getNonNullText ((string)SharedConverter.prdDetailsManufacturerAttributeConverter.Convert (element.PRD0, null, "brand", null));
						
			string supplierImgID = (string)SharedConverter.prdDetailsManufacturerAttributeConverter.Convert (element.PRD0, null, "icon", null);
			
			// Ids are read null-safely; a null PRD0 or DataBeanContext leaves them null, and
			// updateImage then substitutes its defaults in the URL.
			string erzid=element.PRD0==null?null:element.PRD0.ErzIdStr;
			string lifid=element.PRD0==null?null:element.PRD0.LifIdStr;
			
			string usrid=element.DataBeanContext==null?null:element.DataBeanContext.getUsrIdStr();
			
			string txcategory=element.DataBeanContext==null?null:element.DataBeanContext.getTransactionModule();
				
			// Only a null icon id counts as no image here; updateImage also hides the image frame
			// for an empty id.
			isimage = supplierImgID != null;
			updateImage (supplierImgID, erzid, lifid, txcategory, usrid, indexPath, _adapter);
		}

	}

	/// <summary>
	/// Same compact header, filled from element.WST0 through the WST7 compact converter with its
	/// own attribute keys.
	/// </summary>
	public class BrarivanArticleDetailWST7CompactHeaderCell : BrarivanArticleDetailCompactHeaderCell
	{
		public const string CellIDWST7COMPACTHEADER = "BrarivanArticleDetailWST7CompactHeaderCell";
		
		public BrarivanArticleDetailWST7CompactHeaderCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
		}
		
		
		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
						
			prdname.Text = getNonNullText ((string)SharedConverter.wst7DetailsCompactAttributeConverter.Convert (element.WST0, null, "wstname", null));
			
			supplier.Text = getNonNullText ((string)SharedConverter.wst7DetailsCompactAttributeConverter.Convert (element.WST0, null, "lifname", null));
			
			brandOrGroup.Text = getNonNullText ((string)SharedConverter.wst7DetailsCompactAttributeConverter.Convert (element.WST0, null, "wstgroup", null));
	
			string supplierImgID = (string)SharedConverter.wst7DetailsCompactAttributeConverter.Convert (element.WST0, null, "icon", null);
			
			// Supplier ids, user id and transaction module are looked up null-safely exactly as in
			// the manufacturer cell, so missing data falls back to the URL defaults.
			string erzid=element.WST0==null?null:element.WST0.ErzIdStr;
			string lifid=element.WST0==null?null:element.WST0.LifIdStr;
			
			string usrid=element.DataBeanContext==null?null:element.DataBeanContext.getUsrIdStr();
			
			string txcategory=element.DataBeanContext==null?null:element.DataBeanContext.getTransactionModule();
			
			isimage = supplierImgID != null;
			updateImage (supplierImgID, erzid, lifid, txcategory, usrid, indexPath, _adapter);
		}

	}

	/// <summary>
	/// Two-line block with neither standard label: a larger caption line and a single base-font
	/// line, both taken from WST0 attributes.
	/// </summary>
	public class BrarivanArticleDetailWST7PRSEBigCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDWST7PRSEBIG = "BrarivanArticleDetailWST7PRSEBigCell";

		readonly TextView prsepakelabel;
		readonly TextView pake1label;
		
		public BrarivanArticleDetailWST7PRSEBigCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
			prsepakelabel = new TextView (ContentView.Context);
			pake1label = new TextView (ContentView.Context);

			// The caption label may wrap to two lines; the second label is cut to one line with an
			// end ellipsis.
			prepareLabel (prsepakelabel, CAPTIONFONTMEDIUM, TextUtils.TruncateAt.End, 2);
			prepareLabel (pake1label, BASEFONT, TextUtils.TruncateAt.End, 1);

			LinearLayout.LayoutParams prsepakeLP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
			ContentView.AddView (prsepakelabel, prsepakeLP);

			LinearLayout.LayoutParams pake1LP = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
			ContentView.AddView (pake1label, pake1LP);

		}


		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);


			// Both texts come from the WST7 compact converter using element.WST0, and the bean and
			// converter arguments of the bind are not used.
			prsepakelabel.Text = getNonNullText ((string)SharedConverter.wst7DetailsCompactAttributeConverter.Convert (element.WST0, null, "prse_pake_paki", null));
			pake1label.Text = getNonNullText ((string)SharedConverter.wst7DetailsCompactAttributeConverter.Convert (element.WST0, null, "prse1_pake1", null));
		}

		protected override void layoutViewsOverride (float _contentWidth)
		{
			// The base pass finds headerView and valueView both null here, so it changes nothing
			// in this cell's layout.
			base.layoutViewsOverride (_contentWidth);
		}
		protected override bool isHeader ()
		{
			return false;
		}
		protected override bool isValue ()
		{
			return false;
		}

		}
	
}
