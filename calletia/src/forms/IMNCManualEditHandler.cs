/*
 * Callback that receives a BSP4MNC bean after it has been changed manually.
 */
using com.biz.brarivan.cloud.beans;

namespace calletia.forms
{
    public interface IMNCManualEditHandler
    {
        void OnMNCManuallyChanged(BSP4MNC abean);
    }
}
