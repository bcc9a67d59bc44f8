/*
 * Callback through which a dashboard asks its host to show a chosen module.
 */
using com.biz.brarivan.android;

namespace calletia.forms {
    public interface DashBoardModuleClickListener {
        void showModule(ICalleTiaActivity module);
    }
}
