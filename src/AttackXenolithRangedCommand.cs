using UnityEngine;
using Lorrorio.SabersEdge.Data;

/// <summary>
/// Ranged attack for the Xenolith: hit particles and hit reactions on each living target, driven by
/// the Xenolith animator's move handlers.
/// </summary>
public class AttackXenolithRangedCommand : BaseAttackCommand
{
    private XenolithAnimatorComponent _animatorComponent;

    private int _paramAttackLevel = Animator.StringToHash("ParamAttackLevel");

    private Vector3 _startPosition;

    public AttackXenolithRangedCommand( ConnectionInfo info, int level, bool focusCommand, float secondaryTargetsPowerRatio = 1.0f ) : base( info, level, focusCommand)
	{
        _secondaryTargetsPowerRatio = secondaryTargetsPowerRatio;
        // Looked up once here; OnCommandStart assumes the child component exists.
        _animatorComponent = _character.gameObject.GetComponentInChildren<XenolithAnimatorComponent>();
    }

	protected override void PopulateCustomTarget()
	{
		// Nothing
	}

	protected override void OnCommandStart()
	{
        // The animator calls these handlers so the body can jump to the first target and back
        // during the animation.
        _animatorComponent.MoveToTargetHandler = MoveToTarget;
        _animatorComponent.MoveToInitialPositionHandler = MoveBackToOrigin;

        CharacterAnimatorComponent animator = _character.CharacterAnimator;
		_sequenceID = animator.SequenceID + "_attack";

		animator.SetFloat(_paramAttackLevel, kAttackLevel);

		if( _character.IsAIPlayer || _character.State != CharacterState.ActionPreparation )
		{
			// speed up startup for AI and player (PREPARATION_LIMIT); AI is too fast in the starup until end_state is started
			_character.OnActionPreparation( AbilityType.AttackRanged );
		}

		_character.OnAttack();

		_sequenceManager.CreateSequence( _sequenceID, false /*withFlow*/);

		// Key/value pairs shared by the closing state, hit particles and the end-of-anim action.
		object[] parameters = {"Level", kAttackLevel, "WeaponType", _character.Character.GearSetController.RangedWeaponType};

		_sequenceManager.AddActionToSequence(_sequenceID,"AttackOnHit", new Sequence.SequenceOperation(SetClosingAnimState), parameters);
		// Skill executes after the closing state on "AttackOnHit" and before each target's hit
		// animation.
		_sequenceManager.AddActionToSequence(_sequenceID,"AttackOnHit", new Sequence.SequenceOperation(OnExecuteSkill), null);

		// when emitting, do not optimize for the fact that it is the same animation, it looks better as individual animation coutn, also check if the target is still alive
		for( int i=0; i<_targetCells.Count; ++i)
		{
			BoardCell targetCell = _targetCells[i];
			CharacterComponent targetCharacter = targetCell.Content as CharacterComponent;
			if( targetCharacter != null && !targetCharacter.IsDefeated() ) 
			{
				_sequenceManager.AddActionToSequence(_sequenceID,"AttackHitParticles", new Sequence.SequenceOperation(targetCharacter.CharacterAnimator.SequenceAnimHitParticles), parameters);
				_sequenceManager.AddActionToSequence(_sequenceID,"AttackOnHit", new Sequence.SequenceOperation(targetCharacter.CharacterAnimator.SequenceAnimHit), null);
				// Targets are flagged as attacked at setup time, before any hit animation plays.
				targetCharacter.OnAttacked();
			}
		}
		_sequenceManager.AddActionToSequence(_sequenceID,"AttackEndOfAnim", new Sequence.SequenceOperation(SequenceEndOfAnim), parameters);
		_sequenceManager.StartSequence(_sequenceID);

	}



	protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}

	// the animator gets the command is to let us know we can cleanup/reset the animator for the next command
	protected override void OnCommandCompleted()
	{
		base.OnCommandCompleted();
	}

    protected void MoveToTarget()
    {
        _startPosition = _character.transform.position;
        // Teleports rather than moves; uses only the first target cell, so at least one target is
        // required.
        _character.transform.position = _targetCells[0].transform.position;
    }

    protected void MoveBackToOrigin()
    {
        // Restores the position saved by MoveToTarget; calling this first would move to the
        // default zero vector.
        _character.transform.position = _startPosition;
    }
}
