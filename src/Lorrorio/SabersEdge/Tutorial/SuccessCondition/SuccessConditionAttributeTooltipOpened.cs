/*
 * Finishes when an attribute tooltip opens, or when one closes, depending on the editor flag; on
 * enable it registers for only the chosen message.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionAttributeTooltipOpened : SuccessConditionBase
	{
		#region Editor variables

		[SerializeField]
		private bool _opened;

		#endregion

		private void OnEnable()
		{

			if (_opened)
			{
				Messenger.Default.Register<AttributeTooltipOpenedEvent>(this, OnTooltipOpenedEvent);
			}
			else
			{
				Messenger.Default.Register<AttributeTooltipClosedEvent>(this, OnTooltipClosedEvent);
			}
		}

		private void OnTooltipOpenedEvent(AttributeTooltipOpenedEvent evt)
		{
			// Unregistering before Finish makes each handler act once, so a second tooltip event
			// cannot end the step again.
			Messenger.Default.Unregister<AttributeTooltipOpenedEvent>(this, OnTooltipOpenedEvent);
			Finish();
		}

		private void OnTooltipClosedEvent(AttributeTooltipClosedEvent evt)
		{
			Messenger.Default.Unregister<AttributeTooltipClosedEvent>(this, OnTooltipClosedEvent);
			Finish();
		}
	}
}
