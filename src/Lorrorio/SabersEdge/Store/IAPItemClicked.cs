/*
 * UnityEvent carrying the single IAPItem that was clicked in the store.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class IAPItemClicked:UnityEvent<IAPItem>
    {
    }
}
