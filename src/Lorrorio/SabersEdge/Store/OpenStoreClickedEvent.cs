/*
 * UnityEvent carrying the requested StoreTab and a string when opening is clicked.
 */
namespace Lorrorio.SabersEdge.Store
{
    public class OpenStoreClickedEvent:UnityEngine.Events.UnityEvent<StoreTab, string>
    {
    }
}
