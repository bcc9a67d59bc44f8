using Xamarin.Forms;

namespace calletia.forms
{
	/// <summary>
	/// The app's text entry; the platform renders it natively.
	/// </summary>
	public class NativeEntry : Entry
	{
	}
}
