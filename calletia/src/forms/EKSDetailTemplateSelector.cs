using Xamarin.Forms;

using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// Chooses a tile template from wst7type. Any other type, or an item that is not a
	/// BrarivanArticleDetail, gets null, as does a case whose template property was never set.
	/// </summary>
	public class EKSDetailTemplateSelector : IDataTemplateSelector
	{
		public DataTemplate WST7ToggleWstprseEKSTemplate { get; set; }
		public DataTemplate WST7ToggleWstprseEKSAcknowledgeTemplate { get; set; }

		public DataTemplate SelectTemplate (object item, BindableObject container)
		{
			var _item = item as BrarivanArticleDetail;
			if (_item == null) { return null; }
			var _tiletype = _item.wst7type;
			switch (_tiletype)
			{
            case WST7Details.EKSTOGGLE_ACKN_TILE:
				return WST7ToggleWstprseEKSAcknowledgeTemplate;
            case WST7Details.EKSTOGGLE_TOGGLE_TILE:
                return WST7ToggleWstprseEKSTemplate;
			default:
				return null;
			}
		}
	}
}
