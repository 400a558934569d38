/*
 * Finishes a tutorial step when a skill tooltip opens or, with _opened false, when one closes,
 * listening through the default messenger.
 */
using UnityEngine;

using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionSkillTooltipOpened : SuccessConditionBase
	{
		[SerializeField]
		private bool _opened;
	
		private void OnEnable()
		{
			// Only one of the two events is subscribed, chosen by the inspector flag, so the other
			// state change is ignored.
			if (_opened)
				Messenger.Default.Register<SkillTooltipOpenedEvent>(this, OnSkillTooltipOpenedEvent);
			else
				Messenger.Default.Register<SkillTooltipClosedEvent>(this, OnSkillTooltipClosedEvent);
		}
		
		private void OnSkillTooltipOpenedEvent(SkillTooltipOpenedEvent evt)
		{
			// Unsubscribing before Finish makes the handler fire once per registration.
			Messenger.Default.Unregister<SkillTooltipOpenedEvent>(this, OnSkillTooltipOpenedEvent);
			Finish();
		}
		
		private void OnSkillTooltipClosedEvent(SkillTooltipClosedEvent evt)
		{
			Messenger.Default.Unregister<SkillTooltipClosedEvent>(this, OnSkillTooltipClosedEvent);
			Finish();
		}
	}
}
