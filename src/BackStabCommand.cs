/*
 * Special-action command that registers helper callbacks before the base start runs: one attaches
 * a knife to the weapon bone, one jumps the character onto the first target cell, and one returns
 * it.
 */
using PathologicalGames;
using UnityEngine;

public class BackstabCommand : BaseSpecialActionCommand
{
	private Vector3 _origin;

	public BackstabCommand( ConnectionInfo info, bool focusCommand )
		: base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_helper.BackstabMoveHandler = MoveToTarget;
		_helper.BackstabGoBackHandler = MoveBackToOrigin;
		_helper.SpawnPropHandler = SpawnKnife;
			
		base.OnCommandStart();
	}

	protected void SpawnKnife()
	{
		HidePlaceholdersMesh();
		var knife = LoadProp(Props.Knife_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		_props.Add(knife);
	}

	protected void MoveToTarget()
	{
		// Saved so MoveBackToOrigin can return the character here.
		_origin = _character.transform.position;
		_character.transform.position = _targetCells[0].transform.position;
	}	

	protected void MoveBackToOrigin()
	{
		_character.transform.position = _origin;
	}	
}
