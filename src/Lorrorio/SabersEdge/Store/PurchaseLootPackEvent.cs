/*
 * UnityEvent carrying a loot pack, its option, a flag, and a callback receiving the purchase
 * result and reward.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using System;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
    public class PurchaseLootPackEvent : UnityEvent<LootPack, LootPackOption, bool, Action<GameCurrencyPurchaseResult, RewardItem>>
    {
    }
}
