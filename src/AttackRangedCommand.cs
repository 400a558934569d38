/*
 * Runs a ranged attack in place as a scripted sequence. It sets the attack level on the animator
 * and prepares and starts the attack. It then registers attack particles, the closing animation
 * state, the skill and each live target's hit reaction under named triggers before starting the
 * sequence. No movement is involved, and unlike the melee command it builds the sequence even when
 * there are no targets.
 */
using Lorrorio.Core;
using UnityEngine;

public class AttackRangedCommand : BaseAttackCommand
{
    private int _paramAttackLevel = Animator.StringToHash("ParamAttackLevel");
    
    /// <summary>
    /// The power ratio for secondary targets defaults to 1 and is stored in the inherited field.
    /// </summary>
    public AttackRangedCommand(ConnectionInfo info, int level, bool focusCommand, float secondaryTargetsPowerRatio = 1) : base(info, level, focusCommand)
    {
        _secondaryTargetsPowerRatio = secondaryTargetsPowerRatio;
    }

	protected override void PopulateCustomTarget()
	{
	}

	protected override void OnCommandStart()
    {
        CharacterAnimatorComponent animComponent = _character.CharacterAnimator;

        _sequenceID = animComponent.SequenceID + "_attack";

        animComponent.SetFloat(_paramAttackLevel, kAttackLevel);

        if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
        {
            _character.OnActionPreparation(Lorrorio.SabersEdge.Data.AbilityType.AttackRanged);
        }
        _character.OnAttack();

        _sequenceManager.CreateSequence(_sequenceID, false);
        object[] sequenceOperationParams = new object[]
        {
            "Level", kAttackLevel,
            "WeaponType", _character.Character.GearSetController.RangedWeaponType
        };
        _sequenceManager.AddActionToSequence(_sequenceID, "AttackAttackParticles", animComponent.SequenceAnimAttackParticles, sequenceOperationParams);
		// The closing animation state and the skill both run on AttackOnHit, together with each
		// target's hit animation added below.
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", SetClosingAnimState, sequenceOperationParams);
        _sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", OnExecuteSkill);

        for (int i = 0; i < _targetCells.Count; ++i)
        {
            CharacterComponent targetCharacter = _targetCells[i].Content as CharacterComponent;
            if (targetCharacter != null && !targetCharacter.IsDefeated())
            {
                _sequenceManager.AddActionToSequence(_sequenceID, "AttackHitParticles", targetCharacter.CharacterAnimator.SequenceAnimHitParticles, sequenceOperationParams);
                _sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", targetCharacter.CharacterAnimator.SequenceAnimHit);

                // Targets are marked as attacked while the sequence is built, before any hit
                // trigger.
                targetCharacter.OnAttacked();
            }
        }

        // SequenceEndOfAnim has an empty body, so reaching AttackEndOfAnim does not by itself
        // complete the command.
        _sequenceManager.AddActionToSequence(_sequenceID, "AttackEndOfAnim", SequenceEndOfAnim, sequenceOperationParams);
        _sequenceManager.StartSequence(_sequenceID);
    }

    protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
    }
}
