using com.biz.brarivan.cloud.beans;

namespace calletia.shared
{
	/// <summary>
	/// A detail tile that offers an action on the article (browse the brand shop, complain about the product data).
	/// </summary>
	public class PRDXSpecialActions : BrarivanArticleDetail
	{
		public enum SpecialActionType
		{
			BRANDSHOP,
			PRDXCOMPLAIN
		}

		public PRDXSpecialActions(IBrarivanDataBeanContext context, string aheader, BrarivanArticle article, SpecialActionType type) : base(context)
		{
			header = aheader;
			ArticleBean = article;
			ActionType = type;
		}

		public BrarivanArticle ArticleBean { get; private set; }

		public SpecialActionType ActionType { get; private set; }
	}
}
