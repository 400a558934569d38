// Stand-in for the Swrve Unity SDK's RawReceipt: a receipt kept as the store gave it.
namespace Swrve.IAP
{
    public class RawReceipt : IapReceipt
    {
        public readonly string Receipt;

        private RawReceipt(string receipt)
        {
            Receipt = receipt;
        }

        public static IapReceipt FromString(string receipt)
        {
            return new RawReceipt(receipt);
        }
    }
}
