/*
 * A Xamarin.Forms Switch subclass with no added behavior or state.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;

namespace calletia.forms
{
	public class NativeSwitch : Xamarin.Forms.Switch
	{
		public NativeSwitch ()
		{
		}
	}
}
