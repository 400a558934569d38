/*
 * Finishes a tutorial step once the tutorial named by _tutorialId is complete. It finishes at once
 * on enable if the player's progression already holds its progress index, and otherwise on the
 * matching TutorialCompletedEvent.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionTutorialCompleted : SuccessConditionBase
	{
		[SerializeField]
		private string _tutorialId;
	
		private void OnEnable()
		{
			var tutorial = DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_tutorialId);
			var index = tutorial.ProgressIndex;
			if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(index)) {
				Finish();
			} else {
				Messenger.Default.Register<TutorialCompletedEvent>(this, OnTutorialCompleted);
			}
		}
	
		private void OnTutorialCompleted(TutorialCompletedEvent evt)
		{
			// Events for other tutorials are ignored and keep the subscription alive.
			if (evt.TutorialId == _tutorialId) {
				Finish();
				Messenger.Default.Unregister<TutorialCompletedEvent>(this, OnTutorialCompleted);
			}
		}
	
		private void OnDestroy()
		{
			// Drops every registration of this object, covering the case where the awaited event
			// never arrived.
			Messenger.Default.Unregister(this);
		}
	}
}
