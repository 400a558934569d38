/*
 * Plays a mega-defence action as a scripted sequence. It turns the mega-defence animator parameter
 * on and registers attack particles, the closing animation state and the skill; for each live
 * target it adds hit particles and AddDefence under named triggers, then starts the sequence.
 * Unlike the attack commands it calls no preparation or attack hooks and marks no target as
 * attacked. Reaching SpecialEndOfAnim completes the command, which idles the character and ends
 * the sequence.
 */
using UnityEngine;

public class MegaDefenceCommand : BaseCommand
{
	private AnimationEventHelper _helper;
	private int _paramIsMegaDefence = Animator.StringToHash("ParamIsMegaDefence");

	public MegaDefenceCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}

	protected override void PopulateCustomTarget()
	{
	}

	protected override void OnCommandStart()
	{
        CharacterAnimatorComponent animComponent = _character.CharacterAnimator;

        // Uses the same "_special" sequence id that BaseSpecialActionCommand uses for this
        // character.
        _sequenceID = animComponent.SequenceID + "_special";

	    // The boss attack commands set this back to 0 when they start.
	    animComponent.SetFloat(_paramIsMegaDefence, 1f);
		_sequenceManager.CreateSequence(_sequenceID, false);

        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", animComponent.SequenceAnimAttackParticles);
        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", SetClosingAnimState);
        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", OnExecuteSkill);

        // No parameter array is passed with these actions.
        foreach (BoardCell targetCell in _targetCells)
        {
            CharacterComponent targetCharacter = targetCell.Content as CharacterComponent;
            if (targetCharacter != null && !targetCharacter.IsDefeated())
            {
                _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", targetCharacter.CharacterAnimator.SequenceAnimHitParticles);
                _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", AddDefence);
            }
        }

        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim);
        _sequenceManager.StartSequence(_sequenceID);
	}

	protected void AddDefence(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}

	protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		OnCommandCompleted();
	}

	protected override void OnCommandCompleted()
	{
		_character.OnIdle();
		new Lorrorio.Core.Task(_sequenceManager.EndSequence(_sequenceID, true), true);
		base.OnCommandCompleted();
	}
}
