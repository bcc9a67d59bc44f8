#pragma warning disable 1591

namespace calletia.Droid
{
	public partial class Resource
	{
		
		public partial class Dimension
		{
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_action_bar_item_background_material = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_borderless_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_material = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_colored_material = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_default_mtrl_shape = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_radio_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_rating_star_off_mtrl_alpha = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_rating_star_on_mtrl_alpha = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_cab_background_internal_bg = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_cab_background_top_material = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_cab_background_top_mtrl_alpha = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_control_background_material = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_dialog_material_background_dark = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_dialog_material_background_light = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_edit_text_material = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_ab_back_mtrl_am_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_clear_mtrl_alpha = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_go_search_api_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_menu_moreoverflow_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_menu_share_mtrl_alpha = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_search_api_mtrl_alpha = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_star_black_16dp = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_star_black_36dp = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_star_half_black_16dp = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_star_half_black_36dp = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_ic_voice_search_api_mtrl_alpha = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_item_background_holo_dark = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_item_background_holo_light = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_divider_mtrl_alpha = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_focused_holo = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_longpressed_holo = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_pressed_holo_dark = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_pressed_holo_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_background_transition_holo_dark = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_background_transition_holo_light = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_selector_disabled_holo_dark = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_disabled_holo_light = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_holo_dark = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_list_selector_holo_light = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_popup_background_mtrl_mult = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_ratingbar_full_material = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_ratingbar_indicator_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_ratingbar_small_material = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_scrubber_control_off_mtrl_alpha = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_scrubber_primary_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_scrubber_track_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_seekbar_thumb_material = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_seekbar_track_material = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_spinner_mtrl_am_alpha = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_spinner_textfield_background_material = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int abc_switch_thumb_material = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int abc_switch_track_mtrl_alpha = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int abc_tab_indicator_material = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int abc_tab_indicator_mtrl_alpha = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int abc_text_cursor_material = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int abc_textfield_activated_mtrl_alpha = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int abc_textfield_default_mtrl_alpha = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int abc_textfield_search_default_mtrl_alpha = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int abc_textfield_search_material = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int allergen_1000 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int allergen_1001 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int allergen_1002 = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int allergen_1003 = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int allergen_1004 = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int allergen_1005 = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int allergen_1006 = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int allergen_1007 = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int allergen_1008 = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int allergen_1009 = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int allergen_1010 = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int allergen_1011 = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int allergen_1012 = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int allergen_1013 = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int allergen_1107 = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int allergen_1108 = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int allergen_1138 = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int allergen_1139 = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int allergen_1140 = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int allergen_1141 = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int allergen_1143 = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int allergen_1144 = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int allergen_1145 = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int allergen_1146 = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int allergen_1147 = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int allergen_1148 = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int allergen_1149 = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int allergen_1150 = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int allergen_1151 = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int calendar_bg_selector = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int checked_ingredients_green = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int design_fab_background = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int design_snackbar_background = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int dropshadow = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int ic_action_accept_light_bg = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int ic_action_basket = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int ic_action_coldstore2 = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int ic_action_collection_light_bg = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int ic_action_fi = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int ic_action_group_light_bg = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int ic_action_important_light_bg = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int ic_action_next_item = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int ic_action_search_light_bg = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int ic_action_secure_light_bg = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int ic_action_settings_light_bg = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int ic_action_view_as_list_light_bg = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int ic_arrow_back_black_36dp = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int ic_arrow_forward_white_36dp = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int ic_audiotrack = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int ic_audiotrack_light = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int ic_bluetooth_grey = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int ic_bluetooth_white = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int ic_cast_dark = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int ic_cast_disabled_light = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int ic_cast_grey = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int ic_cast_light = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int ic_cast_off_light = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int ic_cast_on_0_light = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int ic_cast_on_1_light = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int ic_cast_on_2_light = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int ic_cast_on_light = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int ic_cast_white = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int ic_close_dark = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int ic_close_light = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int ic_collapse = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int ic_collapse_00000 = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int ic_collapse_00001 = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int ic_collapse_00002 = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int ic_collapse_00003 = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int ic_collapse_00004 = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int ic_collapse_00005 = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int ic_collapse_00006 = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int ic_collapse_00007 = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int ic_collapse_00008 = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int ic_collapse_00009 = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int ic_collapse_00010 = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int ic_collapse_00011 = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int ic_collapse_00012 = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int ic_collapse_00013 = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int ic_collapse_00014 = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int ic_collapse_00015 = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int ic_edit_black_36dp = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int ic_expand = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int ic_expand_00000 = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int ic_expand_00001 = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int ic_expand_00002 = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int ic_expand_00003 = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int ic_expand_00004 = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int ic_expand_00005 = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int ic_expand_00006 = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int ic_expand_00007 = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int ic_expand_00008 = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int ic_expand_00009 = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int ic_expand_00010 = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int ic_expand_00011 = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int ic_expand_00012 = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int ic_expand_00013 = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int ic_expand_00014 = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int ic_expand_00015 = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int ic_folder_open_black_36dp = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int ic_folder_open_white_36dp = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int ic_help_outline_black_36dp = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int ic_info_outline_black_36dp = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int ic_insert_chart_black_36dp = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int ic_launcher = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int ic_layers_black_36dp = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int ic_media_pause = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int ic_media_play = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int ic_media_route_disabled_mono_dark = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int ic_media_route_off_mono_dark = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int ic_media_route_on_0_mono_dark = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int ic_media_route_on_1_mono_dark = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int ic_media_route_on_2_mono_dark = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int ic_media_route_on_mono_dark = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int ic_menu_black_36dp = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int ic_message_black_36dp = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int ic_more_horiz_white_36dp = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int ic_pause_dark = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int ic_pause_light = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int ic_play_dark = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int ic_play_light = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int ic_shuffle_white_36dp = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int ic_speaker_dark = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int ic_speaker_group_dark = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int ic_speaker_group_light = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int ic_speaker_light = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int ic_stat_ping_notification_info = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int ic_stat_ping_notification_price = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int ic_stat_ping_notification_price02 = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int ic_swap_vert_white_36dp = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int ic_tv_dark = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int ic_tv_light = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int ic_wst7ph = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int ic_zoom_in_black_36dp = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int mr_dialog_material_background_dark = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int mr_dialog_material_background_light = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int mr_ic_audiotrack_light = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int mr_ic_cast_dark = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int mr_ic_cast_light = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int mr_ic_close_dark = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int mr_ic_close_light = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int mr_ic_media_route_connecting_mono_dark = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int mr_ic_media_route_connecting_mono_light = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int mr_ic_media_route_mono_dark = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int mr_ic_media_route_mono_light = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int mr_ic_pause_dark = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int mr_ic_pause_light = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int mr_ic_play_dark = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int mr_ic_play_light = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int shape_alternating_even = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int shape_alternating_odd = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int shape_dropshadow = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int shape_pin_pagerindicator_dot = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int shape_ping_btn_bspme = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int shape_ping_btn_bspme_del = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int shape_ping_btn_bspme_round = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int shape_ping_btn_bspme_round_del = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int shape_ping_btn_bspme_round_uav = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int shape_ping_btn_bspme_round_wst0 = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int shape_ping_btn_bspme_uav = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int shape_ping_btn_bspme_wst0 = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int shape_ping_btn_default = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int shape_ping_btn_default_2 = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int shape_ping_btn_default_2_disabled = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int shape_ping_btn_default_2_normal = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int shape_ping_btn_default_2_pressed = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int shape_ping_btn_default_normal = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int shape_ping_btn_default_pressed = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int shape_ping_btn_posme_big = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int shape_ping_btn_posme_big_rectangle = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int shape_ping_btn_posme_small = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int shape_ping_btn_posme_small_rectangle = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int shape_ping_dot_bspme = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int shape_ping_dot_bspme_off = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int shape_ping_dot_ingredients = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int shape_ping_dot_ingredients_off = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int shape_ping_dot_prins = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int shape_ping_dot_prins_off = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int shape_ping_dot_wstprse = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int shape_ping_dot_wstprse_off = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int shape_ping_dragselectable_shadow = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int shape_ping_editselectable_btn = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int shape_ping_image_border = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int shape_ping_ring_neutral_normal = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int shape_ping_sortdropable_btn = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int shape_ping_sortselectable_btn = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int shape_sectionheader_bottomline = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int shape_selectable_listview = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int shape_sellyarticle_row_del = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int shape_sellyarticle_row_selected = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int shape_sellyarticle_row_selected_del = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int shape_sellyarticle_row_selected_uav = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int shape_sellyarticle_row_selected_wst0 = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int shape_sellyarticle_row_uav = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int shape_sellyarticle_row_wst0 = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int shape_textview_round_gray = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int shape_textview_round_gray_default = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int shape_textview_round_gray_disabled = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int shape_textview_round_gray_pressed = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int splash = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int splash_screen = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int Tabbar_camera = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int Tabbar_go_back = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int Tabbar_hamburger = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int Tabbar_organize = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int Tabbar_scanner = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int Tabbar_select = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int Tabbar_selectsingle = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int Tabbar_viewasgrid = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int Tabbar_viewaslist = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int Toolbar_alternative = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int Toolbar_coldstore = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int Toolbar_complain = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int Toolbar_edit = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int Toolbar_edit_list = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int Toolbar_incr = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int Toolbar_incr_x = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int Toolbar_more = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int Toolbar_remove = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int notification_template_icon_bg = 2130837798;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f0b00af
			public const int action0 = 2131296431;
			
			// aapt resource value: 0x7f0b005f
			public const int action_bar = 2131296351;
			
			// aapt resource value: 0x7f0b0001
			public const int action_bar_activity_content = 2131296257;
			
			// aapt resource value: 0x7f0b005e
			public const int action_bar_container = 2131296350;
			
			// aapt resource value: 0x7f0b005a
			public const int action_bar_root = 2131296346;
			
			// aapt resource value: 0x7f0b0002
			public const int action_bar_spinner = 2131296258;
			
			// aapt resource value: 0x7f0b0040
			public const int action_bar_subtitle = 2131296320;
			
			// aapt resource value: 0x7f0b003f
			public const int action_bar_title = 2131296319;
			
			// aapt resource value: 0x7f0b0060
			public const int action_context_bar = 2131296352;
			
			// aapt resource value: 0x7f0b00b3
			public const int action_divider = 2131296435;
			
			// aapt resource value: 0x7f0b0003
			public const int action_menu_divider = 2131296259;
			
			// aapt resource value: 0x7f0b0004
			public const int action_menu_presenter = 2131296260;
			
			// aapt resource value: 0x7f0b005c
			public const int action_mode_bar = 2131296348;
			
			// aapt resource value: 0x7f0b005b
			public const int action_mode_bar_stub = 2131296347;
			
			// aapt resource value: 0x7f0b0041
			public const int action_mode_close_button = 2131296321;
			
			// aapt resource value: 0x7f0b0042
			public const int activity_chooser_view_content = 2131296322;
			
			// aapt resource value: 0x7f0b004e
			public const int alertTitle = 2131296334;
			
			// aapt resource value: 0x7f0b001f
			public const int always = 2131296287;
			
			// aapt resource value: 0x7f0b0094
			public const int bannerCheck = 2131296404;
			
			// aapt resource value: 0x7f0b00bc
			public const int bannerImage = 2131296444;
			
			// aapt resource value: 0x7f0b0093
			public const int bannerText = 2131296403;
			
			// aapt resource value: 0x7f0b001c
			public const int beginning = 2131296284;
			
			// aapt resource value: 0x7f0b003b
			public const int both = 2131296315;
			
			// aapt resource value: 0x7f0b002b
			public const int bottom = 2131296299;
			
			// aapt resource value: 0x7f0b0049
			public const int buttonPanel = 2131296329;
			
			// aapt resource value: 0x7f0b006e
			public const int calendar = 2131296366;
			
			// aapt resource value: 0x7f0b0095
			public const int calendar_grid = 2131296405;
			
			// aapt resource value: 0x7f0b00b0
			public const int cancel_action = 2131296432;
			
			// aapt resource value: 0x7f0b002c
			public const int center = 2131296300;
			
			// aapt resource value: 0x7f0b002d
			public const int center_horizontal = 2131296301;
			
			// aapt resource value: 0x7f0b002e
			public const int center_vertical = 2131296302;
			
			// aapt resource value: 0x7f0b0057
			public const int checkbox = 2131296343;
			
			// aapt resource value: 0x7f0b003c
			public const int choice = 2131296316;
			
			// aapt resource value: 0x7f0b00b6
			public const int chronometer = 2131296438;
			
			// aapt resource value: 0x7f0b0034
			public const int clip_horizontal = 2131296308;
			
			// aapt resource value: 0x7f0b0035
			public const int clip_vertical = 2131296309;
			
			// aapt resource value: 0x7f0b0020
			public const int collapseActionView = 2131296288;
			
			// aapt resource value: 0x7f0b00c8
			public const int contentFrame = 2131296456;
			
			// aapt resource value: 0x7f0b004f
			public const int contentPanel = 2131296335;
			
			// aapt resource value: 0x7f0b0055
			public const int custom = 2131296341;
			
			// aapt resource value: 0x7f0b0054
			public const int customPanel = 2131296340;
			
			// aapt resource value: 0x7f0b000b
			public const int day_view_adapter_class = 2131296267;
			
			// aapt resource value: 0x7f0b005d
			public const int decor_content_parent = 2131296349;
			
			// aapt resource value: 0x7f0b0045
			public const int default_activity_button = 2131296325;
			
			// aapt resource value: 0x7f0b0070
			public const int design_bottom_sheet = 2131296368;
			
			// aapt resource value: 0x7f0b0077
			public const int design_menu_item_action_area = 2131296375;
			
			// aapt resource value: 0x7f0b0076
			public const int design_menu_item_action_area_stub = 2131296374;
			
			// aapt resource value: 0x7f0b0075
			public const int design_menu_item_text = 2131296373;
			
			// aapt resource value: 0x7f0b0074
			public const int design_navigation_view = 2131296372;
			
			// aapt resource value: 0x7f0b00be
			public const int details_compact_header_ll = 2131296446;
			
			// aapt resource value: 0x7f0b000f
			public const int disableHome = 2131296271;
			
			// aapt resource value: 0x7f0b003d
			public const int dismiss = 2131296317;
			
			// aapt resource value: 0x7f0b007c
			public const int edit1ActionBtn = 2131296380;
			
			// aapt resource value: 0x7f0b0061
			public const int edit_query = 2131296353;
			
			// aapt resource value: 0x7f0b0080
			public const int editselect_action_btn_container = 2131296384;
			
			// aapt resource value: 0x7f0b0082
			public const int editselect_faded = 2131296386;
			
			// aapt resource value: 0x7f0b007f
			public const int editselect_modified_msg = 2131296383;
			
			// aapt resource value: 0x7f0b0078
			public const int edittext1 = 2131296376;
			
			// aapt resource value: 0x7f0b001d
			public const int end = 2131296285;
			
			// aapt resource value: 0x7f0b00bb
			public const int end_padder = 2131296443;
			
			// aapt resource value: 0x7f0b0024
			public const int enterAlways = 2131296292;
			
			// aapt resource value: 0x7f0b0025
			public const int enterAlwaysCollapsed = 2131296293;
			
			// aapt resource value: 0x7f0b0026
			public const int exitUntilCollapsed = 2131296294;
			
			// aapt resource value: 0x7f0b0043
			public const int expand_activities_button = 2131296323;
			
			// aapt resource value: 0x7f0b0056
			public const int expanded_menu = 2131296342;
			
			// aapt resource value: 0x7f0b0036
			public const int fill = 2131296310;
			
			// aapt resource value: 0x7f0b0037
			public const int fill_horizontal = 2131296311;
			
			// aapt resource value: 0x7f0b002f
			public const int fill_vertical = 2131296303;
			
			// aapt resource value: 0x7f0b0039
			public const int @fixed = 2131296313;
			
			// aapt resource value: 0x7f0b0083
			public const int help1ActionBtn = 2131296387;
			
			// aapt resource value: 0x7f0b0005
			public const int home = 2131296261;
			
			// aapt resource value: 0x7f0b0010
			public const int homeAsUp = 2131296272;
			
			// aapt resource value: 0x7f0b0047
			public const int icon = 2131296327;
			
			// aapt resource value: 0x7f0b0021
			public const int ifRoom = 2131296289;
			
			// aapt resource value: 0x7f0b0044
			public const int image = 2131296324;
			
			// aapt resource value: 0x7f0b00ba
			public const int info = 2131296442;
			
			// aapt resource value: 0x7f0b0084
			public const int info1ActionBtn = 2131296388;
			
			// aapt resource value: 0x7f0b0000
			public const int item_touch_helper_previous_elevation = 2131296256;
			
			// aapt resource value: 0x7f0b0030
			public const int left = 2131296304;
			
			// aapt resource value: 0x7f0b00b4
			public const int line1 = 2131296436;
			
			// aapt resource value: 0x7f0b00b8
			public const int line3 = 2131296440;
			
			// aapt resource value: 0x7f0b000c
			public const int listMode = 2131296268;
			
			// aapt resource value: 0x7f0b0046
			public const int list_item = 2131296326;
			
			// aapt resource value: 0x7f0b007d
			public const int master_view = 2131296381;
			
			// aapt resource value: 0x7f0b00b2
			public const int media_actions = 2131296434;
			
			// aapt resource value: 0x7f0b001e
			public const int middle = 2131296286;
			
			// aapt resource value: 0x7f0b0038
			public const int mini = 2131296312;
			
			// aapt resource value: 0x7f0b00a1
			public const int mr_art = 2131296417;
			
			// aapt resource value: 0x7f0b0096
			public const int mr_chooser_list = 2131296406;
			
			// aapt resource value: 0x7f0b0099
			public const int mr_chooser_route_desc = 2131296409;
			
			// aapt resource value: 0x7f0b0097
			public const int mr_chooser_route_icon = 2131296407;
			
			// aapt resource value: 0x7f0b0098
			public const int mr_chooser_route_name = 2131296408;
			
			// aapt resource value: 0x7f0b009e
			public const int mr_close = 2131296414;
			
			// aapt resource value: 0x7f0b00a4
			public const int mr_control_divider = 2131296420;
			
			// aapt resource value: 0x7f0b00aa
			public const int mr_control_play_pause = 2131296426;
			
			// aapt resource value: 0x7f0b00ad
			public const int mr_control_subtitle = 2131296429;
			
			// aapt resource value: 0x7f0b00ac
			public const int mr_control_title = 2131296428;
			
			// aapt resource value: 0x7f0b00ab
			public const int mr_control_title_container = 2131296427;
			
			// aapt resource value: 0x7f0b009f
			public const int mr_custom_control = 2131296415;
			
			// aapt resource value: 0x7f0b00a0
			public const int mr_default_control = 2131296416;
			
			// aapt resource value: 0x7f0b009b
			public const int mr_dialog_area = 2131296411;
			
			// aapt resource value: 0x7f0b009a
			public const int mr_expandable_area = 2131296410;
			
			// aapt resource value: 0x7f0b00ae
			public const int mr_group_expand_collapse = 2131296430;
			
			// aapt resource value: 0x7f0b00a2
			public const int mr_media_main_control = 2131296418;
			
			// aapt resource value: 0x7f0b009d
			public const int mr_name = 2131296413;
			
			// aapt resource value: 0x7f0b00a3
			public const int mr_playback_control = 2131296419;
			
			// aapt resource value: 0x7f0b009c
			public const int mr_title_bar = 2131296412;
			
			// aapt resource value: 0x7f0b00a5
			public const int mr_volume_control = 2131296421;
			
			// aapt resource value: 0x7f0b00a6
			public const int mr_volume_group_list = 2131296422;
			
			// aapt resource value: 0x7f0b00a8
			public const int mr_volume_item_icon = 2131296424;
			
			// aapt resource value: 0x7f0b00a9
			public const int mr_volume_slider = 2131296425;
			
			// aapt resource value: 0x7f0b0017
			public const int multiply = 2131296279;
			
			// aapt resource value: 0x7f0b0073
			public const int navigation_header_container = 2131296371;
			
			// aapt resource value: 0x7f0b0022
			public const int never = 2131296290;
			
			// aapt resource value: 0x7f0b0011
			public const int none = 2131296273;
			
			// aapt resource value: 0x7f0b000d
			public const int normal = 2131296269;
			
			// aapt resource value: 0x7f0b0029
			public const int parallax = 2131296297;
			
			// aapt resource value: 0x7f0b004b
			public const int parentPanel = 2131296331;
			
			// aapt resource value: 0x7f0b002a
			public const int pin = 2131296298;
			
			// aapt resource value: 0x7f0b00c9
			public const int pin_pager_indicator_border = 2131296457;
			
			// aapt resource value: 0x7f0b00ca
			public const int pin_pager_indicator_core = 2131296458;
			
			// aapt resource value: 0x7f0b007b
			public const int primarySelectionImage = 2131296379;
			
			// aapt resource value: 0x7f0b007a
			public const int primarySelectionLabel = 2131296378;
			
			// aapt resource value: 0x7f0b0006
			public const int progress_circular = 2131296262;
			
			// aapt resource value: 0x7f0b0007
			public const int progress_horizontal = 2131296263;
			
			// aapt resource value: 0x7f0b0059
			public const int radio = 2131296345;
			
			// aapt resource value: 0x7f0b00bf
			public const int recycler_view = 2131296447;
			
			// aapt resource value: 0x7f0b003e
			public const int reveal = 2131296318;
			
			// aapt resource value: 0x7f0b0031
			public const int right = 2131296305;
			
			// aapt resource value: 0x7f0b0018
			public const int screen = 2131296280;
			
			// aapt resource value: 0x7f0b0027
			public const int scroll = 2131296295;
			
			// aapt resource value: 0x7f0b0053
			public const int scrollIndicatorDown = 2131296339;
			
			// aapt resource value: 0x7f0b0050
			public const int scrollIndicatorUp = 2131296336;
			
			// aapt resource value: 0x7f0b0051
			public const int scrollView = 2131296337;
			
			// aapt resource value: 0x7f0b003a
			public const int scrollable = 2131296314;
			
			// aapt resource value: 0x7f0b0063
			public const int search_badge = 2131296355;
			
			// aapt resource value: 0x7f0b0062
			public const int search_bar = 2131296354;
			
			// aapt resource value: 0x7f0b0064
			public const int search_button = 2131296356;
			
			// aapt resource value: 0x7f0b0069
			public const int search_close_btn = 2131296361;
			
			// aapt resource value: 0x7f0b0065
			public const int search_edit_frame = 2131296357;
			
			// aapt resource value: 0x7f0b006b
			public const int search_go_btn = 2131296363;
			
			// aapt resource value: 0x7f0b0066
			public const int search_mag_icon = 2131296358;
			
			// aapt resource value: 0x7f0b0067
			public const int search_plate = 2131296359;
			
			// aapt resource value: 0x7f0b0068
			public const int search_src_text = 2131296360;
			
			// aapt resource value: 0x7f0b006c
			public const int search_voice_btn = 2131296364;
			
			// aapt resource value: 0x7f0b0079
			public const int secondarySelectionLabel = 2131296377;
			
			// aapt resource value: 0x7f0b006d
			public const int select_dialog_listview = 2131296365;
			
			// aapt resource value: 0x7f0b00bd
			public const int selectablelistview_list = 2131296445;
			
			// aapt resource value: 0x7f0b00cb
			public const int shape_selectable_listview = 2131296459;
			
			// aapt resource value: 0x7f0b0058
			public const int shortcut = 2131296344;
			
			// aapt resource value: 0x7f0b0012
			public const int showCustom = 2131296274;
			
			// aapt resource value: 0x7f0b0013
			public const int showHome = 2131296275;
			
			// aapt resource value: 0x7f0b0014
			public const int showTitle = 2131296276;
			
			// aapt resource value: 0x7f0b0072
			public const int snackbar_action = 2131296370;
			
			// aapt resource value: 0x7f0b0071
			public const int snackbar_text = 2131296369;
			
			// aapt resource value: 0x7f0b0028
			public const int snap = 2131296296;
			
			// aapt resource value: 0x7f0b004a
			public const int spacer = 2131296330;
			
			// aapt resource value: 0x7f0b0008
			public const int split_action_bar = 2131296264;
			
			// aapt resource value: 0x7f0b0019
			public const int src_atop = 2131296281;
			
			// aapt resource value: 0x7f0b001a
			public const int src_in = 2131296282;
			
			// aapt resource value: 0x7f0b001b
			public const int src_over = 2131296283;
			
			// aapt resource value: 0x7f0b0032
			public const int start = 2131296306;
			
			// aapt resource value: 0x7f0b00b1
			public const int status_bar_latest_event_content = 2131296433;
			
			// aapt resource value: 0x7f0b006a
			public const int submit_area = 2131296362;
			
			// aapt resource value: 0x7f0b00c4
			public const int swipelistview_btn_0 = 2131296452;
			
			// aapt resource value: 0x7f0b00c3
			public const int swipelistview_btn_1 = 2131296451;
			
			// aapt resource value: 0x7f0b00c2
			public const int swipelistview_btn_2 = 2131296450;
			
			// aapt resource value: 0x7f0b00c0
			public const int swipelistview_list = 2131296448;
			
			// aapt resource value: 0x7f0b00c5
			public const int swipelistview_row_accessory = 2131296453;
			
			// aapt resource value: 0x7f0b00c1
			public const int swipelistview_row_back = 2131296449;
			
			// aapt resource value: 0x7f0b00c6
			public const int swipelistview_row_content = 2131296454;
			
			// aapt resource value: 0x7f0b007e
			public const int swipelistview_row_front = 2131296382;
			
			// aapt resource value: 0x7f0b000e
			public const int tabMode = 2131296270;
			
			// aapt resource value: 0x7f0b00b9
			public const int text = 2131296441;
			
			// aapt resource value: 0x7f0b00b7
			public const int text2 = 2131296439;
			
			// aapt resource value: 0x7f0b0052
			public const int textSpacerNoButtons = 2131296338;
			
			// aapt resource value: 0x7f0b00b5
			public const int time = 2131296437;
			
			// aapt resource value: 0x7f0b0048
			public const int title = 2131296328;
			
			// aapt resource value: 0x7f0b004d
			public const int title_template = 2131296333;
			
			// aapt resource value: 0x7f0b00c7
			public const int toolbar = 2131296455;
			
			// aapt resource value: 0x7f0b0033
			public const int top = 2131296307;
			
			// aapt resource value: 0x7f0b004c
			public const int topPanel = 2131296332;
			
			// aapt resource value: 0x7f0b006f
			public const int touch_outside = 2131296367;
			
			// aapt resource value: 0x7f0b0009
			public const int up = 2131296265;
			
			// aapt resource value: 0x7f0b0015
			public const int useLogo = 2131296277;
			
			// aapt resource value: 0x7f0b000a
			public const int view_offset_helper = 2131296266;
			
			// aapt resource value: 0x7f0b00a7
			public const int volume_item_container = 2131296423;
			
			// aapt resource value: 0x7f0b0023
			public const int withText = 2131296291;
			
			// aapt resource value: 0x7f0b0016
			public const int wrap_content = 2131296278;
			
			// aapt resource value: 0x7f0b0081
			public const int wst7BSPME = 2131296385;
			
			// aapt resource value: 0x7f0b008f
			public const int wst7BSPMESmall = 2131296399;
			
			// aapt resource value: 0x7f0b0088
			public const int wst7Dot0 = 2131296392;
			
			// aapt resource value: 0x7f0b0089
			public const int wst7Dot1 = 2131296393;
			
			// aapt resource value: 0x7f0b008a
			public const int wst7Dot2 = 2131296394;
			
			// aapt resource value: 0x7f0b008b
			public const int wst7Dot3 = 2131296395;
			
			// aapt resource value: 0x7f0b0087
			public const int wst7DotContainer = 2131296391;
			
			// aapt resource value: 0x7f0b008c
			public const int wst7Group = 2131296396;
			
			// aapt resource value: 0x7f0b0086
			public const int wst7Image = 2131296390;
			
			// aapt resource value: 0x7f0b0085
			public const int wst7ImageBorder = 2131296389;
			
			// aapt resource value: 0x7f0b008e
			public const int wst7Name = 2131296398;
			
			// aapt resource value: 0x7f0b008d
			public const int wst7NameLL = 2131296397;
			
			// aapt resource value: 0x7f0b0091
			public const int wst7PAKE = 2131296401;
			
			// aapt resource value: 0x7f0b0090
			public const int wst7PRSE = 2131296400;
			
			// aapt resource value: 0x7f0b0092
			public const int zoom1ActionBtn = 2131296402;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f0a0004
			public const int abc_config_activityDefaultDur = 2131427332;
			
			// aapt resource value: 0x7f0a0005
			public const int abc_config_activityShortDur = 2131427333;
			
			// aapt resource value: 0x7f0a0003
			public const int abc_max_action_buttons = 2131427331;
			
			// aapt resource value: 0x7f0a0009
			public const int bottom_sheet_slide_duration = 2131427337;
			
			// aapt resource value: 0x7f0a0006
			public const int cancel_button_image_alpha = 2131427334;
			
			// aapt resource value: 0x7f0a0008
			public const int design_snackbar_text_max_lines = 2131427336;
			
			// aapt resource value: 0x7f0a0000
			public const int mr_controller_volume_group_list_animation_duration_ms = 2131427328;
			
			// aapt resource value: 0x7f0a0001
			public const int mr_controller_volume_group_list_fade_in_duration_ms = 2131427329;
			
			// aapt resource value: 0x7f0a0002
			public const int mr_controller_volume_group_list_fade_out_duration_ms = 2131427330;
			
			// aapt resource value: 0x7f0a0007
			public const int status_bar_notification_info_maxnum = 2131427335;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Interpolator
		{
			
			// aapt resource value: 0x7f040000
			public const int mr_fast_out_slow_in = 2131099648;
			
			// aapt resource value: 0x7f040001
			public const int mr_linear_out_slow_in = 2131099649;
			
			static Interpolator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator()
			{
			}
		}
	}
}
#pragma warning restore 1591
