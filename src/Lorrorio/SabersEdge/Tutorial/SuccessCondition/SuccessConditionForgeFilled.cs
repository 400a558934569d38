/*
 * Calls Finish on the first ForgeFilledEvent sent through the default messenger, then unregisters
 * so later fills are ignored.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionForgeFilled : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<ForgeFilledEvent>(this, OnForgeFilledEvent);
		}

		private void OnForgeFilledEvent(ForgeFilledEvent evt)
		{
			Messenger.Default.Unregister<ForgeFilledEvent>(this, OnForgeFilledEvent);
			Finish();
		}
	}
}
