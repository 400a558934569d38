/*
 * Waits for the first CharacterRarityUpgradedEvent from the default messenger after being enabled,
 * then calls Finish.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionCharacterUpgraded : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<CharacterRarityUpgradedEvent>(this, OnCharacterRarityUpgraded);
		}

		private void OnCharacterRarityUpgraded(CharacterRarityUpgradedEvent evt)
		{
			// Unregistering here means later rarity upgrades no longer reach this handler.
			Messenger.Default.Unregister<CharacterRarityUpgradedEvent>(this, OnCharacterRarityUpgraded);

			Finish();
		}
	}
}
