/*
 * Stepper subclass with an empty constructor and no members of its own, so it behaves like
 * Stepper.
 */
using Xamarin.Forms;

namespace calletia.forms {
	public class NativeStepper : Stepper {
		public NativeStepper() {
		}
	}
}
