/*
 * Resets ParamActionStance to 0 on entry, which clears the stance the action preparation state
 * sets; exiting does nothing.
 */
using UnityEngine;

public class CharacterStateIdle : CharacterStateBase
{
	private readonly int _paramActionStance = Animator.StringToHash("ParamActionStance");

	public CharacterStateIdle(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		_stateMachine.CharacterComponent.CharacterAnimator.SetInteger(_paramActionStance, 0);
	}

	public override void OnExit()
	{
	}
}
