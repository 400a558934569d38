/*
 * Parameterless UnityEvent raised when buying a doubloons pack is accepted.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class AcceptBuyDoubloonsPackEvent:UnityEvent
    {
    }
}
