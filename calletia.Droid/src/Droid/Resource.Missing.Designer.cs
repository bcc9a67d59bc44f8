// The resource ids the code uses that none of the other Resource slices holds; each type has its own
// block of ids (0x7f0c Style, 0x7f0e-0x7f14 the others), apart from every id in the other slices.
namespace calletia.Droid
{
	public partial class Resource
	{
		public partial class Color
		{
			// aapt resource value: 0x7F0E0000
			public const int brarivan_green = 2131623936;
			
			// aapt resource value: 0x7F0E0001
			public const int brarivan_section_header = 2131623937;
			
			// aapt resource value: 0x7F0E0002
			public const int listitemtextselector = 2131623938;
			
			// aapt resource value: 0x7F0E0003
			public const int tint_color = 2131623939;
			
		}
		
		public partial class Dimension
		{
			// aapt resource value: 0x7F0F0000
			public const int SmallImageSize = 2131689472;
			
			// aapt resource value: 0x7F0F0001
			public const int SmallPadding = 2131689473;
			
			// aapt resource value: 0x7F0F0002
			public const int SmallVerticalPadding = 2131689474;
			
			// aapt resource value: 0x7F0F0003
			public const int activity_half_margin = 2131689475;
			
			// aapt resource value: 0x7F0F0004
			public const int bottomMenue_height = 2131689476;
			
			// aapt resource value: 0x7F0F0005
			public const int brarivan_editselectable_button08_dim = 2131689477;
			
			// aapt resource value: 0x7F0F0006
			public const int calletia_CellImageCertificationSize = 2131689478;
			
			// aapt resource value: 0x7F0F0007
			public const int calletia_CellImageSmallWidth = 2131689479;
			
			// aapt resource value: 0x7F0F0008
			public const int calletia_CellImageSmallWidth100 = 2131689480;
			
			// aapt resource value: 0x7F0F0009
			public const int calletia_CellImageSmallWidth105 = 2131689481;
			
			// aapt resource value: 0x7F0F000A
			public const int calletia_CellImageSmallWidth110 = 2131689482;
			
			// aapt resource value: 0x7F0F000B
			public const int calletia_CellImageSmallWidth115 = 2131689483;
			
			// aapt resource value: 0x7F0F000C
			public const int calletia_CellImageSmallWidth120 = 2131689484;
			
			// aapt resource value: 0x7F0F000D
			public const int calletia_CellImageSmallWidth125 = 2131689485;
			
			// aapt resource value: 0x7F0F000E
			public const int calletia_CellImageSmallWidth130 = 2131689486;
			
			// aapt resource value: 0x7F0F000F
			public const int calletia_CellImageSmallWidth135 = 2131689487;
			
			// aapt resource value: 0x7F0F0010
			public const int calletia_CellImageSmallWidth140 = 2131689488;
			
			// aapt resource value: 0x7F0F0011
			public const int calletia_CellImageSmallWidth145 = 2131689489;
			
			// aapt resource value: 0x7F0F0012
			public const int calletia_CellImageSmallWidth150 = 2131689490;
			
			// aapt resource value: 0x7F0F0013
			public const int calletia_ImageSemiLargeWidth = 2131689491;
			
			// aapt resource value: 0x7F0F0014
			public const int card_maxelevation = 2131689492;
			
			// aapt resource value: 0x7F0F0015
			public const int card_related_action = 2131689493;
			
			// aapt resource value: 0x7F0F0016
			public const int detail_action_button_min_height = 2131689494;
			
			// aapt resource value: 0x7F0F0017
			public const int detail_action_button_min_width = 2131689495;
			
			// aapt resource value: 0x7F0F0018
			public const int margin_details_cr_title_bottom = 2131689496;
			
			// aapt resource value: 0x7F0F0019
			public const int margin_details_cr_title_top = 2131689497;
			
			// aapt resource value: 0x7F0F001A
			public const int oneDIP = 2131689498;
			
			// aapt resource value: 0x7F0F001B
			public const int one_dip = 2131689499;
			
			// aapt resource value: 0x7F0F001C
			public const int sellydrawerusertitleimagerounded = 2131689500;
			
			// aapt resource value: 0x7F0F001D
			public const int shadowframe_max_elevation = 2131689501;
			
			// aapt resource value: 0x7F0F001E
			public const int table_colspacing = 2131689502;
			
			// aapt resource value: 0x7F0F001F
			public const int table_rowspacing = 2131689503;
			
		}
		
		public partial class Drawable
		{
			// aapt resource value: 0x7F100000
			public const int bar_section_header = 2131755008;
			
			// aapt resource value: 0x7F100001
			public const int bgStepper = 2131755009;
			
			// aapt resource value: 0x7F100002
			public const int bg_control_borderframe_normal = 2131755010;
			
			// aapt resource value: 0x7F100003
			public const int bg_control_normal_frame = 2131755011;
			
			// aapt resource value: 0x7F100004
			public const int bgbutton = 2131755012;
			
			// aapt resource value: 0x7F100005
			public const int bglist = 2131755013;
			
			// aapt resource value: 0x7F100006
			public const int brarivan_editselectable_b_dimgray_bg = 2131755014;
			
			// aapt resource value: 0x7F100007
			public const int brarivan_editselectable_b_red_bg = 2131755015;
			
			// aapt resource value: 0x7F100008
			public const int brarivan_editselectable_button08_darkblue_bg = 2131755016;
			
			// aapt resource value: 0x7F100009
			public const int brarivan_editselectable_button08_dimgray_bg = 2131755017;
			
			// aapt resource value: 0x7F10000A
			public const int brarivan_editselectable_button08_green_bg = 2131755018;
			
			// aapt resource value: 0x7F10000B
			public const int brarivan_editselectable_button08_hotpink_bg = 2131755019;
			
			// aapt resource value: 0x7F10000C
			public const int brarivan_gomoku_blackwhite_square_c = 2131755020;
			
			// aapt resource value: 0x7F10000D
			public const int brarivan_icon_location = 2131755021;
			
			// aapt resource value: 0x7F10000E
			public const int brarivan_icon_restaurant = 2131755022;
			
			// aapt resource value: 0x7F10000F
			public const int brarivan_icon_vegi = 2131755023;
			
			// aapt resource value: 0x7F100010
			public const int cdx_list2tree_close = 2131755024;
			
			// aapt resource value: 0x7F100011
			public const int cell_refresh_item_bg_0 = 2131755025;
			
			// aapt resource value: 0x7F100012
			public const int cell_refresh_item_bg_1 = 2131755026;
			
			// aapt resource value: 0x7F100013
			public const int circled2 = 2131755027;
			
			// aapt resource value: 0x7F100014
			public const int circled_basket = 2131755028;
			
			// aapt resource value: 0x7F100015
			public const int circled_excel = 2131755029;
			
			// aapt resource value: 0x7F100016
			public const int circled_nolongeravailable = 2131755030;
			
			// aapt resource value: 0x7F100017
			public const int circled_notavailable = 2131755031;
			
			// aapt resource value: 0x7F100018
			public const int icon_bspme_off = 2131755032;
			
			// aapt resource value: 0x7F100019
			public const int icon_bspme_on = 2131755033;
			
			// aapt resource value: 0x7F10001A
			public const int icon_ingredients_off = 2131755034;
			
			// aapt resource value: 0x7F10001B
			public const int icon_ingredients_on = 2131755035;
			
			// aapt resource value: 0x7F10001C
			public const int icon_prins_off = 2131755036;
			
			// aapt resource value: 0x7F10001D
			public const int icon_prins_on = 2131755037;
			
			// aapt resource value: 0x7F10001E
			public const int icon_wstprse_off = 2131755038;
			
			// aapt resource value: 0x7F10001F
			public const int icon_wstprse_on = 2131755039;
			
			// aapt resource value: 0x7F100020
			public const int line_blue = 2131755040;
			
			// aapt resource value: 0x7F100021
			public const int line_desaturated = 2131755041;
			
			// aapt resource value: 0x7F100022
			public const int line_grey = 2131755042;
			
			// aapt resource value: 0x7F100023
			public const int line_selected_blue = 2131755043;
			
			// aapt resource value: 0x7F100024
			public const int line_selected_desaturated = 2131755044;
			
			// aapt resource value: 0x7F100025
			public const int line_selected_yellow = 2131755045;
			
			// aapt resource value: 0x7F100026
			public const int line_yellow = 2131755046;
			
			// aapt resource value: 0x7F100027
			public const int printy = 2131755047;
			
			// aapt resource value: 0x7F100028
			public const int selected_background = 2131755048;
			
			// aapt resource value: 0x7F100029
			public const int singleitem = 2131755049;
			
			// aapt resource value: 0x7F10002A
			public const int user_icon = 2131755050;
			
			// aapt resource value: 0x7F10002B
			public const int yellowish_button_rounded_corners = 2131755051;
			
			// aapt resource value: 0x7F10002C
			public const int zbtn_text_selector = 2131755052;
			
		}
		
		public partial class Id
		{
			// aapt resource value: 0x7F110000
			public const int TEMPLATE00_sessioncontent = 2131820544;
			
			// aapt resource value: 0x7F110001
			public const int bsptinfo = 2131820545;
			
			// aapt resource value: 0x7F110002
			public const int cell_edit_text = 2131820546;
			
			// aapt resource value: 0x7F110003
			public const int editselect_button1 = 2131820547;
			
			// aapt resource value: 0x7F110004
			public const int editselect_container = 2131820548;
			
			// aapt resource value: 0x7F110005
			public const int editselect_container0 = 2131820549;
			
			// aapt resource value: 0x7F110006
			public const int editselect_dragsink = 2131820550;
			
			// aapt resource value: 0x7F110007
			public const int lower_button1 = 2131820551;
			
			// aapt resource value: 0x7F110008
			public const int lower_button2 = 2131820552;
			
			// aapt resource value: 0x7F110009
			public const int lower_button3 = 2131820553;
			
			// aapt resource value: 0x7F11000A
			public const int lower_layout = 2131820554;
			
			// aapt resource value: 0x7F11000B
			public const int singleitem_billgroupdesc = 2131820555;
			
			// aapt resource value: 0x7F11000C
			public const int singleitem_bsptbutton = 2131820556;
			
			// aapt resource value: 0x7F11000D
			public const int singleitem_bsptbutton_small = 2131820557;
			
			// aapt resource value: 0x7F11000E
			public const int singleitem_description = 2131820558;
			
			// aapt resource value: 0x7F11000F
			public const int singleitem_edit1button = 2131820559;
			
			// aapt resource value: 0x7F110010
			public const int singleitem_iconb1 = 2131820560;
			
			// aapt resource value: 0x7F110011
			public const int singleitem_iconb2 = 2131820561;
			
			// aapt resource value: 0x7F110012
			public const int singleitem_iconb3 = 2131820562;
			
			// aapt resource value: 0x7F110013
			public const int singleitem_iconb4 = 2131820563;
			
			// aapt resource value: 0x7F110014
			public const int singleitem_imagecontainer = 2131820564;
			
			// aapt resource value: 0x7F110015
			public const int singleitem_label = 2131820565;
			
			// aapt resource value: 0x7F110016
			public const int singleitem_produnitdesc = 2131820566;
			
			// aapt resource value: 0x7F110017
			public const int singleitem_standardprice = 2131820567;
			
			// aapt resource value: 0x7F110018
			public const int singleitem_userimg = 2131820568;
			
			// aapt resource value: 0x7F110019
			public const int singlerowimage2_accessory = 2131820569;
			
			// aapt resource value: 0x7F11001A
			public const int singlerowlayout1 = 2131820570;
			
			// aapt resource value: 0x7F11001B
			public const int supplierlayout_image = 2131820571;
			
			// aapt resource value: 0x7F11001C
			public const int supplierlayout_imageborder = 2131820572;
			
			// aapt resource value: 0x7F11001D
			public const int supplierlayout_textlayout = 2131820573;
			
			// aapt resource value: 0x7F11001E
			public const int txtname = 2131820574;
			
			// aapt resource value: 0x7F11001F
			public const int viewcell_changeslabel1 = 2131820575;
			
			// aapt resource value: 0x7F110020
			public const int viewcell_icon1 = 2131820576;
			
			// aapt resource value: 0x7F110021
			public const int viewcell_label1 = 2131820577;
			
			// aapt resource value: 0x7F110022
			public const int viewcell_label2 = 2131820578;
			
		}
		
		public partial class Layout
		{
			// aapt resource value: 0x7F120000
			public const int BrarivanArticleCollectionView = 2131886080;
			
			// aapt resource value: 0x7F120001
			public const int NativeAndroidListViewRenderer4BrarivanArticle = 2131886081;
			
			// aapt resource value: 0x7F120002
			public const int Toolbar = 2131886082;
			
			// aapt resource value: 0x7F120003
			public const int brarivan_editselectablegrouplist_cell = 2131886083;
			
			// aapt resource value: 0x7F120004
			public const int brarivan_editselectableitem_cell = 2131886084;
			
			// aapt resource value: 0x7F120005
			public const int brarivan_editselectablelist_cell = 2131886085;
			
			// aapt resource value: 0x7F120006
			public const int brarivan_edittag_cell = 2131886086;
			
			// aapt resource value: 0x7F120007
			public const int brarivan_featureslist_cell = 2131886087;
			
			// aapt resource value: 0x7F120008
			public const int brarivan_squencelist_cell = 2131886088;
			
			// aapt resource value: 0x7F120009
			public const int brarivan_standardlist_cell = 2131886089;
			
			// aapt resource value: 0x7F12000A
			public const int bsptinfo_alert = 2131886090;
			
			// aapt resource value: 0x7F12000B
			public const int cdx_reportlinelist_cell = 2131886091;
			
			// aapt resource value: 0x7F12000C
			public const int cdx_reportlinelist_cell_header = 2131886092;
			
			// aapt resource value: 0x7F12000D
			public const int listheader = 2131886093;
			
			// aapt resource value: 0x7F12000E
			public const int listheader_config = 2131886094;
			
			// aapt resource value: 0x7F12000F
			public const int listheader_help = 2131886095;
			
			// aapt resource value: 0x7F120010
			public const int listheader_info = 2131886096;
			
			// aapt resource value: 0x7F120011
			public const int listheader_zoom = 2131886097;
			
			// aapt resource value: 0x7F120012
			public const int listitem = 2131886098;
			
			// aapt resource value: 0x7F120013
			public const int listitem_content = 2131886099;
			
			// aapt resource value: 0x7F120014
			public const int listview2t = 2131886100;
			
			// aapt resource value: 0x7F120015
			public const int prdsupplierlayout = 2131886101;
			
		}
		
		public partial class Raw
		{
			// aapt resource value: 0x7F130000
			public const int error = 2131951616;
			
			// aapt resource value: 0x7F130001
			public const int success = 2131951617;
			
		}
		
		public partial class String
		{
			// aapt resource value: 0x7F140000
			public const int action_restore_bsptinfo = 2132017152;
			
		}
		
		public partial class Style
		{
			// aapt resource value: 0x7F0C0000
			public const int MyCustomDimenTheme100 = 2131492864;
			
			// aapt resource value: 0x7F0C0001
			public const int MyCustomDimenTheme105 = 2131492865;
			
			// aapt resource value: 0x7F0C0002
			public const int MyCustomDimenTheme110 = 2131492866;
			
			// aapt resource value: 0x7F0C0003
			public const int MyCustomDimenTheme115 = 2131492867;
			
			// aapt resource value: 0x7F0C0004
			public const int MyCustomDimenTheme120 = 2131492868;
			
			// aapt resource value: 0x7F0C0005
			public const int MyCustomDimenTheme125 = 2131492869;
			
			// aapt resource value: 0x7F0C0006
			public const int MyCustomDimenTheme130 = 2131492870;
			
			// aapt resource value: 0x7F0C0007
			public const int MyCustomDimenTheme135 = 2131492871;
			
			// aapt resource value: 0x7F0C0008
			public const int MyCustomDimenTheme140 = 2131492872;
			
			// aapt resource value: 0x7F0C0009
			public const int MyCustomDimenTheme145 = 2131492873;
			
			// aapt resource value: 0x7F0C000A
			public const int MyCustomDimenTheme150 = 2131492874;
			
		}
	}
}
