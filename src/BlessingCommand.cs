using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;

/// <summary>
/// Blessing command: plays the caster's blessing animation and a blessed reaction on each living
/// target, applies the skill on "BlessingEffect" and completes when "SpecialEndOfAnim" fires.
/// </summary>
public class BlessingCommand : BaseCommand
{
    private int _paramSpecialType = Animator.StringToHash("ParamSpecialType");

    public BlessingCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
        CharacterAnimatorComponent animator = _character.CharacterAnimator;
        _sequenceID = animator.SequenceID + "_special";

        if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
        {
            // The animator's special type takes the tile type id, as for every special move.
            _character.CharacterAnimator.SetFloat(_paramSpecialType, (int)_tileType.TypeId);
            _character.OnActionPreparation(AbilityType.Special);
        }

        _character.OnCast();

        _sequenceManager.CreateSequence(_sequenceID, false);
        _sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, animator.SequenceAnimBlessing, null);
        _sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", SetClosingAnimState, null);
        _sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", OnExecuteSkill, null);

        foreach (BoardCell targetCell in _targetCells)
        {
            CharacterComponent targetCharacter = targetCell.Content as CharacterComponent;
            if (targetCharacter != null && !targetCharacter.IsDefeated())
            {
                _sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", targetCharacter.CharacterAnimator.SequenceAnimBlessed, null);
            }
        }

        // Added last, so completion runs after every other "SpecialEndOfAnim" action.
        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim, null);
        _sequenceManager.StartSequence(_sequenceID);
    }

    protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        OnCommandCompleted();
    }

    protected override void OnCommandCompleted()
    {
        _character.OnIdle();
        new Task(_sequenceManager.EndSequence(_sequenceID, true), true);
        base.OnCommandCompleted();
    }
}
