/*
 * Runs the boss's ranged attack through the shared ranged sequence and adds a gear prop. On start
 * it installs SpawnGear as the animation helper's spawn callback, clears mega-defence, pushes the
 * ranged weapon's animation id and then defers to the base start. On completion every instance in
 * the Prop pool is despawned before the base teardown.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class AttackEmpireBossRangedCommand : AttackRangedCommand
{
    protected AnimationEventHelper _helper;
	protected EmpireBossAnimatorComponent _empireAnimComponent;
    protected Transform _prop;
    protected CharacterAnimatorComponent _animComponent;
    private int _paramIsMegaDefence = Animator.StringToHash("ParamIsMegaDefence");
    private int _paramCurrentWeapon = Animator.StringToHash("ParamCurrentWeapon");

    /// <summary>
    /// Secondary targets get full power (ratio 1). The components are looked up once here from the
    /// character's hierarchy.
    /// </summary>
    public AttackEmpireBossRangedCommand(ConnectionInfo info, int level, bool focusCommand) : base(info, level, focusCommand, 1f)
	{
		_helper = _character.gameObject.GetComponentInChildren<AnimationEventHelper>();
		_empireAnimComponent = _character.gameObject.GetComponentInChildren<EmpireBossAnimatorComponent>();
		_animComponent = _character.gameObject.GetComponent<CharacterAnimatorComponent>();
	}

	protected override void PopulateCustomTarget()
	{
	}

	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnGear;
		_animComponent.SetFloat(_paramIsMegaDefence, 0);
        _character.CharacterAnimator.SetFloat(_paramCurrentWeapon, _character.Character.GearSetController.RangedWeaponType.AnimationId);
        
        base.OnCommandStart();
	}

	protected override void OnCommandCompleted()
	{
        PathologicalGames.PoolManager.Pools[Pools.Prop].DespawnAll();
		base.OnCommandCompleted();
	}

    protected void SpawnGear()
    {
        // Each call replaces _prop, but earlier spawns are still reclaimed by DespawnAll on
        // completion.
        _prop = PathologicalGames.PoolManager.Pools[Pools.Prop].Spawn(Props.Gear_Prefab);
        _prop.transform.position = _character.transform.position;
        _prop.transform.rotation = _character.transform.rotation;
    }
}
