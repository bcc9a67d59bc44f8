/*
 * Declares a Label subclass carrying MaxLines and FontWeight, plus two variants that preset
 * FontSize.
 */
using Xamarin.Forms;
using calletia.shared;

namespace calletia.forms {
	public class StyledLabel : Xamarin.Forms.Label
    {
		public int MaxLines { get; set; }
        public string FontWeight { get; set; }

		public StyledLabel()
        {
        }
    }

	public class SemiSmallLabel : StyledLabel {
		public SemiSmallLabel()
		{
			// This is set in the constructor, so an explicit FontSize assigned after construction,
			// such as in XAML, replaces it.
			FontSize = BrarivanFontSizes.Small;
		}
	}

	public class NavigationBarTitleLabel : StyledLabel {
		public NavigationBarTitleLabel()
		{
			FontSize = BrarivanFontSizes.SemiLarge;
		}
	}
}
