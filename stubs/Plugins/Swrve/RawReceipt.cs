// Stand-in for the Swrve Unity SDK's RawReceipt: a receipt made from the store's text. Nothing reads it here, so none is kept.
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
