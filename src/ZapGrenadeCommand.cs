/*
 * Stages a zap grenade: the animation helper's prop callback hides placeholder weapon meshes and
 * attaches a grenade to weapon bone 1, adding it to the prop list.
 */
using UnityEngine;

public class ZapGrenadeCommand : BaseSpecialActionCommand
{
	public ZapGrenadeCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnGrenade;
		base.OnCommandStart();
	}

	protected void SpawnGrenade()
	{
		HidePlaceholdersMesh();
		Transform grenade = LoadProp(Props.Grenade_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		_props.Add (grenade);
	}
}
