/*
 * UnityEvent carrying three int arguments when the insufficient-doubloons prompt opens.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class OpenInsufficientDoubloonsEvent : UnityEvent<int, int, int>
    {
    }
}
