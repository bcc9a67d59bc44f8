/*
 * Factory that builds a navigation fragment and a details fragment, the second one wired to a
 * ContentFragmentHandler.
 */
using Xamarin.Forms;
using calletia.shared;

namespace calletia.forms {
    public interface IContentFragmentFactory {
        IContentFragment CreateNavigationFragment();
        IDetailsContentFragment CreateDetailsFragment(ContentFragmentHandler aContentFragmentHandler);
   
    }
}
