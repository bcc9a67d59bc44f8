/*
 * Navigation parameter that creates a plain Intent for the target class. The base getIntent adds
 * all extras.
 */
using System;
using android.content;


using com.biz.brarivan.cloud.interfaces;

namespace calletia.ios
{
	public class ColdStorePageParameter: AbstractPageNavigateParameter  {
		
		public ColdStorePageParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
		base(level, activityType, activityTitle){
		}
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
	}
}
