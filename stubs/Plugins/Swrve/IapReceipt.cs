// Stand-in for the Swrve Unity SDK's IapReceipt: a store receipt handed to Swrve's purchase tracking.
namespace Swrve.IAP
{
    public class IapReceipt
    {
    }
}
