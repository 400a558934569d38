/*
 * Calls Finish on the first LootPackPurchasedEvent. The handler is registered on enable and is
 * removed either after that message or on disable.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionLootPackPurchased : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<LootPackPurchasedEvent>(this, OnLootPackPurchasedEvent);
		}

		private void OnDisable()
		{
			Messenger.Default.Unregister<LootPackPurchasedEvent>(this, OnLootPackPurchasedEvent);
		}

		private void OnLootPackPurchasedEvent(LootPackPurchasedEvent evt)
		{
			Messenger.Default.Unregister<LootPackPurchasedEvent>(this, OnLootPackPurchasedEvent);
			Finish();
		}
	}
}
