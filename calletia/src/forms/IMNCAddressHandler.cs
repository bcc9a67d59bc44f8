/*
 * Callback raised when an EKF address has changed.
 */
namespace calletia.forms
{
    public interface IMNCAddressHandler
    {
        void OnEKFAddressChanged ();
    }
}
