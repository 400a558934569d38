// Stand-in for the Swrve Unity SDK's SwrveMessageFormat: one layout of an in-app message.
namespace Swrve.Messaging
{
    public class SwrveMessageFormat
    {
    }
}
