using Xamarin.Forms;

using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// Chooses the row template of the complaint list by row type: a caption, the remark entry,
	/// or a toggle row for attribute and allergen selections. Any other item gets null.
	/// </summary>
	public class MNCComplainDetailTemplateSelector : IDataTemplateSelector
	{
		public DataTemplate HeaderTemplate { get; set; }
		public DataTemplate RemarkTemplate { get; set; }
		public DataTemplate SelectionTemplate { get; set; }

		public DataTemplate SelectTemplate (object item, BindableObject container)
		{
			if (item is MNCComplainAttributeHeader) {
				return HeaderTemplate;
			}
			if (item is MNCComplainAttributeRemark) {
				return RemarkTemplate;
			}
			if (item is MNCComplainAttributeSelection || item is PRDDetailsAllergensManualSelection) {
				return SelectionTemplate;
			}
			return null;
		}
	}
}
