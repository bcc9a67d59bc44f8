/*
 * Two orientations, landscape and portrait, for statistics content.
 */
namespace calletia.forms
{
    public enum StatisticsOrientation
    {
        LANDSCAPE,
        PORTRAIT
    }
}
