/*
 * Start-service callback that writes two extras into the outgoing intent. One is the startPageNews
 * command name. The other is a cutoff timestamp in milliseconds: the current Unix time minus
 * FoodAppConstant.PRDX_MAXDB_AGE.
 */
using android.content;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android;

using com.biz.brarivan.cloud;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;


namespace calletia.ios
{
	public class InitServiceCallback1 : StartServiceCallback
	{
		public  void onStartService (Intent intent)
		{
			intent.putExtra ("prdx.service.cmd", ServerEventType4FoodAppEnum.startPageNews.ToString ());
			intent.putExtra ("prdx.query.params", DateTimeHelperClass.CurrentUnixTimeMillis () - FoodAppConstant.PRDX_MAXDB_AGE);
		}
	}
}
