/*
 * Fires the TriggerSwitchWeapon animator trigger on entry and starts the sequence whose ID is the
 * animator's SequenceID plus "_switchWeapon"; exiting does nothing.
 */
using UnityEngine;

public class CharacterStateSwitchingWeapon : CharacterStateBase
{
	private readonly int _triggerSwitchWeapon = Animator.StringToHash("TriggerSwitchWeapon");

	public CharacterStateSwitchingWeapon(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		_stateMachine.CharacterComponent.CharacterAnimator.SetTrigger(_triggerSwitchWeapon);

        _sequenceManager.StartSequence(_stateMachine.CharacterComponent.CharacterAnimator.SequenceID + "_switchWeapon");
	}

	public override void OnExit()
	{
		
	}
}
