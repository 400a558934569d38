/*
 * Checks every face for tiles to drop. Any dropoff finishes the state, and the exit loops back
 * through Destruction and Generation, which return here while Evaluating holds.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class GridStateDropoff : GridStateBase
{
	#region Constructor
	public GridStateDropoff( GridStateMachine gridStateMachine ) 
		: base( gridStateMachine )
	{
	}
	// End Constructor
	#endregion
	
	#region Overriden Methods
	public override void OnEnter()
	{
		_manager.Evaluating = true;

		int dropOffCount = 0;
		foreach ( GridFaceComponent face in _component.Faces )
			dropOffCount += face.CheckForDropOffTiles();

		// When nothing drops, evaluation ends. Defeated AI characters lead to Reinforcement.
		// Otherwise the grid is disabled, any queued evaluation commands go to the stage as one
		// sequential group, and the stage state is finished.
		if ( dropOffCount > 0 )
		{
			_stateMachine.FinishState();
		}
		else
		{
			_manager.Evaluating = false;

			// if AI defeated need to go player reinforcement.
		    if (_manager.AICharactersDefeated > 0)
		    {
		        _stateMachine.ChangeState(GridState.Reinforcement);
		    }
		    else
		    {
                _stateMachine.ChangeState(GridState.Disabled);

                // No dropoffs to process, let's process the commands now
                if (_manager.EvaluationCommandGroup.CommandList.Count > 0)
                {
                    _manager.EvaluationCommandGroup.IsSequential = true;
                    _stageManager.AddCommands(_manager.EvaluationCommandGroup);
                }

                EStageEvents.FinishStageState();
            }
		}
	}

	public override void OnExit()
	{
		_stateMachine.ChangeState( GridState.Destruction, true );
	}
	// End Overriden Methods
	#endregion
}
