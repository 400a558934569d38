/*
 * UnityEvent carrying the IAPItem whose purchase succeeded.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Store
{
    public class PurchaseSuccessfulEvent : UnityEngine.Events.UnityEvent<IAPItem>
    {
    }
}
