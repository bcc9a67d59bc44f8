#pragma warning disable 1591

namespace calletia.Droid {
	public partial class Resource {
		
		public partial class Layout {
			
			// aapt resource value: 0x7f040000
			public const int abc_action_bar_title_item = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int abc_action_bar_up_container = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int abc_action_bar_view_list_nav_layout = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int abc_action_menu_item_layout = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int abc_action_menu_layout = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int abc_action_mode_bar = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int abc_action_mode_close_item_material = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int abc_activity_chooser_view = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int abc_activity_chooser_view_list_item = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int abc_alert_dialog_button_bar_material = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int abc_alert_dialog_material = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int abc_dialog_title_material = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int abc_expanded_menu_layout = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int abc_list_menu_item_checkbox = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int abc_list_menu_item_icon = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int abc_list_menu_item_layout = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int abc_list_menu_item_radio = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int abc_popup_menu_item_layout = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int abc_screen_content_include = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int abc_screen_simple = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int abc_screen_simple_overlay_action_mode = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int abc_screen_toolbar = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int abc_search_dropdown_item_icons_2line = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int abc_search_view = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int abc_select_dialog_material = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int CalendarPickerView = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public const int design_bottom_sheet_dialog = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int design_layout_snackbar = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int design_layout_snackbar_include = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int design_layout_tab_icon = 2130968605;
			
			// aapt resource value: 0x7f04001e
			public const int design_layout_tab_text = 2130968606;
			
			// aapt resource value: 0x7f04001f
			public const int design_menu_item_action_area = 2130968607;
			
			// aapt resource value: 0x7f040020
			public const int design_navigation_item = 2130968608;
			
			// aapt resource value: 0x7f040021
			public const int design_navigation_item_header = 2130968609;
			
			// aapt resource value: 0x7f040022
			public const int design_navigation_item_separator = 2130968610;
			
			// aapt resource value: 0x7f040023
			public const int design_navigation_item_subheader = 2130968611;
			
			// aapt resource value: 0x7f040024
			public const int design_navigation_menu = 2130968612;
			
			// aapt resource value: 0x7f040025
			public const int design_navigation_menu_item = 2130968613;
			
			// aapt resource value: 0x7f040026
			public const int EditText1 = 2130968614;
			
			// aapt resource value: 0x7f040027
			public const int EditText1BSPTInfo = 2130968615;
			
			// aapt resource value: 0x7f040028
			public const int ListViewCell4BSPTGroupTemplate = 2130968616;
			
			// aapt resource value: 0x7f040029
			public const int ListViewCell4BSTTemplate = 2130968617;
			
			// aapt resource value: 0x7f04002a
			public const int ListViewCell4Editable1Template = 2130968618;
			
			// aapt resource value: 0x7f04002b
			public const int ListViewCell4EditSelectable = 2130968619;
			
			// aapt resource value: 0x7f04002c
			public const int ListViewCell4EKLTemplate = 2130968620;
			
			// aapt resource value: 0x7f04002d
			public const int ListViewCell4HeaderTemplate = 2130968621;
			
			// aapt resource value: 0x7f04002e
			public const int ListViewCell4HelpTemplate = 2130968622;
			
			// aapt resource value: 0x7f04002f
			public const int ListViewCell4InfoTemplate = 2130968623;
			
			// aapt resource value: 0x7f040030
			public const int ListViewCell4LGBTemplate = 2130968624;
			
			// aapt resource value: 0x7f040031
			public const int ListViewCell4ReportHeaderTemplate = 2130968625;
			
			// aapt resource value: 0x7f040032
			public const int ListViewCell4ReportREPORTTemplate = 2130968626;
			
			// aapt resource value: 0x7f040033
			public const int ListViewCell4BrarivanArticleTemplate = 2130968627;
			
			// aapt resource value: 0x7f040034
			public const int ListViewCell4WGRTemplate = 2130968628;
			
			// aapt resource value: 0x7f040035
			public const int ListViewCell4ZoomTemplate = 2130968629;
			
			// aapt resource value: 0x7f040036
			public const int MNCComplainAttributeHeader = 2130968630;
			
			// aapt resource value: 0x7f040037
			public const int MNCComplainAttributeRemark = 2130968631;
			
			// aapt resource value: 0x7f040038
			public const int MNCComplainAttributeSelection = 2130968632;
			
			// aapt resource value: 0x7f040039
			public const int month = 2130968633;
			
			// aapt resource value: 0x7f04003a
			public const int mr_chooser_dialog = 2130968634;
			
			// aapt resource value: 0x7f04003b
			public const int mr_chooser_list_item = 2130968635;
			
			// aapt resource value: 0x7f04003c
			public const int mr_controller_material_dialog_b = 2130968636;
			
			// aapt resource value: 0x7f04003d
			public const int mr_controller_volume_item = 2130968637;
			
			// aapt resource value: 0x7f04003e
			public const int mr_playback_control = 2130968638;
			
			// aapt resource value: 0x7f04003f
			public const int mr_volume_control = 2130968639;
			
			// aapt resource value: 0x7f040040
			public const int notification_media_action = 2130968640;
			
			// aapt resource value: 0x7f040041
			public const int notification_media_cancel_action = 2130968641;
			
			// aapt resource value: 0x7f040042
			public const int notification_template_big_media = 2130968642;
			
			// aapt resource value: 0x7f040043
			public const int notification_template_big_media_narrow = 2130968643;
			
			// aapt resource value: 0x7f040044
			public const int notification_template_lines = 2130968644;
			
			// aapt resource value: 0x7f040045
			public const int notification_template_media = 2130968645;
			
			// aapt resource value: 0x7f040046
			public const int notification_template_part_chronometer = 2130968646;
			
			// aapt resource value: 0x7f040047
			public const int notification_template_part_time = 2130968647;
			
			// aapt resource value: 0x7f040048
			public const int PRDDetailsAllergensManualSelection = 2130968648;
			
			// aapt resource value: 0x7f040049
			public const int select_dialog_item_material = 2130968649;
			
			// aapt resource value: 0x7f04004a
			public const int select_dialog_multichoice_material = 2130968650;
			
			// aapt resource value: 0x7f04004b
			public const int select_dialog_singlechoice_material = 2130968651;
			
			// aapt resource value: 0x7f04004c
			public const int SelectableListView = 2130968652;
			
			// aapt resource value: 0x7f04004d
			public const int BrarivanArticleDetailsBannerTile = 2130968653;
			
			// aapt resource value: 0x7f04004e
			public const int BrarivanArticleDetailsCompactHeaderCell = 2130968654;
			
			// aapt resource value: 0x7f04004f
			public const int BrarivanArticleDetailsItemView = 2130968655;
			
			// aapt resource value: 0x7f040050
			public const int BrarivanArticleDetailsRecyclerView = 2130968656;
			
			// aapt resource value: 0x7f040051
			public const int BrarivanArticleSwipeListView = 2130968657;
			
			// aapt resource value: 0x7f040052
			public const int BrarivanArticleSwipeListViewRow = 2130968658;
			
			// aapt resource value: 0x7f040053
			public const int support_simple_spinner_dropdown_item = 2130968659;
			
			// aapt resource value: 0x7f040054
			public const int toolbar = 2130968660;
			
			// aapt resource value: 0x7f040055
			public const int week = 2130968661;
			
			// aapt resource value: 0x7f040056
			public const int zxingscanneractivitylayout = 2130968662;
			
			// aapt resource value: 0x7f040057
			public const int zxingscannerfragmentlayout = 2130968663;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f030000
			public const int ic_launcher = 2130903040;
			
			static Mipmap() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f070000
			public const int basso1 = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int pop1 = 2131165185;
			
			static Raw() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
	}
}
#pragma warning restore 1591
