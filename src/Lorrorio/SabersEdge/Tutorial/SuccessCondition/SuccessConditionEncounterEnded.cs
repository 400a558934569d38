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
			// A mismatched result keeps this condition listening for the next encounter's end.
			if(evt.Victory == _victory)
			{
				Messenger.Default.Unregister<EncounterEndedEvent>(this, OnEncounterEnded);
				Finish();
			}
		}
	}
}
