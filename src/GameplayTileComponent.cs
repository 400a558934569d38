/*
 * Extends the base tile with pooled focus, clearing and link effects, and with disabling that
 * depends on targets. OnCreated spawns the focus and clearing effects as children and OnCopy finds
 * existing ones instead; Init colours both from the tile type, so one of those two must run before
 * Init. SetTargetState, driven by SlotComponent.HasTarget, moves the tile between enabled and
 * disabled through the state machine and tints all its sprites. OnDespawned returns every child
 * effect to the pools before the base class releases the skill effect.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

using Lorrorio.Core;
using PathologicalGames;

public class GameplayTileComponent : BaseTileComponent
{
	private List<LinkComponent> _linkComponents = new List<LinkComponent>();
	private FocusComponent _focusComponent;
	private ClearingComponent _clearingComponent;

	public Transform iconRoot;

	protected BlockedTurnsComponent _blockedTurnsComponent;

	public List<LinkComponent> LinkComponents
	{
		get 
		{ 
			return _linkComponents;
		}
	}

	public override void OnCopy()
	{
		base.OnCopy();
		_focusComponent = GetComponentsInChildren<FocusComponent>(true).FirstOrDefault();
		_clearingComponent = GetComponentsInChildren<ClearingComponent>(true).FirstOrDefault();
	}
	
	public override void OnCreated()
	{
		base.OnCreated();
		// The focus effect goes through three ReParent calls and ends under the tile at local z
		// -0.01; the clearing effect sits at z -0.2.
		Transform focusTransform = PoolManager.Pools[Pools.Tile].Spawn("Prefab_FocusFX");
		focusTransform.ReParent(gameObject);
		focusTransform.localPosition = new Vector3(0, 0, -0.2f);
		focusTransform.ReParent(iconRoot);
		focusTransform.localPosition = new Vector3(0, 0, 0.01f);
		focusTransform.ReParent(gameObject);
		focusTransform.localPosition = new Vector3(0, 0, -0.01f);
		_focusComponent = focusTransform.gameObject.GetComponent<FocusComponent>();

		Transform clearingTransform = PoolManager.Pools[Pools.Tile].Spawn("Prefab_ClearingFX");
		clearingTransform.ReParent(gameObject);
		clearingTransform.localPosition = new Vector3(0, 0, -0.2f);
		_clearingComponent = clearingTransform.gameObject.GetComponent<ClearingComponent>();
	}
	
	/// <summary>
	/// The flags are cleared while the effect components still exist, since both setters use them.
	/// SetTargetState(true) then leaves the tile not disabled before it returns to the pool.
	/// </summary>
	protected override void OnDespawned()
	{
		SetConnectedFocused(false);
		SetConnectedClearing(false);
		PoolManager.Pools[Pools.Tile].Despawn(_focusComponent.transform, 0.1f);
		PoolManager.Pools[Pools.Tile].Despawn(_clearingComponent.transform, 0.1f);
		SetTargetState(true);

		if (_blockedTurnsComponent != null) 
		{
			PoolManager.Pools[Pools.Tile].Despawn(_blockedTurnsComponent.transform);
		}

		base.OnDespawned();
	}

	public override void Init()
	{
		base.Init();

		// Overrides the base flags after base.Init, so gameplay tiles never drop off the bottom.
		_canConnect = true;
		_canDropBottom = false;
		_canDrop = true;
		
		_focusComponent.Init(TileType.AbilityType);
		_clearingComponent.Init(TileType.ConnectionColor);
	}
	
	public override void SetConnectedFocused( bool isFocused )
	{
		_isConnectedFocus = isFocused;
		SetStateSprites();
		_focusComponent.SetFocused(isFocused);
	}

	public override void SetConnectedClearing( bool isClearing )
	{
		SetStateSprites();
		_clearingComponent.SetClearing(isClearing);
	}
	
	public override void ChangeAnimationSpeed( float speed )
	{
		// Only tiles whose Animation has the Connected clip change speed; SlotComponent passes 1 +
		// 0.12 × chain length.
		if( base.gameObject.animation.GetClip("Anim_Tile_Connected") != null )
		{
			base.gameObject.animation["Anim_Tile_Connected"].speed = speed;
		}
	}

	public void SetTargetState( bool hasTarget )
	{
		// A blocked tile is never disabled and is always tinted, and the state machine is not
		// told. Otherwise this branch runs only when the disabled flag disagrees with hasTarget.
		// For example, a tile that is not disabled and gets hasTarget false becomes disabled, gets
		// OnBlock and keeps the untinted colour. A repeat call with the same value does nothing.
		if (_isBlocked) 
		{
			_isDisabled = false;
			UpdateBlockedColor (true);
		} 
		else if (_isDisabled == hasTarget) 
		{
			_isDisabled = !hasTarget;

			if(_isDisabled)
			{
				_stateMachine.CurrentState.OnBlock();
			}
			else
			{
				_stateMachine.CurrentState.OnUnblock();
			}

			UpdateBlockedColor (false);
		}
	}

	private void UpdateBlockedColor(bool blocked)
	{
		var spriteComponents = gameObject.GetComponentsInChildren<SpriteRenderer>();
		
		foreach (var spriteComponent in spriteComponents) 
		{
			// Tints every child sprite renderer, effect children included, with one of the two hex
			// colours.
			spriteComponent.color = !blocked ? ColorConverter.HexToRGB("FFFFFFFF") : ColorConverter.HexToRGB("6B6B6B");
		}
	}

	public void LinkTo( EDirection connectedDirection )
	{
		// Each link effect sits just above the tile at z -0.05. It is initialised with the ability
		// type and a direction, and is kept in the list so DisconnectAllLinks can return it.
		LinkComponent linkComponent = PoolManager.Pools[Pools.Tile].Spawn("Prefab_LinkFX").GetComponent<LinkComponent>();
		linkComponent.transform.ReParent(gameObject);
		linkComponent.transform.localPosition = new Vector3(0f, 0f, -0.05f);
		linkComponent.Init( TileType.AbilityType );
		linkComponent.LinkTo( connectedDirection );
		_linkComponents.Add(linkComponent);
	}

	/// <summary>
	/// Returns each link to the pool after a 0.1 s delay and empties the list, so the tile can be
	/// linked again from scratch.
	/// </summary>
	public void DisconnectAllLinks()
	{
		Transform pool = PoolManager.Pools[Pools.Tile].transform;
		foreach( LinkComponent link in _linkComponents )
		{
			PoolManager.Pools[Pools.Tile].Despawn(link.transform, 0.1f);
			link.transform.ReParent(pool);
		}

		_linkComponents.Clear();
	}
}
