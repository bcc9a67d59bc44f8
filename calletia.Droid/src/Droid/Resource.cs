#pragma warning disable 1591

namespace calletia.Droid
{
	public partial class Resource
	{
		public partial class String
		{
			
			// aapt resource value: 0x7f0a002a
			public const int ApplicationName = 2131361834;
			
			// aapt resource value: 0x7f0a0103
			public const int CFBundleDisplayName1 = 2131362051;
			
			// aapt resource value: 0x7f0a0029
			public const int Hello = 2131361833;
			
			// aapt resource value: 0x7f0a01e2
			public const int Save = 2131362274;
			
			// aapt resource value: 0x7f0a01ea
			public const int BrarivanArticleExtendedSearchPaneTitle = 2131362282;
			
			// aapt resource value: 0x7f0a01f6
			public const int String1 = 2131362294;
			
			// aapt resource value: 0x7f0a000f
			public const int abc_action_bar_home_description = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int abc_action_bar_home_description_format = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int abc_action_bar_home_subtitle_description_format = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int abc_action_bar_up_description = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int abc_action_menu_overflow_description = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int abc_action_mode_done = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int abc_activity_chooser_view_see_all = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int abc_activitychooserview_choose_application = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int abc_capital_off = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int abc_capital_on = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int abc_search_hint = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int abc_searchview_description_clear = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int abc_searchview_description_query = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int abc_searchview_description_search = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int abc_searchview_description_submit = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int abc_searchview_description_voice = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int abc_shareactionprovider_share_with = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int abc_shareactionprovider_share_with_application = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int abc_toolbar_collapse_description = 2131361825;
			
			// aapt resource value: 0x7f0a002c
			public const int abo_result_empty_description = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int action_abo_check_ingredients = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int action_abo_ingredients_checked = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int action_abo_ingredients_refreshing = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int action_abo_list_checkout_tooltip = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int action_abo_list_clear_tooltip = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int action_abo_toggle = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int action_abolist = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int action_add_ekl = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int action_add_ekp = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int action_add_ell = 2131361846;
			
			// aapt resource value: 0x7f0a0037
			public const int action_add_lkd = 2131361847;
			
			// aapt resource value: 0x7f0a024c
			public const int action_addekl = 2131362380;
			
			// aapt resource value: 0x7f0a0242
			public const int action_apply = 2131362370;
			
			// aapt resource value: 0x7f0a0038
			public const int action_apply_4_s4u = 2131361848;
			
			// aapt resource value: 0x7f0a0243
			public const int action_apply_long = 2131362371;
			
			// aapt resource value: 0x7f0a0039
			public const int action_baskets = 2131361849;
			
			// aapt resource value: 0x7f0a003a
			public const int action_bsp_add_2_basket = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int action_bsp_coldstore_clear = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int action_bsp_coldstore_collection = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int action_bsp_remove_from_basket = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int action_bsp_remove_from_coldstore = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int action_bst_checkout = 2131361855;
			
			// aapt resource value: 0x7f0a0040
			public const int action_bst_checkout_now = 2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int action_bst_checkout_now_question = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int action_bst_checkout_now_tooltip = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int action_bst_checkout_short = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int action_bst_remove = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int action_bst_remove_warning = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int action_cancel = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int action_check_lkd = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int action_clear_all_entry_fields = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int action_coldstore_remove = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int action_coldstore_remove_warning = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int action_coldstore_transfer = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int action_coldstore_transfer_tooltip = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int action_demo = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int action_discard_changes = 2131361870;
			
			// aapt resource value: 0x7f0a0244
			public const int action_discard_changes_long = 2131362372;
			
			// aapt resource value: 0x7f0a004f
			public const int action_edit = 2131361871;
			
			// aapt resource value: 0x7f0a0292
			public const int action_edit1_bsptinfo = 2131362450;
			
			// aapt resource value: 0x7f0a0294
			public const int action_edit1_bsptinfo_clear = 2131362452;
			
			// aapt resource value: 0x7f0a0293
			public const int action_edit1_bsptinfo_hint = 2131362451;
			
			// aapt resource value: 0x7f0a024d
			public const int action_editekl = 2131362381;
			
			// aapt resource value: 0x7f0a0250
			public const int action_editekl_discard_changes_long = 2131362384;
			
			// aapt resource value: 0x7f0a024f
			public const int action_editekl_save_changes_msg = 2131362383;
			
			// aapt resource value: 0x7f0a024e
			public const int action_editekl_save_changes_title = 2131362382;
			
			// aapt resource value: 0x7f0a024a
			public const int action_ekl_copy = 2131362378;
			
			// aapt resource value: 0x7f0a0247
			public const int action_ekl_new = 2131362375;
			
			// aapt resource value: 0x7f0a0252
			public const int action_ekl_new_prototyp_name = 2131362386;
			
			// aapt resource value: 0x7f0a0248
			public const int action_ekl_remove = 2131362376;
			
			// aapt resource value: 0x7f0a0249
			public const int action_ekl_rename = 2131362377;
			
			// aapt resource value: 0x7f0a0246
			public const int action_ekl_sort = 2131362374;
			
			// aapt resource value: 0x7f0a0245
			public const int action_ekl_sort_apply = 2131362373;
			
			// aapt resource value: 0x7f0a0251
			public const int action_ekl_sort_info = 2131362385;
			
			// aapt resource value: 0x7f0a0052
			public const int action_ekp0_view_add_2_basket = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int action_ekp0_view_lkd_select = 2131361875;
			
			// aapt resource value: 0x7f0a0050
			public const int action_ekp_add_2_basket = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int action_ekp_more = 2131361873;
			
			// aapt resource value: 0x7f0a0054
			public const int action_eks_add_2_basket = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int action_eks_add_x_2_basket = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int action_eks_toggle = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int action_foodinspection_add_bsp4mnc_manually = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int action_foodinspection_control_header = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int action_foodinspection_drop_articles_hint = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int action_foodinspection_edit_bsp4mnc_allergens = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int action_foodinspection_edit_bsp4mnc_manually = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int action_foodinspection_list_checkout_tooltip = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int action_foodinspection_list_clear = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int action_foodinspection_list_clear_btntxt = 2131361886;
			
			// aapt resource value: 0x7f0a005f
			public const int action_foodinspection_list_clear_tooltip = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int action_foodinspection_list_clear_warning = 2131361888;
			
			// aapt resource value: 0x7f0a0061
			public const int action_foodinspection_list_manual_tooltip = 2131361889;
			
			// aapt resource value: 0x7f0a0062
			public const int action_foodinspection_list_share_tooltip = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int action_foodinspection_manual_header = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int action_foodinspection_noallergens_description = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int action_foodinspection_plbins_complained_msg = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int action_foodinspection_plbins_complained_msg_full = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int action_foodinspection_plbins_msg = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int action_foodinspection_plbins_msg_full = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int action_foodinspection_share_btntxt = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int action_foodinspection_share_description = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int action_foodinspection_share_header = 2131361899;
			
			// aapt resource value: 0x7f0a02ab
			public const int action_lgl_lists = 2131362475;
			
			// aapt resource value: 0x7f0a006c
			public const int action_list_2_coldstore = 2131361900;
			
			// aapt resource value: 0x7f0a02b2
			public const int action_list_ekp_edit_bspme = 2131362482;
			
			// aapt resource value: 0x7f0a02b3
			public const int action_list_ekp_edit_posme = 2131362483;
			
			// aapt resource value: 0x7f0a0256
			public const int action_list_extended_search = 2131362390;
			
			// aapt resource value: 0x7f0a02b0
			public const int action_list_lgp_edit_bspme = 2131362480;
			
			// aapt resource value: 0x7f0a02b1
			public const int action_list_lgp_edit_posme = 2131362481;
			
			// aapt resource value: 0x7f0a006d
			public const int action_login = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int action_logout = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int action_logout_tooltip = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int action_menu_plb_ins = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int action_menu_plb_ins_complain = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int action_menu_plb_ins_complain_additives_chkbox = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int action_menu_plb_ins_complain_allergens_chkbox = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int action_menu_plb_ins_complain_allergens_description = 2131361908;
			
			// aapt resource value: 0x7f0a025f
			public const int action_menu_plb_ins_complain_allergenscode_chkbox = 2131362399;
			
			// aapt resource value: 0x7f0a0075
			public const int action_menu_plb_ins_complain_btntxt = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int action_menu_plb_ins_complain_description = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int action_menu_plb_ins_complain_menutxt = 2131361911;
			
			// aapt resource value: 0x7f0a0078
			public const int action_menu_plb_ins_complain_nutrients_chkbox = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int action_menu_plb_ins_complain_remark_description = 2131361913;
			
			// aapt resource value: 0x7f0a028c
			public const int action_menu_plb_ins_complain_special = 2131362444;
			
			// aapt resource value: 0x7f0a028f
			public const int action_menu_show_brandshop_special = 2131362447;
			
			// aapt resource value: 0x7f0a007a
			public const int action_mnc_submit_test_protocol_lbl = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int action_mnc_submit_test_protocol_log = 2131361915;
			
			// aapt resource value: 0x7f0a007c
			public const int action_mnc_submit_test_protocol_now_description = 2131361916;
			
			// aapt resource value: 0x7f0a007d
			public const int action_mnc_submit_test_protocol_now_question = 2131361917;
			
			// aapt resource value: 0x7f0a007e
			public const int action_more_swipe_left_menu = 2131361918;
			
			// aapt resource value: 0x7f0a007f
			public const int action_myarticles = 2131361919;
			
			// aapt resource value: 0x7f0a0080
			public const int action_new = 2131361920;
			
			// aapt resource value: 0x7f0a028d
			public const int action_prd4search_find_sources = 2131362445;
			
			// aapt resource value: 0x7f0a0081
			public const int action_rating_description = 2131361921;
			
			// aapt resource value: 0x7f0a0082
			public const int action_rating_later = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int action_rating_never = 2131361923;
			
			// aapt resource value: 0x7f0a0084
			public const int action_rating_title = 2131361924;
			
			// aapt resource value: 0x7f0a0085
			public const int action_rating_yes = 2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int action_register = 2131361926;
			
			// aapt resource value: 0x7f0a0087
			public const int action_resetpwd = 2131361927;
			
			// aapt resource value: 0x7f0a0088
			public const int action_save_changes = 2131361928;
			
			// aapt resource value: 0x7f0a0089
			public const int action_scan_continuously = 2131361929;
			
			// aapt resource value: 0x7f0a008a
			public const int action_scan_once = 2131361930;
			
			// aapt resource value: 0x7f0a008b
			public const int action_scan_requires_permission_descr = 2131361931;
			
			// aapt resource value: 0x7f0a008c
			public const int action_scan_requires_permission_title = 2131361932;
			
			// aapt resource value: 0x7f0a0296
			public const int action_scanning_bottom_text = 2131362454;
			
			// aapt resource value: 0x7f0a0295
			public const int action_scanning_top_text = 2131362453;
			
			// aapt resource value: 0x7f0a008d
			public const int action_search = 2131361933;
			
			// aapt resource value: 0x7f0a008e
			public const int action_sellyapps = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int action_settings = 2131361935;
			
			// aapt resource value: 0x7f0a0090
			public const int action_shoppinglists = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int action_sign_in_short = 2131361937;
			
			// aapt resource value: 0x7f0a024b
			public const int action_sortekl = 2131362379;
			
			// aapt resource value: 0x7f0a0092
			public const int action_updaterecommendation_description = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int action_updaterecommendation_later = 2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int action_updaterecommendation_title = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int action_updaterecommendation_yes = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int action_updates = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int action_web_switch = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int action_web_switch_copy = 2131361944;
			
			// aapt resource value: 0x7f0a0099
			public const int action_web_switch_email = 2131361945;
			
			// aapt resource value: 0x7f0a00a5
			public const int action_wst4mnc_find_alternative = 2131361957;
			
			// aapt resource value: 0x7f0a0254
			public const int action_wst4search_find_alternative = 2131362388;
			
			// aapt resource value: 0x7f0a00a6
			public const int action_wst4wgr_add_2_basket = 2131361958;
			
			// aapt resource value: 0x7f0a00a7
			public const int action_wst4wgr_details = 2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int action_wst7_detail_add_2_basket = 2131361960;
			
			// aapt resource value: 0x7f0a009a
			public const int action_wst_add_1_2_coldstore = 2131361946;
			
			// aapt resource value: 0x7f0a009b
			public const int action_wst_add_2_basket = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int action_wst_add_2_basket_tooltip = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int action_wst_add_2_coldstore = 2131361949;
			
			// aapt resource value: 0x7f0a0253
			public const int action_wst_add_2_ekl = 2131362387;
			
			// aapt resource value: 0x7f0a009e
			public const int action_wst_add_2_fi_list = 2131361950;
			
			// aapt resource value: 0x7f0a02ba
			public const int action_wst_add_2_posekp = 2131362490;
			
			// aapt resource value: 0x7f0a02b7
			public const int action_wst_add_2_poslgp = 2131362487;
			
			// aapt resource value: 0x7f0a009f
			public const int action_wst_add_x_2_basket = 2131361951;
			
			// aapt resource value: 0x7f0a02b4
			public const int action_wst_add_x_2_bspme_header = 2131362484;
			
			// aapt resource value: 0x7f0a00a0
			public const int action_wst_add_x_2_coldstore = 2131361952;
			
			// aapt resource value: 0x7f0a02b6
			public const int action_wst_add_x_2_ekpme_header = 2131362486;
			
			// aapt resource value: 0x7f0a00a1
			public const int action_wst_add_x_2_fi_list = 2131361953;
			
			// aapt resource value: 0x7f0a02b5
			public const int action_wst_add_x_2_lgpme_header = 2131362485;
			
			// aapt resource value: 0x7f0a02bb
			public const int action_wst_add_x_2_posekp = 2131362491;
			
			// aapt resource value: 0x7f0a02b8
			public const int action_wst_add_x_2_poslgp = 2131362488;
			
			// aapt resource value: 0x7f0a00a2
			public const int action_wst_remove_from_basket = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int action_wst_remove_from_coldstore = 2131361955;
			
			// aapt resource value: 0x7f0a02bc
			public const int action_wst_remove_from_ekp = 2131362492;
			
			// aapt resource value: 0x7f0a00a4
			public const int action_wst_remove_from_fi_list = 2131361956;
			
			// aapt resource value: 0x7f0a02b9
			public const int action_wst_remove_from_lgp = 2131362489;
			
			// aapt resource value: 0x7f0a00a9
			public const int activity_bsp_coldstore_start = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int activity_bsp_coldstore_title = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int activity_bsp_coldstore_transfer_msg = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int activity_bsp_coldstore_transfer_msg2 = 2131361964;
			
			// aapt resource value: 0x7f0a00ad
			public const int activity_bsp_submit_title = 2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int activity_sellyorderlight_start = 2131361966;
			
			// aapt resource value: 0x7f0a00af
			public const int add_2_basket_decr = 2131361967;
			
			// aapt resource value: 0x7f0a00b0
			public const int add_2_basket_incr = 2131361968;
			
			// aapt resource value: 0x7f0a00b1
			public const int add_2_coldstore_tooltip = 2131361969;
			
			// aapt resource value: 0x7f0a00b2
			public const int addekl_description = 2131361970;
			
			// aapt resource value: 0x7f0a00b3
			public const int addekp_description = 2131361971;
			
			// aapt resource value: 0x7f0a00b4
			public const int addell_description = 2131361972;
			
			// aapt resource value: 0x7f0a00b5
			public const int addlkd_description = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int allergen_short_name_1000 = 2131361974;
			
			// aapt resource value: 0x7f0a00b7
			public const int allergen_short_name_1001 = 2131361975;
			
			// aapt resource value: 0x7f0a00b8
			public const int allergen_short_name_1002 = 2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int allergen_short_name_1003 = 2131361977;
			
			// aapt resource value: 0x7f0a00ba
			public const int allergen_short_name_1004 = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int allergen_short_name_1005 = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int allergen_short_name_1006 = 2131361980;
			
			// aapt resource value: 0x7f0a00bd
			public const int allergen_short_name_1007 = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int allergen_short_name_1008 = 2131361982;
			
			// aapt resource value: 0x7f0a00bf
			public const int allergen_short_name_1009 = 2131361983;
			
			// aapt resource value: 0x7f0a00c0
			public const int allergen_short_name_1010 = 2131361984;
			
			// aapt resource value: 0x7f0a00c1
			public const int allergen_short_name_1011 = 2131361985;
			
			// aapt resource value: 0x7f0a00c2
			public const int allergen_short_name_1012 = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int allergen_short_name_1013 = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int allergen_short_name_1107 = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int allergen_short_name_1108 = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int allergen_short_name_1138 = 2131361990;
			
			// aapt resource value: 0x7f0a00c7
			public const int allergen_short_name_1139 = 2131361991;
			
			// aapt resource value: 0x7f0a00c8
			public const int allergen_short_name_1140 = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int allergen_short_name_1141 = 2131361993;
			
			// aapt resource value: 0x7f0a00ca
			public const int allergen_short_name_1143 = 2131361994;
			
			// aapt resource value: 0x7f0a00cb
			public const int allergen_short_name_1144 = 2131361995;
			
			// aapt resource value: 0x7f0a00cc
			public const int allergen_short_name_1145 = 2131361996;
			
			// aapt resource value: 0x7f0a00cd
			public const int allergen_short_name_1146 = 2131361997;
			
			// aapt resource value: 0x7f0a00ce
			public const int allergen_short_name_1147 = 2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int allergen_short_name_1148 = 2131361999;
			
			// aapt resource value: 0x7f0a00d0
			public const int allergen_short_name_1149 = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int allergen_short_name_1150 = 2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int allergen_short_name_1151 = 2131362002;
			
			// aapt resource value: 0x7f0a00d3
			public const int app_description = 2131362003;
			
			// aapt resource value: 0x7f0a00d4
			public const int app_name = 2131362004;
			
			// aapt resource value: 0x7f0a0023
			public const int appbar_scrolling_view_behavior = 2131361827;
			
			// aapt resource value: 0x7f0a00d5
			public const int application_settings_foodinspection_toggleswitch_header = 2131362005;
			
			// aapt resource value: 0x7f0a00d6
			public const int application_settings_section_foodinspection_header = 2131362006;
			
			// aapt resource value: 0x7f0a00d7
			public const int application_settings_section_help_header = 2131362007;
			
			// aapt resource value: 0x7f0a00d8
			public const int application_settings_title = 2131362008;
			
			// aapt resource value: 0x7f0a00d9
			public const int application_settings_title_short = 2131362009;
			
			// aapt resource value: 0x7f0a00da
			public const int assembly_name = 2131362010;
			
			// aapt resource value: 0x7f0a0024
			public const int bottom_sheet_behavior = 2131361828;
			
			// aapt resource value: 0x7f0a00e5
			public const int bsp4mnc_controlled_company_addrress_header = 2131362021;
			
			// aapt resource value: 0x7f0a00e6
			public const int bsp4mnc_controlled_company_ap_email_lbl = 2131362022;
			
			// aapt resource value: 0x7f0a00e7
			public const int bsp4mnc_controlled_company_ap_fn_lbl = 2131362023;
			
			// aapt resource value: 0x7f0a00e8
			public const int bsp4mnc_controlled_company_ap_ln_lbl = 2131362024;
			
			// aapt resource value: 0x7f0a00e9
			public const int bsp4mnc_controlled_company_ap_tel_lbl = 2131362025;
			
			// aapt resource value: 0x7f0a00ea
			public const int bsp4mnc_controlled_company_city_lbl = 2131362026;
			
			// aapt resource value: 0x7f0a00eb
			public const int bsp4mnc_controlled_company_contact_header = 2131362027;
			
			// aapt resource value: 0x7f0a00ec
			public const int bsp4mnc_controlled_company_name_lbl = 2131362028;
			
			// aapt resource value: 0x7f0a025c
			public const int bsp4mnc_controlled_company_not_set = 2131362396;
			
			// aapt resource value: 0x7f0a00ed
			public const int bsp4mnc_controlled_company_str_lbl = 2131362029;
			
			// aapt resource value: 0x7f0a00ee
			public const int bsp4mnc_controlled_company_zip_lbl = 2131362030;
			
			// aapt resource value: 0x7f0a025d
			public const int bsp4mnc_controlled_contact_not_set = 2131362397;
			
			// aapt resource value: 0x7f0a00ef
			public const int bsp4mnc_controlled_meal_name_lbl = 2131362031;
			
			// aapt resource value: 0x7f0a00f0
			public const int bsp4mnc_controlled_recipe_declaration_errors_hdr = 2131362032;
			
			// aapt resource value: 0x7f0a00f1
			public const int bsp4mnc_controlled_recipe_declaration_errors_none_lbl = 2131362033;
			
			// aapt resource value: 0x7f0a00f2
			public const int bsp4mnc_controlled_recipe_header = 2131362034;
			
			// aapt resource value: 0x7f0a00f3
			public const int bsp4mnc_controlled_recipe_name_lbl = 2131362035;
			
			// aapt resource value: 0x7f0a025e
			public const int bsp4mnc_controlled_recipe_not_set = 2131362398;
			
			// aapt resource value: 0x7f0a00f4
			public const int bsp4mnc_item_has_been_removed = 2131362036;
			
			// aapt resource value: 0x7f0a00f5
			public const int bsp4mnc_manual_default_group_name = 2131362037;
			
			// aapt resource value: 0x7f0a00f6
			public const int bsp4mnc_manual_default_lif_name = 2131362038;
			
			// aapt resource value: 0x7f0a00f7
			public const int bsp4mnc_test_protocol_completed_hdr = 2131362039;
			
			// aapt resource value: 0x7f0a00f8
			public const int bsp4mnc_test_protocol_completed_log = 2131362040;
			
			// aapt resource value: 0x7f0a00f9
			public const int bsp4mnc_test_protocol_header = 2131362041;
			
			// aapt resource value: 0x7f0a00fa
			public const int bsp4mnc_test_protocol_started_log = 2131362042;
			
			// aapt resource value: 0x7f0a00db
			public const int bsp_added_2_basket = 2131362011;
			
			// aapt resource value: 0x7f0a00dc
			public const int bsp_item_has_been_added_2_bst = 2131362012;
			
			// aapt resource value: 0x7f0a00dd
			public const int bsp_result_empty_description = 2131362013;
			
			// aapt resource value: 0x7f0a00de
			public const int bsp_result_list_quick_order_hint = 2131362014;
			
			// aapt resource value: 0x7f0a00df
			public const int bsp_result_list_quick_order_searching = 2131362015;
			
			// aapt resource value: 0x7f0a00e0
			public const int bsp_result_submit_confirmation_hdr = 2131362016;
			
			// aapt resource value: 0x7f0a00e1
			public const int bsp_result_submit_remark_hdr = 2131362017;
			
			// aapt resource value: 0x7f0a00e2
			public const int bsp_result_submit_remark_placeholder = 2131362018;
			
			// aapt resource value: 0x7f0a00e3
			public const int bsp_result_submit_select_ldate_hdr = 2131362019;
			
			// aapt resource value: 0x7f0a00e4
			public const int bsp_result_submit_select_ldate_tour = 2131362020;
			
			// aapt resource value: 0x7f0a00fb
			public const int bst_lif_and_lkd_label = 2131362043;
			
			// aapt resource value: 0x7f0a00fc
			public const int bst_open_baskets_lbl = 2131362044;
			
			// aapt resource value: 0x7f0a00fd
			public const int bst_result_empty_description = 2131362045;
			
			// aapt resource value: 0x7f0a00fe
			public const int can_not_submit_order_reason_lkd_not_unlocked = 2131362046;
			
			// aapt resource value: 0x7f0a00ff
			public const int can_not_submit_order_reason_lkd_out_of_sync = 2131362047;
			
			// aapt resource value: 0x7f0a0100
			public const int can_not_submit_order_reason_no_ell = 2131362048;
			
			// aapt resource value: 0x7f0a0101
			public const int can_not_submit_order_reason_no_lkd = 2131362049;
			
			// aapt resource value: 0x7f0a0102
			public const int can_not_submit_order_reason_restricted_2_training = 2131362050;
			
			// aapt resource value: 0x7f0a0025
			public const int character_counter_pattern = 2131361829;
			
			// aapt resource value: 0x7f0a0104
			public const int checklkd_description = 2131362052;
			
			// aapt resource value: 0x7f0a0105
			public const int clear_coldstore_tooltip = 2131362053;
			
			// aapt resource value: 0x7f0a0107
			public const int coldstore_bsptgroup_00_primary_label = 2131362055;
			
			// aapt resource value: 0x7f0a0106
			public const int coldstore_bsptgroup_0_primary_label = 2131362054;
			
			// aapt resource value: 0x7f0a0108
			public const int coldstore_item_has_been_added_2_coldstore = 2131362056;
			
			// aapt resource value: 0x7f0a0109
			public const int customer_no_lbl_short = 2131362057;
			
			// aapt resource value: 0x7f0a010a
			public const int dashboard_1_more_price_available = 2131362058;
			
			// aapt resource value: 0x7f0a010b
			public const int dashboard_1_more_product_available = 2131362059;
			
			// aapt resource value: 0x7f0a010c
			public const int dashboard_article_above_limit = 2131362060;
			
			// aapt resource value: 0x7f0a010d
			public const int dashboard_article_below_limit = 2131362061;
			
			// aapt resource value: 0x7f0a010e
			public const int dashboard_article_limit_msg = 2131362062;
			
			// aapt resource value: 0x7f0a010f
			public const int dashboard_articles_above_limit = 2131362063;
			
			// aapt resource value: 0x7f0a0110
			public const int dashboard_articles_below_limit = 2131362064;
			
			// aapt resource value: 0x7f0a0111
			public const int dashboard_articles_limit_msg = 2131362065;
			
			// aapt resource value: 0x7f0a0112
			public const int dashboard_articles_limit_msg_2 = 2131362066;
			
			// aapt resource value: 0x7f0a0113
			public const int dashboard_header_ingredient_updates = 2131362067;
			
			// aapt resource value: 0x7f0a0114
			public const int dashboard_header_no_ingredient_updates = 2131362068;
			
			// aapt resource value: 0x7f0a0115
			public const int dashboard_header_no_wstprse_updates = 2131362069;
			
			// aapt resource value: 0x7f0a0116
			public const int dashboard_header_wstprse_updates = 2131362070;
			
			// aapt resource value: 0x7f0a0117
			public const int dashboard_more_prices_available = 2131362071;
			
			// aapt resource value: 0x7f0a0118
			public const int dashboard_more_products_available = 2131362072;
			
			// aapt resource value: 0x7f0a0119
			public const int dashboard_price_is_being_watched = 2131362073;
			
			// aapt resource value: 0x7f0a011a
			public const int dashboard_prices_are_being_watched = 2131362074;
			
			// aapt resource value: 0x7f0a011b
			public const int dashboard_prices_are_being_watched_0 = 2131362075;
			
			// aapt resource value: 0x7f0a011c
			public const int dashboard_product_is_being_watched = 2131362076;
			
			// aapt resource value: 0x7f0a011d
			public const int dashboard_products_are_being_watched = 2131362077;
			
			// aapt resource value: 0x7f0a011e
			public const int dashboard_products_are_being_watched_0 = 2131362078;
			
			// aapt resource value: 0x7f0a011f
			public const int dashboard_updated_lbl_days_greater_1 = 2131362079;
			
			// aapt resource value: 0x7f0a0120
			public const int dashboard_updated_lbl_days_greater_1_0h = 2131362080;
			
			// aapt resource value: 0x7f0a0121
			public const int dashboard_updated_lbl_days_greater_1_1h = 2131362081;
			
			// aapt resource value: 0x7f0a0122
			public const int dashboard_updated_lbl_hours_greater_1 = 2131362082;
			
			// aapt resource value: 0x7f0a0123
			public const int dashboard_updated_lbl_hours_greater_1_0m = 2131362083;
			
			// aapt resource value: 0x7f0a0124
			public const int dashboard_updated_lbl_hours_greater_1_1m = 2131362084;
			
			// aapt resource value: 0x7f0a0125
			public const int dashboard_updated_lbl_minutes_0 = 2131362085;
			
			// aapt resource value: 0x7f0a0126
			public const int dashboard_updated_lbl_minutes_1 = 2131362086;
			
			// aapt resource value: 0x7f0a0127
			public const int dashboard_updated_lbl_minutes_greater_1 = 2131362087;
			
			// aapt resource value: 0x7f0a0128
			public const int data_loading = 2131362088;
			
			// aapt resource value: 0x7f0a0028
			public const int day_name_format = 2131361832;
			
			// aapt resource value: 0x7f0a0129
			public const int drawer_close = 2131362089;
			
			// aapt resource value: 0x7f0a012a
			public const int drawer_open = 2131362090;
			
			// aapt resource value: 0x7f0a0264
			public const int ekfeditpage_register_msg = 2131362404;
			
			// aapt resource value: 0x7f0a0265
			public const int ekfeditpage_register_next = 2131362405;
			
			// aapt resource value: 0x7f0a0263
			public const int ekfeditpage_register_success = 2131362403;
			
			// aapt resource value: 0x7f0a012d
			public const int ekl0_create_edit_category_description = 2131362093;
			
			// aapt resource value: 0x7f0a012e
			public const int ekl0_create_edit_category_hint = 2131362094;
			
			// aapt resource value: 0x7f0a012f
			public const int ekl0_create_edit_category_title = 2131362095;
			
			// aapt resource value: 0x7f0a0130
			public const int ekl0_create_new_category_description = 2131362096;
			
			// aapt resource value: 0x7f0a0131
			public const int ekl0_create_new_category_hint = 2131362097;
			
			// aapt resource value: 0x7f0a0132
			public const int ekl0_create_new_category_title = 2131362098;
			
			// aapt resource value: 0x7f0a0133
			public const int ekl0_result_empty_description = 2131362099;
			
			// aapt resource value: 0x7f0a0134
			public const int ekl0_select_ekl = 2131362100;
			
			// aapt resource value: 0x7f0a0135
			public const int ekl0_select_ekl_check_preferred = 2131362101;
			
			// aapt resource value: 0x7f0a0136
			public const int ekl0result_action_startedit = 2131362102;
			
			// aapt resource value: 0x7f0a0137
			public const int ekl0result_action_startnew = 2131362103;
			
			// aapt resource value: 0x7f0a012b
			public const int ekl_result_empty_description = 2131362091;
			
			// aapt resource value: 0x7f0a012c
			public const int ekl_select_ekl = 2131362092;
			
			// aapt resource value: 0x7f0a013d
			public const int ekp0_add_to_watchlist = 2131362109;
			
			// aapt resource value: 0x7f0a013e
			public const int ekp0_added_to_watchlist = 2131362110;
			
			// aapt resource value: 0x7f0a013f
			public const int ekp0_added_to_watchlist_x = 2131362111;
			
			// aapt resource value: 0x7f0a0140
			public const int ekp0_result_empty_description = 2131362112;
			
			// aapt resource value: 0x7f0a0141
			public const int ekp0_search_and_add_articles = 2131362113;
			
			// aapt resource value: 0x7f0a0142
			public const int ekp0_view_added_2_basket = 2131362114;
			
			// aapt resource value: 0x7f0a0143
			public const int ekp0_view_articles = 2131362115;
			
			// aapt resource value: 0x7f0a0144
			public const int ekp0result_action_startedit = 2131362116;
			
			// aapt resource value: 0x7f0a0145
			public const int ekp0result_add_article_by_search = 2131362117;
			
			// aapt resource value: 0x7f0a0146
			public const int ekp0result_add_article_selection = 2131362118;
			
			// aapt resource value: 0x7f0a0138
			public const int ekp_added_2_basket = 2131362104;
			
			// aapt resource value: 0x7f0a0139
			public const int ekp_copy_2_order = 2131362105;
			
			// aapt resource value: 0x7f0a013a
			public const int ekp_item_has_been_copied_2_coldstore = 2131362106;
			
			// aapt resource value: 0x7f0a0261
			public const int ekp_item_has_been_copied_2_ekl = 2131362401;
			
			// aapt resource value: 0x7f0a013b
			public const int ekp_items_have_been_copied_2_coldstore = 2131362107;
			
			// aapt resource value: 0x7f0a0262
			public const int ekp_items_have_been_copied_2_ekl = 2131362402;
			
			// aapt resource value: 0x7f0a013c
			public const int ekp_result_empty_description = 2131362108;
			
			// aapt resource value: 0x7f0a0147
			public const int eks_accept_prse_changes = 2131362119;
			
			// aapt resource value: 0x7f0a0148
			public const int eks_added_2_basket = 2131362120;
			
			// aapt resource value: 0x7f0a0149
			public const int eks_detail_empty_no_lkds_description = 2131362121;
			
			// aapt resource value: 0x7f0a014a
			public const int eks_detail_empty_no_wst_rows_description = 2131362122;
			
			// aapt resource value: 0x7f0a014b
			public const int eks_detail_list_chhange_header_short = 2131362123;
			
			// aapt resource value: 0x7f0a014c
			public const int eks_detail_list_picker_esa_header = 2131362124;
			
			// aapt resource value: 0x7f0a014d
			public const int eks_detail_list_picker_esa_header_short = 2131362125;
			
			// aapt resource value: 0x7f0a014e
			public const int eks_detail_list_picker_esa_off = 2131362126;
			
			// aapt resource value: 0x7f0a014f
			public const int eks_detail_list_picker_esa_value = 2131362127;
			
			// aapt resource value: 0x7f0a0150
			public const int eks_detail_list_toggle_bst_monitor_progress_lbl = 2131362128;
			
			// aapt resource value: 0x7f0a0151
			public const int eks_detail_list_toggle_esp_monitor_progress_lbl = 2131362129;
			
			// aapt resource value: 0x7f0a0152
			public const int eks_detail_list_toggle_monitor_is_being_monitored = 2131362130;
			
			// aapt resource value: 0x7f0a0153
			public const int eks_detail_list_toggle_monitor_not_being_monitored = 2131362131;
			
			// aapt resource value: 0x7f0a0154
			public const int eks_detail_notify_prse_difference_at_value_notification = 2131362132;
			
			// aapt resource value: 0x7f0a0155
			public const int eks_detail_notify_prse_difference_edit = 2131362133;
			
			// aapt resource value: 0x7f0a0156
			public const int eks_detail_notify_prse_difference_turn_off_notification = 2131362134;
			
			// aapt resource value: 0x7f0a0157
			public const int eks_detail_unit_pack = 2131362135;
			
			// aapt resource value: 0x7f0a0158
			public const int eks_detail_unit_trading = 2131362136;
			
			// aapt resource value: 0x7f0a0159
			public const int empty_search_result_hint = 2131362137;
			
			// aapt resource value: 0x7f0a015a
			public const int etPasswordHint = 2131362138;
			
			// aapt resource value: 0x7f0a015b
			public const int etTimoutTooManyAttempts = 2131362139;
			
			// aapt resource value: 0x7f0a015c
			public const int etUsernameHint = 2131362140;
			
			// aapt resource value: 0x7f0a015d
			public const int etUsernameOrEmailHint = 2131362141;
			
			// aapt resource value: 0x7f0a015e
			public const int fi_ingredient_name_lbl = 2131362142;
			
			// aapt resource value: 0x7f0a015f
			public const int fi_mnc_protocol_history_header = 2131362143;
			
			// aapt resource value: 0x7f0a0160
			public const int fi_select_mnc = 2131362144;
			
			// aapt resource value: 0x7f0a0260
			public const int foodinspection_additives_prdx_header = 2131362400;
			
			// aapt resource value: 0x7f0a0161
			public const int foodinspection_allergens_manual_header = 2131362145;
			
			// aapt resource value: 0x7f0a0162
			public const int foodinspection_allergens_prdx_header = 2131362146;
			
			// aapt resource value: 0x7f0a0167
			public const int help103_header = 2131362151;
			
			// aapt resource value: 0x7f0a0168
			public const int help103_p1 = 2131362152;
			
			// aapt resource value: 0x7f0a0169
			public const int help103_p2 = 2131362153;
			
			// aapt resource value: 0x7f0a016a
			public const int help103_p3 = 2131362154;
			
			// aapt resource value: 0x7f0a016b
			public const int help103_p4 = 2131362155;
			
			// aapt resource value: 0x7f0a016c
			public const int help103_p5 = 2131362156;
			
			// aapt resource value: 0x7f0a016d
			public const int help126_header = 2131362157;
			
			// aapt resource value: 0x7f0a016e
			public const int help126_p1 = 2131362158;
			
			// aapt resource value: 0x7f0a016f
			public const int help126_p2 = 2131362159;
			
			// aapt resource value: 0x7f0a0170
			public const int help126_p3 = 2131362160;
			
			// aapt resource value: 0x7f0a0171
			public const int help126_p4 = 2131362161;
			
			// aapt resource value: 0x7f0a0172
			public const int help126_p5 = 2131362162;
			
			// aapt resource value: 0x7f0a0173
			public const int help38_header = 2131362163;
			
			// aapt resource value: 0x7f0a0174
			public const int help38_p1 = 2131362164;
			
			// aapt resource value: 0x7f0a0175
			public const int help38_p2 = 2131362165;
			
			// aapt resource value: 0x7f0a0176
			public const int help38_p3 = 2131362166;
			
			// aapt resource value: 0x7f0a0177
			public const int help47_header = 2131362167;
			
			// aapt resource value: 0x7f0a0178
			public const int help47_p1 = 2131362168;
			
			// aapt resource value: 0x7f0a0179
			public const int help47_p2 = 2131362169;
			
			// aapt resource value: 0x7f0a017a
			public const int help47_p3 = 2131362170;
			
			// aapt resource value: 0x7f0a017b
			public const int help84_header = 2131362171;
			
			// aapt resource value: 0x7f0a017c
			public const int help84_p1 = 2131362172;
			
			// aapt resource value: 0x7f0a017d
			public const int help84_p2 = 2131362173;
			
			// aapt resource value: 0x7f0a017e
			public const int help84_p3 = 2131362174;
			
			// aapt resource value: 0x7f0a017f
			public const int help84_p5 = 2131362175;
			
			// aapt resource value: 0x7f0a0180
			public const int help84_p6 = 2131362176;
			
			// aapt resource value: 0x7f0a0297
			public const int help_bsptinfo_help_01 = 2131362455;
			
			// aapt resource value: 0x7f0a02af
			public const int help_ekpposme_help_01 = 2131362479;
			
			// aapt resource value: 0x7f0a0163
			public const int help_topic_activate_again = 2131362147;
			
			// aapt resource value: 0x7f0a0164
			public const int help_topic_activate_again_buttontxt = 2131362148;
			
			// aapt resource value: 0x7f0a0165
			public const int help_topic_activate_again_descr = 2131362149;
			
			// aapt resource value: 0x7f0a0166
			public const int help_topic_do_not_show_again = 2131362150;
			
			// aapt resource value: 0x7f0a0299
			public const int info_bsptdeleted_01 = 2131362457;
			
			// aapt resource value: 0x7f0a0298
			public const int info_bsptunavailable_01 = 2131362456;
			
			// aapt resource value: 0x7f0a029a
			public const int info_ekpnoresults_01 = 2131362458;
			
			// aapt resource value: 0x7f0a029b
			public const int info_ekpnoresults_x_01 = 2131362459;
			
			// aapt resource value: 0x7f0a029c
			public const int info_wstnoresults_01 = 2131362460;
			
			// aapt resource value: 0x7f0a029e
			public const int info_wstnoresults_02 = 2131362462;
			
			// aapt resource value: 0x7f0a02a0
			public const int info_wstnoresults_03 = 2131362464;
			
			// aapt resource value: 0x7f0a029d
			public const int info_wstnoresults_x_01 = 2131362461;
			
			// aapt resource value: 0x7f0a029f
			public const int info_wstnoresults_x_02 = 2131362463;
			
			// aapt resource value: 0x7f0a0026
			public const int invalid_date = 2131361830;
			
			// aapt resource value: 0x7f0a0181
			public const int label_AlarmBootReceiver = 2131362177;
			
			// aapt resource value: 0x7f0a0182
			public const int label_AlarmReceiver = 2131362178;
			
			// aapt resource value: 0x7f0a0183
			public const int label_ConnectivityReceiver = 2131362179;
			
			// aapt resource value: 0x7f0a0184
			public const int label_MonitorService = 2131362180;
			
			// aapt resource value: 0x7f0a0185
			public const int label_OrderService = 2131362181;
			
			// aapt resource value: 0x7f0a0186
			public const int label_PRDXService = 2131362182;
			
			// aapt resource value: 0x7f0a0187
			public const int label_PrinsService = 2131362183;
			
			// aapt resource value: 0x7f0a0188
			public const int label_ReportService = 2131362184;
			
			// aapt resource value: 0x7f0a02a6
			public const int lgb_select_all = 2131362470;
			
			// aapt resource value: 0x7f0a02a7
			public const int lgb_select_none = 2131362471;
			
			// aapt resource value: 0x7f0a02c0
			public const int lgl_empty_lgp_warning_msg = 2131362496;
			
			// aapt resource value: 0x7f0a02bf
			public const int lgl_empty_lgp_warning_title = 2131362495;
			
			// aapt resource value: 0x7f0a02ae
			public const int lgl_select_lgb = 2131362478;
			
			// aapt resource value: 0x7f0a02ac
			public const int lgl_select_lgo = 2131362476;
			
			// aapt resource value: 0x7f0a02ad
			public const int lgl_select_lgs = 2131362477;
			
			// aapt resource value: 0x7f0a02a3
			public const int lgo_select_all = 2131362467;
			
			// aapt resource value: 0x7f0a02a4
			public const int lgs_select_all = 2131362468;
			
			// aapt resource value: 0x7f0a02a5
			public const int lgs_select_none = 2131362469;
			
			// aapt resource value: 0x7f0a002b
			public const int library_name = 2131361835;
			
			// aapt resource value: 0x7f0a0189
			public const int lif_result_empty_description = 2131362185;
			
			// aapt resource value: 0x7f0a02a8
			public const int lif_select_all = 2131362472;
			
			// aapt resource value: 0x7f0a018a
			public const int lif_select_bspt_group = 2131362186;
			
			// aapt resource value: 0x7f0a018b
			public const int lif_select_ekl = 2131362187;
			
			// aapt resource value: 0x7f0a018c
			public const int lif_select_ell = 2131362188;
			
			// aapt resource value: 0x7f0a018d
			public const int lif_select_ell_check_preferred = 2131362189;
			
			// aapt resource value: 0x7f0a018e
			public const int lif_select_ell_short = 2131362190;
			
			// aapt resource value: 0x7f0a018f
			public const int lif_select_lkd = 2131362191;
			
			// aapt resource value: 0x7f0a0190
			public const int lif_select_lkd_check_preferred = 2131362192;
			
			// aapt resource value: 0x7f0a0191
			public const int lif_select_lkd_short = 2131362193;
			
			// aapt resource value: 0x7f0a0192
			public const int lif_select_lrz = 2131362194;
			
			// aapt resource value: 0x7f0a0193
			public const int lif_select_lst = 2131362195;
			
			// aapt resource value: 0x7f0a0194
			public const int lif_select_wgr = 2131362196;
			
			// aapt resource value: 0x7f0a0195
			public const int loading_html_content = 2131362197;
			
			// aapt resource value: 0x7f0a0196
			public const int mnc_4_fi_0 = 2131362198;
			
			// aapt resource value: 0x7f0a0197
			public const int mnc_4_fi_1 = 2131362199;
			
			// aapt resource value: 0x7f0a0198
			public const int mnc_4_fi_2 = 2131362200;
			
			// aapt resource value: 0x7f0a0199
			public const int mnc_4_fi_3 = 2131362201;
			
			// aapt resource value: 0x7f0a019a
			public const int mnc_4_fi_4 = 2131362202;
			
			// aapt resource value: 0x7f0a019b
			public const int mnc_4_fi_5 = 2131362203;
			
			// aapt resource value: 0x7f0a019c
			public const int mnc_4_fi_6 = 2131362204;
			
			// aapt resource value: 0x7f0a0027
			public const int month_name_format = 2131361831;
			
			// aapt resource value: 0x7f0a0000
			public const int mr_button_content_description = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int mr_chooser_searching = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int mr_chooser_title = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int mr_controller_casting_screen = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int mr_controller_close_description = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int mr_controller_collapse_group = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int mr_controller_disconnect = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int mr_controller_expand_group = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int mr_controller_no_info_available = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int mr_controller_no_media_selected = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int mr_controller_pause = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int mr_controller_play = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int mr_controller_stop = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int mr_system_route_name = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int mr_user_route_category_name = 2131361806;
			
			// aapt resource value: 0x7f0a025b
			public const int msg_0_hits_in_view_ext_search = 2131362395;
			
			// aapt resource value: 0x7f0a0258
			public const int msg_1_hits_in_extendedsearch = 2131362392;
			
			// aapt resource value: 0x7f0a025a
			public const int msg_1_hits_in_view_ext_search = 2131362394;
			
			// aapt resource value: 0x7f0a0257
			public const int msg_x_hits_in_extendedsearch = 2131362391;
			
			// aapt resource value: 0x7f0a0259
			public const int msg_x_hits_in_view_ext_search = 2131362393;
			
			// aapt resource value: 0x7f0a019d
			public const int no = 2131362205;
			
			// aapt resource value: 0x7f0a019e
			public const int off = 2131362206;
			
			// aapt resource value: 0x7f0a019f
			public const int ok = 2131362207;
			
			// aapt resource value: 0x7f0a01a0
			public const int on = 2131362208;
			
			// aapt resource value: 0x7f0a01a1
			public const int one_position_in_basket = 2131362209;
			
			// aapt resource value: 0x7f0a02aa
			public const int order_wst0_denial = 2131362474;
			
			// aapt resource value: 0x7f0a0290
			public const int order_wstdel_denial = 2131362448;
			
			// aapt resource value: 0x7f0a0291
			public const int order_wstuav_denial = 2131362449;
			
			// aapt resource value: 0x7f0a01a2
			public const int page_navi_back_btn_label = 2131362210;
			
			// aapt resource value: 0x7f0a01a3
			public const int per_name_guest = 2131362211;
			
			// aapt resource value: 0x7f0a01a4
			public const int prd_detail_common_diettypes_lbl = 2131362212;
			
			// aapt resource value: 0x7f0a01a5
			public const int prd_detail_common_general_cashnCarry = 2131362213;
			
			// aapt resource value: 0x7f0a01a6
			public const int prd_detail_common_general_category = 2131362214;
			
			// aapt resource value: 0x7f0a01a7
			public const int prd_detail_common_general_directDistribution = 2131362215;
			
			// aapt resource value: 0x7f0a01a8
			public const int prd_detail_common_general_header = 2131362216;
			
			// aapt resource value: 0x7f0a01a9
			public const int prd_detail_common_general_manufacturer_group = 2131362217;
			
			// aapt resource value: 0x7f0a01aa
			public const int prd_detail_common_general_manufacturer_subgroup = 2131362218;
			
			// aapt resource value: 0x7f0a01ab
			public const int prd_detail_common_general_onlineShopping = 2131362219;
			
			// aapt resource value: 0x7f0a01ac
			public const int prd_detail_common_general_prins_group = 2131362220;
			
			// aapt resource value: 0x7f0a01ad
			public const int prd_detail_common_general_prins_subgroup = 2131362221;
			
			// aapt resource value: 0x7f0a01ae
			public const int prd_detail_common_general_remaining_life = 2131362222;
			
			// aapt resource value: 0x7f0a01af
			public const int prd_detail_common_general_shelf_life = 2131362223;
			
			// aapt resource value: 0x7f0a01b0
			public const int prd_detail_common_general_sources = 2131362224;
			
			// aapt resource value: 0x7f0a01b1
			public const int prd_detail_common_general_specializedWholesaleTrade = 2131362225;
			
			// aapt resource value: 0x7f0a01b2
			public const int prd_detail_common_loading_progress_lbl = 2131362226;
			
			// aapt resource value: 0x7f0a01b3
			public const int prd_detail_common_package_units_header = 2131362227;
			
			// aapt resource value: 0x7f0a01b4
			public const int prd_detail_common_palette_dimension = 2131362228;
			
			// aapt resource value: 0x7f0a01b5
			public const int prd_detail_common_palette_handling = 2131362229;
			
			// aapt resource value: 0x7f0a01b6
			public const int prd_detail_common_palette_header = 2131362230;
			
			// aapt resource value: 0x7f0a01b7
			public const int prd_detail_common_palette_num_layers_palette = 2131362231;
			
			// aapt resource value: 0x7f0a01b8
			public const int prd_detail_common_palette_num_trading_units_layer = 2131362232;
			
			// aapt resource value: 0x7f0a01b9
			public const int prd_detail_common_palette_num_trading_units_palette = 2131362233;
			
			// aapt resource value: 0x7f0a01ba
			public const int prd_detail_common_palette_typ = 2131362234;
			
			// aapt resource value: 0x7f0a01bb
			public const int prd_detail_common_palette_weight = 2131362235;
			
			// aapt resource value: 0x7f0a01bc
			public const int prd_detail_common_preparations_lbl = 2131362236;
			
			// aapt resource value: 0x7f0a01bd
			public const int prd_detail_common_row_sectionheader = 2131362237;
			
			// aapt resource value: 0x7f0a01be
			public const int prd_detail_common_storage_instructions_lbl = 2131362238;
			
			// aapt resource value: 0x7f0a01bf
			public const int prd_detail_common_trading_unit_brutto_weight = 2131362239;
			
			// aapt resource value: 0x7f0a01c0
			public const int prd_detail_common_trading_unit_dimension = 2131362240;
			
			// aapt resource value: 0x7f0a01c1
			public const int prd_detail_common_trading_unit_drained_weight = 2131362241;
			
			// aapt resource value: 0x7f0a01c2
			public const int prd_detail_common_trading_unit_grams_factor = 2131362242;
			
			// aapt resource value: 0x7f0a01c3
			public const int prd_detail_common_trading_unit_gtin = 2131362243;
			
			// aapt resource value: 0x7f0a01c4
			public const int prd_detail_common_trading_unit_header = 2131362244;
			
			// aapt resource value: 0x7f0a01c5
			public const int prd_detail_common_trading_unit_info = 2131362245;
			
			// aapt resource value: 0x7f0a01c6
			public const int prd_detail_common_trading_unit_netto_weight = 2131362246;
			
			// aapt resource value: 0x7f0a01c7
			public const int prd_detail_common_trading_unit_package_weight = 2131362247;
			
			// aapt resource value: 0x7f0a01c8
			public const int prd_detail_common_trading_unit_typ = 2131362248;
			
			// aapt resource value: 0x7f0a01c9
			public const int prd_detail_common_unit_pack_2tradingunit = 2131362249;
			
			// aapt resource value: 0x7f0a01ca
			public const int prd_detail_common_unit_pack_brutto_weight = 2131362250;
			
			// aapt resource value: 0x7f0a01cb
			public const int prd_detail_common_unit_pack_dimension = 2131362251;
			
			// aapt resource value: 0x7f0a01cc
			public const int prd_detail_common_unit_pack_drained_weight = 2131362252;
			
			// aapt resource value: 0x7f0a01cd
			public const int prd_detail_common_unit_pack_gtin = 2131362253;
			
			// aapt resource value: 0x7f0a01ce
			public const int prd_detail_common_unit_pack_header = 2131362254;
			
			// aapt resource value: 0x7f0a01cf
			public const int prd_detail_common_unit_pack_netto_weight = 2131362255;
			
			// aapt resource value: 0x7f0a01d0
			public const int prd_detail_common_unit_pack_package_weight = 2131362256;
			
			// aapt resource value: 0x7f0a01d1
			public const int prd_detail_common_unit_pack_typ = 2131362257;
			
			// aapt resource value: 0x7f0a01d2
			public const int prd_detail_ingredients_acknowledge_header_txt = 2131362258;
			
			// aapt resource value: 0x7f0a01d3
			public const int prd_detail_ingredients_acknowledge_msg_txt = 2131362259;
			
			// aapt resource value: 0x7f0a01d4
			public const int prd_detail_ingredients_additivelabels_lbl = 2131362260;
			
			// aapt resource value: 0x7f0a01d5
			public const int prd_detail_ingredients_additives_lbl = 2131362261;
			
			// aapt resource value: 0x7f0a01d6
			public const int prd_detail_ingredients_additivesheader = 2131362262;
			
			// aapt resource value: 0x7f0a01d7
			public const int prd_detail_ingredients_allergens_lbl = 2131362263;
			
			// aapt resource value: 0x7f0a01d8
			public const int prd_detail_ingredients_allergensalba_lbl = 2131362264;
			
			// aapt resource value: 0x7f0a01d9
			public const int prd_detail_ingredients_allergensheader = 2131362265;
			
			// aapt resource value: 0x7f0a01da
			public const int prd_detail_ingredients_lbl = 2131362266;
			
			// aapt resource value: 0x7f0a01db
			public const int prd_detail_ingredients_nutrients_lbl = 2131362267;
			
			// aapt resource value: 0x7f0a01dc
			public const int prd_ingredients_ackn_confirmed = 2131362268;
			
			// aapt resource value: 0x7f0a01dd
			public const int prd_ingredients_ackn_notyet = 2131362269;
			
			// aapt resource value: 0x7f0a01de
			public const int registration_description = 2131362270;
			
			// aapt resource value: 0x7f0a01df
			public const int remove_basket_tooltip = 2131362271;
			
			// aapt resource value: 0x7f0a01e0
			public const int report_module = 2131362272;
			
			// aapt resource value: 0x7f0a026a
			public const int report_select_ekf = 2131362410;
			
			// aapt resource value: 0x7f0a0282
			public const int report_select_ekf_null = 2131362434;
			
			// aapt resource value: 0x7f0a0283
			public const int report_select_ekf_zero = 2131362435;
			
			// aapt resource value: 0x7f0a0269
			public const int report_select_ekg = 2131362409;
			
			// aapt resource value: 0x7f0a0280
			public const int report_select_ekg_null = 2131362432;
			
			// aapt resource value: 0x7f0a0281
			public const int report_select_ekg_zero = 2131362433;
			
			// aapt resource value: 0x7f0a0284
			public const int report_select_lif_null = 2131362436;
			
			// aapt resource value: 0x7f0a0285
			public const int report_select_lif_zero = 2131362437;
			
			// aapt resource value: 0x7f0a0286
			public const int report_select_lkd_null = 2131362438;
			
			// aapt resource value: 0x7f0a0287
			public const int report_select_lkd_zero = 2131362439;
			
			// aapt resource value: 0x7f0a0268
			public const int report_select_period = 2131362408;
			
			// aapt resource value: 0x7f0a027c
			public const int report_select_period_10 = 2131362428;
			
			// aapt resource value: 0x7f0a027d
			public const int report_select_period_11 = 2131362429;
			
			// aapt resource value: 0x7f0a027e
			public const int report_select_period_12 = 2131362430;
			
			// aapt resource value: 0x7f0a027f
			public const int report_select_period_13 = 2131362431;
			
			// aapt resource value: 0x7f0a0267
			public const int report_select_range = 2131362407;
			
			// aapt resource value: 0x7f0a027b
			public const int report_select_range_0 = 2131362427;
			
			// aapt resource value: 0x7f0a026b
			public const int report_select_wgr = 2131362411;
			
			// aapt resource value: 0x7f0a0288
			public const int report_select_wgr_null = 2131362440;
			
			// aapt resource value: 0x7f0a0289
			public const int report_select_wgr_zero = 2131362441;
			
			// aapt resource value: 0x7f0a026c
			public const int report_select_wug = 2131362412;
			
			// aapt resource value: 0x7f0a028a
			public const int report_select_wug_null = 2131362442;
			
			// aapt resource value: 0x7f0a028b
			public const int report_select_wug_zero = 2131362443;
			
			// aapt resource value: 0x7f0a026f
			public const int report_title_0 = 2131362415;
			
			// aapt resource value: 0x7f0a0270
			public const int report_title_1 = 2131362416;
			
			// aapt resource value: 0x7f0a0271
			public const int report_title_2 = 2131362417;
			
			// aapt resource value: 0x7f0a0272
			public const int report_title_3 = 2131362418;
			
			// aapt resource value: 0x7f0a0273
			public const int report_title_4 = 2131362419;
			
			// aapt resource value: 0x7f0a0274
			public const int report_title_5 = 2131362420;
			
			// aapt resource value: 0x7f0a026d
			public const int report_title_order = 2131362413;
			
			// aapt resource value: 0x7f0a026e
			public const int report_title_wek = 2131362414;
			
			// aapt resource value: 0x7f0a0275
			public const int report_uri_0 = 2131362421;
			
			// aapt resource value: 0x7f0a0276
			public const int report_uri_1 = 2131362422;
			
			// aapt resource value: 0x7f0a0277
			public const int report_uri_2 = 2131362423;
			
			// aapt resource value: 0x7f0a0278
			public const int report_uri_3 = 2131362424;
			
			// aapt resource value: 0x7f0a0279
			public const int report_uri_4 = 2131362425;
			
			// aapt resource value: 0x7f0a027a
			public const int report_uri_5 = 2131362426;
			
			// aapt resource value: 0x7f0a01e1
			public const int resetpwd_description = 2131362273;
			
			// aapt resource value: 0x7f0a01e3
			public const int scan_flash_button_text = 2131362275;
			
			// aapt resource value: 0x7f0a01e4
			public const int scanner_DEFAULT_MESSAGE = 2131362276;
			
			// aapt resource value: 0x7f0a01e5
			public const int scanner_DEFAULT_NO = 2131362277;
			
			// aapt resource value: 0x7f0a01e6
			public const int scanner_DEFAULT_TITLE = 2131362278;
			
			// aapt resource value: 0x7f0a01e7
			public const int scanner_DEFAULT_YES = 2131362279;
			
			// aapt resource value: 0x7f0a01e8
			public const int select_all_tooltip = 2131362280;
			
			// aapt resource value: 0x7f0a01e9
			public const int sellyarticle_prinsavailable_tooltip = 2131362281;
			
			// aapt resource value: 0x7f0a01eb
			public const int sellymenue_module = 2131362283;
			
			// aapt resource value: 0x7f0a01ec
			public const int sellyorder_module = 2131362284;
			
			// aapt resource value: 0x7f0a01ed
			public const int sellyrecipe_module = 2131362285;
			
			// aapt resource value: 0x7f0a01ee
			public const int setting_accessories_header = 2131362286;
			
			// aapt resource value: 0x7f0a01ef
			public const int setting_ell_configure_lbl = 2131362287;
			
			// aapt resource value: 0x7f0a01f0
			public const int setting_ell_header = 2131362288;
			
			// aapt resource value: 0x7f0a01f1
			public const int setting_lkd_configure_lbl = 2131362289;
			
			// aapt resource value: 0x7f0a01f2
			public const int setting_module_version_db_lbl = 2131362290;
			
			// aapt resource value: 0x7f0a01f3
			public const int setting_module_version_scan_lbl = 2131362291;
			
			// aapt resource value: 0x7f0a01f4
			public const int setting_module_version_toolkit_lbl = 2131362292;
			
			// aapt resource value: 0x7f0a01f5
			public const int setting_scanmode_header = 2131362293;
			
			// aapt resource value: 0x7f0a0022
			public const int status_bar_notification_info_overflow = 2131361826;
			
			// aapt resource value: 0x7f0a01f7
			public const int switch_2_basket_tooltip = 2131362295;
			
			// aapt resource value: 0x7f0a028e
			public const int title_activity_brandshop = 2131362446;
			
			// aapt resource value: 0x7f0a01f8
			public const int title_activity_bsp_result = 2131362296;
			
			// aapt resource value: 0x7f0a01f9
			public const int title_activity_bst_result = 2131362297;
			
			// aapt resource value: 0x7f0a01fa
			public const int title_activity_dashboard = 2131362298;
			
			// aapt resource value: 0x7f0a01fc
			public const int title_activity_ekl0_result = 2131362300;
			
			// aapt resource value: 0x7f0a01fd
			public const int title_activity_ekl0_result_browse = 2131362301;
			
			// aapt resource value: 0x7f0a01fe
			public const int title_activity_ekl0_result_select = 2131362302;
			
			// aapt resource value: 0x7f0a01fb
			public const int title_activity_ekl_result = 2131362299;
			
			// aapt resource value: 0x7f0a0200
			public const int title_activity_ekp0_result = 2131362304;
			
			// aapt resource value: 0x7f0a0201
			public const int title_activity_ekp0_result_browse = 2131362305;
			
			// aapt resource value: 0x7f0a0202
			public const int title_activity_ekp0_result_select = 2131362306;
			
			// aapt resource value: 0x7f0a01ff
			public const int title_activity_ekp_result = 2131362303;
			
			// aapt resource value: 0x7f0a0203
			public const int title_activity_eks_detail = 2131362307;
			
			// aapt resource value: 0x7f0a0204
			public const int title_activity_foodinspecion_ingredients = 2131362308;
			
			// aapt resource value: 0x7f0a0205
			public const int title_activity_foodinspecion_ingredients_1 = 2131362309;
			
			// aapt resource value: 0x7f0a0206
			public const int title_activity_lif_result = 2131362310;
			
			// aapt resource value: 0x7f0a0207
			public const int title_activity_loading = 2131362311;
			
			// aapt resource value: 0x7f0a0208
			public const int title_activity_login = 2131362312;
			
			// aapt resource value: 0x7f0a0209
			public const int title_activity_prd_detail_common = 2131362313;
			
			// aapt resource value: 0x7f0a020a
			public const int title_activity_prd_detail_ingredients = 2131362314;
			
			// aapt resource value: 0x7f0a0266
			public const int title_activity_sellyreport = 2131362406;
			
			// aapt resource value: 0x7f0a020b
			public const int title_activity_updated_ingredients = 2131362315;
			
			// aapt resource value: 0x7f0a020c
			public const int title_activity_watched_ingredients = 2131362316;
			
			// aapt resource value: 0x7f0a0255
			public const int title_activity_wst4search = 2131362389;
			
			// aapt resource value: 0x7f0a020d
			public const int title_activity_wst4wgr_details = 2131362317;
			
			// aapt resource value: 0x7f0a020e
			public const int title_activity_wst7_detail = 2131362318;
			
			// aapt resource value: 0x7f0a020f
			public const int title_activity_wst7_search = 2131362319;
			
			// aapt resource value: 0x7f0a0210
			public const int title_activity_wst7_search_result = 2131362320;
			
			// aapt resource value: 0x7f0a0211
			public const int toggle_as_grid_tooltip = 2131362321;
			
			// aapt resource value: 0x7f0a0212
			public const int toggle_as_list_tooltip = 2131362322;
			
			// aapt resource value: 0x7f0a0213
			public const int transaction_warn_no_results_in_wgr_1_other = 2131362323;
			
			// aapt resource value: 0x7f0a0214
			public const int transaction_warn_no_results_in_wgr_x_other = 2131362324;
			
			// aapt resource value: 0x7f0a0215
			public const int voice_DEFAULT_MESSAGE = 2131362325;
			
			// aapt resource value: 0x7f0a0216
			public const int voice_DEFAULT_NO = 2131362326;
			
			// aapt resource value: 0x7f0a0217
			public const int voice_DEFAULT_TITLE = 2131362327;
			
			// aapt resource value: 0x7f0a0218
			public const int voice_DEFAULT_YES = 2131362328;
			
			// aapt resource value: 0x7f0a0219
			public const int warning_info_msg = 2131362329;
			
			// aapt resource value: 0x7f0a021a
			public const int wek_module = 2131362330;
			
			// aapt resource value: 0x7f0a021b
			public const int wst4mnc_item_has_been_added_2_bsp4mnc = 2131362331;
			
			// aapt resource value: 0x7f0a021c
			public const int wst4wgr_added_2_basket = 2131362332;
			
			// aapt resource value: 0x7f0a02be
			public const int wst4wgr_not_promoted_header = 2131362494;
			
			// aapt resource value: 0x7f0a02bd
			public const int wst4wgr_promoted_header = 2131362493;
			
			// aapt resource value: 0x7f0a021d
			public const int wst4wgr_search_hint = 2131362333;
			
			// aapt resource value: 0x7f0a021e
			public const int wst4wgr_wgr_0_primary_label = 2131362334;
			
			// aapt resource value: 0x7f0a021f
			public const int wst7_classic_row_bstnr_lbl = 2131362335;
			
			// aapt resource value: 0x7f0a0220
			public const int wst7_classic_row_me_lbl = 2131362336;
			
			// aapt resource value: 0x7f0a0221
			public const int wst7_classic_row_ordinal_lbl = 2131362337;
			
			// aapt resource value: 0x7f0a0222
			public const int wst7_classic_row_pake_lbl = 2131362338;
			
			// aapt resource value: 0x7f0a0223
			public const int wst7_classic_row_paki_lbl = 2131362339;
			
			// aapt resource value: 0x7f0a0224
			public const int wst7_classic_row_posvalue_lbl = 2131362340;
			
			// aapt resource value: 0x7f0a0225
			public const int wst7_classic_row_prse_lbl = 2131362341;
			
			// aapt resource value: 0x7f0a0226
			public const int wst7_classic_row_wstname_lbl = 2131362342;
			
			// aapt resource value: 0x7f0a0227
			public const int wst7_detail_added_2_basket = 2131362343;
			
			// aapt resource value: 0x7f0a0228
			public const int wst7_detail_compact_bls_lbl = 2131362344;
			
			// aapt resource value: 0x7f0a0229
			public const int wst7_detail_compact_brand_lbl = 2131362345;
			
			// aapt resource value: 0x7f0a022a
			public const int wst7_detail_compact_ean_lbl = 2131362346;
			
			// aapt resource value: 0x7f0a022b
			public const int wst7_detail_compact_inhbrutto_lbl = 2131362347;
			
			// aapt resource value: 0x7f0a022c
			public const int wst7_detail_compact_inhnetto_lbl = 2131362348;
			
			// aapt resource value: 0x7f0a022d
			public const int wst7_detail_ingredients_are_being_monitored = 2131362349;
			
			// aapt resource value: 0x7f0a022e
			public const int wst7_detail_ingredients_are_not_being_monitored = 2131362350;
			
			// aapt resource value: 0x7f0a022f
			public const int wst7_detail_plb_lbl_ido = 2131362351;
			
			// aapt resource value: 0x7f0a0230
			public const int wst7_detail_plb_lbl_inclme = 2131362352;
			
			// aapt resource value: 0x7f0a0231
			public const int wst7_detail_plb_lbl_metoo = 2131362353;
			
			// aapt resource value: 0x7f0a0232
			public const int wst7_detail_plb_lbl_require = 2131362354;
			
			// aapt resource value: 0x7f0a0233
			public const int wst7_detail_wstprse_ackn_confirmed = 2131362355;
			
			// aapt resource value: 0x7f0a0234
			public const int wst7_detail_wstprse_ackn_notyet = 2131362356;
			
			// aapt resource value: 0x7f0a0235
			public const int wst7_detail_wstprse_acknowledge_msg_txt = 2131362357;
			
			// aapt resource value: 0x7f0a0236
			public const int wst7_detail_wstprses_are_being_monitored = 2131362358;
			
			// aapt resource value: 0x7f0a0237
			public const int wst7_detail_wstprses_are_not_being_monitored = 2131362359;
			
			// aapt resource value: 0x7f0a0238
			public const int wst7_row_per_lbl = 2131362360;
			
			// aapt resource value: 0x7f0a0239
			public const int wst7_search_input_hint = 2131362361;
			
			// aapt resource value: 0x7f0a023a
			public const int wst7_search_no_results = 2131362362;
			
			// aapt resource value: 0x7f0a023b
			public const int wst7detail_compact_row_sectionheader = 2131362363;
			
			// aapt resource value: 0x7f0a023c
			public const int wst7detail_ekstable_row_sectionheader = 2131362364;
			
			// aapt resource value: 0x7f0a023d
			public const int wst7detail_menue_list_ingredient_lbl = 2131362365;
			
			// aapt resource value: 0x7f0a023e
			public const int wst7detail_menue_list_prdcommoninfo_lbl = 2131362366;
			
			// aapt resource value: 0x7f0a023f
			public const int wst7detail_navi_action_startedit_ekl0 = 2131362367;
			
			// aapt resource value: 0x7f0a0240
			public const int x_position_in_basket = 2131362368;
			
			// aapt resource value: 0x7f0a0241
			public const int yes = 2131362369;
			
			// aapt resource value: 0x7f0a02a2
			public const int zoom_ekpnoresults_01 = 2131362466;
			
			// aapt resource value: 0x7f0a02a9
			public const int zoom_lgpnoresults_01 = 2131362473;
			
			// aapt resource value: 0x7f0a02a1
			public const int zoom_wstnoresults_01 = 2131362465;
		}
	}
}
#pragma warning restore 1591
