/*
 * Parameterless UnityEvent raised to close the store view itself.
 */
namespace Lorrorio.SabersEdge.Store
{
    public class CloseStoreEvent:UnityEngine.Events.UnityEvent
    {
    }
}
