/*
 * Navigation parameter that carries a selected item's uri and title to the target page under its
 * own two extra keys.
 */
using System;
using android.content;

using java.lang;

using com.biz.brarivan.cloud.interfaces;
using android.net;

namespace calletia.ios
{
	public class HomeSellyorderPageParameter: AbstractPageNavigateParameter
	{
		
		public const string navigate_param_sellyorder_home_selected_item_title = "page.navigate.activity.sellyorder.home.title";
		public const string navigate_param_sellyorder_home_selected_item_uri = "page.navigate.activity.sellyorder.home.uri";
		
		private readonly string title;
		private readonly string uri;
		
		public HomeSellyorderPageParameter (int level, CalleTiaActivity.AType activityType, string uri, string title) : 
		base(level, activityType){
			this.uri = uri;
			this.title = title;
		}
		
		
		/// <summary>
		/// The uri and title go under this class's own keys, not under navigate_param_page_title.
		/// Because the base class gets no title, getIntent adds no page title here.
		/// </summary>
		protected override Intent getIntentOverride(Context packageContext, Type cls) {
			Intent intent = new Intent (packageContext, cls);
			intent.putExtra(navigate_param_sellyorder_home_selected_item_title, title);
			intent.putExtra(navigate_param_sellyorder_home_selected_item_uri, uri);
			return intent;
		}
		
	}
	
}
