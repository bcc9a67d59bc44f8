using com.biz.brarivan.cloud.beans;

namespace calletia.shared
{
	/// <summary>
	/// A complaint checkbox row: nutrients (1), allergens (2), additives (3) or allergen codes
	/// (4). The ticked state stays here until commitChanges writes it to the article.
	/// </summary>
	public class MNCComplainAttributeSelection : DifferentBrarivanArticleDetail
	{
		private readonly int _id;
		private readonly BrarivanArticle _details;
		private bool _committed;
		private bool _checked;

		public MNCComplainAttributeSelection(IBrarivanDataBeanContext _dataBeanContext, int id, string name, bool isChecked, BrarivanArticle details) : base(_dataBeanContext)
		{
			_id = id;
			_details = details;
			_committed = isChecked;
			_checked = isChecked;
			header = name;
		}

		public int id
		{
			get { return _id; }
		}

		/// <summary>
		/// Raises PropertyChanged("Checked") only when the value really changes.
		/// </summary>
		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked == value) {
					return;
				}
				_checked = value;
				OnPropertyChanged("Checked");
			}
		}

		public override bool hasUncommitedChanges()
		{
			return _checked != _committed;
		}

		public override void commitChanges()
		{
			_details.ComplainedAboutAttribute(_id, _checked);
			_committed = _checked;
		}
	}
}
