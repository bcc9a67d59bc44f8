/*
 * Describes one launchable entry: its AType, display title and subtitle, icon path, target class
 * and navigation parameter. executeStartTask turns the entry into an Intent and starts the
 * matching page. Most types go through a method of PrepareServerTransaction, and some go straight
 * to the current DefaultXamarinActivity. Callers must set ClassType and NavigateParameter before
 * starting, unless they supply their own intent.
 */
using System;

using android.content;
using android.content.res;


using com.biz.brarivan.cloud.interfaces;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
namespace calletia.ios
{
	public class CalleTiaActivity: ICalleTiaActivity
	{
		
		/// <summary>
		/// Every case in executeStartTask depends on these members. Their order also fixes the
		/// numbers returned by iType.
		/// </summary>
		public enum AType {
			DUMMY_ACTIVITY /* Nothing to be started */,
			EKP4EKL,  WST4WGR, BSP4BST, BSP4MNC, WST4MNC, COLDSTORE, WST4SEARCH,
			UPDATED_INGREDIENTS,  WATCHED_INGREDIENTS,  UPDATED_WSTPRSES,
			UPDATED_INGREDIENTS_SILENT, WATCHED_INGREDIENTS_SILENT,  UPDATED_WSTPRSES_SILENT,
			FOODINSPECTION_INGREDIENTS,
			SELLYORDER_LOGOUT, DASHBOARDNEWS, SELLYORDER_JNLP,
			RECOVER_ACCOUNT, REGISTER_ACCOUNT, ADD_ELL, ADD_LKD, APPLY_4_S4U,
			SELLYARTICLE_DETAILS, SELLYARTICLE_SETTINGS, SELLYAPPS_START_PAGE, COLDSTORE_HELP, EDITEKL,
			SELLYREPORT,
			SELLYREPORT_HTML,
			BRANDSHOP,
			PINGHOMESCREEN,
			LGP4LGB
		}
		
		public AType Type { get; private set;}
		/// <summary>
		/// This is the enum's ordinal, so reordering or inserting members changes it. For example,
		/// DUMMY_ACTIVITY is 0, EKP4EKL is 1 and WST4WGR is 2.
		/// </summary>
		public int iType {
			get { 
				return (int) Type; 
			}
		}
		
		public string Title { get; set;}
		public Type ClassType { get; set;}
		public IPageNavigateParameter NavigateParameter { get; set;}
		
		/// <summary>
		/// The label is built by FoodAppUtils.makeLabel from Title, a single-space separator and
		/// SubTitle.
		/// </summary>
		public override String ToString() {
			return FoodAppUtils.makeLabel(Title, " ", SubTitle);
		}
	
	
		public CalleTiaActivity( AType atype){
			Type = atype;
		}
		
		/// <summary>
		/// Maps a type to an image path under Images. EKP4EKL and EDITEKL share one image, and
		/// SELLYREPORT and SELLYREPORT_HTML share another. Any type without a case returns null.
		/// </summary>
		public string Icon { 
			get {
				switch(Type){
					case AType.WST4WGR : 
						return "Images/ic_action_view_as_list_light_bg.png";
						
					case AType.EKP4EKL : 
							return "Images/ic_action_collection_light_bg.png";

					case AType.LGP4LGB : 
						return "Images/ic_layers_black_36dp.png";
						
					case AType.BSP4BST : 
							return "Images/ic_action_basket.png";
						
					case AType.EDITEKL : 
							return "Images/ic_action_collection_light_bg.png";
						
					case AType.BSP4MNC : 
						return "Images/ic_action_fi.png";	
						
					case AType.COLDSTORE : 
						return "Images/ic_action_coldstore2.png";	
						
					case AType.SELLYORDER_LOGOUT : 
						return "Images/ic_action_secure_light_bg.png";	
						
					case AType.SELLYAPPS_START_PAGE : 
						return "Images/ic_action_share.png";	
						
					case AType.FOODINSPECTION_INGREDIENTS : 
						return "Images/ic_action_about.png";	
					case AType.SELLYARTICLE_SETTINGS : 
						return "Images/ic_action_settings_light_bg.png";
					case AType.SELLYREPORT :
					case AType.SELLYREPORT_HTML :
						return "Images/ic_insert_chart_black_36dp.png";
				}
				
				return null;
				
				}
		}
		
		public string SubTitle { get; set;}
		
		/// <summary>
		/// The bean must match the type that the case casts it to: BST, EKL, MNC, LIF or
		/// BrarivanArticle. Any other bean makes the cast throw InvalidCastException. Types that
		/// ignore the bean accept any value, including null.
		/// </summary>
		public void executeStartTask(FoodApp sellyapp, 
		                             PrepareServerTransaction prepareServerTransaction,
		                             bool setNextIntent4Start,
		                             BrarivanDataBeanIf bean,
		                             Intent overrideIntent
		                             ) {
			// A caller-supplied intent bypasses NavigateParameter entirely, so the base extras are
			// added only when none is supplied.
			Intent intent = overrideIntent == null? NavigateParameter.getIntent(sellyapp, ClassType) : overrideIntent;
			
			// Registration as the next start intent happens before the page is started, and only
			// for the listed types. The _SILENT variants, COLDSTORE, BRANDSHOP, SELLYREPORT_HTML
			// and the account types skip it even when the flag is true.
			if ( setNextIntent4Start){
				switch(Type) {
					case AType.EKP4EKL : 
					case AType.WST4WGR : 
					case AType.BSP4BST : 
					case AType.BSP4MNC : 
					case AType.WST4MNC : 
					case AType.WST4SEARCH : 
					case AType.UPDATED_INGREDIENTS : 
					case AType.WATCHED_INGREDIENTS : 
					case AType.UPDATED_WSTPRSES : 
					case AType.FOODINSPECTION_INGREDIENTS : 
					case AType.EDITEKL : 
					case AType.SELLYREPORT :
					case AType.LGP4LGB :
						((BrarivanApp<FoodAppPresentationModel>) DefaultXamarinActivity.getFoodApp()).setNextIntent4Start(null, intent, false);
						break;
				}
			}
			
			// Each case sends the intent to exactly one starter. The _SILENT variants share a
			// starter with their non-silent counterparts, and FOODINSPECTION_INGREDIENTS shares
			// one with WATCHED_INGREDIENTS.
			switch(Type) {
				case AType.WST4WGR : 
					prepareServerTransaction.startWST4WGRActivity(intent);
					break;
					
				case AType.EKP4EKL : 
					prepareServerTransaction.startEKP4EKLActivity(intent);
					break;
					
				case AType.LGP4LGB : 
					prepareServerTransaction.startLGP4LGBActivity(intent);
					break;
					
				case AType.BSP4BST : 
					prepareServerTransaction.startBSP4BSTActivity(intent, (BST) bean);
					break;
					
				case AType.EDITEKL : 
					prepareServerTransaction.startEditEKLActivity(intent, (EKL) bean);
					break;
					
				case AType.BSP4MNC : 
					prepareServerTransaction.startBSP4MNCActivity(intent, (MNC) bean);
					break;
					
				case AType.WST4MNC : 
					prepareServerTransaction.startWST4MNCActivity(intent, (MNC) bean);
					break;
				
				case AType.WST4SEARCH : 
					prepareServerTransaction.startWST4SearchActivity(intent, (LIF) bean);
					break;
					
				case AType.SELLYREPORT : 
					prepareServerTransaction.startBrarivanReportActivity(intent);
					break;
				case AType.SELLYREPORT_HTML : 
					prepareServerTransaction.startBrarivanReportHTMLActivity(intent);
					break;
					
				case AType.COLDSTORE : 
					prepareServerTransaction.startColdStoreActivity(intent);
					break;
					
				case AType.BRANDSHOP : 
					prepareServerTransaction.startBrandShopActivity(intent);
					break;
					
				case AType.UPDATED_INGREDIENTS : 
				case AType.UPDATED_INGREDIENTS_SILENT : 
					prepareServerTransaction.startUpdates4IngredientsActivity(intent, (BrarivanArticle) bean);
					break;
					
					
				case AType.WATCHED_INGREDIENTS : 
				case AType.WATCHED_INGREDIENTS_SILENT : 
				case AType.FOODINSPECTION_INGREDIENTS : 
					prepareServerTransaction.startWatched4IngredientsActivity(intent, (BrarivanArticle) bean);
					break;
					
					
				case AType.UPDATED_WSTPRSES : 
				case AType.UPDATED_WSTPRSES_SILENT : 
					prepareServerTransaction.startEKP0PrseUpdatedActivity(intent, (BrarivanArticle) bean);
					break;
					
				case AType.SELLYORDER_LOGOUT : 
					prepareServerTransaction.startLogoutActivity(intent);
					break;
					
				// This case and the similar cases below start the intent directly on the current
				// DefaultXamarinActivity instance, without going through PrepareServerTransaction.
				case AType.DASHBOARDNEWS: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
					
				case AType.RECOVER_ACCOUNT: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
					
				case AType.REGISTER_ACCOUNT: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
					
				case AType.ADD_ELL: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
					
				case AType.ADD_LKD: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
					
				case AType.APPLY_4_S4U: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
					
				case AType.SELLYORDER_JNLP: 
					prepareServerTransaction.startSellyorderApplet(intent);
					break;
					
				case AType.SELLYARTICLE_DETAILS: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
				
				case AType.SELLYARTICLE_SETTINGS: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
					
				case AType.SELLYAPPS_START_PAGE: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;			
				
				case AType.COLDSTORE_HELP: 
					DefaultXamarinActivity.currentInstance().startActivity(intent);
					break;
				
				// PINGHOMESCREEN starts nothing. DUMMY_ACTIVITY has no case, so it also does
				// nothing once the intent is built.
				case AType.PINGHOMESCREEN: 
					break;
				
			}
			
		}
	}
}
