using Xamarin.Forms;

namespace calletia.forms
{
	/// <summary>
	/// A multi-line editor whose font can be set as one Font value.
	/// </summary>
	public class ExtendedEditor : Editor
	{
		public Font Font
		{
			set
			{
				FontFamily = value.FontFamily;
				FontAttributes = value.FontAttributes;
				FontSize = value.UseNamedSize ? Device.GetNamedSize(value.NamedSize, typeof(Editor)) : value.FontSize;
			}
		}
	}
}
