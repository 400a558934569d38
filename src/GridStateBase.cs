/*
 * Base for grid states. The constructor caches the machine, its GridManager and GridComponent, and
 * the stage and camera managers of the GameplayManager, so the manager's grid must exist before
 * any state is built. The input hooks default to doing nothing. AnalyzeGrid waits
 * kAnalyzingGridDelay seconds and then asks the machine to finish the state.
 */
using UnityEngine;
using System.Collections;

public abstract class GridStateBase
{
	#region Protected Members
	protected GridStateMachine _stateMachine;
	protected GridManager _manager;
	protected GridComponent _component;
	protected StageManager _stageManager;
	protected CameraManager _cameraManager;
	#endregion
	
	#region Constructor
	protected GridStateBase( GridStateMachine gridStateMachine )
	{
		_stateMachine = gridStateMachine;
		_manager = _stateMachine.GridManager;
		_component = _manager.GridComponent;
		
		GameplayManager gm = RegisterComponent.GetComponent<GameplayManager>( "GameplayManager" );
		_stageManager = gm.StageManager;
		_cameraManager = gm.CameraManager;
	}
	// End Constructor
	#endregion
	
	#region Abstract Methods
	public abstract void OnEnter();

	public abstract void OnExit();
	// End Abstract Methods
	#endregion
	
	#region Virtual Methods
	public virtual void OnConnectSlot( SlotComponent slot )
	{
		
	}
	
	public virtual void OnDragSlotStarted( SlotComponent slot )
	{
		
	}
	
	public virtual void OnDragSlotStopped( SlotComponent slot )
	{
		
	}
	
	public virtual void OnDragStopped()
	{
		
	}
	// End Virtual Methods
	#endregion
	
	#region Protected Methods and Coroutines

	protected float kAnalyzingGridDelay = 0.25f;
	/// <summary>
	/// The loop body runs only once; subclasses replace it with a poll that repeats the wait until
	/// their condition holds.
	/// </summary>
	protected virtual IEnumerator AnalyzeGrid()
	{
		while (true)
		{
			yield return new WaitForSeconds(kAnalyzingGridDelay);

			_stateMachine.FinishState();
			break;
		}
	}
	// End Protected Methods and Coroutines
	#endregion
}
