/*
 * Contract that chooses a DataTemplate from an item and its bindable container.
 */
using Xamarin.Forms;
using com.biz.brarivan.cloud.model;

namespace calletia.forms
{
    public interface IDataTemplateSelector
    {
        DataTemplate SelectTemplate(object item, BindableObject container);
    }
}
