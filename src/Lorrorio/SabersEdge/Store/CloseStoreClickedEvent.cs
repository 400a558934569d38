/*
 * Parameterless UnityEvent raised when the close-store control is clicked.
 */
namespace Lorrorio.SabersEdge.Store
{
    public class CloseStoreClickedEvent:UnityEngine.Events.UnityEvent
    {
    }
}
