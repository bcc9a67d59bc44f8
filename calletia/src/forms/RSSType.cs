/*
 * Enumerates three RSS types: KAFFEEKLATSCH, BRANDSHOP and MERCHANT.
 */
namespace calletia.forms
{
    public enum RSSType
    {
        KAFFEEKLATSCH,
        BRANDSHOP,
        MERCHANT
    }
}
