using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;

/// <summary>
/// Inner Eye command: plays the caster's blessing animation and a blessed reaction carrying
/// "ClearStatusEffect" on each living target.
/// </summary>
public class InnerEyeCommand : BaseCommand
{
	private int _paramSpecialType = Animator.StringToHash("ParamSpecialType");
	public InnerEyeCommand( ConnectionInfo info, bool focusCommand ) : base( info, focusCommand )
	{
	}

	protected override void PopulateCustomTarget()
	{
		// Nothing
	}

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animator = _character.CharacterAnimator;
		// Must equal the ID rebuilt in OnCommandCompleted, which reads SequenceID again instead of
		// using _sequenceID.
		_sequenceID = animator.SequenceID + "_special";

		if( _character.IsAIPlayer || _character.State != CharacterState.ActionPreparation )
		{
			// speed up startup for AI and player (PREPARATION_LIMIT); AI is too fast in the starup until end_state is started
			_character.CharacterAnimator.SetFloat( _paramSpecialType, (int)SpecialAttack.InnerEye );
			_character.OnActionPreparation( AbilityType.Special );
		}

		_character.OnCast();

		_sequenceManager.CreateSequence( _sequenceID, false /*withFlow*/);
		_sequenceManager.AddActionToSequence(_sequenceID,Sequence.TRIGGER_START, new Sequence.SequenceOperation(animator.SequenceAnimInnerEying), null);
		// Closing state, skill execution and target reactions all share "BlessingEffect" and run
		// in the order added.
		_sequenceManager.AddActionToSequence(_sequenceID,"BlessingEffect", new Sequence.SequenceOperation(SetClosingAnimState), null);
		_sequenceManager.AddActionToSequence(_sequenceID,"BlessingEffect", new Sequence.SequenceOperation(OnExecuteSkill), null);

        // when emitting, do not optimize for the fact that it is the same animation, it looks better as individual animation coutn, also check if the target is still alive
        for( int i=0; i<_targetCells.Count; ++i)
        {
            BoardCell targetCell = _targetCells[i];
            CharacterComponent targetCharacter = targetCell.Content as CharacterComponent;
            if( targetCharacter != null && !targetCharacter.IsDefeated() )
            {
                // The second argument names the effect the blessed animation applies to the
                // target.
                object[] args = { 0, "ClearStatusEffect" };
                _sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", new Sequence.SequenceOperation(targetCharacter.CharacterAnimator.SequenceAnimBlessed), args);
            }
        }

		// Completion waits for "SpecialEndOfAnim", which is added after every target action.
		_sequenceManager.AddActionToSequence(_sequenceID,"SpecialEndOfAnim", new Sequence.SequenceOperation(SequenceEndOfAnim), null);
		_sequenceManager.StartSequence(_sequenceID);


	}

	protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		OnCommandCompleted();
	}


	// the animator gets the command is to let us know we can cleanup/reset the animator for the next command
	protected override void OnCommandCompleted()
	{
		_character.OnIdle();

		new Task( _sequenceManager.EndSequence( _character.CharacterAnimator.SequenceID + "_special" , true), true);

		base.OnCommandCompleted();
	}
}
