/*
 * UnityEvent carrying the IAP item list, the StoreTab and a string to open.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Store
{
    public class OpenStoreEvent : UnityEngine.Events.UnityEvent<IEnumerable<IAPItem>, StoreTab, string>
    {
    }
}
