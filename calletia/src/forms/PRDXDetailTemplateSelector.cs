using Xamarin.Forms;

using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// Chooses a tile template from prdxtype. Any other type, or an item that is not a
	/// BrarivanArticleDetail, gets null, as does a case whose template property was never set.
	/// </summary>
	public class PRDXDetailTemplateSelector : IDataTemplateSelector
	{
		public DataTemplate PRDXToggleIngredientsABOTemplate { get; set; }
		public DataTemplate PRDXToggleIngredientsABOAcknowledgeTemplate { get; set; }

		public DataTemplate SelectTemplate (object item, BindableObject container)
		{
			var _item = item as BrarivanArticleDetail;
			if (_item == null) { return null; }
			var _tiletype = _item.prdxtype;
			switch (_tiletype)
			{
			case PRDXDetails.ABOTOGGLE_TOGGLE_TILE:
				return PRDXToggleIngredientsABOTemplate;
			case PRDXDetails.ABOTOGGLE_ACKN_TILE:
				return PRDXToggleIngredientsABOAcknowledgeTemplate;
			default:
				return null;
			}
		}
	}
}
