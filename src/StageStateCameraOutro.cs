/*
 * Plays the camera outro after commands resolve, then moves to Standby when finished.
 */
using UnityEngine;

public class StageStateCameraOutro : StageStateBase
{
	public StageStateCameraOutro(StageStateMachine stateMachine) : base(stateMachine)
	{
	}
	
	public override void OnEnter()
	{
		_stateMachine.StageManager.CommandManager.PlayCameraOutro();
	}
	
	public override void OnExit()
	{
		_stateMachine.ChangeState(StageState.Standby);
	}
}
