/*
 * UnityEvent carrying one int argument when the insufficient-energy prompt opens.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class OpenInsufficientEnergyEvent:UnityEvent<int>
    {
    }
}
