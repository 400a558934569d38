/*
 * Holds one instance of each stage state, keyed by StageState, and tracks the current one.
 * ChangeState enters a state directly without leaving the old one. Leaving happens through
 * FinishState, which only calls the current state's OnExit, and each OnExit chooses the next state
 * by calling ChangeState. The usual turn runs Idle, CameraIntro, Action, CameraOutro, Standby,
 * then back to CameraIntro or on to UpdateSpeeds.
 */
using System.Collections.Generic;

public class StageStateMachine 
{
	private readonly StageManager					_stageManager;
	
	private StageState 								_currentStateType;
	private StageStateBase							_currentState;
	private Dictionary<StageState, StageStateBase> 	_states;

	public StageStateMachine(StageManager stageManager)
	{
		_stageManager 	= stageManager;
		
		// Each state is created once and reused every turn, so fields such as Idle's tasks persist
		// between turns.
		_states			= new Dictionary<StageState, StageStateBase>()
		{
			{StageState.SceneOpen, new StageStateSceneOpen(this)},
			{StageState.BattleDialogue, new StageStateBattleDialogue(this)},
			{StageState.GameStartIntro, new StageStateGameStartIntro(this)},
			{StageState.Action, new StageStateAction(this)},
			{StageState.CameraIntro, new StageStateCameraIntro(this)},
			{StageState.CameraOutro, new StageStateCameraOutro(this)},
			{StageState.Idle, new StageStateIdle(this)},
			{StageState.Standby, new StageStateStandby(this)},
			{StageState.GameOver, new StageStateGameOver(this)},
			{StageState.UpdateSpeeds, new StageStateUpdateSpeeds(this)},
		};
	}
	
	public StageManager		StageManager
	{
		get { return _stageManager;	}
	}

	public StageState 							CurrentState 
	{ 
		get { return _currentStateType;	}	
	}

	public void ChangeState(StageState state) 
	{
		
		_currentStateType = state;
		// A StageState missing from the dictionary throws a KeyNotFoundException.
		_currentState = _states[state]; 
		// The current state is set before OnEnter, so a state that finishes during its own OnEnter
		// exits itself; if that leads to another ChangeState, the inner change notifies first.
		_currentState.OnEnter();
		
		// PlayerManager is null before InitializeEncounter, as when the constructor enters
		// SceneOpen.
		if(_stageManager.PlayerManager != null)
		{
			_stageManager.PlayerManager.OnStageStateChanged(state);
		}
		
		EStageEvents.StageStateChanged(state);
	}
	
	/// <summary>
	/// A forced change (a Move) leaves the current state without its OnExit, so the Idle state's
	/// turn checks are stopped first, as its OnExit stops them.
	/// </summary>
	public void ForceState(StageState state)
	{
		StageStateIdle idle = _currentState as StageStateIdle;
		if(idle != null)
		{
			idle.StopChecks();
		}
		ChangeState(state);
	}
	
	public void FinishState()
	{
		// Only the current state's OnExit runs; it does nothing before the first ChangeState.
		if(_currentState != null)
		{
			_currentState.OnExit();
		}
	}
}
