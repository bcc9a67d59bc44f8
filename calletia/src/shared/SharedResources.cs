/*
 * Holds app-wide UI state in static fields: a color palette, image paths and title icons, layout
 * measurements for article cells, tiles and banners, split-view overrides and one shared
 * FeedDataSource. The static constructor copies the Xamarin.Forms device idiom and platform into
 * BrarivanDevice before any member of the class is first used. Most measurement fields are plain
 * floats that stay 0 until assigned, while BrarivanArticleTileMinWidth scales its stored value by
 * THEME_FACTOR on every read. isTabletView combines the display size, the per-orientation split
 * overrides and the main page width into one layout decision. convertPositionToScreen adds up
 * element offsets along the parent chain.
 */
using calletia.shared;
using System;
using System.Linq;
using Xamarin.Forms;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;

namespace calletia.shared {
    public static class SharedResources {

        public static bool dummyInit = false;
        /// <summary>
        /// Created once during type initialization and shared by every user of SharedResources.
        /// </summary>
        public static readonly FeedDataSource feedDataSource = new FeedDataSource();

        /// <summary>
        /// Color.FromHex reads six digits as RGB and eight digits as alpha followed by RGB, so the
        /// FF-prefixed values here are fully opaque.
        /// </summary>
        public static readonly Color color_app_global_background = Color.FromHex("#9B4595");
        public static readonly Color color_very_light_gray = Color.FromHex("#FFF9F9F9");
        public static readonly Color color_semi_light_gray = Color.FromHex("#FFD4D4D4");

        public static readonly Color color_pin_ingredients_solid = Color.FromHex("#fa919d");
        /// <summary>
        /// The _off and _pale variants repeat the solid RGB with a 22 or 66 alpha prefix, giving
        /// faint and half-transparent tints of the same hue; _dark is a separate opaque color.
        /// </summary>
        public static readonly Color color_pin_ingredients_solid_off = Color.FromHex("#22fa919d");
        public static readonly Color color_pin_ingredients_solid_pale = Color.FromHex("#66fa919d");
        public static readonly Color color_pin_ingredients_solid_dark = Color.FromHex("#FD5164");

        public static readonly Color color_pin_wstprse_solid = Color.FromHex("#a774c4");
        public static readonly Color color_pin_wstprse_solid_off = Color.FromHex("#22a774c4");
        public static readonly Color color_pin_wstprse_solid_pale = Color.FromHex("#66a774c4");
        public static readonly Color color_pin_wstprse_solid_dark = Color.FromHex("#9A49C9");

        public static readonly Color color_pin_bspme_solid = Color.FromHex("#4778BF");
        public static readonly Color color_pin_bspme_solid_pale = Color.FromHex("#664778BF");
        /// <summary>
        /// Unlike the other _off variants, this one is fully transparent rather than a faint tint.
        /// </summary>
        public static readonly Color color_pin_bspme_solid_off = Color.Transparent;

        public static readonly Color color_pin_prd_solid = Color.FromHex("#a9d652");
        public static readonly Color color_pin_prd_solid_off = Color.FromHex("#22a9d652");
        public static readonly Color color_pin_prd_solid_pale = Color.FromHex("#66a9d652");

        public static readonly Color color_wst_navi_header_background = Color.FromHex("#aac8c8c8");
        public static readonly Color color_navi_or_menue_selection_item_fg = Color.FromHex("#1976D2");
        public static readonly Color color_navi_or_menue_selection_item_fg_strong = Color.FromHex("#ff16498D");
        public static readonly Color color_selection_dialog_item_background = Color.FromHex("#110099cc");
        public static readonly Color color_selection_dialog_item_background_selected = Color.FromHex("#330099cc");
        public static readonly Color color_selection_dialog_item_background_remember = Color.FromHex("#33999999");
        public static readonly Color color_selection_dialog_item_background_selected_noalpha = Color.FromHex("#FF0099cc");

        /// <summary>
        /// The _no_alpha and _alpha sets pair up by name: same RGB, opaque versus a 33 alpha
        /// prefix.
        /// </summary>
        public static readonly Color color_wst_del_no_alpha = Color.FromHex("#FFFF2A00");
        public static readonly Color color_wst_uav_no_alpha = Color.FromHex("#FFFFF600");
        public static readonly Color color_wst_exc_no_alpha = Color.FromHex("#FFFDA034");

        public static readonly Color color_wst_del_alpha = Color.FromHex("#33FF2A00");
        public static readonly Color color_wst_uav_alpha = Color.FromHex("#33FFF600");
        public static readonly Color color_wst_exc_alpha = Color.FromHex("#33FDA034");

        public static readonly Color color_slate_gray = Color.FromHex("#708090");
        public static readonly Color color_slate_gray_alpha_99 = Color.FromHex("#99708090");

        /// <summary>
        /// Not readonly: these start as black and can be reassigned at run time, so a value read
        /// earlier may be out of date.
        /// </summary>
        public static Color color_tint = Color.Black;
        public static Color primary = Color.Black;
        public static Color primaryDark = Color.Black;

        public static readonly String def_placeholder_img = "Images/ic_wst7ph.png";
		public static readonly String exc_placeholder_img = "Images/ic_edit_black_36dp.png";

		/// <summary>
		/// Layout measurements default to 0 until assigned; anything sized from them before that
		/// gets zero dimensions.
		/// </summary>
		public static float BrarivanArticleCellLeftInset;
        public static float BrarivanArticleCellTopMargin;
        public static float BrarivanArticleCellBottomMargin;
        public static float BrarivanArticleCellRightInset;

        public static float SelectableCellLeftInset;
        public static float SelectableCellTopMargin;
        public static float SelectableCellBottomMargin;
        public static float SelectableCellRightInset;

        public static float BrarivanArticleCellImageSmallBorderWidth;
        public static float BrarivanArticleCellImageSmallWidth;
        public static float BrarivanArticleCellImageSmallHeight;

        public static float BrarivanArticleImageSemiLargeWidth;
        public static float BrarivanArticleImageSemiLargeHeight;

        public static float BrarivanArticleImageSemiLargeBorderWidth;
        public static float BrarivanArticleImageSemiLargeBorderHeight;

        // small images of Bsp/Me and PosMe forms
        public static float BrarivanArticleCellBspMEWidth;
        public static float BrarivanArticleCellBspMEHeight;

        public static float BrarivanArticleCellBspMESmallWidth;
        public static float BrarivanArticleCellBspMESmallHeight;

        public static float BrarivanArticleCellPosMESmallWidth;
        public static float BrarivanArticleCellPosMESmallHeight;

        public static float BrarivanArticleCellPosMEBigWidth;
        public static float BrarivanArticleCellPosMEBigHeight;

        public static float BrarivanArticleCellBSPTInfoBtnWidth;
        public static float BrarivanArticleCellBSPTInfoBtnHeight;

        public static float BrarivanArticleCellHeight;
        public static float BrarivanHeaderCellHeight;
        public static float BrarivanBSPTInfoCellHeight;
        public static float BrarivanArticleCellPinWidth;
        public static float BrarivanArticleCellPinHeight;
        public static float BrarivanArticleCellPinLeftMargin;
        /// <summary>
        /// Public despite the underscore prefix, and null until assigned.
        /// </summary>
        public static String _BrarivanArticleCellImageSmallURL = null;

        public static String _BrarivanArticleImageSemiLargeURL = null;

        public static String _BrarivanArticleImageCertificationsURL = null;

        public static float BrarivanArticleTileHeaderHeight;
        public static float BrarivanArticleTileSingleLineHeight;

        /// <summary>
        /// Raw minimum tile width before theme scaling; read it through BrarivanArticleTileMinWidth
        /// to get the scaled value.
        /// </summary>
        private static float _BrarivanArticleTileMinWidth = 200;
        /// <summary>
        /// Compile-time defaults; the mutable spacing fields below start at the same 8 and 4 and
        /// can be changed later.
        /// </summary>
        public const float DefaultBrarivanArticleTileSpaceHorizontal = 8;
		public const float DefaultBrarivanArticleTileSpaceVertical = 4;

		public static float BrarivanArticleTileSpaceHorizontal = BrarivanArticleTileSpaceHorizontal = 8f;
		public static float BrarivanArticleTileSpaceVertical = 4f;

		/// <summary>
		/// Thickness takes left, top, right, bottom, so the collection has 5 at the sides, 10 on
		/// top and 40 at the bottom.
		/// </summary>
		public static readonly Thickness BrarivanArticleCollectionViewInsets = new Thickness(5, 10, 5, 40);

        public static float BrarivanArticleTileTableRowHeight;
        public static float BrarivanArticleTileHeight;

        public static float BrarivanArticleTileWidth;

        public static float BrarivanArticleCertificationsBannerTileHeight;
        public static float BrarivanArticleCertificationsBannerTileWidth;
        public static float BrarivanArticleCertificationsBannerImageWidth;
        public static float BrarivanArticleCertificationsBannerImageHeight;

        public static float BrarivanArticleAllergensBannerTileHeight;
        public static float BrarivanArticleAllergensBannerTileWidth;
        public static float BrarivanArticleAllergensBannerImageWidth;
        public static float BrarivanArticleAllergensBannerImageHeight;

		public static float SelectableCellHeight;

        /// <summary>
        /// The getter multiplies by THEME_FACTOR but the setter stores the raw value, so setting
        /// 250 with THEME_FACTOR 1.5 reads back as 375, and the untouched default reads as 200
        /// times the factor.
        /// </summary>
        public static float BrarivanArticleTileMinWidth
        {
            get { return _BrarivanArticleTileMinWidth * THEME_FACTOR; }
            set { _BrarivanArticleTileMinWidth = value; }
        }

        /// <summary>
        /// -1 is the starting value, before any pane has been recorded.
        /// </summary>
        public static int SELLYARTICLEDETAILS_CURRENT_PANE = -1;

        public static bool SELLYARTICLEDETAILS_NAVIGATION_PANE_OPEN = false;

        public const String BrarivanArticleTilePrototypTxt = "Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet. Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet.";

        public static Version scanModuleVersion = null;
        public static Version dbModuleVersion = null;

        /// <summary>
        /// Null means no override for that orientation, and isTabletView then decides from the
        /// display size; true or false replaces that size test for the current orientation.
        /// </summary>
        public static bool? SPLIT_PORTRAIT_ENABLED = null;
        public static bool? SPLIT_LANDSCAPE_ENABLED = null;

        /// <summary>
        /// Scale applied by the BrarivanArticleTileMinWidth getter; 1 leaves the width unscaled.
        /// </summary>
        public static float THEME_FACTOR = 1;


    	/// <summary>
    	/// Relative image paths for page title icons; some paths are shared, e.g. login and logout
    	/// both use ic_action_secure_light_bg.png.
    	/// </summary>
    	public const String AType_WST4WGR_TITLE_ICON = "Images/ic_action_view_as_list_light_bg.png";

        public const String AType_EKP4EKL_TITLE_ICON = "Images/ic_action_collection_light_bg.png";

        public const String AType_LGP4LGB_TITLE_ICON = "Images/ic_layers_black_36dp.png";
        
        public const String AType_BSP4BST_TITLE_ICON = "Images/ic_action_basket.png";
		
		public const String AType_BSP4MNC_TITLE_ICON = "Images/ic_action_fi.png";

		public const String AType_COLDSTORE_TITLE_ICON = "Images/ic_action_coldstore2.png";

		public const String AType_SELLYORDER_LOGOUT_TITLE_ICON = "Images/ic_action_secure_light_bg.png";

		public const String AType_SELLYORDER_JNLP_TITLE_ICON = "Images/ic_action_share.png";

        public const String AType_FOODINSPECTION_INGREDIENTS_TITLE_ICON = "Images/ic_action_about.png";

        public const String AType_SELLYARTICLE_SETTINGS_TITLE_ICON = "Images/ic_action_settings_light_bg.png";

        public const String AType_WST4MNC_TITLE_ICON = "Images/ic_action_search_light_bg.png";

        public const String AType_SELLYORDER_LOGIN_TITLE_ICON = "Images/ic_action_secure_light_bg.png";

        public const String AType_DASHBOARD_TITLE_ICON = "Images/Tabbar_hamburger.png";
		public const String AType_EKP0PRSEUPDATED_TITLE_ICON = "Images/ic_action_important_light_bg.png";
		public const String AType_PRD4ABO_TITLE_ICON = "Images/ic_action_important_light_bg.png";
		public const String AType_DASHBOARDNEWS_TITLE_ICON = "Images/ic_action_about_light_bg.png";
		public const String AType_HOMESELLYORDER_TITLE_ICON = "Images/ic_action_about_light_bg.png";
		public const String AType_SELLYARTICLEDETAILS_TITLE_ICON = "Images/ic_action_about_light_bg.png";
		public const String AType_SELLYREPORT_TITLE_ICON = "Images/ic_insert_chart_black_36dp.png";

        /// <summary>
        /// Copies the Xamarin.Forms idiom and platform into BrarivanDevice once, on first use of this
        /// class; unknown values map to Unsupported or Other.
        /// </summary>
        static SharedResources() {
            // Only Phone, Tablet and Desktop map to a matching value; every other idiom becomes
            // Unsupported.
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    BrarivanDevice.Idiom = BrarivanTargetIdiom.Phone;
                    break;
                case TargetIdiom.Tablet:
                    BrarivanDevice.Idiom = BrarivanTargetIdiom.Tablet;
                    break;
                case TargetIdiom.Desktop:
                    BrarivanDevice.Idiom = BrarivanTargetIdiom.Desktop;
                    break;
                default:
                    BrarivanDevice.Idiom = BrarivanTargetIdiom.Unsupported;
                    break;
            }
            // The four listed platforms map one to one; any other value becomes Other.
            switch (Device.OS)
            {
                case TargetPlatform.iOS:
                    BrarivanDevice.OS = BrarivanTargetPlatform.iOS;
                    break;
                case TargetPlatform.Android:
                    BrarivanDevice.OS = BrarivanTargetPlatform.Android;
                    break;
                case TargetPlatform.WinPhone:
                    BrarivanDevice.OS = BrarivanTargetPlatform.WinPhone;
                    break;
                case TargetPlatform.Windows:
                    BrarivanDevice.OS = BrarivanTargetPlatform.Windows;
                    break;
                default:
                    BrarivanDevice.OS = BrarivanTargetPlatform.Other;
                    break;
            }
        }

        /// <summary>
        /// Starts from whether the longer display side reaches TABLET_DISPLAY_THRESHOLD, lets the
        /// split override for the current orientation replace that result, and then also requires
        /// the main page to be at least 90% as wide as the shorter display side. Any exception is
        /// passed to handleException, and the method returns false.
        /// </summary>
        public static bool isTabletView()
        {
            try
            {
                var metrics = DefaultXamarinActivity.getFoodApp().Resources.DisplayMetrics;
                // E.g. with a 1200 by 1920 display, 1920 is compared with the threshold, whichever
                // way the device is held.
                bool result = Math.Max(metrics.widthPixels, metrics.heightPixels) >= FoodAppConstant.TABLET_DISPLAY_THRESHOLD;

                // With no main page set this throws, and the catch below turns that into a false
                // result.
                Rectangle r = Application.Current.MainPage.Bounds;

                // The orientation check picks one override: in portrait only
                // SPLIT_PORTRAIT_ENABLED applies, in landscape only SPLIT_LANDSCAPE_ENABLED.
                if (!metrics.landscape && SPLIT_PORTRAIT_ENABLED.HasValue)
                {
                    result = SPLIT_PORTRAIT_ENABLED.Value;
                }
                if (metrics.landscape && SPLIT_LANDSCAPE_ENABLED.HasValue)
                {
                    result = SPLIT_LANDSCAPE_ENABLED.Value;
                }

                // E.g. a shorter display side of 1200 requires a page width of at least 1080, so a
                // page narrower than that is not treated as tablet even when the override is true.
                return result && r.Width >= Math.Min(metrics.widthPixels, metrics.heightPixels) * 0.9;
            }
            catch(Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
            return false;
        }

        /// <summary>
        /// Adds X and Y of the view and of each VisualElement ancestor, stopping at the first
        /// parent that is not a VisualElement. The outputs are set before the try, so after an
        /// exception they hold the offsets summed up to that point, at least the view's own
        /// position.
        /// </summary>
        public static void convertPositionToScreen(View aview, out double x, out double y)
        {
            x = aview.X;
            y = aview.Y;
            try
            {
                VisualElement p = aview.Parent as VisualElement;
                while (p != null)
                {
                    x += p.X;
                    y += p.Y;
                    p = p.Parent as VisualElement;
                }
            }
            catch(Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
    }

}
