/*
 * Stages a grape shot special action by having the animation helper's prop callback spawn a pooled
 * grape shot prop at the character's position and rotation and record it in the command's prop
 * list.
 */
using UnityEngine;

public class GrapeShotCommand : BaseSpecialActionCommand
{
	private Transform _cannon;

	public GrapeShotCommand(ConnectionInfo info, bool focusCommand)
		: base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnCannon ;
		base.OnCommandStart();
	}

	protected void SpawnCannon()
	{
		_cannon = PathologicalGames.PoolManager.Pools[Pools.Prop].Spawn(Props.Grape_Shot_prefab);
		_cannon.transform.position = _character.transform.position;
		_cannon.transform.rotation = _character.transform.rotation;
		_props.Add (_cannon);
	}
}
