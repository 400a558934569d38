/*
 * Runs a melee attack as a scripted sequence in which the character walks up to the first target,
 * strikes and walks back. OnCommandStart computes the two endpoints and registers actions under
 * named triggers. SequenceStartMove starts a walk whenever none is running, and Update advances
 * that walk each frame. OnMoveComplete either raises AttackOnMovedTo after the outbound leg or
 * clears the move trigger after the return. _firstMoveCompleted is the only state that tells the
 * two legs apart.
 */
using UnityEngine;

public class AttackMeleeCommand : BaseAttackCommand
{
	protected Vector3 _moveOrigin;
	protected Vector3 _moveDest;

	protected CharacterMove _move;

	private int _paramAttackLevel = Animator.StringToHash("ParamAttackLevel");
	private int _triggerStopMove = Animator.StringToHash("TriggerStopMove");
	private int _triggerMove = Animator.StringToHash("TriggerMove");

	private float _targetDistance = 1.5f;

	public AttackMeleeCommand(ConnectionInfo info, int level, bool focusCommand) : base(info, level, focusCommand)
	{
	}

	protected override void PopulateCustomTarget()
	{
	}

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animComponent = _character.CharacterAnimator;

		_sequenceID = animComponent.SequenceID + "_attack";

		animComponent.SetFloat(_paramAttackLevel, kAttackLevel);
		animComponent.ResetTrigger(_triggerStopMove);

		// AI characters always re-enter preparation; a human player does so only when not already
		// in ActionPreparation.
		if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.OnActionPreparation(Lorrorio.SabersEdge.Data.AbilityType.AttackMelee);
		}
		_character.OnAttack();

		// Without targets there is nothing to walk to, so the command ends before any sequence
		// exists.
		if (_targetCells.Count > 0)
		{
			SetMovementPositions();
		}
		else
		{
			OnCommandCompleted();
			return;
		}

		_sequenceManager.CreateSequence(_sequenceID, false);
		object[] sequenceOperationParams = new object[]
		{
			"Level", kAttackLevel,
			"WeaponType", _character.Character.GearSetController.MeleeWeaponType
		};
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackStartMove", SequenceStartMove, sequenceOperationParams);
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", OnExecuteSkill);

		// Targets are told they are attacked while the sequence is being built, not when the hit
		// trigger arrives; empty or defeated cells get no hit actions.
		for (int i = 0; i < _targetCells.Count; ++i)
		{
			CharacterComponent targetCharacter = _targetCells[i].Content as CharacterComponent;
			if (targetCharacter != null && !targetCharacter.IsDefeated())
			{
				_sequenceManager.AddActionToSequence(_sequenceID, "AttackHitParticles", targetCharacter.CharacterAnimator.SequenceAnimHitParticles, sequenceOperationParams);
				_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", targetCharacter.CharacterAnimator.SequenceAnimHit);

				targetCharacter.OnAttacked();
			}
		}
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackLastAnim", SetClosingAnimState, sequenceOperationParams);
		// SequenceStartMove is also bound to the sequence start. Because it only starts a walk
		// when none is running, a trigger that arrives mid-walk is ignored.
		_sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, SequenceStartMove, sequenceOperationParams);
		
		_sequenceManager.StartSequence(_sequenceID);
	}

	protected virtual void SetMovementPositions()
	{
		// The origin is the character's current world position. The destination sits 1.5 units to
		// one side of the first target cell, e.g. a cell at x = 4 holding an AI character gives x
		// = 2.5, and one holding the player gives x = 5.5.
		if (_targetCells.Count > 0)
		{
			_moveOrigin = _character.gameObject.transform.position;

			BoardCell targetCell = _targetCells[0];
			CharacterComponent targetCharacter = (targetCell.Content != null) ? targetCell.Content as CharacterComponent : null; // -> We need a reference to a possible CharacterComponent cell content

			bool moveLeft = (targetCharacter == null) || targetCharacter.IsAIPlayer; // -> We always move left except if the target cell content is the player
			_moveDest = targetCell.gameObject.transform.position + new Vector3((moveLeft) ? -_targetDistance : +_targetDistance, 0, 0);
		}
	}


	/// <summary>
	/// Sequence Handling Functions
	/// </summary>
	protected void SequenceStartMove(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		// Only one walk runs at a time, since Update clears _move when a walk completes. The
		// outbound leg uses the ANIM_ACTION_IDLE mode, while the return uses IMMEDIATE and keeps
		// the current rotation at both ends; both move at speed 18.
		if (_move == null)
		{
			if( !_firstMoveCompleted )
			{
				_move = new CharacterMove(_character, CharacterMove.AnimMoveTrigger.ANIM_ACTION_IDLE, _moveOrigin, _moveDest, 18.0f);
				_move.Start(false);
			}
			else
			{
				_move = new CharacterMove(_character, CharacterMove.AnimMoveTrigger.IMMEDIATE, _moveDest, _moveOrigin, 18.0f, _character.gameObject.transform.rotation, _character.gameObject.transform.rotation );
				_move.Start(false);
			}
		}
	}

	protected void OnMoveComplete()
	{
        // Only the outbound leg raises AttackOnMovedTo and then flips the flag, so the next
        // completion is treated as the return.
        if (_firstMoveCompleted)
        {
            _character.CharacterAnimator.ResetTrigger(_triggerMove);
        }
        else
        {
            _sequenceManager.Trigger(new SequenceTriggerInfo(_sequenceID, "AttackOnMovedTo", 0), null);
            _firstMoveCompleted = true;
        }
	}

	protected override void OnCommandCompleted()
	{
		// Clearing the move trigger stops a pending trigger from firing after the command ends.
		_character.CharacterAnimator.ResetTrigger(_triggerMove);
		base.OnCommandCompleted();
	}

	public override void Update()
	{
		base.Update();
		// _move is cleared only after OnMoveComplete, so the next SequenceStartMove can start a
		// new leg.
		if (_move != null)
		{
			_move.Update();
			if (_move.Completed)
			{
				OnMoveComplete();
				_move = null;
			}
		}
	}
}
