/*
 * UnityEvent carrying the IAPItem whose purchase failed to complete.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class PurchaseFailedEvent:UnityEvent<IAPItem>
    {
    }
}
