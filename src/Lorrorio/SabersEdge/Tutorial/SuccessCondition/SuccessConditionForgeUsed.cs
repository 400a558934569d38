/*
 * Calls Finish on the first ForgeUsedEvent from the default messenger, unregistering the handler
 * so later uses are ignored.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionForgeUsed : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<ForgeUsedEvent>(this, OnForgeUsedEvent);
		}

		private void OnForgeUsedEvent(ForgeUsedEvent evt)
		{
			Messenger.Default.Unregister<ForgeUsedEvent>(this, OnForgeUsedEvent);
			Finish();
		}
	}
}
