/*
 * IAP item kinds, sent as ints: StonePack is 0 and Subscription is 1.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum IAPType
    {
        StonePack = 0,
        Subscription
    }
}
