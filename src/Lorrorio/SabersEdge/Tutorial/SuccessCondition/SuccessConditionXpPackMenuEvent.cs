/*
 * Finishes a tutorial step on one chosen stage of the XP pack purchase flow. The inspector enum
 * picks which single messenger event is subscribed on enable. That event's handler unsubscribes
 * itself before calling Finish, so the step completes once per registration.
 */
using UnityEngine;

using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionXpPackMenuEvent : SuccessConditionBase
	{
		/// <summary>
		/// Each value maps to one event type in the switch in OnEnable; a new value needs its own
		/// case and handler, or nothing gets subscribed.
		/// </summary>
		public enum XpPackMenuEvent
		{
			XpPackPopupOpened,
			PackSelected,
			QuantityConfirmed,
			XpUpgradePurchased
		}
	
		[SerializeField]
		private XpPackMenuEvent _xpPackMenuEvent;
	
		private void OnEnable()
		{
			switch (_xpPackMenuEvent) {
			case XpPackMenuEvent.XpPackPopupOpened:
				Messenger.Default.Register<XpPackPopupOpenedEvent>(this, OnXpPackPopupOpenedEvent);
				break;
			case XpPackMenuEvent.PackSelected:
				Messenger.Default.Register<XpPackPopupPackSelectedEvent>(this, OnXpPackPopupPackSelectedEvent);
				break;
			case XpPackMenuEvent.QuantityConfirmed:
				Messenger.Default.Register<XpPackPopupQuantityConfirmedEvent>(this, OnXpPackPopupQuantityConfirmedEvent);
				break;
			case XpPackMenuEvent.XpUpgradePurchased:
				Messenger.Default.Register<XpUpgradePurchasedEvent>(this, OnXpUpgradePurchasedEvent);
				break;
			}
		}
	
		/// <summary>
		/// All four handlers follow the same pattern, unsubscribe then Finish, and none reads the
		/// event payload.
		/// </summary>
		private void OnXpPackPopupOpenedEvent(XpPackPopupOpenedEvent evt)
		{
			Messenger.Default.Unregister<XpPackPopupOpenedEvent>(this, OnXpPackPopupOpenedEvent);
			Finish();
		}
	
		private void OnXpPackPopupPackSelectedEvent(XpPackPopupPackSelectedEvent evt)
		{
			Messenger.Default.Unregister<XpPackPopupPackSelectedEvent>(this, OnXpPackPopupPackSelectedEvent);
			Finish();
		}
	
		private void OnXpPackPopupQuantityConfirmedEvent(XpPackPopupQuantityConfirmedEvent evt)
		{
			Messenger.Default.Unregister<XpPackPopupQuantityConfirmedEvent>(this, OnXpPackPopupQuantityConfirmedEvent);
			Finish();
		}
	
		private void OnXpUpgradePurchasedEvent(XpUpgradePurchasedEvent evt)
		{
			Messenger.Default.Unregister<XpUpgradePurchasedEvent>(this, OnXpUpgradePurchasedEvent);
			Finish();
		}
	}
}
