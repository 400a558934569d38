/*
 * On enable, broadcasts a QuestStartedEvent for the inspector-set quest type through the default
 * MVVM Light messenger.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SendQuestStartedEvent : MonoBehaviour
	{
		[SerializeField]
		private QuestType _questType;

		void OnEnable()
		{
            Messenger.Default.Send(new QuestStartedEvent(_questType));
		}
	}
}
