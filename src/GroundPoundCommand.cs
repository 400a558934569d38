/*
 * Stages a ground pound: placeholder weapon meshes are hidden at start, and the animation helper's
 * prop callback attaches a mace to weapon bone 1 and records it in the prop list.
 */
using UnityEngine;

public class GroundPoundCommand : BaseSpecialActionCommand
{
	public GroundPoundCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		HidePlaceholdersMesh();
		_helper.SpawnPropHandler = SpawnProp;
		base.OnCommandStart();
	}

	protected void SpawnProp()
	{
		Transform mace = LoadProp(Props.Mace_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		_props.Add (mace);
	}
}
