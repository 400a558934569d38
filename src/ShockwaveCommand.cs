/*
 * Stages a shockwave: the animation helper's prop callback hides placeholder weapon meshes and
 * attaches one knife prefab to each of the two weapon bones, adding both to the prop list.
 */
using UnityEngine;
using PathologicalGames;

public class ShockwaveCommand : BaseSpecialActionCommand
{
    public ShockwaveCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnSwords ;
		base.OnCommandStart();
	}

	protected void SpawnSwords()
	{
		HidePlaceholdersMesh();

		Transform sword = LoadProp(Props.Knife_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		_props.Add(sword);
		
		Transform dagger = LoadProp(Props.Knife_prefab, _character.CharacterAnimator.WeaponBone2.transform);
		_props.Add(dagger);
	}


}
