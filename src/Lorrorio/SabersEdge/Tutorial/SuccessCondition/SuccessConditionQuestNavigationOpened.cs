using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes when quest navigation opens for the configured quest type.
	/// </summary>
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
			Messenger.Default.Unregister<QuestNavigationOpened>(this, OnEvent);
		}

		private void OnEvent(QuestNavigationOpened evt)
		{
			// Unregisters on any opening, so a wrong quest type leaves this condition waiting
			// forever.
			Messenger.Default.Unregister<QuestNavigationOpened>(this, OnEvent);
			if (_questType == evt.QuestType)
			{
				Finish();
			}
		}
	}
}
