/*
 * UnityEvent carrying an int error code from the purchase service.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class  PurchaseServiceErrorEvent : UnityEvent<int>
    {
    }
}
