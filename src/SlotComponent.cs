/*
 * Represents one grid cell on a face. It holds at most one tile, creates new tiles for itself,
 * draws link effects between chained tiles and turns finger input into drag events. InvokeTile
 * chooses a type, builds the tile through BaseTileComponent.Create, marks it blocked according to
 * the fight rules, parents it with SetTile, and drives it to Generated and then OnInvoke. The link
 * calls cast the tile to GameplayTileComponent, so they expect gameplay tiles. Drag input starts
 * or updates only while the grid is idle.
 */
using UnityEngine;
using Lorrorio.Core;
using System;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using PathologicalGames;

public class SlotComponent : MonoBehaviour {

	private Point _index;
	public Point Index
	{
		get
		{
			return _index;
		}
		set
		{
			_index = value;
		}
	}

	private BaseTileComponent _tile = null;
	private GridFaceComponent _face = null;
	private GridManager _gridManager = null;
	private bool _isTracked = false;
	private bool _hasTarget = false;
	private bool _isEnabled = false;
	private bool _isSwapping = false;

	/// <summary>
	/// The finger that last started or updated a drag; -1 until then.
	/// </summary>
	private int _dragFingerId= -1; 

	void OnDestroy()
	{
		_tile = null;
		_face = null;
		_gridManager = null;
	}
	
	public GridFaceComponent Face
	{
		get
		{
			return _face;
		}
		set
		{
			_face = value;
		}
	}

	public BaseTileComponent Tile 
	{
		get
		{
			return _tile;
		}
	}

	public bool IsTracked
	{
		get
		{
			return _isTracked;
		}
		set
		{
			_isTracked = value;
		}
	}
	
	public bool IsEmpty
	{
		get { return _tile == null; }
	}

	public bool IsEnabled
	{
		get
		{
			return _isEnabled;
		}
	}

	public bool HasTarget 
	{ 
		get
		{
			return _hasTarget;
		}
		// Passes the value on to a gameplay tile every time it is set.
		set {
			_hasTarget = value;
			if (_tile != null && _tile is GameplayTileComponent) {
				(_tile as GameplayTileComponent).SetTargetState(_hasTarget);
			}
		}
	}

	public bool IsSwapping
	{
		get
		{
			return _isSwapping;
		}
		set
		{
			_isSwapping = value;
		}
	}
	
	void Awake () 
	{
		gameObject.layer = LayerMask.NameToLayer("Puzzle");
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_gridManager = gameplayManager.GridManager;
		_dragFingerId = -1;
	}

	/// <summary>
	/// Names the tile after the slot index and resets its local rotation; its position is left as
	/// it is.
	/// </summary>
	public void SetTile(BaseTileComponent tile)
	{
		_tile = tile;
		_tile.Slot = this;
		_tile.name = "Tile [" + Index + "]";
		
		_tile.transform.parent = transform;
		_tile.transform.localRotation = Quaternion.identity;

	}

	/// <summary>
	/// Detaches the tile and despawns it only when destroy is true; a tile must be present.
	/// </summary>
	public void ReleaseTile(bool destroy = false)
	{
		_tile.transform.parent = null;
		if (destroy) {
			PoolManager.Pools[Pools.Tile].Despawn(Tile.transform);
		}
		_tile = null;
	}

	public void InvokeTile(bool isCharacterDefeated, bool initializing = false, TileType tileType = null, bool forceFocus = false, bool focusAllowed = true)
	{
		// An explicit tileType wins. Otherwise, initializing asks the face for a type with this
		// slot's index, and a later refill asks with null.
		TileType type = tileType ?? (initializing ? _face.GetRandomTileType(Index) 
			: _face.GetRandomTileType(null));

		bool isFocusTile = type.Skill != null && type.Skill.HasFocusSkill() && type.Skill.IsFocusUnlocked(_face.CharacterComponent.Character.Level);
		int level = type.Skill != null ? _face.CharacterComponent.Character.GetSkillLevel(type.AbilityType) : 0;

		// Focus comes from forceFocus. Without it, only randomly chosen types can be focused, and
		// they also need focusAllowed, an unlocked focus skill and the face's ShouldSpawnFocus; an
		// explicit type without forceFocus is never focused.
		BaseTileComponent tile =  BaseTileComponent.Create(type,
			forceFocus || (tileType == null && focusAllowed && isFocusTile && _face.ShouldSpawnFocus(type)), level);

		tile.IsBlocked = !_gridManager.StageManager.AdvancedFightRulesManager.PlayerCanUseAbility (type.AbilityType);

		if (forceFocus && type.Skill != null) {
			_face.SetHasFocusTile(type);
		}

		// The tile must be in the slot and in the Generated state before OnInvoke reaches its
		// state.
		SetTile(tile);
		tile.OnGenerate();
		_tile.OnInvoke(isCharacterDefeated);
	}

	public void SetTileEnabled( bool enabled )
	{
		_isEnabled = enabled;
	}

	public void UpdateLinkStrength( int chainLength )
	{
		foreach (LinkComponent link in ((GameplayTileComponent)_tile).LinkComponents) {
			link.UpdateLinkStrength(chainLength);
		}
	}

	public void ChangeAnimationSpeed( int chainLength )
	{
		// For a chain of 5, the speed is 1 + 0.12 × 5 = 1.6.
		float tileSpeed = 1 + (0.12f * chainLength);
		Tile.ChangeAnimationSpeed(tileSpeed);
	}

	public void LinkToSlot( SlotComponent nextSlot, int chainLength )
	{
		Point linkVector = nextSlot.Index - Index;

		// Across a face edge, the next tile gets an extra link along z, negative when this slot's
		// X is 0. The X step then becomes a unit step of opposite sign, so a step of +5 turns into
		// -1.
		if (_face != nextSlot.Face)
		{
			int directionMultiplier = (Index.X == 0) ? -1 : 1;
			EDirection facgeChangeEdgeDirection = EDirection.GetDirectionByVector(new Vector3(0, 0, directionMultiplier));
			((GameplayTileComponent)nextSlot.Tile).LinkTo(facgeChangeEdgeDirection);

			if (Mathf.Abs(linkVector.X) != 0)
				linkVector.X = -linkVector.X / Mathf.Abs(linkVector.X);
		}

		EDirection direction = EDirection.GetDirectionByVector(new Vector3(linkVector.X, linkVector.Y, 0));

		((GameplayTileComponent)_tile).LinkTo(direction);
	}
	
	public void UnlinkTile()
	{
		((GameplayTileComponent)_tile).DisconnectAllLinks();
	}

	public bool CanGroupWith (SlotComponent slot)
	{
		// Faction tiles group only between characters of the same faction; other ability types
		// ignore faction. Both tiles must exist, share the ability type, be out of the Disabled
		// state and belong to undefeated characters.
		bool useAllySkills = Face.CharacterComponent.Character.Profile.Faction.Id == slot.Face.CharacterComponent.Character.Profile.Faction.Id;

		return !IsEmpty && 
			!slot.IsEmpty && (Tile.TileType.AbilityType != AbilityType.Faction || useAllySkills) &&
			!Face.CharacterComponent.IsDefeated () && 
			!slot.Face.CharacterComponent.IsDefeated () &&
			Tile.TileType.AbilityType == slot.Tile.TileType.AbilityType && 
			_tile.State != TileState.Disabled && 
			!(slot.Tile.State == TileState.Disabled);
	}

	public void FingerUp(int fingerIndex)
	{
		// Only the finger that last started or updated a drag can stop it.
		if (fingerIndex == _dragFingerId) {
			EConnectivityEvents.TileDragStopped(this);
		}		
	}
	
	public void FingerDown(int fingerIndex)
	{
		if (_gridManager.GridState == GridState.Idle) {
			_dragFingerId = fingerIndex;
			EConnectivityEvents.TileDragStarted(this);
		}		
	}
	
	public void Drag(int fingerIndex)
	{
		if (_gridManager.GridState != GridState.Idle) {
			return;
		}

		_dragFingerId = fingerIndex;
		EConnectivityEvents.TileDragUpdated(this);
	}
}
