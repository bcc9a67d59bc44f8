using com.biz.brarivan.cloud.beans;

namespace calletia.android
{
    /// <summary>
    /// The swipe list bound to LGP articles (stock-list positions), with all behaviour taken from the
    /// generic base renderer.
    /// </summary>
    public class NativeAndroidListViewRenderer4LGP : NativeAndroidListViewRenderer4BrarivanArticle<LGP>
    {
    }
}
