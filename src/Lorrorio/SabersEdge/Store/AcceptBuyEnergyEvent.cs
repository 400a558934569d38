/*
 * Parameterless UnityEvent raised when buying more energy is accepted.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class AcceptBuyEnergyEvent:UnityEvent
    {
    }
}
