/*
 * UnityEvent passing a Currency plus a callback that receives an InsufficientFundsResult.
 */
using System;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class InsufficientFundsEvent:UnityEvent<Currency, Action<InsufficientFundsResult>>
    {
    }
}
