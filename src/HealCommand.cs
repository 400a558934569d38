using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;

/// <summary>
/// Heal command: plays the caster's healing animation and a healed reaction on every living target,
/// then completes when "SpecialEndOfAnim" fires.
/// </summary>
public class HealCommand : BaseCommand
{
	private int _paramSpecialType = Animator.StringToHash("ParamSpecialType");
	public HealCommand( ConnectionInfo info, bool focusCommand ) : base( info, focusCommand )
	{
	}

	protected override void PopulateCustomTarget()
	{
		// Nothing
	}

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animator = _character.CharacterAnimator;
		// The "_special" suffix must match the ID ended in OnCommandCompleted, or the sequence is
		// never closed.
		_sequenceID = animator.SequenceID + "_special";

		// Preparation is only entered here when it has not already started, so a player already in
		// ActionPreparation keeps its current special type.
		if( _character.IsAIPlayer || _character.State != CharacterState.ActionPreparation )
		{
			// speed up startup for AI and player (PREPARATION_LIMIT); AI is too fast in the starup until end_state is started
			_character.CharacterAnimator.SetFloat( _paramSpecialType, (int)SpecialAttack.Heal );
			_character.OnActionPreparation( AbilityType.Special );
		}

		_character.OnCast();

		_sequenceManager.CreateSequence( _sequenceID, false /*withFlow*/);
		_sequenceManager.AddActionToSequence(_sequenceID,Sequence.TRIGGER_START, new Sequence.SequenceOperation(animator.SequenceAnimHealing), null);
		_sequenceManager.AddActionToSequence(_sequenceID,"SpecialEndOfAnim", new Sequence.SequenceOperation(SetClosingAnimState), null);
		// Registered before the per-target actions, so the skill executes before each healed
		// animation on the same trigger.
		_sequenceManager.AddActionToSequence(_sequenceID,"HealingEffect", new Sequence.SequenceOperation(OnExecuteSkill), null);

		// when emitting, do not optimize for the fact that it is the same animation, it looks better as individual animation coutn, also check if the target is still alive
		foreach( BoardCell targetCell in _targetCells)
		{
			CharacterComponent targetCharacter = targetCell.Content as CharacterComponent;
			// Cells whose content is empty, not a character, or defeated get no healed animation;
			// an empty target list still plays the caster animation.
			if( targetCharacter != null && !targetCharacter.IsDefeated() )
			{
				object[] args = {0};
				_sequenceManager.AddActionToSequence(_sequenceID,"HealingEffect", new Sequence.SequenceOperation(targetCharacter.CharacterAnimator.SequenceAnimHealed), args);
			}
		}

		// Added last so completion runs after every other "SpecialEndOfAnim" action.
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

		// Ending the sequence is wrapped in a Task because EndSequence is run as a coroutine.
		new Task(_sequenceManager.EndSequence(_sequenceID, true), true);

		base.OnCommandCompleted();
	}
}
