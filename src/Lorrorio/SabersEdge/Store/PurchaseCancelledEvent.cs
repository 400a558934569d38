/*
 * Parameterless UnityEvent raised when a purchase is cancelled before it completes.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class PurchaseCancelledEvent : UnityEvent
    {
    }
}
