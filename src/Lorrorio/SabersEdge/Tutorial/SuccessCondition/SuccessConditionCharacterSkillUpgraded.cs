/*
 * Waits for the first CharacterSkillUpgradedEvent from the default messenger after being enabled,
 * then calls Finish.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionCharacterSkillUpgraded : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<CharacterSkillUpgradedEvent>(this, OnCharacterSkillUpgraded);
		}

		private void OnCharacterSkillUpgraded(CharacterSkillUpgradedEvent evt)
		{
			// Unregistering here means later skill upgrades no longer reach this handler.
			Messenger.Default.Unregister<CharacterSkillUpgradedEvent>(this, OnCharacterSkillUpgraded);

			Finish();
		}
	}
}
