/*
 * Defines fixed font sizes chosen per platform with Device.OnPlatform. iOS and Android share each
 * base size, and Windows Phone gets it multiplied by winfactor.
 */
using Xamarin.Forms;

namespace calletia.shared
{
	public static class BrarivanFontSizes
	{
		/// <summary>
		/// Same multiplier as the dialog sizes use; 17 becomes about 18.68 on Windows.
		/// </summary>
		private const double winfactor = 1.0989010989010988d;

		public static readonly double VeryLarge = Device.OnPlatform<double>(60, 60, winfactor*60);
        public static readonly double SemiLarger = Device.OnPlatform<double>(20, 20, winfactor*20);
        public static readonly double SemiLarge = Device.OnPlatform<double>(19, 19, winfactor*19);
		public static readonly double Standard  = Device.OnPlatform<double>(17, 17, winfactor*17);
		public static readonly double Small     = Device.OnPlatform<double>(14, 14, winfactor*14);
		public static readonly double Tiny      = Device.OnPlatform<double>(12, 12, winfactor*12);
	}
}
