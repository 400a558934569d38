/*
 * Parameterless UnityEvent raised after the store view has opened.
 */
namespace Lorrorio.SabersEdge.Store
{
    public class StoreViewOpenedEvent : UnityEngine.Events.UnityEvent { }
}
