/*
 * Dashboard navigation parameter that creates a plain Intent and relies on getIntent for the
 * shared extras. It also exposes navigate_param_page_hub_horizontal_scroll_pos as a public key
 * constant, which its own override does not write.
 */
using System;
using android.content;

using java.lang;

using com.biz.brarivan.cloud.interfaces;

using android.net;

namespace calletia.ios
{
	public class DashBoardParameter : AbstractPageNavigateParameter
	{
		
		public const string navigate_param_page_hub_horizontal_scroll_pos = "page.navigate.hub.horizontal.scroll.pos";
		
		
		public DashBoardParameter (int level, CalleTiaActivity.AType activityType, string activityTitle) : 
		base(level, activityType, activityTitle) {

		}
		




		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
}
