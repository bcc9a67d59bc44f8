/*
 * Navigation parameter that creates a plain Intent and, for the two silent ingredient types, adds
 * a modifier extra before the base extras are applied.
 */
using System;
using android.content;

using java.lang;

using com.biz.brarivan.cloud.interfaces;

namespace calletia.ios
{
	public class PRD4ABOPageParameter: AbstractPageNavigateParameter {
		
		public PRD4ABOPageParameter (int level, CalleTiaActivity.AType activityType, string pageTitle) : 
			base(level, activityType, pageTitle){
		}

		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			Intent intent = new Intent (packageContext, cls);
			// Only UPDATED_INGREDIENTS_SILENT and WATCHED_INGREDIENTS_SILENT get the "silent"
			// modifier. Every other type leaves the modifier key unset.
			switch(activityType) {
				
				case CalleTiaActivity.AType.UPDATED_INGREDIENTS_SILENT : 
				case CalleTiaActivity.AType.WATCHED_INGREDIENTS_SILENT : 
					intent.putExtra(navigate_param_page_activity_modifier, "silent");
					break;
			}
			
			

			return intent;
		}
		
	}
}
