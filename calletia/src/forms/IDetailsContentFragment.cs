/*
 * Details-pane fragment that adds a tile width setter, horizontal insets and a bool-returning call
 * that hides a dialog.
 */
using Xamarin.Forms;
using calletia.shared;

namespace calletia.forms {
    public interface IDetailsContentFragment : IContentFragment {
        void setBrarivanArticleTileWidth(double width);
        double HorizontalInsets { get; }
        bool HideESASelectionDialog();
    }

}
