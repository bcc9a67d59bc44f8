/*
 * Navigation parameter that creates a plain Intent for the target class. Its constructor passes no
 * title, so getIntent adds only the level and activity type extras.
 */
using System;
using android.content;

using java.lang;

using com.biz.brarivan.cloud.interfaces;
using android.net;

namespace calletia.ios
{
	public class BrarivanArticleDetailsPageParameter: AbstractPageNavigateParameter
	{
		
		
		
		
		
		public BrarivanArticleDetailsPageParameter (int level, CalleTiaActivity.AType activityType) : 
		base(level, activityType) {
		}
		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
	
	
}
