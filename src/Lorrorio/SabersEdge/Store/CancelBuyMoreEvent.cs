/*
 * Parameterless UnityEvent raised when the buy-more prompt is cancelled.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class CancelBuyMoreEvent:UnityEvent
    {
    }
}
