/*
 * Runs a whirlwind special action by building its own sequence without calling the base start.
 * Keyed by the animator's sequence ID plus "_special", it registers caster particles, the closing
 * animation state, hit particles, the skill execution, then hit particles and a hit reaction per
 * undefeated target character, and an end trigger that completes the command. Completion despawns
 * every pooled prop, idles the character and ends the sequence.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.Core;

public class WhirlwindCommand : BaseSpecialActionCommand
{
    public WhirlwindCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animator = _character.CharacterAnimator;
		_sequenceID = animator.SequenceID + "_special";

		_character.OnCast();

		_sequenceManager.CreateSequence(_sequenceID, false);

		// Every action given arguments here receives this single string "Whirlwind".
		object[] paramArray = new object[] { "Whirlwind" };

		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", animator.SequenceAnimAttackParticles, paramArray);

		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", SetClosingAnimState, paramArray);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", OnHitParticles, paramArray);
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", OnExecuteSkill, null);

		for( int i = 0; i < _targetCells.Count; i++)
		{
			if (_targetCells[i].Content != null && _targetCells[i].Content is CharacterComponent)
			{
				CharacterComponent targetCharacter = _targetCells[i].Content as CharacterComponent;
				
				if ( targetCharacter != null && !targetCharacter.IsDefeated() )
				{	
					_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", targetCharacter.CharacterAnimator.SequenceAnimHitParticles, paramArray);
					_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", targetCharacter.CharacterAnimator.SequenceAnimHit, null);
					
					// The target's attacked state is set now, while the sequence is being built,
					// not when its hit trigger fires.
					targetCharacter.OnAttacked();
				}
			}
		}
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim, paramArray);	
		
		_sequenceManager.StartSequence(_sequenceID);		
	}

	protected override void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, params object[] paramObject)
	{
		OnCommandCompleted();		
	}

	protected override void OnCommandCompleted()
	{
		// Empties the entire Prop pool, not only this command's props.
		PoolManager.Pools[Pools.Prop].DespawnAll();

		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true), true);
		base.OnCommandCompleted();
	}
}
