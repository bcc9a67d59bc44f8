/*
 * Callback invoked when a recipe has changed.
 */
namespace calletia.forms
{
    public interface IMNCRecipeHandler
    {
        void OnRecipeChanged();
    }
}
