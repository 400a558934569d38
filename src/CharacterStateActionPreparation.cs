/*
 * Puts the animator in the active ability's stance on entry by writing that ability's integer
 * value to ParamActionStance; exiting does nothing.
 */
using UnityEngine;

public class CharacterStateActionPreparation : CharacterStateBase
{
	private readonly int _paramActionStance = Animator.StringToHash("ParamActionStance");

	public CharacterStateActionPreparation(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		_stateMachine.CharacterComponent.CharacterAnimator.SetInteger(_paramActionStance, (int) _stateMachine.CharacterComponent.ActiveAbility);
	}

	public override void OnExit()
	{
	}
}
