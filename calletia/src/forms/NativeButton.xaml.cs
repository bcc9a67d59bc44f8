/*
 * A Xamarin.Forms button whose font size starts at the app's SemiLarge size.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using calletia.shared;


namespace calletia.forms
{
	public class NativeButton : Xamarin.Forms.Button
	{
		public NativeButton ()
		{
			FontSize = BrarivanFontSizes.SemiLarge;
		}
	}
}
