using System;

namespace calletia.forms
{
	/// <summary>
	/// Cached Type objects for the value types of bindable properties: TYPEOF_B for bool and
	/// TYPEOF_S for string.
	/// </summary>
	public static class TypeHelper
	{
		public static readonly Type TYPEOF_B = typeof(bool);
		public static readonly Type TYPEOF_S = typeof(string);
	}
}
