/*
 * Pane contract that reports its current width and unsaved data, and can unfocus its fields.
 */
namespace calletia.forms
{
    public interface IMNCComplainBSP4MNCPane
    {
        double CurrentWidth { get; }
        void UnFocusFields ();
        bool isUnsavedData ();
    }
}
