/*
 * Navigation parameter whose override only creates a plain explicit Intent for the given context
 * and class. The level, activity type and title extras come from the base getIntent.
 */
using System;
using android.content;


using com.biz.brarivan.cloud.interfaces;
using android.net;

namespace calletia.ios
{
	public class BSP4BSTPageParameter: AbstractPageNavigateParameter  {
		
		
		public BSP4BSTPageParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
		base(level, activityType, activityTitle){
		}
		
		
		
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
}
