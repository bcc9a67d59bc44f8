/*
 * Navigation parameter returning a plain Intent for the target class. Level, type and the optional
 * title are added by the base getIntent.
 */
using System;
using android.content;


using com.biz.brarivan.cloud.interfaces;

namespace calletia.ios
{
	public class BrarivanReportPageParameter: AbstractPageNavigateParameter  {
		
		public BrarivanReportPageParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
		base(level, activityType, activityTitle){
		}
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
}
