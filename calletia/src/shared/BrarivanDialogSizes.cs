/*
 * Supplies layout measurements for dialogs, a date calendar and a PIN pager dot indicator. Each
 * value is picked per platform with Device.OnPlatform, in iOS, Android, Windows Phone order, and
 * the Windows value is the base size multiplied by winfactor. Static readonly fields are fixed
 * once, when the class is first initialized. The getter properties and methods compute again on
 * every call, so values built from SharedResources.THEME_FACTOR or from a passed size use their
 * inputs at call time.
 */
using Xamarin.Forms;

namespace calletia.shared
{
	public static class BrarivanDialogSizes
	{
		/// <summary>
		/// Multiplier applied only to the Windows Phone argument; for example 44 becomes about
		/// 48.35.
		/// </summary>
		private const double winfactor = 1.0989010989010988d;

		public static readonly GridLength headerHeight44 = new GridLength(Device.OnPlatform<double>(44, 44, winfactor*44), GridUnitType.Absolute);
		public static readonly GridLength contentHeight44 = new GridLength(Device.OnPlatform<double>(44, 44, winfactor*44), GridUnitType.Absolute);
		/// <summary>
		/// On Windows the base is 105 rather than 88, so the scaled value is about 115.4 instead of
		/// 96.7; the width below follows the same rule.
		/// </summary>
		public static readonly GridLength contentHeight88 = new GridLength(Device.OnPlatform<double>(88, 88, winfactor*105), GridUnitType.Absolute);
		public static readonly GridLength contentWidth88 = new GridLength(Device.OnPlatform<double>(88, 88, winfactor*105), GridUnitType.Absolute);
		public static readonly GridLength contentWidth144 = new GridLength(Device.OnPlatform<double>(144, 144, winfactor*172.8), GridUnitType.Absolute);
		public static readonly Thickness ldateCalendarPaddingTablet = Device.OnPlatform<Thickness>(
            new Thickness(20),
            new Thickness(20),
            new Thickness(20));
		/// <summary>
		/// The two-argument Thickness gives 0 left and right and 10 top and bottom, so phone
		/// padding is 10 vertically on iOS and Windows but none on Android.
		/// </summary>
		public static readonly Thickness ldateCalendarPaddingPhone = Device.OnPlatform<Thickness>(
            new Thickness(0,10),
            new Thickness(0),
            new Thickness(0,10));

        /// <summary>
        /// Android height is 56 times the theme factor, read again on each access; Windows uses 51
        /// scaled, about 56.04.
        /// </summary>
        public static GridLength buttonHeight44 {
            get {
                return new GridLength(
                    Device.OnPlatform<double>(44, 56f* SharedResources.THEME_FACTOR, winfactor*51)
                    , GridUnitType.Absolute);
            }
        }

        public static GridLength bottomToolBarHeight44 {
            get {
                return new GridLength(
                    Device.OnPlatform<double>(44, 56f* SharedResources.THEME_FACTOR, winfactor*51)
                    , GridUnitType.Absolute);
            }
        }

        /// <summary>
        /// Only on Android does the column get the exact width passed in; iOS and Windows take a
        /// star share of the remaining grid space and ignore availWidth.
        /// </summary>
        public static GridLength getLdateCalendarWidthPhone(double availWidth)
        {
            return Device.OnPlatform<GridLength>(
				new GridLength(1, GridUnitType.Star),
				new GridLength(availWidth, GridUnitType.Absolute),
                new GridLength(1, GridUnitType.Star));
        }

		/// <summary>
		/// Only Android uses availHeight as an absolute row height; elsewhere the row sizes to its
		/// content.
		/// </summary>
		public static GridLength getLdateCalendarHeightPhone(double availHeight)
		{
            return Device.OnPlatform<GridLength>(
				GridLength.Auto,
				new GridLength(availHeight, GridUnitType.Absolute),
                GridLength.Auto);
		}

        public static readonly GridLength ldateCalendarWidthTablet = new GridLength(Device.OnPlatform<double>(320, 420, winfactor*360), GridUnitType.Absolute);
		public static readonly GridLength ldateCalendarHeightTablet = new GridLength(Device.OnPlatform<double>(240, 360, winfactor*330), GridUnitType.Absolute);

        public static double pin_pager_dotpaneheight {
            get {
                return Device.OnPlatform<double>(28, 56d* SharedResources.THEME_FACTOR, winfactor*40);
            }
        }

        public static double pin_pager_dotsize {
            get
            {
                return Device.OnPlatform<double>(20, 36d * SharedResources.THEME_FACTOR, winfactor*20);
            }
        }

        /// <summary>
        /// Applies the Windows scaling to any value and leaves iOS and Android unchanged; for
        /// example 3.5 gives about 3.85 on Windows.
        /// </summary>
        public static double OnPlatform(double value)
        {
            return Device.OnPlatform<double>(value, value, winfactor*value);
        }

        public static readonly double pin_pager_width_selection_indicator_border = OnPlatform(1);
        public static readonly double pin_pager_width_selection_indicator = OnPlatform(3.5);

        /// <summary>
        /// On Android the top margin is half the gap between pane height and dot size, which
        /// centres the dots vertically: (56 − 36) × THEME_FACTOR / 2, so 10 when the factor is 1.
        /// Other platforms get no margin.
        /// </summary>
        public static Thickness marginTop4PINPagerIndicatorDots {
            get {
                return Device.OnPlatform<Thickness>(
                    new Thickness(0),
                    new Thickness(0, (pin_pager_dotpaneheight - pin_pager_dotsize)/2, 0, 0),
                    new Thickness(0));
                    
            }
        }
	}
}
