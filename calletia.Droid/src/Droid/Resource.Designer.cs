#pragma warning disable 1591

namespace calletia.Droid
{
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		 
		public partial class Color
		{
			
			// aapt resource value: 0x7f0c007b
			public const int abc_background_cache_hint_selector_material_dark = 2131558523;
			
			// aapt resource value: 0x7f0c007c
			public const int abc_background_cache_hint_selector_material_light = 2131558524;
			
			// aapt resource value: 0x7f0c007d
			public const int abc_color_highlight_material = 2131558525;
			
			// aapt resource value: 0x7f0c0004
			public const int abc_input_method_navigation_guard = 2131558404;
			
			// aapt resource value: 0x7f0c007e
			public const int abc_primary_text_disable_only_material_dark = 2131558526;
			
			// aapt resource value: 0x7f0c007f
			public const int abc_primary_text_disable_only_material_light = 2131558527;
			
			// aapt resource value: 0x7f0c0080
			public const int abc_primary_text_material_dark = 2131558528;
			
			// aapt resource value: 0x7f0c0081
			public const int abc_primary_text_material_light = 2131558529;
			
			// aapt resource value: 0x7f0c0082
			public const int abc_search_url_text = 2131558530;
			
			// aapt resource value: 0x7f0c0005
			public const int abc_search_url_text_normal = 2131558405;
			
			// aapt resource value: 0x7f0c0006
			public const int abc_search_url_text_pressed = 2131558406;
			
			// aapt resource value: 0x7f0c0007
			public const int abc_search_url_text_selected = 2131558407;
			
			// aapt resource value: 0x7f0c0083
			public const int abc_secondary_text_material_dark = 2131558531;
			
			// aapt resource value: 0x7f0c0084
			public const int abc_secondary_text_material_light = 2131558532;
			
			// aapt resource value: 0x7f0c0059
			public const int accent = 2131558489;
			
			// aapt resource value: 0x7f0c0008
			public const int accent_material_dark = 2131558408;
			
			// aapt resource value: 0x7f0c0009
			public const int accent_material_light = 2131558409;
			
			// aapt resource value: 0x7f0c000a
			public const int background_floating_material_dark = 2131558410;
			
			// aapt resource value: 0x7f0c000b
			public const int background_floating_material_light = 2131558411;
			
			// aapt resource value: 0x7f0c000c
			public const int background_material_dark = 2131558412;
			
			// aapt resource value: 0x7f0c000d
			public const int background_material_light = 2131558413;
			
			// aapt resource value: 0x7f0c000e
			public const int bright_foreground_disabled_material_dark = 2131558414;
			
			// aapt resource value: 0x7f0c000f
			public const int bright_foreground_disabled_material_light = 2131558415;
			
			// aapt resource value: 0x7f0c0010
			public const int bright_foreground_inverse_material_dark = 2131558416;
			
			// aapt resource value: 0x7f0c0011
			public const int bright_foreground_inverse_material_light = 2131558417;
			
			// aapt resource value: 0x7f0c0012
			public const int bright_foreground_material_dark = 2131558418;
			
			// aapt resource value: 0x7f0c0013
			public const int bright_foreground_material_light = 2131558419;
			
			// aapt resource value: 0x7f0c0014
			public const int button_material_dark = 2131558420;
			
			// aapt resource value: 0x7f0c0015
			public const int button_material_light = 2131558421;
			
			// aapt resource value: 0x7f0c0048
			public const int calendar_active_month_bg = 2131558472;
			
			// aapt resource value: 0x7f0c0049
			public const int calendar_bg = 2131558473;
			
			// aapt resource value: 0x7f0c004a
			public const int calendar_divider = 2131558474;
			
			// aapt resource value: 0x7f0c004b
			public const int calendar_highlighted_day_bg = 2131558475;
			
			// aapt resource value: 0x7f0c004c
			public const int calendar_inactive_month_bg = 2131558476;
			
			// aapt resource value: 0x7f0c004d
			public const int calendar_selected_day_bg = 2131558477;
			
			// aapt resource value: 0x7f0c004e
			public const int calendar_selected_range_bg = 2131558478;
			
			// aapt resource value: 0x7f0c004f
			public const int calendar_text_active = 2131558479;
			
			// aapt resource value: 0x7f0c0050
			public const int calendar_text_highlighted = 2131558480;
			
			// aapt resource value: 0x7f0c0051
			public const int calendar_text_inactive = 2131558481;
			
			// aapt resource value: 0x7f0c0052
			public const int calendar_text_selected = 2131558482;
			
			// aapt resource value: 0x7f0c0085
			public const int calendar_text_selector = 2131558533;
			
			// aapt resource value: 0x7f0c0053
			public const int calendar_text_unselectable = 2131558483;
			
			// aapt resource value: 0x7f0c0000
			public const int cardview_dark_background = 2131558400;
			
			// aapt resource value: 0x7f0c0001
			public const int cardview_light_background = 2131558401;
			
			// aapt resource value: 0x7f0c0002
			public const int cardview_shadow_end_color = 2131558402;
			
			// aapt resource value: 0x7f0c0003
			public const int cardview_shadow_start_color = 2131558403;
			
			// aapt resource value: 0x7f0c0067
			public const int color_light_gray = 2131558503;
			
			// aapt resource value: 0x7f0c006b
			public const int color_light_slate_gray = 2131558507;
			
			// aapt resource value: 0x7f0c0077
			public const int color_list_del_alpha = 2131558519;
			
			// aapt resource value: 0x7f0c0074
			public const int color_list_del_no_alpha = 2131558516;
			
			// aapt resource value: 0x7f0c0079
			public const int color_list_excel_alpha = 2131558521;
			
			// aapt resource value: 0x7f0c0076
			public const int color_list_excel_no_alpha = 2131558518;
			
			// aapt resource value: 0x7f0c006c
			public const int color_list_selector = 2131558508;
			
			// aapt resource value: 0x7f0c0071
			public const int color_list_selector_del_no_alpha = 2131558513;
			
			// aapt resource value: 0x7f0c0073
			public const int color_list_selector_excel_no_alpha = 2131558515;
			
			// aapt resource value: 0x7f0c006d
			public const int color_list_selector_no_alpha = 2131558509;
			
			// aapt resource value: 0x7f0c0072
			public const int color_list_selector_uav_no_alpha = 2131558514;
			
			// aapt resource value: 0x7f0c0078
			public const int color_list_uav_alpha = 2131558520;
			
			// aapt resource value: 0x7f0c0075
			public const int color_list_uav_no_alpha = 2131558517;
			
			// aapt resource value: 0x7f0c006e
			public const int color_navi_or_menue_selection_item_fg_strong = 2131558510;
			
			// aapt resource value: 0x7f0c0064
			public const int color_pin_bspme_solid = 2131558500;
			
			// aapt resource value: 0x7f0c0066
			public const int color_pin_bspme_solid_off = 2131558502;
			
			// aapt resource value: 0x7f0c0065
			public const int color_pin_bspme_solid_pale = 2131558501;
			
			// aapt resource value: 0x7f0c005b
			public const int color_pin_ingredients_solid = 2131558491;
			
			// aapt resource value: 0x7f0c005d
			public const int color_pin_ingredients_solid_off = 2131558493;
			
			// aapt resource value: 0x7f0c005c
			public const int color_pin_ingredients_solid_pale = 2131558492;
			
			// aapt resource value: 0x7f0c0061
			public const int color_pin_prd_solid = 2131558497;
			
			// aapt resource value: 0x7f0c0063
			public const int color_pin_prd_solid_off = 2131558499;
			
			// aapt resource value: 0x7f0c0062
			public const int color_pin_prd_solid_pale = 2131558498;
			
			// aapt resource value: 0x7f0c005e
			public const int color_pin_wstprse_solid = 2131558494;
			
			// aapt resource value: 0x7f0c0060
			public const int color_pin_wstprse_solid_off = 2131558496;
			
			// aapt resource value: 0x7f0c005f
			public const int color_pin_wstprse_solid_pale = 2131558495;
			
			// aapt resource value: 0x7f0c0055
			public const int color_ping_tint = 2131558485;
			
			// aapt resource value: 0x7f0c0054
			public const int color_ping_transparent = 2131558484;
			
			// aapt resource value: 0x7f0c0070
			public const int color_selection_dialog_item_background_selected = 2131558512;
			
			// aapt resource value: 0x7f0c0068
			public const int color_semi_light_gray = 2131558504;
			
			// aapt resource value: 0x7f0c006a
			public const int color_slate_gray = 2131558506;
			
			// aapt resource value: 0x7f0c007a
			public const int color_slate_gray_alpha_99 = 2131558522;
			
			// aapt resource value: 0x7f0c0069
			public const int color_very_light_gray = 2131558505;
			
			// aapt resource value: 0x7f0c003e
			public const int design_fab_shadow_end_color = 2131558462;
			
			// aapt resource value: 0x7f0c003f
			public const int design_fab_shadow_mid_color = 2131558463;
			
			// aapt resource value: 0x7f0c0040
			public const int design_fab_shadow_start_color = 2131558464;
			
			// aapt resource value: 0x7f0c0041
			public const int design_fab_stroke_end_inner_color = 2131558465;
			
			// aapt resource value: 0x7f0c0042
			public const int design_fab_stroke_end_outer_color = 2131558466;
			
			// aapt resource value: 0x7f0c0043
			public const int design_fab_stroke_top_inner_color = 2131558467;
			
			// aapt resource value: 0x7f0c0044
			public const int design_fab_stroke_top_outer_color = 2131558468;
			
			// aapt resource value: 0x7f0c0045
			public const int design_snackbar_background_color = 2131558469;
			
			// aapt resource value: 0x7f0c0046
			public const int design_textinput_error_color_dark = 2131558470;
			
			// aapt resource value: 0x7f0c0047
			public const int design_textinput_error_color_light = 2131558471;
			
			// aapt resource value: 0x7f0c0016
			public const int dim_foreground_disabled_material_dark = 2131558422;
			
			// aapt resource value: 0x7f0c0017
			public const int dim_foreground_disabled_material_light = 2131558423;
			
			// aapt resource value: 0x7f0c0018
			public const int dim_foreground_material_dark = 2131558424;
			
			// aapt resource value: 0x7f0c0019
			public const int dim_foreground_material_light = 2131558425;
			
			// aapt resource value: 0x7f0c001a
			public const int foreground_material_dark = 2131558426;
			
			// aapt resource value: 0x7f0c001b
			public const int foreground_material_light = 2131558427;
			
			// aapt resource value: 0x7f0c001c
			public const int highlighted_text_material_dark = 2131558428;
			
			// aapt resource value: 0x7f0c001d
			public const int highlighted_text_material_light = 2131558429;
			
			// aapt resource value: 0x7f0c001e
			public const int hint_foreground_material_dark = 2131558430;
			
			// aapt resource value: 0x7f0c001f
			public const int hint_foreground_material_light = 2131558431;
			
			// aapt resource value: 0x7f0c0020
			public const int material_blue_grey_800 = 2131558432;
			
			// aapt resource value: 0x7f0c0021
			public const int material_blue_grey_900 = 2131558433;
			
			// aapt resource value: 0x7f0c0022
			public const int material_blue_grey_950 = 2131558434;
			
			// aapt resource value: 0x7f0c0023
			public const int material_deep_teal_200 = 2131558435;
			
			// aapt resource value: 0x7f0c0024
			public const int material_deep_teal_500 = 2131558436;
			
			// aapt resource value: 0x7f0c0025
			public const int material_grey_100 = 2131558437;
			
			// aapt resource value: 0x7f0c0026
			public const int material_grey_300 = 2131558438;
			
			// aapt resource value: 0x7f0c0027
			public const int material_grey_50 = 2131558439;
			
			// aapt resource value: 0x7f0c0028
			public const int material_grey_600 = 2131558440;
			
			// aapt resource value: 0x7f0c0029
			public const int material_grey_800 = 2131558441;
			
			// aapt resource value: 0x7f0c002a
			public const int material_grey_850 = 2131558442;
			
			// aapt resource value: 0x7f0c002b
			public const int material_grey_900 = 2131558443;
			
			// aapt resource value: 0x7f0c006f
			public const int navi_or_menue_selection_item_fg = 2131558511;
			
			// aapt resource value: 0x7f0c0057
			public const int primary = 2131558487;
			
			// aapt resource value: 0x7f0c0058
			public const int primaryDark = 2131558488;
			
			// aapt resource value: 0x7f0c002c
			public const int primary_dark_material_dark = 2131558444;
			
			// aapt resource value: 0x7f0c002d
			public const int primary_dark_material_light = 2131558445;
			
			// aapt resource value: 0x7f0c002e
			public const int primary_material_dark = 2131558446;
			
			// aapt resource value: 0x7f0c002f
			public const int primary_material_light = 2131558447;
			
			// aapt resource value: 0x7f0c0030
			public const int primary_text_default_material_dark = 2131558448;
			
			// aapt resource value: 0x7f0c0031
			public const int primary_text_default_material_light = 2131558449;
			
			// aapt resource value: 0x7f0c0032
			public const int primary_text_disabled_material_dark = 2131558450;
			
			// aapt resource value: 0x7f0c0033
			public const int primary_text_disabled_material_light = 2131558451;
			
			// aapt resource value: 0x7f0c0034
			public const int ripple_material_dark = 2131558452;
			
			// aapt resource value: 0x7f0c0035
			public const int ripple_material_light = 2131558453;
			
			// aapt resource value: 0x7f0c0036
			public const int secondary_text_default_material_dark = 2131558454;
			
			// aapt resource value: 0x7f0c0037
			public const int secondary_text_default_material_light = 2131558455;
			
			// aapt resource value: 0x7f0c0038
			public const int secondary_text_disabled_material_dark = 2131558456;
			
			// aapt resource value: 0x7f0c0039
			public const int secondary_text_disabled_material_light = 2131558457;
			
			// aapt resource value: 0x7f0c003a
			public const int switch_thumb_disabled_material_dark = 2131558458;
			
			// aapt resource value: 0x7f0c003b
			public const int switch_thumb_disabled_material_light = 2131558459;
			
			// aapt resource value: 0x7f0c0086
			public const int switch_thumb_material_dark = 2131558534;
			
			// aapt resource value: 0x7f0c0087
			public const int switch_thumb_material_light = 2131558535;
			
			// aapt resource value: 0x7f0c003c
			public const int switch_thumb_normal_material_dark = 2131558460;
			
			// aapt resource value: 0x7f0c003d
			public const int switch_thumb_normal_material_light = 2131558461;
			
			// aapt resource value: 0x7f0c0056
			public const int titleTextColor = 2131558486;
			
			// aapt resource value: 0x7f0c005a
			public const int window_background = 2131558490;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
	}
}
#pragma warning restore 1591
