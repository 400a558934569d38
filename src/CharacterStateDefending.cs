/*
 * Fires TriggerAction on entry, then starts the sequence named by the animator's SequenceID plus
 * "_defence", e.g. "hero_defence" for the ID "hero"; exiting does nothing.
 */
using UnityEngine;

public class CharacterStateDefending : CharacterStateBase
{
	private readonly int _triggerAction = Animator.StringToHash("TriggerAction");

	public CharacterStateDefending(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		_stateMachine.CharacterComponent.CharacterAnimator.SetTrigger(_triggerAction);
        _sequenceManager.StartSequence(_stateMachine.CharacterComponent.CharacterAnimator.SequenceID + "_defence");
	}

	public override void OnExit()
	{
	}
}
