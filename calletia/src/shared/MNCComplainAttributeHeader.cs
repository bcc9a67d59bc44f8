using com.biz.brarivan.cloud.beans;

namespace calletia.shared
{
	/// <summary>
	/// A caption row of the complaint list. It only shows its header text, so it never has
	/// changes to commit.
	/// </summary>
	public class MNCComplainAttributeHeader : DifferentBrarivanArticleDetail
	{
		public MNCComplainAttributeHeader(IBrarivanDataBeanContext _dataBeanContext, string text) : base(_dataBeanContext)
		{
			header = text;
		}

		public override bool hasUncommitedChanges()
		{
			return false;
		}

		public override void commitChanges()
		{
		}
	}
}
