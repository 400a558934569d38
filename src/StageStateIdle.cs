/*
 * Opens each turn. On an AI turn it picks the enemy's target, fires turn start and lets the AI
 * play. On a human turn it enables input and starts two coroutines: one queues a skip when the
 * active face has no playable move, and one ends the game once the victory rule fails. Both tasks
 * are kept in fields so StopChecks can cancel them.
 */
using UnityEngine;
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Core;

public class StageStateIdle : StageStateBase 
{
	private Task _skipTurnCheckTask;
	private Task _rulesCheckTask;

	public StageStateIdle(StageStateMachine stateMachine) : base(stateMachine )
	{
	}

	public override void OnEnter()
	{
		var playerManager = _stateMachine.StageManager.PlayerManager;
		// Does nothing until InitializeEncounter has created the player manager.
		if(playerManager == null) return;
		
		foreach(CharacterComponent player in playerManager.PlayerCharacters)
		{
			player.HealthComponent.ShowActive (false);
		}
		// Target selection is turned on for both kinds of turn, but OnExit turns it off only after
		// a human turn.
		_stateMachine.StageManager.PlayerCanSelectTarget = true;
		
		if(playerManager.IsCurrentPlayerAI)
		{
			_stateMachine.StageManager.UpdateEnemyTarget();

			TriggerTurnStart();
			DataManager.Instance.AIPlayer.Play();

			_stateMachine.StageManager.GridManager.CameraComponent.CloseEnemyDoor (true);
		}
		else
		{
			_stateMachine.StageManager.SetPlayerCharacterTurn();

			InGameInputs	inGameInputs = RegisterComponent.GetComponent<InGameInputs>("Grid");
			inGameInputs.enabled = true;
			_stateMachine.StageManager.GridManager.CameraComponent.CloseEnemyDoor (false);

			// On a human turn, TriggerTurnStart runs inside this coroutine after four frames, not
			// here.
			_skipTurnCheckTask = new Task(DelayedCheckIfPlayerHasPlayableMove(), true); 

			_rulesCheckTask = new Task(CheckIfVictoryRuleFailed(), true);
					
		}
		
		CameoHolderComponent cameoHolder = RegisterComponent.GetComponent<CameoHolderComponent>("CameoHolder");
		cameoHolder.HideAllSideCameos();
		cameoHolder.SetCurrentCharacter(_stateMachine.StageManager.PlayerManager.CurrentCharacter);
	}

	private IEnumerator DelayedCheckIfPlayerHasPlayableMove()
	{
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		// wait a bit to be sure skill did not change something before
		
		TriggerTurnStart();
	
		// The coroutine waits while the active face is swapping, then checks for a playable move.
		while(_stateMachine.StageManager.GridManager.ActiveFace.IsSwapping())
		{
			yield return null;
		}

		// With no playable move, it shows the message, waits 0.3 seconds, queues the skip command
		// group and finishes Idle through the event, which leads to OnExit and CameraIntro.
		if(!_stateMachine.StageManager.GridManager.ActiveFace.HasPlayableMove(false))
		{
			UIInGameText noMoves = RegisterComponent.GetComponent<UIInGameText>("InGameText");
			noMoves.ShowNoMoves();
			yield return new WaitForSeconds(.3f);
			CommandGroup skipGroup = _stateMachine.StageManager.CommandManager.CommandCrafter.SkipTurn();
			_stateMachine.StageManager.AddCommands(skipGroup);
			EStageEvents.FinishStageState();
		}
	}

	#region IEnumerator Checking rules of Chapter fights
	public IEnumerator CheckIfVictoryRuleFailed()
	{	
		yield return null; // wait a frame so all skill trigger and stuff can be resolved before checking (GameStartTrigger for instance)
		
		// Polls once per frame until the game is over or the victory rule fails.
		while(!_stateMachine.StageManager.IsGameOver && !_stateMachine.StageManager.AdvancedFightRulesManager.HasVictoryRuleFailed())
		{
			yield return null;
		}

		// If the game ended first, nothing is sent; otherwise the game over is reported with
		// false.
		if(!_stateMachine.StageManager.IsGameOver)
		{
			_stateMachine.StageManager.PlayerManager.SendGameOverEvent(false);
		}
	}
	#endregion
	private void TriggerTurnStart()
	{
		// The turn-start trigger fires only when a current character exists, but the target is
		// always refreshed.
		if(_stateMachine.StageManager.PlayerManager.CurrentCharacter != null)
		{
			TurnStartInfos info = new TurnStartInfos();
			info.Character		= _stateMachine.StageManager.PlayerManager.CurrentCharacter;
			info.StageManager	= _stateMachine.StageManager;
			info.Character.Character.TurnStartTrigger(info);
		}
		
		_stateMachine.StageManager.CommandManager.TargetController.RefreshTarget();
	}
	
	public override void OnExit()
	{
		// The checks are stopped first, so neither coroutine acts after Idle ends.
		StopChecks();

		if(!_stateMachine.StageManager.PlayerManager.IsCurrentPlayerAI)
		{
			_stateMachine.StageManager.PlayerCanSelectTarget = false;
		}
		
		_stateMachine.ChangeState(StageState.CameraIntro);
	}

	/// <summary>
	/// Stops the turn's checks; a Move leaves Idle without OnExit, so ForceState stops them then.
	/// </summary>
	public void StopChecks()
	{
		if(_skipTurnCheckTask != null)
		{
			_skipTurnCheckTask.Stop();
			_skipTurnCheckTask = null;
		}

		if(_rulesCheckTask != null)
		{
			_rulesCheckTask.Stop();
			_rulesCheckTask = null;
		}
	}
}
