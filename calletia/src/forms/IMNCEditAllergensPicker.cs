/*
 * Picker contract that unfocuses its fields and reports whether it holds unsaved data.
 */
namespace calletia.forms
{
    public interface IMNCEditAllergensPicker
    {
        void UnFocusFields();
        bool isUnsavedData();
    }
}
