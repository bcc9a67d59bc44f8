/*
 * Navigation parameter for dashboard news that creates a plain Intent. Its constructor passes no
 * title to the base class. The two public constants are extra keys for a selected news item's
 * title and uri, and this class's override writes neither of them.
 */
using System;

using java.lang;

using com.biz.brarivan.cloud.interfaces;
using android.content;
using android.net;
using com.biz.brarivan.android;

namespace calletia.ios
{
	public class DashboardNewsPageParameter: AbstractPageNavigateParameter
	{
		public const string navigate_param_dashboard_news_selected_item_title = "page.navigate.activity.dashboard.news.title";
		public const string navigate_param_dashboard_news_selected_item_uri = "page.navigate.activity.dashboard.news.uri";
		
		public DashboardNewsPageParameter (int level, CalleTiaActivity.AType activityType) : 
		base(level, activityType){
		}
		

		
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			return new Intent (packageContext, cls);
		}
		
	}
	
}
