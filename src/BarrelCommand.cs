/*
 * Special-action command that, when the helper asks for a prop, takes a barrel from the prop pool
 * and places it at the character's position, facing the first target cell.
 */
using PathologicalGames;
using UnityEngine;

public class BarrelCommand : BaseSpecialActionCommand
{
	public BarrelCommand( ConnectionInfo info, bool focusCommand )
		: base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnBarrel;
		base.OnCommandStart();	
	}

	protected void SpawnBarrel()
	{
		var boardCell = _targetCells[0];
		Transform go = PoolManager.Pools[Pools.Prop].Spawn(Props.Barrel_prefab);
		go.transform.position = _character.transform.position;
		// The facing is the vector from the character to the target.
		go.transform.rotation = Quaternion.LookRotation(boardCell.transform.position 
			- _character.transform.position);
		_props.Add(go);
	}
}
