/*
 * Callback that receives the article bean for which a complaint is reported.
 */
using com.biz.brarivan.cloud.beans;

namespace calletia.forms
{
	public interface IMNCComplainHandler
	{
		void OnReportComplain(BrarivanArticle abean);
	}
}
