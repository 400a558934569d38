/*
 * Calls Finish once a gacha screen loaded message arrives. The handler is registered on enable and
 * is removed either after that first message or on disable.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionGachaOpened : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<GachaScreenLoadedEvent>(this, OnGachaOpened);
		}

		private void OnDisable()
		{
			Messenger.Default.Unregister<GachaScreenLoadedEvent>(this, OnGachaOpened);
		}

		private void OnGachaOpened(GachaScreenLoadedEvent gachaEvent)
		{
			Messenger.Default.Unregister<GachaScreenLoadedEvent>(this, OnGachaOpened);
			Finish();
		}
	}
}
