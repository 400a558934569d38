/*
 * Runs a special ability as a scripted sequence keyed "_special". It prepares the character,
 * casts, and registers a start hook, attack particles, the closing animation state, a central
 * impact effect, the skill and each live target's hit reaction under named triggers. Subclasses
 * extend it through CustomSequenceHandling and SequenceEndOfAnim, add spawned props to _props and
 * may hide the weapon placeholder meshes. OnCommandCompleted undoes all of this: props go back to
 * the pool, hidden meshes are shown again, the character idles and the sequence ends.
 */
using System.Collections.Generic;

using UnityEngine;

public abstract class BaseSpecialActionCommand : BaseCommand
{
	protected AnimationEventHelper _helper;
	/// <summary>
	/// Props listed here are despawned, and the list cleared, on completion.
	/// </summary>
	protected List<Transform> _props;

	/// <summary>
	/// Filled only by HidePlaceholdersMesh; ShowPlaceholdersMesh reactivates whatever it cached.
	/// </summary>
	private MeshRenderer _placeHolderMeshBone1;
	private MeshRenderer _placeHolderMeshBone2;

	public BaseSpecialActionCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
		_helper = _character.gameObject.GetComponentInChildren<AnimationEventHelper>();
		_props = new List<Transform>();
	}

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animComponent = _character.CharacterAnimator;

		_sequenceID = animComponent.SequenceID + "_special";

		if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.OnActionPreparation(Lorrorio.SabersEdge.Data.AbilityType.Special);
		}
		_character.OnCast();

		_sequenceManager.CreateSequence(_sequenceID, false);
		// The only parameter passed to these actions is the special tile type's id.
		object[] sequenceOperationParams = new object[]
		{
			_tileType.TypeId
		};
		// Bound to the sequence start so subclasses can react as soon as the sequence begins.
		_sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, CustomSequenceHandling, sequenceOperationParams);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", animComponent.SequenceAnimAttackParticles, sequenceOperationParams);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", SetClosingAnimState, sequenceOperationParams);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", OnHitParticles, sequenceOperationParams);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", OnExecuteSkill);

		for (int i = 0; i < _targetCells.Count; ++i)
		{
			CharacterComponent targetCharacter = _targetCells[i].Content as CharacterComponent;
			if (targetCharacter != null && !targetCharacter.IsDefeated())
			{
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", targetCharacter.CharacterAnimator.SequenceAnimHitParticles, sequenceOperationParams);
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", targetCharacter.CharacterAnimator.SequenceAnimHit);

				// Targets count as attacked only when the tile type is an attack; other specials
				// still play the hit animation.
				if(_tileType.IsAttack)
					targetCharacter.OnAttacked();
			}
		}

		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim, sequenceOperationParams);
		_sequenceManager.StartSequence(_sequenceID);
	}

    protected virtual void CustomSequenceHandling(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
    }

	protected override void OnCommandCompleted()
	{
		// Only the props this command recorded are despawned.
		for (int i = 0; i < _props.Count; ++i)
		{
			PathologicalGames.PoolManager.Pools[Pools.Prop].Despawn(_props[i]);
		}
		_props.Clear();

		ShowPlaceholdersMesh();

		_character.OnIdle();
		new Lorrorio.Core.Task(_sequenceManager.EndSequence(_sequenceID, true), true);
		base.OnCommandCompleted();
	}

	protected virtual void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}

	protected override void PopulateCustomTarget()
	{
	}

	protected void ShowPlaceholdersMesh()
	{
		if (_placeHolderMeshBone1 != null)
		{
			_placeHolderMeshBone1.gameObject.SetActive(true);
		}

		if (_placeHolderMeshBone2 != null)
		{
			_placeHolderMeshBone2.gameObject.SetActive(true);
		}
	}

	protected void HidePlaceholdersMesh()
	{
		// Each weapon bone's first MeshRenderer in its children is cached and hidden; a missing
		// animator component or bone leaves that slot untouched.
		CharacterAnimatorComponent animComponent = _character.gameObject.GetComponent<CharacterAnimatorComponent>();
		if (animComponent != null && animComponent.WeaponBone1 != null)
		{
			_placeHolderMeshBone1 = animComponent.WeaponBone1.GetComponentInChildren<MeshRenderer>();
			if (_placeHolderMeshBone1 != null)
			{
				_placeHolderMeshBone1.gameObject.SetActive(false);
			}
		}

		if (animComponent != null && animComponent.WeaponBone2 != null)
		{
			_placeHolderMeshBone2 = animComponent.WeaponBone2.GetComponentInChildren<MeshRenderer>();
			if (_placeHolderMeshBone2 != null)
			{
				_placeHolderMeshBone2.gameObject.SetActive(false);
			}
		}
	}

	protected Vector3 CalculateCentralImpactPoint()
	{
		// Averages the target cells' local positions, e.g. cells at (0,0,0) and (2,0,4) give
		// (1,0,2); it expects at least one target.
		Vector3 impactPoint = Vector3.zero;

		for (int i = 0; i < _targetCells.Count; ++i)
		{
			impactPoint += _targetCells[i].transform.localPosition;
		}

		return impactPoint /= (float)_targetCells.Count;
	}

    protected void OnHitParticles(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        Transform board = RegisterComponent.GetGameObject("board").transform;
        Vector3 centralImpactPoint = CalculateCentralImpactPoint();
        // The effect comes from the character's special type, and an empty prefab name plays
        // nothing; the impact point, in cell-local space, is applied as a local position under the
        // board object.
        string centralTargetPrefab = _character.Character.OffensiveSkills.SpecialType.VfxCentralTargetPrefab;
        if (centralTargetPrefab != string.Empty)
        {
            Transform vfxHit = PathologicalGames.PoolManager.Pools[Pools.VFXHit].Spawn(centralTargetPrefab, board);
            vfxHit.localPosition = centralImpactPoint;
            vfxHit.localRotation = Quaternion.identity;
            // The pool reclaims the effect after 5 seconds, so nothing else needs to track it.
            PathologicalGames.PoolManager.Pools[Pools.VFXHit].Despawn(vfxHit, 5);
        }
    }
}
