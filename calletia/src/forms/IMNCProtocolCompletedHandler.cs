/*
 * Callback invoked once a protocol has been completed.
 */
namespace calletia.forms
{
    public interface IMNCProtocolCompletedHandler
    {
        void OnProtocolCompleted();
    }
}
