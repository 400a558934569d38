/*
 * Runs a healing special action as its own timed sequence, keyed by the animator's sequence ID
 * plus "_special". Start registers caster particles, the closing state and skill execution, hit
 * effects for each undefeated target character, and an end trigger that completes the command. The
 * helper's prop callback swaps the placeholder weapon mesh for a pooled bottle, and completion
 * undoes that before idling the character and ending the sequence.
 */
using UnityEngine;
using Lorrorio.Core;

public class RumHealingCommand : BaseCommand
{
	private AnimationEventHelper _helper;
	private Vector3 _origin;
	private MeshRenderer _placeHolderMesh;
	private Transform _bottle;

	public RumHealingCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}
		
	protected override void PopulateCustomTarget()
	{	
	}
	
	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animator = _character.CharacterAnimator;
		_sequenceID = animator.SequenceID + "_special";
		
		AnimationEventHelper helper = _character.gameObject.GetComponentInChildren<AnimationEventHelper>();
		helper.SpawnPropHandler = SpawnBottle;
		
		_character.OnCast();
		
		_sequenceManager.CreateSequence(_sequenceID, false);
		
		// The same arguments, the tile type ID and 0, go to both particle actions and the
		// closing-state action.
		object[] paramArray = new object[] { _tileType.TypeId, 0 };
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", animator.SequenceAnimAttackParticles, paramArray);
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", SetClosingAnimState, paramArray);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", OnExecuteSkill, null);
		
		foreach( BoardCell cell in _targetCells )
		{
			CharacterComponent targetCharacter = cell.Content as CharacterComponent;
			
			// Empty cells, non-character content and defeated characters get no hit actions.
			if ( targetCharacter != null && !targetCharacter.IsDefeated() )
			{	
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", targetCharacter.CharacterAnimator.SequenceAnimHitParticles, paramArray);
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", targetCharacter.CharacterAnimator.SequenceAnimHit, null);
			}
		}
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim, null);	
		
		_sequenceManager.StartSequence(_sequenceID);		
	}	

	protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, params object[] paramObject)
	{
		OnCommandCompleted();		
	}

	protected override void OnCommandCompleted()
	{
		// Each undo step checks for null, so completion also works when no bottle was spawned or
		// no placeholder mesh was found.
		if (_bottle != null)
		{
			PathologicalGames.PoolManager.Pools[Pools.Prop].Despawn(_bottle);	
		}

		if (_placeHolderMesh != null)
		{
			_placeHolderMesh.gameObject.SetActive(true);
		}
		
		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true), true);
		base.OnCommandCompleted();	
	}

	protected void SpawnBottle()
	{
		CharacterAnimatorComponent ca = _character.gameObject.GetComponent<CharacterAnimatorComponent>();
		
		// The placeholder is hidden, and remembered for re-showing, only when weapon bone 1 has a
		// mesh renderer in its children.
		if ( ca.WeaponBone1.GetComponentInChildren<MeshRenderer>() != null)
		{
			_placeHolderMesh = ca.WeaponBone1.GetComponentInChildren<MeshRenderer>();
			_placeHolderMesh.gameObject.SetActive(false);
		}
		
		_bottle = LoadProp(Props.Bottle_prefab, _character.CharacterAnimator.WeaponBone1.transform);
	}
}
