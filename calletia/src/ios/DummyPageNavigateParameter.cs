/*
 * Parameter fixed to DUMMY_ACTIVITY with a null title, so getIntent adds only the level and the
 * activity type string to a plain Intent.
 */
using System;
using android.content;

namespace calletia.ios
{
	
	public class DummyPageNavigateParameter: AbstractPageNavigateParameter  {
		
		public DummyPageNavigateParameter (int level) : 
		base(level, CalleTiaActivity.AType.DUMMY_ACTIVITY, null){
		}
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
}
