/*
 * Navigation parameter that creates a plain Intent for the target class. The title and other
 * shared extras come from the base getIntent.
 */
using System;
using android.content;

using java.lang;

using com.biz.brarivan.cloud.interfaces;
using android.net;

namespace calletia.ios
{
	public class EKP4EKLPageParameter: AbstractPageNavigateParameter  {
		
		public EKP4EKLPageParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
		base(level, activityType, activityTitle){
		}
		
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
	}
}
