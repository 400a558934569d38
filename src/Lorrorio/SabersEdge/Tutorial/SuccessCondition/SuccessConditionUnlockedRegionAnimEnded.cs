/*
 * Finishes a tutorial step on the first OnRegionUnlockedAnimEndedEvent after enabling,
 * unsubscribing first so later events are ignored.
 */
using UnityEngine;

using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionUnlockedRegionAnimEnded : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<OnRegionUnlockedAnimEndedEvent>(this, OnRegionUnlockedAnimEnded);
		}
	
		private void OnRegionUnlockedAnimEnded(OnRegionUnlockedAnimEndedEvent evt)
		{
			Messenger.Default.Unregister<OnRegionUnlockedAnimEndedEvent>(this, OnRegionUnlockedAnimEnded);
			Finish();
		}
	}
}
