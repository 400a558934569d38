/*
 * Moves a character among preallocated state objects, one per registered CharacterState, calling
 * OnExit on the old state and OnEnter on the new one. Changes are delayed by default: each pending
 * change waits one frame longer than the previous one, so back-to-back requests apply in call
 * order on successive frames. A defeated character accepts only Idle.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;


public class CharacterStateMachine
{
	private readonly CharacterComponent _characterComponent;
	private CharacterState _currentStateType;
	private CharacterStateBase _currentState;

	private readonly Dictionary<CharacterState, CharacterStateBase> _states;

	private int _stateChangeDelay;

	public CharacterStateMachine(CharacterComponent characterComponent)
	{
		_characterComponent = characterComponent;

		_states = new Dictionary<CharacterState, CharacterStateBase>
			{
				{CharacterState.Attacked, new CharacterStateAttacked(this)},
				{CharacterState.Attacking, new CharacterStateAttacking(this)},
				{CharacterState.Casting, new CharacterStateCasting(this)},
				{CharacterState.Defeated, new CharacterStateDefeated(this)},
				{CharacterState.Defending, new CharacterStateDefending(this)},
				{CharacterState.Idle, new CharacterStateIdle(this)},
				{CharacterState.Moving, new CharacterStateMoving(this)},
				{CharacterState.SwitchingWeapon, new CharacterStateSwitchingWeapon(this)},
				{CharacterState.ActionPreparation, new CharacterStateActionPreparation(this)},
			};
	}

	public CharacterComponent CharacterComponent
	{
		get { return _characterComponent; }
	}

	public CharacterState CurrentState
	{
		get { return _currentStateType; }
	}

	public void ChangeState(CharacterState state, bool delayed = true)
	{
		// This check runs again when a delayed change is finally applied, so reaching Defeated in
		// the meantime also blocks that change.
		if (_currentStateType == CharacterState.Defeated && state != CharacterState.Idle)
		{
			return;
		}

		if (delayed)
		{
			_stateChangeDelay++;
			// The counter staggers pending changes: three delayed calls in one frame wait 0, 1 and
			// 2 frames, and each applied change lowers the counter again.
			new Task(DelayChangeState(state, _stateChangeDelay - 1), true);
		}
		else
		{
			FinishState();
			_currentStateType = state;
			// The dictionary indexer throws KeyNotFoundException for a state not registered in the
			// constructor.
			_currentState = _states[state];
			_currentState.OnEnter();

			if (_stateChangeDelay > 0)
			{
				_stateChangeDelay--;
			}
		}
	}

	private IEnumerator DelayChangeState(CharacterState state, int nbFrames)
	{
		for (int i = 0; i < nbFrames; i++)
		{
			yield return null;
		}

		ChangeState(state, false);
	}

	public void FinishState()
	{
		if (_currentState != null)
		{
			_currentState.OnExit();
		}
	}
}
