/*
 * Navigation parameter that returns a bare Intent for the target class and leaves every extra to
 * the base getIntent.
 */
using System;
using android.content;


using com.biz.brarivan.cloud.interfaces;

namespace calletia.ios
{
	public class BSP4MNCPageParameter: AbstractPageNavigateParameter  {
		
		public BSP4MNCPageParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
			base(level, activityType, activityTitle){
		}

		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
}
