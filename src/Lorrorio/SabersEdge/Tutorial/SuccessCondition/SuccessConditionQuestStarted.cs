/*
 * Listens for quest started messages while enabled, and on the first one with the configured quest
 * type it unregisters and calls Finish.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionQuestStarted : SuccessConditionBase
	{
		[SerializeField]
		private QuestType _questType;

		private void OnEnable()
		{
			Messenger.Default.Register<QuestStartedEvent>(this, OnQuestStarted);
		}

		private void OnDisable()
		{
			Messenger.Default.Unregister<QuestStartedEvent>(this, OnQuestStarted);
		}

		private void OnQuestStarted(QuestStartedEvent evt)
		{
			// Quests of other types are ignored, and listening continues until disable.
			if(evt.QuestType == _questType)
			{
				Messenger.Default.Unregister<QuestStartedEvent>(this, OnQuestStarted);
				Finish();
			}
		}
	}
}
