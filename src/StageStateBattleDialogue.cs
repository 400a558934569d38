/*
 * Shows the encounter's battle dialogue, if there is one, before play starts. On exit it marks the
 * fight as started and moves to UpdateSpeeds.
 */
using Lorrorio.SabersEdge;
using Lorrorio.Core;
using System.Collections;
using UnityEngine;

public class StageStateBattleDialogue : StageStateBase
{
	public StageStateBattleDialogue(StageStateMachine stateMachine) : base(stateMachine )
	{
	}
	
	public override void OnEnter()
	{
		if(TransitionManager.Instance.Encounter.Dialogue == null)
		{
			// With no dialogue, the state finishes one frame later through FinishOnNextFrame
			// instead of inside OnEnter.
			new Task(FinishOnNextFrame(), true);
			return;
		}

		UIPopupQuest 		questPopup = RegisterComponent.GetComponent<UIPopupQuest>("PopUpQuest");
	
		// The dialogue is skipped, with an immediate finish, when the popup is missing or the
		// encounter is CompletedReplayable.
		if(questPopup != null && TransitionManager.Instance.Encounter.State != Lorrorio.SabersEdge.Data.EncounterState.CompletedReplayable)
		{
			System.Action finishDialogue = null;
			
			finishDialogue = () =>
			{
				// The handler removes itself before finishing, so a later OnDialogOver cannot
				// finish the state twice.
				questPopup.OnDialogOver -= finishDialogue;
				_stateMachine.FinishState();
			};

			questPopup.OnDialogOver += finishDialogue;
			questPopup.ShowDialog(TransitionManager.Instance.Encounter, Lorrorio.SabersEdge.Data.DialogueType.Battle);
		}
		else
		{
			_stateMachine.FinishState();
		}
	}

	private IEnumerator FinishOnNextFrame()
	{
		yield return null;
		_stateMachine.FinishState();
	}
	
	public override void OnExit()
	{	
		_stateMachine.StageManager.AdvancedFightRulesManager.SetGameStarted();

		_stateMachine.ChangeState(StageState.UpdateSpeeds);
	}
}
