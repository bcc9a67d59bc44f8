/*
 * Defines a list cell with a bindable Suggestion text that is empty until a value is bound or set.
 */
using Xamarin.Forms;

namespace calletia.forms
{
	public class SearchSuggestionCell : ViewCell
	{
		public static readonly BindableProperty SuggestionProperty =
			BindableProperty.Create(
				propertyName: "Suggestion",
				returnType: TypeHelper.TYPEOF_S,
				declaringType: typeof(SearchSuggestionCell),
				defaultValue: "");
		public string Suggestion
		{
			get { return (string)GetValue(SuggestionProperty); }
			set { SetValue(SuggestionProperty, value); }
		}

		public SearchSuggestionCell()
		{
		}
	}
}
