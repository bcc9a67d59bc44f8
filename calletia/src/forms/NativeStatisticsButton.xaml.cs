/*
 * A Xamarin.Forms button subclass that adds no behavior of its own.
 */
using System.Runtime.CompilerServices;

using Xamarin.Forms;


namespace calletia.forms
{
	public class NativeStatisticsButton : Xamarin.Forms.Button
	{
		public NativeStatisticsButton ()
		{
		}
	}
}
