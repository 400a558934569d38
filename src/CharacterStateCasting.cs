/*
 * Fires the same TriggerAction animator trigger on entry as the attacking and defending states;
 * exiting does nothing.
 */
using UnityEngine;

public class CharacterStateCasting : CharacterStateBase
{
	private readonly int _triggerAction = Animator.StringToHash("TriggerAction");

	public CharacterStateCasting(CharacterStateMachine stateMachine) : base(stateMachine)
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
