/*
 * Runs the boss's melee attack as a scripted sequence. It sets animator parameters, prepares and
 * starts the attack, works out the approach positions, then registers movement, skill and hit
 * actions under named triggers and starts the sequence. Movement comes in two legs: Move first
 * fires a transform trigger, MoveAfterTransform then walks from the origin to the destination, and
 * a later Move call walks back. The inherited Update advances and clears _move, and the inherited
 * _firstMoveCompleted flag decides which leg runs.
 */
using UnityEngine;

public class AttackEmpireBossMeleeCommand : AttackMeleeCommand
{
    private Vector3 _finalDestination;

    private int _paramCurrentWeapon = Animator.StringToHash("ParamCurrentWeapon");
    private int _paramIsMegaDefence = Animator.StringToHash("ParamIsMegaDefence");
    private int _paramAttackLevel = Animator.StringToHash("ParamAttackLevel");
    private int _triggerStopMove = Animator.StringToHash("TriggerStopMove");
	private int _triggerTransform = Animator.StringToHash("TriggerTransform");

    public AttackEmpireBossMeleeCommand(ConnectionInfo info, int level, bool focusCommand) : base(info, level, focusCommand)
    {
    }

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animComponent = _character.CharacterAnimator;
		
		_sequenceID = animComponent.SequenceID + "_attack";
		
		// Mega-defence is switched off and the current melee weapon's animation id is pushed
		// before the attack animation plays.
		animComponent.SetFloat(_paramIsMegaDefence, 0f);
		animComponent.SetFloat(_paramAttackLevel, kAttackLevel);
		animComponent.ResetTrigger(_triggerStopMove);
		_character.CharacterAnimator.SetFloat(_paramCurrentWeapon, _character.Character.GearSetController.MeleeWeaponType.AnimationId);

		
		if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.OnActionPreparation(Lorrorio.SabersEdge.Data.AbilityType.AttackMelee);
		}
		_character.OnAttack();

		// With no targets the command finishes at once and no sequence is built.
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
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackAttackParticles", animComponent.SequenceAnimAttackParticles, sequenceOperationParams);
		// Move, bound to AttackStartMove and TRIGGER_START, never starts the outbound walk itself;
		// only this entry does.
		_sequenceManager.AddActionToSequence(_sequenceID, "TransformationBeforeCompleted", MoveAfterTransform, sequenceOperationParams);
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackStartMove", Move, sequenceOperationParams);
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", OnExecuteSkill);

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
		_sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, Move, sequenceOperationParams);
		
		_sequenceManager.StartSequence(_sequenceID);
	}
	
	protected void Move(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		// Keeps the destination's x and y but the origin's depth, e.g. origin (0,0,5) and
		// destination (3.5,0,2) give (3.5,0,5). MoveAfterTransform walks to this value, so Move
		// must run before it.
		_finalDestination = new Vector3(_moveDest.x, _moveDest.y, _moveOrigin.z);

		if (_move == null)
		{
			// Before the outbound walk only the transform animation is requested; after it, the
			// return trip from the destination to the origin starts and keeps the current rotation
			// at both ends.
			if (!_firstMoveCompleted)
			{
				_character.CharacterAnimator.SetTrigger(_triggerTransform);
			}
			else
			{
				// A new walk starts only when none is running, because Update sets _move back to
				// null when a walk completes.
				_move = new CharacterMove(_character, CharacterMove.AnimMoveTrigger.IMMEDIATE, _finalDestination, _moveOrigin, 18.0f, _character.gameObject.transform.rotation, _character.gameObject.transform.rotation);
				_move.Start(false);
			}
		}
	}

    protected void MoveAfterTransform(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {

        if (!_firstMoveCompleted)
        {
            _move = new CharacterMove(_character, CharacterMove.AnimMoveTrigger.ANIM_ACTION_IDLE, _moveOrigin, _finalDestination, 18.0f);
            _move.Start(true);
            // The flag is set when the walk starts, so when this walk ends the inherited
            // OnMoveComplete takes its trigger-reset branch rather than raising AttackOnMovedTo.
            _firstMoveCompleted = true;
        }
    }
}
