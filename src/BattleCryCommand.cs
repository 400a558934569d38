/*
 * Special-action command that builds and runs its own animation sequence instead of calling the
 * base start. The sequence ties custom handling, attack particles, the closing state and the skill
 * effect to named triggers. It adds hit effects for each living enemy on the target cells and ends
 * with the end-of-animation step. The helper's prop callback attaches an axe to each of the two
 * weapon bones.
 */
using PathologicalGames;
using UnityEngine;

public class BattleCryCommand : BaseSpecialActionCommand
{
	public BattleCryCommand( ConnectionInfo info, bool focusCommand )
		: base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnAxes;

		CharacterAnimatorComponent anim = _character.CharacterAnimator;
		
		// The suffix keeps this sequence's ID apart from the animator's own sequence ID.
		string seqID = anim.SequenceID + "_special";
		_sequenceID = seqID;

		_character.OnCast();

		_sequenceManager.CreateSequence(seqID, false);

		object[] args = new object[] { _tileType.TypeId };
		_sequenceManager.AddActionToSequence(seqID, Sequence.TRIGGER_START, 
                                             new Sequence.SequenceOperation(CustomSequenceHandling), args);
		_sequenceManager.AddActionToSequence(seqID, "SpecialAttackParticles", 
			                                 new Sequence.SequenceOperation(anim.SequenceAnimAttackParticles), args);
		_sequenceManager.AddActionToSequence(seqID, "SpecialAttackHit", 
			                                 new Sequence.SequenceOperation(SetClosingAnimState), args);
		// Two actions share this trigger, and the closing state is added before the skill effect.
		_sequenceManager.AddActionToSequence(seqID, "SpecialAttackHit",
			                                 new Sequence.SequenceOperation( OnExecuteSkill ), null);

		for( int i = 0; i < _targetCells.Count; i++ )
		{
			CharacterComponent enemy = _targetCells[i].Content as CharacterComponent;
			// Empty or defeated cells are skipped, so they get no hit particles or hit animation.
			if( enemy != null && !enemy.IsDefeated() )
			{
			    _sequenceManager.AddActionToSequence( seqID, "SpecialAttackHitParticles",
				                                      new Sequence.SequenceOperation( enemy.CharacterAnimator.SequenceAnimHitParticles ), args);

				_sequenceManager.AddActionToSequence(seqID, "SpecialAttackHit", 
					                                 new Sequence.SequenceOperation( enemy.CharacterAnimator.SequenceAnimHit ), null);
			}
		}

		_sequenceManager.AddActionToSequence( seqID, "SpecialEndOfAnim", 
			                                  new Sequence.SequenceOperation(SequenceEndOfAnim), null );

		// Nothing plays until this call, after every action is registered.
		_sequenceManager.StartSequence(seqID);
	}

    protected void SpawnAxes()
	{
		HidePlaceholdersMesh();
		var axe = LoadProp(Props.Axe_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		_props.Add(axe);

		Transform go = LoadProp(Props.Axe_prefab, _character.CharacterAnimator.WeaponBone2.transform);
        _props.Add(go);
	}
}
