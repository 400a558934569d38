/*
 * Registers for the skill-upgrade-popup-opened message on enable; the first one received
 * unregisters the handler and calls Finish, so the step ends once when that popup opens.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionCharacterSkillUpgradePopupOpened : SuccessConditionBase
	{
	    #region unity event
	    private void OnEnable()
	    {
            Messenger.Default.Register<SkillUpgradePopupOpenedEvent>(this, OnCharacterSkillUpgradePopupOpened);
	    }
		#endregion

		#region private methods

		void OnCharacterSkillUpgradePopupOpened(SkillUpgradePopupOpenedEvent evt)
		{
            Messenger.Default.Unregister<SkillUpgradePopupOpenedEvent>(this, OnCharacterSkillUpgradePopupOpened);
			Finish();
		}
		#endregion
	}
}
