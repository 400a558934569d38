/*
 * Plays the game-over camera; OnExit is empty, so the machine stays in GameOver.
 */
using UnityEngine;

public class StageStateGameOver : StageStateBase
{
	public StageStateGameOver(StageStateMachine stateMachine) : base(stateMachine)
	{
	}
	
	public override void OnEnter()
	{
		_stateMachine.StageManager.CommandManager.PlayCameraGameOver();
	}
	
	public override void OnExit()
	{
	}
}
