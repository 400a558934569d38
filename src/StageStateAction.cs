/*
 * Runs the turn's queued commands, then waits for camera animation and any dying characters before
 * moving to CameraOutro. It is entered from CameraIntro's OnExit.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Events;
using System.Collections;
using System.Linq;
using UnityEngine;

public class StageStateAction : StageStateBase 
{
	public StageStateAction(StageStateMachine stateMachine) : base(stateMachine )
	{
	}
	
	public override void OnEnter()
	{
		// new turn as the command queue is being resolved
		Messenger.Default.Send<OnNewTurnEvent>(new OnNewTurnEvent()); 
		DataTracker.Instance.OnTurnEnd();
		_stateMachine.StageManager.CommandManager.ExecutePendingCommands();
	}
	
	public override void OnExit()
	{
		CharacterComponent playerCharacter = _stateMachine.StageManager.PlayerManager.CurrentCharacter;
		// End-of-turn buff handling runs only for a current character that exists and is not
		// defeated.
		if(playerCharacter != null && !playerCharacter.IsDefeated())
		{
			playerCharacter.BuffHandler.OnEndOfTurn();
		}
		
		new Task(WaitForDeathAnimBeforeExiting(), true);
	}

	private IEnumerator WaitForDeathAnimBeforeExiting()
	{
		// Concat is deferred, so each loop pass re-reads both character lists.
		var characters = _stateMachine.StageManager.PlayerManager.EnemyCharacters.Concat(_stateMachine.StageManager.PlayerManager.PlayerCharacters);

		// Checked once per frame; the state changes only when no camera animation is active and no
		// character is dying.
		while(_stateMachine.StageManager.CameraAnimationActive || characters.Any(c => c.IsDying))
		{
			yield return null;
		}

		Exit();
	}

    private void Exit()
	{
		_stateMachine.ChangeState(StageState.CameraOutro);
	}
}
