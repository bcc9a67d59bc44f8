/*
 * Supports an Android list of article details, along with a URL converter for small article
 * images. The adapter encodes each BrarivanArticleDetail into a view type by OR-ing a flag bit
 * with its WST7Details or PRDXDetails value. When a holder is created it decodes that type back
 * into a cell class, a converter parameter and an optional converter, and builds the cell by
 * reflection on an inflated canvas. Binding hands the detail and its selected bean to the cell's
 * UpdateRow, which runs UpdateRowOverride and then layoutViewsOverride. Exceptions in adapter
 * callbacks are passed to FoodApp.handleException rather than rethrown.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Support.V7.Widget;
using Android.Webkit;
using Android.Content.Res;
using Android.Runtime;

using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;

using calletia.shared;

using com.biz.brarivan.android;

using Color = Xamarin.Forms.Color;

namespace calletia.android{
	/// <summary>
	/// A one-way value converter that turns a BrarivanArticle, or a picture id given as a string,
	/// into the string form of a small-image URL.
	/// </summary>
	public class AndroidSmallImageServletConverter:IValueConverter{
		private FoodApp _foodApp = null;

		/// <summary>
		/// The app is looked up on first access rather than at construction, then cached for every
		/// later Convert call.
		/// </summary>
		private FoodApp FoodApp{
			get{ 
				if (_foodApp == null) {
					this._foodApp = com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp ();
				}
				return _foodApp;
			}
		}

		#region C2XFCOMMON8 implmentation

		/// <summary>
		/// Returns null when the value is null or yields no picture id. The user id and transaction
		/// module are read again on each call, so the URL follows the current login and module.
		/// </summary>
		public Object Convert(Object value, System.Type targetType, Object parameter, System.Globalization.CultureInfo culture){
			if (value == null)
				return null;
			String PIC = null, ERZ_ID = null, LIF_ID = null;
			// Without credentials the user id stays null and its placeholder later becomes "0".
			String USR_ID = FoodApp.UserCredentials != null ? FoodApp.UserCredentials.USR_ID.toPlainString () : null;
			String TMD_ID = FoodApp.PresentationModel.TransactionModule;

			// Only a BrarivanArticle carries the manufacturer and supplier ids. A plain string value
			// is taken as the picture id alone, and the cast throws for any other type.
			if (value is BrarivanArticle) {
				PIC = ((BrarivanArticle)value).PicIdStr;
				ERZ_ID = ((BrarivanArticle)value).ErzIdStr;
				LIF_ID = ((BrarivanArticle)value).LifIdStr;
			} else
				PIC = (String)value;

			if (PIC == null)
				return null;
			else {
				
				// Plain text replacement of five placeholders, with "0" or "UNKNOWN" for missing
				// parts. Example: picture "123", no manufacturer or supplier, no user, null module
				// gives {0}=123, {1}=0, {2}=0, {4}=0, {3}=UNKNOWN.
				String url = SharedResources._BrarivanArticleCellImageSmallURL.Replace ("{0}", PIC)
					.Replace ("{1}", ERZ_ID != null ? ERZ_ID : "0")
					.Replace ("{2}", LIF_ID != null ? LIF_ID : "0")
					.Replace ("{4}", USR_ID != null ? USR_ID : "0")
					.Replace ("{3}", TMD_ID != null ? TMD_ID : "UNKNOWN");
				// The Uri constructor throws UriFormatException if the filled template is not an
				// absolute URI, and the string returned is Uri's own rendering of it.
				Uri surl = new Uri (url);
				return surl.ToString();
			}
		}

		/// <summary>
		/// Conversion back is not supported and yields null.
		/// </summary>
		public  Object ConvertBack(Object value, System.Type targetType, Object parameter, System.Globalization.CultureInfo culture){
			return null;
		}

		#endregion
	}
}
namespace calletia.android
{
	/// <summary>
	/// Adapter for the staggered grid of article details; it keeps the caller's list and reads it
	/// on every count, type and bind request.
	/// </summary>
	public class BrarivanArticleDetailsRecyclerViewAdapter : RecyclerView.Adapter{
		private readonly IList<BrarivanArticleDetail> _items;
		/// <summary>
		/// Two separate single-bit flags (2^20 and 2^21) that mark which enum the low bits hold;
		/// decoding with AND NOT round-trips only while enum values stay below 1048576.
		/// </summary>
		private const int ITEM_VIEWTYPE_PRDX = 1048576, ITEM_VIEWTYPE_WST7 = 2097152;
		/// <summary>
		/// Computed once from dimension resources scaled by THEME_FACTOR and truncated to int, then
		/// applied to every created canvas.
		/// </summary>
		private readonly int hpadding,vpadding;
		public BrarivanArticleDetailsRecyclerViewAdapter (IList<BrarivanArticleDetail> items, Context ctx)
		{
			this._items = items;
			hpadding = (int)(ctx.Resources.GetDimensionPixelSize(2131230886)
				* SharedResources.THEME_FACTOR);
			
			vpadding = (int)(ctx.Resources.GetDimensionPixelSize(2131230884)
				* SharedResources.THEME_FACTOR);
		}

		/// <summary>
		/// The same list instance passed to the constructor, not a copy.
		/// </summary>
		public IList<BrarivanArticleDetail> Items{get{ return _items; }}

		public override int ItemCount
		{
			get{ return _items.Count; }
		}

		/// <summary>
		/// Items with ColSpan above 1 span every column of the staggered grid, and the rest take
		/// one column. Failures are reported and the row stays as it was.
		/// </summary>
		public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position)
		{
			try{
				if(holder.ItemView.LayoutParameters != null)
					((StaggeredGridLayoutManager.LayoutParams) holder.ItemView.LayoutParameters).FullSpan = (int)_items [position].ColSpan > 1;
				((BrarivanArticleDetailsViewHolder)holder).bindValue(_items [position]);
			}catch(Exception ex){
				com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}
			


		/// <summary>
		/// If creation throws, a holder around a simple list item view is returned so the
		/// RecyclerView still gets a holder. That holder has no cell, so binding it throws in
		/// bindValue and the catch in OnBindViewHolder reports it.
		/// </summary>
		public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType)
		{
			try{
				return OnCreateViewHolder0 (parent, viewType);
			}catch(Exception ex){
				com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
			return new BrarivanArticleDetailsViewHolder(LayoutInflater.From(parent.Context).Inflate(Android.Resource.Layout.SimpleListItem1,parent, false));
		}
		/// <summary>
		/// Undoes the encoding of GetItemViewType: the flag bit selects the mapping table and the
		/// remaining bits give the enum value.
		/// </summary>
		private RecyclerView.ViewHolder OnCreateViewHolder0 (ViewGroup parent, int viewType)
		{
			Type cellid = null;
			String converterparam = null;
			IValueConverter converter = null;

			bool success = false;
			// Type 0, with neither bit set, skips both tables and leaves success false, so the
			// plain base cell is used.
			if ((viewType & ITEM_VIEWTYPE_PRDX) != 0) {
				success = this.getPRDXTileTemplate (viewType &(~ ITEM_VIEWTYPE_PRDX), out cellid, out converterparam,out converter);
			} else if ((viewType & ITEM_VIEWTYPE_WST7) != 0) {
				success = this.getWST7TileTemplate (viewType &(~ ITEM_VIEWTYPE_WST7), out cellid, out converterparam,out converter);
			}

			// The inflated layout must have a BrarivanArticleDetailsGridViewItemCanvas root, or
			// the cast throws and OnCreateViewHolder falls back.
			BrarivanArticleDetailsGridViewItemCanvas canvas = (BrarivanArticleDetailsGridViewItemCanvas)LayoutInflater.From (parent.Context)
				.Inflate (2130968655, parent, false);
			canvas.SetPadding (hpadding, vpadding, hpadding, vpadding);
			BrarivanArticleDetailCell cell;

			if (success) {
				// The mapped cell class needs a public constructor taking just the canvas for
				// Activator.CreateInstance to succeed.
				cell = (BrarivanArticleDetailCell)Activator.CreateInstance (cellid, canvas);
			} else {
				// The base cell's public constructor adds a red header on a teal background, so
				// unmapped detail types stand out in the grid.
				cell = new BrarivanArticleDetailCell (canvas);

			}
			// Converter and parameter depend only on the view type, so holders recycled for the
			// same type reuse them.
			var holder = new BrarivanArticleDetailsViewHolder (canvas){cell = cell,converter=converter,converterparam=converterparam};


			return holder;
		}

		/// <summary>
		/// WST7 takes precedence over PRDX when both are set. Example: a WST7 value n gives 2097152
		/// | n. The result is 0 when neither is set or when reading the item throws.
		/// </summary>
		public override int GetItemViewType (int position)
		{
			int type = 0;
			try{
				if (_items [position].wst7type != WST7Details.NONE) {
					type = ITEM_VIEWTYPE_WST7 |(int)_items [position].wst7type;
				} else if (_items [position].prdxtype != PRDXDetails.NONE) {
					type = ITEM_VIEWTYPE_PRDX |(int)_items [position].prdxtype;
				}
			}catch(Exception ex){
				com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
			return type;
		}

		/// <summary>
		/// Maps a WST7 value to its cell class, converter parameter and optional converter. It
		/// returns false for values not listed, and SIDEBAR and REPORT_COPYRIGHT get no parameter.
		/// </summary>
		private bool getWST7TileTemplate (int viewType, out	Type cellid ,out string converterparam,out IValueConverter converter)
		{
			cellid = null;
			converterparam = null;
			converter = null;
			WST7Details ptype = (WST7Details)viewType;
			switch (ptype) {

			case WST7Details.SECTIONHEADER:
				cellid = typeof(BrarivanArticleDetailSectionHeaderCell);
				converterparam = nameof(WST7Details.SECTIONHEADER);
				break;
			case WST7Details.WST7_DETAILS_COMPACT_HEADER:
				cellid = typeof(BrarivanArticleDetailWST7CompactHeaderCell);
				converterparam = nameof (WST7Details.WST7_DETAILS_COMPACT_HEADER);
				break;
			case WST7Details.WST7_DETAILS_COMPACT_ROW:
				cellid = typeof(BrarivanArticleWST7CompactRowTableCell);
				converterparam = nameof (WST7Details.WST7_DETAILS_COMPACT_ROW);
				break;
			case WST7Details.NUTSLIST_Q:
			case WST7Details.NUTSLIST_CSP:
			case WST7Details.NUTSLIST_AGE:
			case WST7Details.NUTSLIST_NOVA:
				cellid = typeof(BrarivanArticleDetailValueOnlyCell);
				// Enum ToString yields the member name, so each of the four list variants gets its
				// own name as the parameter, matching what nameof gives in the other cases.
				converterparam = ((WST7Details)viewType).ToString();
				converter = SharedConverter.wst7DetailConverter;
				break;
			case WST7Details.PRSE_BIG:
				cellid = typeof(BrarivanArticleDetailWST7PRSEBigCell);
				converterparam = nameof (WST7Details.PRSE_BIG);
				break;
			case WST7Details.WST7_DETAIL_EKSTABLE:
				cellid = typeof(BrarivanArticleWST7DetailsEKSTableCell);
				converterparam = nameof (WST7Details.WST7_DETAIL_EKSTABLE);
				break;
			case WST7Details.SIDEBAR:
				converter = SharedConverter.wst7DetailConverter;
				cellid = typeof(BrarivanArticleSideBarCell);
				break;
				
			case WST7Details.REPORT_COPYRIGHT:
				cellid = typeof(BrarivanArticleDetailCopyrightCell);
				break;
				
			default:
				return false;
			}
			// Every listed case assigns a cell class, so reaching this line means true.
			return (cellid != null);
		}
		/// <summary>
		/// Maps a PRDX value the same way. Several details share one cell class and converter and
		/// are told apart only by the parameter string.
		/// </summary>
		private bool getPRDXTileTemplate (int viewType ,out Type cellid,out String converterparam,out IValueConverter converter)
		{
			cellid = null;
			converterparam = null;
			converter = null;
			PRDXDetails ptype = (PRDXDetails)viewType;
			switch (ptype) {

			case PRDXDetails.SECTIONHEADER:
				cellid = typeof(BrarivanArticleDetailSectionHeaderCell);
				converterparam = nameof(PRDXDetails.SECTIONHEADER);
				break;

			case PRDXDetails.INGREDIENTS:
				cellid = typeof(BrarivanArticleDetailHeaderValueCell);
				converterparam = nameof (PRDXDetails.INGREDIENTS);
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.NUTRIENTSLIST:
				cellid = typeof(BrarivanArticleNUTRIENTSLISTTableCell);
				converterparam = nameof (PRDXDetails.NUTRIENTSLIST);
				break;
			case PRDXDetails.ADDITIVELABELS:
			case PRDXDetails.ADDITIVEINFO:
				cellid = typeof(BrarivanArticleDetailHeaderValueCell);
				converterparam = ((PRDXDetails)ptype).ToString();
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.ADDITIVESLIST:
				cellid = typeof(BrarivanArticleADDITIVESLISTTableCell);
				converterparam = nameof (PRDXDetails.ADDITIVESLIST);
				break;
			case PRDXDetails.DECLAREDADDITIVESLIST:
				cellid = typeof(BrarivanArticleADDITIVESLISTTableCell);
				converterparam = nameof (PRDXDetails.DECLAREDADDITIVESLIST);
				break;
			case PRDXDetails.ALLERGENSINFO:
				cellid = typeof(BrarivanArticleDetailValueOnlyCell);
				converterparam = nameof (PRDXDetails.ALLERGENSINFO);
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.ALLERGENSBANNER:
				cellid = typeof(BrarivanArticleAllergensBannerCell);
				converterparam = nameof (PRDXDetails.ALLERGENSBANNER);
				break;
			case PRDXDetails.ALLERGENSLIST:
				cellid = typeof(BrarivanArticleALLERGENSLISTTableCell);
				converterparam = nameof (PRDXDetails.ALLERGENSLIST);
				break;
			case PRDXDetails.ALLERGENSALBALIST:
				cellid = typeof(BrarivanArticleALLERGENSLISTTableCell);
				converterparam = nameof (PRDXDetails.ALLERGENSALBALIST);
				break;
			case PRDXDetails.GVODECLARATION:
				cellid = typeof(BrarivanArticleDetailValueOnlyCell);
				converterparam = nameof (PRDXDetails.GVODECLARATION);
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.MANUFACTURERINFO:
				cellid = typeof(BrarivanArticleDetailMANUFACTURERINFOCell);
				converterparam = nameof (PRDXDetails.MANUFACTURERINFO);
				break;
			case PRDXDetails.DIETTYPES:
				cellid = typeof(BrarivanArticleDetailHeaderValueCell);
				converterparam = nameof (PRDXDetails.DIETTYPES);
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.PREPARATIONSINFO:
				cellid = typeof(BrarivanArticleDetailHeaderValueCell);
				converterparam = nameof (PRDXDetails.PREPARATIONSINFO);
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.STORAGEINFO:
				cellid = typeof(BrarivanArticleDetailHeaderValueCell);
				converterparam = nameof (PRDXDetails.STORAGEINFO);
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.COMMONINFO:
				cellid = typeof(BrarivanArticleDetailValueOnlyCell);
				converterparam = nameof (PRDXDetails.COMMONINFO);
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.CERTIFICATIONSBANNER:
				cellid = typeof(BrarivanArticleCertificationsBannerCell);
				converterparam = nameof (PRDXDetails.CERTIFICATIONSBANNER);
				break;
			case PRDXDetails.GENERALINFORMATIONLIST:
				cellid = typeof(BrarivanArticlePRDDetailsGeneralInformationTableCell);
				converterparam = nameof (PRDXDetails.GENERALINFORMATIONLIST);
				break;
			case PRDXDetails.ORIGINALCOUNTRYINFO:				
				cellid = typeof(BrarivanArticleDetailHeaderValueCell);
				// Unlike the other header-value cases, this one hands the converter a null
				// parameter.
				converterparam = null;
				converter = SharedConverter.prdxDetailConverter;
				break;
			case PRDXDetails.UNITTYPE_TRADINGUNIT:
				cellid = typeof(BrarivanArticlePRDDetailsGeneralInformationTableCell);
				converterparam = nameof (PRDXDetails.UNITTYPE_TRADINGUNIT);
				break;
			case PRDXDetails.UNITTYPE_INDIVIDUALPACKAGE:
				cellid = typeof(BrarivanArticlePRDDetailsGeneralInformationTableCell);
				converterparam = nameof (PRDXDetails.UNITTYPE_INDIVIDUALPACKAGE);
				break;
			case PRDXDetails.UNITTYPE_PALETTE:
				cellid = typeof(BrarivanArticlePRDDetailsGeneralInformationTableCell);
				converterparam = nameof (PRDXDetails.UNITTYPE_PALETTE);
				break;
			case PRDXDetails.PRINS_COPYRIGHT:
				cellid = typeof(BrarivanArticleDetailCopyrightCell);
				break;
			case PRDXDetails.PRDDetailsSpecialActions:
				cellid = typeof(BrarivanArticlePRDSpecialActionsCell);
				break;
			default:
				return false;
			}
			return (cellid != null);
		}
	}

	/// <summary>
	/// Carries the cell built for its view type plus that type's converter and parameter; these are
	/// assigned only by the adapter's initializer.
	/// </summary>
	public class BrarivanArticleDetailsViewHolder : RecyclerView.ViewHolder
	{
		public BrarivanArticleDetailCell cell { internal set; get;}
		public IValueConverter converter { internal set; get;}
		public String converterparam{ internal set; get;}
		public BrarivanArticleDetailsViewHolder(Android.Views.View itemView) : base(itemView)
		{
		}

		/// <summary>
		/// Picks the bean by detail kind, PRD0 when no WST7 type is set and WST0 otherwise, and
		/// forwards it. Index path and source are passed as null.
		/// </summary>
		public void  bindValue(BrarivanArticleDetail element){
			BrarivanArticleDetailCell mcell = cell;
			BrarivanArticleDetail  _details = element;
			BrarivanArticle PRD ;
			if (element.wst7type == WST7Details.NONE) {
				PRD = element.PRD0;
			} else {
				PRD = element.WST0;
			}
			mcell.UpdateRow (
				element,
				PRD,
				converter,
				converterparam,
				null,
				null
			);
		}
	}

	/// <summary>
	/// Has no members; it appears only as a parameter type in the cell API and is passed as null by
	/// bindValue.
	/// </summary>
	public class BrarivanArticleDetailsCollectionViewSource
	{
		public BrarivanArticleDetailsCollectionViewSource(){

		}
	}
	/// <summary>
	/// Has no members and is used only as a parameter type; bindValue passes null for it.
	/// </summary>
	public class NSIndexPath{
		public NSIndexPath(){
		}
	}
}

namespace calletia.android{
	/// <summary>
	/// Stores the raw size and scales it on every read, so a changed THEME_FACTOR applies to later
	/// reads. Example: size 16 with factor 1 reads as 14.
	/// </summary>
	public class UIFont{
		public TypefaceStyle style{ set; get; }
		private float _size;

		public float size
		{
			set{ _size = value; }
			get{
				return _size * SharedResources.THEME_FACTOR * 0.875f;
			}
		}
	}
	/// <summary>
	/// Immutable wrapper around a Xamarin.Forms color. WColor and WBrush give the same Android
	/// color.
	/// </summary>
	public class UIColor
	{
		private readonly Color _color;
		public Color XColor{ get{ return _color;} }	
		public Android.Graphics.Color WColor{get{ return ((Color)_color).ToAndroid() ; }}
		public Android.Graphics.Color WBrush{get{
				return ((Color)_color).ToAndroid() ; }}
		private UIColor(Color _color){ this._color = _color;}
		internal static UIColor FromXamarin(Color _color){ return new UIColor(_color);}
		/// <summary>
		/// Shared static instances, created once per process.
		/// </summary>
		public static UIColor Red = FromXamarin(Color.Red), Green = FromXamarin(Color.Green), 
		Black = FromXamarin(Color.Black),
		Clear = FromXamarin(Color.Transparent),White = FromXamarin(Color.White),
		LightGray = FromXamarin(Color.Silver);
	}
	/// <summary>
	/// Base for detail cells that lay out views inside a canvas.
	/// </summary>
	public abstract class UICollectionViewCell{
		protected BrarivanArticleDetailsGridViewItemCanvas ContentView { get; private set;}
		// Pour le mesurage du texte
		protected static TextView testextblock;
		public virtual void LayoutSubviews(){

		}
		protected UICollectionViewCell(BrarivanArticleDetailsGridViewItemCanvas canvas){
			ContentView = canvas;
			// One measuring TextView is shared by all cells and is created with the context of the
			// first canvas.
			if(testextblock == null){
				testextblock = new TextView(ContentView.Context);
			}
		}
		/// <summary>
		/// Maps null to an empty string and returns any other value unchanged.
		/// </summary>
		protected static string getNonNullText(string val){
			return val == null ? "" : val;
		}
	}
	public class BrarivanArticleDetailCell : UICollectionViewCell
	{
		/// <summary>
		/// Nominal sizes; reading them through UIFont.size applies the theme scaling.
		/// </summary>
		public static readonly UIFont
		SECTIONHEADERFONT = new UIFont{style = TypefaceStyle.Normal,
			size = 20f
		},
			HEADERFONT =  new UIFont{style = TypefaceStyle.Bold,  size = 16.0f},
			CAPTIONFONTMEDIUM = new UIFont{style = TypefaceStyle.Bold,  size = 18.0f},
			BASEFONT = new UIFont{style = TypefaceStyle.Normal, size = 16.0f},
			BASEROWFONT = new UIFont{style = TypefaceStyle.Normal, size = 14.0f},
			BASEROWFONT_MEDIUM = new UIFont{style = TypefaceStyle.Bold, size = 14.0f}
		;
		/// <summary>
		/// A zero gap, read-only for subclasses.
		/// </summary>
		protected static readonly float HEADERGAP = 0f;

		public const string CellID = "BrarivanArticleDetailCell";

		private TextView headerView1;
		float lastcontentwidth;


		/// <summary>
		/// The public constructor is used for unmapped view types and builds the single header
		/// TextView. Subclasses that use the protected constructor skip it and leave headerView1
		/// null.
		/// </summary>
		public BrarivanArticleDetailCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base(canvas)
		{
			headerView1 = new TextView (ContentView.Context);
			headerView1.SetTypeface (null, TypefaceStyle.Normal);
			headerView1.SetTextSize(ComplexUnitType.Sp,16);
			headerView1.Gravity = GravityFlags.Center;
			headerView1.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
			headerView1.SetTextColor(UIColor.Red.WBrush);
			ContentView.SetBackgroundColor(UIColor.FromXamarin(Color.Teal).WColor);
			var vcell = new Android.Widget.LinearLayout.LayoutParams(-1,-2);

			ContentView.AddView (headerView1,vcell);
		}
		protected BrarivanArticleDetailCell (BrarivanArticleDetailsGridViewItemCanvas canvas, bool fromchild) : base(canvas)
		{
		}
		/// <summary>
		/// Writes the optional header followed by section and row. Example: header "A", section 2,
		/// row 3 gives "A 2/3"; a null header gives "2/3".
		/// </summary>
		public void UpdateRow(BrarivanArticleDetail element, int section,int row){
			if (headerView1 != null) {
				headerView1.Text = (element.header!=null ? element.header + " " : "") + section.ToString() + "/" + row.ToString () ;
			}
		}
		/// <summary>
		/// Fills data first and lays out second, with width 0, so overrides of layoutViewsOverride
		/// see the updated values.
		/// </summary>
		public virtual void UpdateRow(BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter){
			this.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			this.layoutViewsOverride (0);
		}
		protected virtual void UpdateRowOverride(BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter){
			// Resets the remembered width so the next layout pass starts from zero.
			lastcontentwidth = 0;
		}
		/// <summary>
		/// Sealed, so subclasses customise through layoutViewsOverride. Layout runs here only for
		/// cells built through the protected constructor, where headerView1 is null.
		/// </summary>
		public sealed override void LayoutSubviews ()
		{
			base.LayoutSubviews ();
			if (headerView1 == null) {
				layoutViews(0);
			}
		}
		protected virtual float getDefaultBottomMargin()
		{
			return 0f;
		}
		protected virtual float getPreferredHeightOverride(){
			return 0;
		}
		private void layoutViews(float _contentWidth) {
			this.layoutViewsOverride (_contentWidth);
		}
		/// <summary>
		/// Remembers the width given for the latest layout pass.
		/// </summary>
		protected virtual void layoutViewsOverride(float _contentWidth){
			this.lastcontentwidth = _contentWidth;
		}
	}
}
