/*
 * Factory that builds a details fragment from both a content-fragment handler and a
 * detail-fragment handler.
 */
using Xamarin.Forms;

namespace calletia.forms {
    public interface IDetailsContentFragmentFactory {
        IDetailsContentFragment CreateDetailsFragment(ContentFragmentHandler contentFragmentHandler, DetailFragmentHandler handler);
    }

}
