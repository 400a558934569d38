/*
 * Fires the animator's TriggerAction trigger on entry to start the action animation; exiting does
 * nothing.
 */
using UnityEngine;

public class CharacterStateAttacking : CharacterStateBase
{
	private readonly int _triggerAction = Animator.StringToHash("TriggerAction");

	public CharacterStateAttacking(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		_stateMachine.CharacterComponent.CharacterAnimator.SetTrigger(_triggerAction);
	}

	public override void OnExit()
	{
	}
}
