/*
 * Navigation parameter whose intent always carries the brandshop browsing flag, in addition to the
 * base extras.
 */
using System;
using android.content;

using java.lang;

using com.biz.brarivan.cloud.interfaces;
using android.net;

namespace calletia.ios
{
	public class PRD4LRZPageParameter: AbstractPageNavigateParameter {
		
		public PRD4LRZPageParameter (int level, CalleTiaActivity.AType activityType, string pageTitle) : 
			base(level, activityType, pageTitle){
		}
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			Intent intent = new Intent (packageContext, cls);
			// The value is fixed at false regardless of the activity type or title given to the
			// constructor.
			intent.putExtra(navigate_param_page_brandshop_browsing_allowed, false);
					
			
			
			return intent;
		}
		
	}
}
