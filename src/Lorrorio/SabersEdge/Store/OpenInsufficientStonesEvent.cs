/*
 * UnityEvent carrying one int argument when the insufficient-stones prompt opens.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class OpenInsufficientStonesEvent:UnityEvent<int>
    {
    }
}
