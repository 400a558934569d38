/*
 * Listens for either the faction popup opening or the faction popup closing, chosen by _opened. On
 * the first matching message it unregisters that handler and calls Finish.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionFactionPopupOpened : SuccessConditionBase
	{
		[SerializeField]
		private bool _opened;

		private void OnEnable()
		{
			// Only one of the two message types is registered, so the other message type never
			// reaches this condition.
			if (_opened)
				Messenger.Default.Register<FactionPopupOpenedEvent>(this, OnFactionPopupOpenedEvent);
			else
				Messenger.Default.Register<FactionPopupClosedEvent>(this, OnFactionPopupClosedEvent);
		}

		private void OnFactionPopupOpenedEvent(FactionPopupOpenedEvent evt)
		{
			Messenger.Default.Unregister<FactionPopupOpenedEvent>(this, OnFactionPopupOpenedEvent);
			Finish();
		}

		private void OnFactionPopupClosedEvent(FactionPopupClosedEvent evt)
		{
			Messenger.Default.Unregister<FactionPopupClosedEvent>(this, OnFactionPopupClosedEvent);
			Finish();
		}
	}
}
