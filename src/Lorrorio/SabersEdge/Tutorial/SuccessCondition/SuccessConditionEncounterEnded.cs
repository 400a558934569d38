using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes when an encounter ends with the outcome set in _victory.
	/// </summary>
	public class SuccessConditionEncounterEnded : SuccessConditionBase
	{
		[SerializeField]
		private bool _victory;

		private void OnEnable()
		{
			Messenger.Default.Register<EncounterEndedEvent>(this, OnEncounterEnded);
		}

		private void OnEncounterEnded(EncounterEndedEvent evt)
		{
			// Unregisters even when the outcome does not match, so a mismatched result leaves this
			// condition waiting forever.
			Messenger.Default.Unregister<EncounterEndedEvent>(this, OnEncounterEnded);
			if(evt.Victory == _victory)
			{
				Finish();
			}
		}
	}
}
