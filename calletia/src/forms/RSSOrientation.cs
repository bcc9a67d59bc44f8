/*
 * Two orientations, landscape and portrait, for RSS content.
 */
namespace calletia.forms
{
    public enum RSSOrientation
    {
        LANDSCAPE,
        PORTRAIT
    }
}
