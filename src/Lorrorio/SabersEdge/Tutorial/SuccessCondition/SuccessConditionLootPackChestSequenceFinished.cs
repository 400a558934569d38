/*
 * Waits for the first LootChestSequenceFinishedEvent from the default messenger after being
 * enabled, then unregisters and calls Finish.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionLootPackChestSequenceFinished : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<LootChestSequenceFinishedEvent>(this, OnLootChestSequenceFinishedEvent);
		}

		private void OnLootChestSequenceFinishedEvent(LootChestSequenceFinishedEvent evt)
		{
			Messenger.Default.Unregister<LootChestSequenceFinishedEvent>(this, OnLootChestSequenceFinishedEvent);
			Finish();
		}
	}
}
