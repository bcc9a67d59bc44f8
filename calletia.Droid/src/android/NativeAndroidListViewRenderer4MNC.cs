using calletia.forms;
using com.biz.brarivan.cloud.beans;

namespace calletia.android
{
    /// <summary>
    /// The swipe list bound to the food-inspection entries, with all behaviour taken from the
    /// generic base renderer.
    /// </summary>
    public class NativeAndroidListViewRenderer4BSP4MNC : NativeAndroidListViewRenderer4BrarivanArticle<BSP4MNC>
    {
    }

    /// <summary>
    /// The swipe list bound to articles of any kind (the catalogue search for the food
    /// inspection), with all behaviour taken from the generic base renderer.
    /// </summary>
    public class NativeAndroidListViewRenderer4BrarivanArticle : NativeAndroidListViewRenderer4BrarivanArticle<BrarivanArticle>
    {
    }
}
