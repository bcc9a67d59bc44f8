/*
 * Holds measurements for a statistics tile bubble, computed once at class initialization, with
 * Windows values scaled by winfactor.
 */
using Xamarin.Forms;

namespace calletia.shared
{
	public static class BrarivanStatisticsTileSizes
	{
		private const double winfactor = 1.0989010989010988d;
		
		public static readonly GridLength BubbleSize       = new GridLength(Device.OnPlatform<double>(150, 150, winfactor*150), GridUnitType.Absolute);
		public static readonly GridLength HorizontalInsets = new GridLength(Device.OnPlatform<double>(36, 36, winfactor*36), GridUnitType.Absolute);
		/// <summary>
		/// Half the bubble size, cast to int so the fraction is dropped: on Windows 75 × winfactor
		/// ≈ 82.42 becomes 82, while the bubble is about 164.8.
		/// </summary>
		public static readonly int Radius                  = (int) Device.OnPlatform<double>(75, 75, winfactor*75);
		public static Thickness StatisticsTileCompatPadding = new Thickness(0);
	}
}
