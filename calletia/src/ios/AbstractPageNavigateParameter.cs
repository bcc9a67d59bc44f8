/*
 * Base class for the page navigation parameters. Each subclass builds the Intent for a target
 * class in getIntentOverride, and getIntent then writes the shared extras onto it. Callers go
 * through getIntent only, which relies on the override returning a non-null Intent. The string
 * constants are the extra keys used in these intents, so changing a value changes the key under
 * which the data is stored.
 */
using System;
using android.content;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.interfaces;

namespace calletia.ios
{
	public abstract class AbstractPageNavigateParameter: IPageNavigateParameter {
		
		public const string navigate_param_1 = "page.navigate.param.1";
		public const string navigate_param_2 = "page.navigate.param.2";
		public const string navigate_param_page_level = "page.navigate.level";
		
		public const string navigate_param_page_title = "page.navigate.title";

		public const string navigate_param_page_activity_type = "page.navigate.activity.type";
		
		public const string navigate_param_page_activity_modifier = "page.navigate.activity.modifier";
		public const string navigate_param_page_custom_hide_goback = "page.navigate.custom.hide.goback";
		
		public const string navigate_param_page_subactivity_of = "page.navigate.sub.activity.of";
		
		public const string navigate_param_page_search_alternative= "page.navigate.search.alternative";
		public const string navigate_param_page_search_extended = "page.navigate.search.extended";
		public const string navigate_param_page_search_ell_unrestricted = "page.navigate.search.ell.unrestricted";
		
		public const string navigate_param_page_brandshop_browsing_allowed= "page.navigate.brandshop.browsing.allowed";
		
		readonly int pageLevel = 0;
		/// <summary>
		/// Protected so subclasses can add extras for particular activity types in their
		/// getIntentOverride.
		/// </summary>
		readonly protected CalleTiaActivity.AType activityType;
		readonly String _activityTitle;
		
		
		
		
		protected AbstractPageNavigateParameter (int level, CalleTiaActivity.AType activityType, String activityTitle = null) {
			this.pageLevel = level;
			this.activityType = activityType;
			this._activityTitle = activityTitle;
		}
		
		protected abstract Intent getIntentOverride(Context packageContext, Type cls);
		
		/// <summary>
		/// The override runs first, then level and activity type are written, replacing any value a
		/// subclass put under those two keys. The title is added only when the subclass set none
		/// and a title was given, so a title set by the subclass wins. Example: level 2 and type
		/// WST4WGR yield extras 2 and the string "WST4WGR".
		/// </summary>
		public Intent getIntent(Context packageContext, Type cls) {
			Intent intent = getIntentOverride(packageContext, cls);
			intent.putExtra(navigate_param_page_level, pageLevel);
			intent.putExtra(navigate_param_page_activity_type, activityType.ToString());
			
			if ( intent.getStringExtra(navigate_param_page_title) == null && _activityTitle != null){
				intent.putExtra(navigate_param_page_title, _activityTitle);
			}
			
			return intent;
		}
		
	}
}
