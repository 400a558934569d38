/*
 * Subscribes to stage state changes on enable and ignores every state except the configured one;
 * on a match it unsubscribes and finishes.
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionEnterStageState : SuccessConditionBase
	{
		#region Editor variables

		[SerializeField]
		private StageState _stageState;

		#endregion

		#region unity event
		private void OnEnable()
		{
			EStageEvents.StageStateChangedEvent += OnStageStateChanged;
		}

		private void OnStageStateChanged(StageState stageState)
		{
			if (_stageState == stageState)
			{
				EStageEvents.StageStateChangedEvent -= OnStageStateChanged;
				Finish();
			}
		}

		#endregion
	}
}
