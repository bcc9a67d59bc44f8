/*
 * Navigation parameter that creates a plain Intent for the target class. The title passed to its
 * constructor reaches the intent through the base getIntent.
 */
using System;
using android.content;

using java.lang;

using com.biz.brarivan.cloud.interfaces;
using android.net;

namespace calletia.ios
{
	public class BrarivanArticleSettingsPageParameter: AbstractPageNavigateParameter
	{
		
		
		public BrarivanArticleSettingsPageParameter (int level, CalleTiaActivity.AType activityType, string title) : 
		base(level, activityType, title){
		}
		
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
	
}
