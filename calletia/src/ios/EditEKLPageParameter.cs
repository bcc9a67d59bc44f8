/*
 * Navigation parameter that creates a plain explicit Intent for the target class and leaves level,
 * type and title to the base getIntent.
 */
using System;
using android.content;


using com.biz.brarivan.cloud.interfaces;
using android.net;
using com.biz.brarivan.cloud.beans;

namespace calletia.ios
{
	public class EditEKLPageParameter: AbstractPageNavigateParameter  {
		
		public EditEKLPageParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
			base(level, activityType, activityTitle){
		}
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
}
