/*
 * Stages a dart pistol action in two spawns: the helper's first prop callback attaches a pistol to
 * weapon bone 1, then swaps itself so the next callback attaches a dart to weapon bone 2.
 */
using UnityEngine;

public class DartPistolCommand : BaseSpecialActionCommand
{
	public DartPistolCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		HidePlaceholdersMesh();
		_helper.SpawnPropHandler = SpawnPistol;
		base.OnCommandStart();
	}

	protected void SpawnPistol()
	{
		Transform gun = LoadProp(Props.Dart_Pistols_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		_props.Add (gun);
		_helper.SpawnPropHandler = SpawnDart;
	}
	
	protected void SpawnDart()
	{
		Transform dart = LoadProp(Props.Dart_prefab, _character.CharacterAnimator.WeaponBone2.transform);
		_props.Add (dart);
	}
}
