using android.text;
using com.biz.brarivan.cloud.beans;

namespace calletia.shared
{
	/// <summary>
	/// The free-text remark row of the complaint list, edited through "value". Null and empty
	/// count as the same remark.
	/// </summary>
	public class MNCComplainAttributeRemark : DifferentBrarivanArticleDetail
	{
		private readonly BrarivanArticle _details;
		private string _committed;

		public MNCComplainAttributeRemark(IBrarivanDataBeanContext _dataBeanContext, string remark, BrarivanArticle details) : base(_dataBeanContext)
		{
			_details = details;
			_committed = remark;
			value = remark;
		}

		public override bool hasUncommitedChanges()
		{
			string v = TextUtils.isEmpty(value) ? "" : value;
			string c = TextUtils.isEmpty(_committed) ? "" : _committed;
			return !v.Equals(c);
		}

		public override void commitChanges()
		{
			_details.ComplainRemark = value;
			_committed = value;
		}
	}
}
