// Stand-in for the Swrve Unity SDK's ISwrveMessageListener: told when an in-app message shows (none do here).
namespace Swrve.Messaging
{
    public interface ISwrveMessageListener
    {
        void OnShow(SwrveMessageFormat format);

        void OnShowing(SwrveMessageFormat format);

        void OnDismiss(SwrveMessageFormat format);
    }
}
