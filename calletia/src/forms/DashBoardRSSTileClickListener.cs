/*
 * Callback a dashboard RSS tile uses to show one item from a feed.
 */
using calletia.shared;

namespace calletia.forms
{
    public interface DashBoardRSSTileClickListener
    {
        void showRSSItem(FeedData feed, FeedItem feeditem);
    }
}
