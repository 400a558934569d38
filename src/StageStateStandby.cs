/*
 * Keeps the stage in evaluating mode while moves resolve. On finish it either loops back to
 * CameraIntro for commands still pending, or ends the move and goes to UpdateSpeeds.
 */
using UnityEngine;

public class StageStateStandby : StageStateBase 
{
	public StageStateStandby(StageStateMachine stateMachine) : base(stateMachine )
	{
	}
	
	public override void OnEnter()
	{
		//dead time during moves resolution
		_stateMachine.StageManager.Evaluating = true;
	}
	
	public override void OnExit()
	{
		// Pending commands repeat the CameraIntro, Action, CameraOutro, Standby loop until the
		// queue is empty.
		if(_stateMachine.StageManager.CommandManager.HasPendingCommands())
		{
			_stateMachine.ChangeState(StageState.CameraIntro);
		}
		else
		{
			//player move finished !
			_stateMachine.StageManager.Evaluating = false;
			
			if(!_stateMachine.StageManager.PlayerManager.IsCurrentPlayerAI)
			{
				// The fight rules' end-of-turn step runs only after a human player's turn.
				_stateMachine.StageManager.AdvancedFightRulesManager.EndOfPlayerCharacterTurn();
			}
			
			_stateMachine.ChangeState(StageState.UpdateSpeeds);
		}
	}
}
