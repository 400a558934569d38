/*
 * Stages a rally: the animation helper's prop callback hides placeholder weapon meshes and
 * attaches a flag to weapon bone 1, keeping it in the prop list.
 */
using UnityEngine;

public class RallyCommand : BaseSpecialActionCommand
{
	public RallyCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnFlag;
		base.OnCommandStart();
	}
	
	protected void SpawnFlag()
	{
		HidePlaceholdersMesh();
		Transform flag = LoadProp(Props.Flag_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		_props.Add (flag);
	}
}
