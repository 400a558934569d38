/*
 * Listens for quest navigation opened messages while enabled, and calls Finish when one carries
 * the configured quest type.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionQuestNavigationOpened : SuccessConditionBase
	{
		[SerializeField]
		private QuestType _questType;

		private void OnEnable()
		{
			Messenger.Default.Register<QuestNavigationOpened>(this, OnEvent);
		}

		private void OnDisable()
		{
			// Unregistering on disable means a disabled condition receives nothing, even before a
			// match.
			Messenger.Default.Unregister<QuestNavigationOpened>(this, OnEvent);
		}

		private void OnEvent(QuestNavigationOpened evt)
		{
			// Another quest type keeps this condition listening.
			if (_questType == evt.QuestType)
			{
				Messenger.Default.Unregister<QuestNavigationOpened>(this, OnEvent);
				Finish();
			}
		}
	}
}
