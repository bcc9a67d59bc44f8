/*
 * Callback for a dashboard statistics click, passing the int which and an article bean.
 */
using com.biz.brarivan.cloud.beans;

namespace calletia.forms {
	public interface DashBoardStatisticsClickListener {
		void OnStatisticsClicked(int which, BrarivanArticle bean);
	}
}
