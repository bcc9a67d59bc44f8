/*
 * Navigation parameter whose intent carries an extra modifier for the silent variant of its
 * activity type, on top of the base extras.
 */
using System;
using android.content;


using com.biz.brarivan.cloud.interfaces;

namespace calletia.ios
{
	public class EKP0PrseUpdated4EKL0PageParameter: AbstractPageNavigateParameter  {

		
		public EKP0PrseUpdated4EKL0PageParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
			base(level, activityType, activityTitle){
		}
		

		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			Intent intent = new Intent (packageContext, cls);
			// The modifier "silent" is added only for UPDATED_WSTPRSES_SILENT. With
			// UPDATED_WSTPRSES or any other type, the intent gets no modifier extra.
			if ( activityType == CalleTiaActivity.AType.UPDATED_WSTPRSES_SILENT) {
				intent.putExtra(navigate_param_page_activity_modifier, "silent");
			}
			
			return intent;
		}
	}
}
