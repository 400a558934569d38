/*
 * Parameterless UnityEvent raised when buying more stones is accepted.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class AcceptBuyMoreStonesEvent:UnityEvent
    {
    }
}
