/*
 * UnityEvent carrying the enumerable of IAPItems once they have been retrieved.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class IAPItemsRetrievedEvent : UnityEvent<IEnumerable<IAPItem>>
    {
    }
}
