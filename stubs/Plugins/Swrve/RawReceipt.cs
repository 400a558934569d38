// Stand-in for the Swrve Unity SDK's RawReceipt: a receipt kept as the store gave it.
namespace Swrve.IAP
{
    public class RawReceipt : IapReceipt
    {
        public static IapReceipt FromString(string receipt)
        {
            return new RawReceipt();
        }
    }
}
