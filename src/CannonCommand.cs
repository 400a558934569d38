/*
 * Runs a cannon special action: the animation helper's prop callback spawns a pooled cannon at the
 * character's pose, and a bullet spawned from that cannon is animated toward the first target
 * cell.
 */
using UnityEngine;

public class CannonCommand : BaseSpecialActionCommand
{
	private Transform _cannon;

	public CannonCommand(ConnectionInfo info, bool focusCommand)
		: base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_secondaryTargetsPowerRatio = 0.5f;
		_helper.SpawnPropHandler = SpawnCannon ;
		base.OnCommandStart();
	}

	protected void SpawnCannon()
	{
		_cannon = PathologicalGames.PoolManager.Pools[Pools.Prop].Spawn(Props.Cannon_prefab);
		_cannon.transform.position = _character.transform.position;
		_cannon.transform.rotation = _character.transform.rotation;
		_props.Add (_cannon);
	}

	/// <summary>
	/// Needs SpawnCannon to have run first and at least one target cell, since it reads _cannon and
	/// _targetCells[0].
	/// </summary>
	protected void SpawnBullet()
	{
		Transform bullet = PathologicalGames.PoolManager.Pools[Pools.Prop].Spawn(Props.Bullet_prefab);
		bullet.transform.parent = _cannon.transform;

		bullet.transform.position = _cannon.transform.position;
		bullet.transform.rotation = _cannon.transform.rotation;
		CannonComponent cannonComp = _cannon.GetComponent<CannonComponent>();
		cannonComp.PlayAnimAndMove(bullet.gameObject, _targetCells[0].transform.position);
	}
}
