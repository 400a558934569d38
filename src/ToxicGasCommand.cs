/*
 * Stages a toxic gas special action: the animation helper's prop callback spawns a pooled bellows
 * prop at the character's position and rotation and adds it to the prop list.
 */
using UnityEngine;

public class ToxicGasCommand : BaseSpecialActionCommand
{
	public ToxicGasCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnBellows;

		base.OnCommandStart();
	}

	protected void SpawnBellows()
	{
		Transform prop = PathologicalGames.PoolManager.Pools[Pools.Prop].Spawn(Props.Bellows_prefab);
		prop.transform.position = _character.transform.position;
		prop.transform.rotation = _character.transform.rotation;
		_props.Add(prop);
	}
}
