// Stand-in for the Swrve Unity SDK's ISwrveCustomButtonListener: told of a custom button's action in an in-app message.
namespace Swrve.Messaging
{
    public interface ISwrveCustomButtonListener
    {
        void OnAction(string customAction);
    }
}
