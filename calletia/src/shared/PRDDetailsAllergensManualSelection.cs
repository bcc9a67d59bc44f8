using com.biz.brarivan.cloud.beans;

namespace calletia.shared
{
	/// <summary>
	/// One allergen toggle row. The toggle starts from the allergen's Checked flag and is written
	/// back to it only by commitChanges.
	/// </summary>
	public class PRDDetailsAllergensManualSelection : DifferentBrarivanArticleDetail
	{
		private readonly PRD.Allergen _allergen;
		private bool _checked;

		public PRDDetailsAllergensManualSelection(IBrarivanDataBeanContext _dataBeanContext, PRD.Allergen allergen) : base(_dataBeanContext)
		{
			_allergen = allergen;
			_checked = allergen.Checked;
			header = allergen.shortName?.ToString();
		}

		public PRD.Allergen Allergen
		{
			get { return _allergen; }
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
			return _checked != _allergen.Checked;
		}

		public override void commitChanges()
		{
			_allergen.Checked = _checked;
		}
	}
}
