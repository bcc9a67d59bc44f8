using System;
using com.biz.brarivan.app.common;

namespace com.biz.brarivan.android.deferred
{
	/// <summary>
	/// SharedPreferences: the values stored under the name are read once here; changes made
	/// through Values are written by commit.
	/// </summary>
	public sealed partial class DeferredPreferences
	{
		public DeferredPreferences(Android.Content.ISharedPreferences prefs)
		{
			this.prefs = prefs;
			// The stored values start the dictionary without entering its change log.
			_values = new PrefDictionary(prefs.All);
		}
	}
}
