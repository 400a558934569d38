/*
 * Plays the turn's camera intro, with type 2 for an AI player and 1 otherwise, and moves to Action
 * when finished.
 */
using Lorrorio.SabersEdge;
using UnityEngine;

public class StageStateCameraIntro : StageStateBase
{
	public StageStateCameraIntro(StageStateMachine stateMachine) : base(stateMachine )
	{
	}
	
	public override void OnEnter()
	{
		int introType = _stateMachine.StageManager.PlayerManager.IsCurrentPlayerAI ? 2 : 1;

		_stateMachine.StageManager.CommandManager.PlayCameraIntro(introType);
		
	}
	
	public override void OnExit()
	{
		_stateMachine.ChangeState(StageState.Action);
	}
}
