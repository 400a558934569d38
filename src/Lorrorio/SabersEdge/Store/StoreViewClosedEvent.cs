/*
 * Parameterless UnityEvent raised after the store view has closed.
 */
namespace Lorrorio.SabersEdge.Store
{
    public class StoreViewClosedEvent : UnityEngine.Events.UnityEvent { }
}
