/*
 * Runs a special action in which the character moves up beside its first target and later moves
 * back, with its weapon swapped for a glove prop on each hand. OnCommandStart works out both
 * positions, and the "SpecialStartMove" trigger or CustomSequenceHandling starts a move through
 * SequenceStartMove. Update advances that move, and on completion OnMoveComplete either marks the
 * outbound leg done or, after the return leg, completes the command. A new move starts only while
 * _move is null.
 */
using UnityEngine;

public class LifeDrainCommand : BaseSpecialActionCommand
{
	protected Vector3 _moveOrigin;
	protected Vector3 _moveDest;
	protected CharacterMove _move;
	protected bool _firstMoveCompleted = false;

	private int _triggerMove = Animator.StringToHash("TriggerMove");
	private int _triggerStopMove = Animator.StringToHash("TriggerStopMove");
	private int _paramSpecialType = Animator.StringToHash("ParamSpecialType");
	private int _paramSpecialMoving = Animator.StringToHash("ParamSpecialMoving");

	private float _targetDistance = 1.5f;

	public LifeDrainCommand( ConnectionInfo info, bool focusCommand ) : base( info, focusCommand )
	{
	}

	protected override void OnCommandStart()
	{
		_character.CharacterAnimator.ResetTrigger (_triggerStopMove);
		_character.CharacterAnimator.SetBool (_paramSpecialMoving, true);
		// With no target there is nowhere to move, so the command completes at once and skips the
		// base setup.
		if( _targetCells.Count > 0 )
		{
			SetMovementPositions();
		}
		else
		{
			OnCommandCompleted();
			return;
		}

		base.OnCommandStart();

		_helper.SpawnPropHandler = SpawnGloves;

		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialStartMove", new Sequence.SequenceOperation(SequenceStartMove), null );
	}

	protected void SpawnGloves()
	{
		_character.CharacterAnimator.RemoveWeaponOnCharacter();

		// Both props go under weapon bones after the regular weapon is removed; OnCommandCompleted
		// puts the weapon back.
		Transform t = LoadProp( Props.LifeDrain_prefab, _character.CharacterAnimator.WeaponBone1.transform );
		_props.Add(t);

		t = LoadProp( Props.LifeDrain_prefab, _character.CharacterAnimator.WeaponBone2.transform );
		// The second glove is mirrored for the other hand: it is turned 180 degrees about Y and
		// every scale axis is negated.
		t.localRotation = Quaternion.AngleAxis(180, new Vector3(0, 1, 0));
		t.localScale = new Vector3(-t.localScale.x, -t.localScale.y, -t.localScale.z);
		_props.Add(t);
	}


	protected override void CustomSequenceHandling(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		CharacterAnimatorComponent anim = _character.CharacterAnimator;
		anim.SetFloat(_paramSpecialType, (int)SpecialAttack.SwordOfCaladglog);
		SequenceStartMove(triggerInfo, paramObject);
	}

	protected virtual void SetMovementPositions()
	{
		if (_targetCells.Count > 0)
		{
			_moveOrigin = _character.gameObject.transform.position;
			BoardCell t = _targetCells [0];
			CharacterComponent targetCharacter = t.Content != null ? t.Content as CharacterComponent : null;
			bool targetIsAI = (targetCharacter == null || targetCharacter.IsAIPlayer);
			// With the target cell at x=4 and _targetDistance 1.5, an AI target or an empty cell
			// gives x=2.5 and a human-controlled target gives x=5.5.
			_moveDest = t.gameObject.transform.position + new Vector3 (targetIsAI ? -_targetDistance : _targetDistance, 0, 0);
		}
	}

	protected void SequenceStartMove(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		// start the move but not the blade
		if( _move == null  )
		{
			// Once the outbound leg is done, the next call builds the return leg from _moveDest to
			// _moveOrigin and keeps the current rotation.
			if( !_firstMoveCompleted )
			{
				// move to target position
				_move = new CharacterMove( _character, CharacterMove.AnimMoveTrigger.ANIM_SPECIAL_IDLE, _moveOrigin, _moveDest, 18f );
				_move.Start( false );
			}
			else
			{
				// move back to original position
				_move = new CharacterMove( _character, CharacterMove.AnimMoveTrigger.IMMEDIATE, _moveDest, _moveOrigin, 18f, _character.gameObject.transform.rotation, _character.gameObject.transform.rotation);
				_move.Start( false );
			}
		}
	}

	protected override void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}

	protected override void SetClosingAnimState( SequenceTriggerInfo triggerInfo, object[] paramObject )
	{
		// Nothing
	}

    protected void OnMoveComplete()
    {
        if (_firstMoveCompleted)
		{
			OnCommandCompleted();
		}
		else
		{
			_firstMoveCompleted = true;
		}
	}
	protected override void OnCommandCompleted()
	{
		_character.CharacterAnimator.SetWeaponOnCharacter();

		// reset triggers in case some of them were not consumed
		_character.CharacterAnimator.ResetTrigger( _triggerMove );

		base.OnCommandCompleted();
	}

	public override void Update()
	{
		base.Update();
		if( _move != null )
		{
			_move.Update();
			if( _move.Completed )
			{
				OnMoveComplete();
				// Clearing _move after OnMoveComplete lets the next SequenceStartMove call start
				// the return leg.
				_move = null;
			}
		}
	}

}
