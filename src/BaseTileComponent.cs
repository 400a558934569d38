/*
 * Holds a puzzle tile's visual state and routes its gameplay events to a TileStateMachine. Create
 * spawns a tile from the Tile pool, calls OnCreated to make sure a tooltip child exists, sets
 * type, focus and level, and then calls Init. Init resets the flags, finds the background and icon
 * renderers by name, sets the starting sprites and builds the state machine. After that, most
 * public methods forward to the state machine's current state, and the sprite getters give the
 * sprite for a given state. Focus tiles of a skill type also carry a pooled effect, which stays
 * hidden until StartSkillFx.
 */
using UnityEngine;
using System;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using PathologicalGames;

public class BaseTileComponent : MonoBehaviour 
{
	
	// ICON SPRITES
	public Sprite SpriteIconIdle;
	public Sprite SpriteIconConnected;
	public Sprite SpriteIconDisabled;


	// COMBO SPRITES
	public Sprite SpriteComboLeft;
	public Sprite SpriteComboLeftConnected;
	public Sprite SpriteComboRight;
	public Sprite SpriteComboRightConnected;
	
	// BACKGROUND SPRITES
	public Sprite SpriteBackgroundIdle;
	public Sprite SpriteBackgroundConnected;
	public Sprite SpriteBackgroundDisabled;

	/// <summary>
	/// The twelve background sprites form a table with three choices: epic or not, focused or not,
	/// and Idle, Connected or Disabled state. GetBackgroundSprite picks one of them.
	/// </summary>
	public Sprite SpriteBackgroundFocusIdle;
	public Sprite SpriteBackgroundFocusConnected;
	public Sprite SpriteBackgroundFocusDisabled;

	public Sprite SpriteBackgroundIdleEpic;
	public Sprite SpriteBackgroundConnectedEpic;
	public Sprite SpriteBackgroundDisabledEpic;
	
	public Sprite SpriteBackgroundFocusIdleEpic;
	public Sprite SpriteBackgroundFocusConnectedEpic;
	public Sprite SpriteBackgroundFocusDisabledEpic;
	
	/// <summary>
	/// Skill icon loaded in Init when the tile type has a skill; a focus tile shows it in every
	/// state.
	/// </summary>
	private Sprite _spriteIconFocus;
	// ATTRIBUTES
	protected bool _canConnect = false;
	protected bool _canDropBottom = false;
	protected bool _canDrop = false;
	[HideInInspector]
	public bool CanLoseFocus = true;
	/// <summary>
	/// Set before Init by Create or OnFaceCopy; Init reads it to choose the icon, the tooltip text
	/// and the skill effect.
	/// </summary>
	protected bool _isFocusTile = false;
	protected bool _isConnectedFocus = false;
	protected bool _isDroppingOffBottom = false;
	protected bool _isEdgeGrouping = false;
	protected bool _isDisabled = false;
	protected bool _isBlocked = false;

	/// <summary>
	/// Must be set before Init, which reads its Skill and AbilityType.
	/// </summary>
	protected Lorrorio.SabersEdge.Data.TileType _tileType;
	protected SlotComponent _slot;
	protected SpriteRenderer _bgRenderer;
	protected SpriteRenderer _iconRenderer;
	
	/// <summary>
	/// Null until Init, so every forwarding method below needs Init to have run first.
	/// </summary>
	protected TileStateMachine _stateMachine = null;

	public TileState State;
	
	// Tile level attribute
	private int _level = 0;

	[HideInInspector]
	public bool IsEpic = false;

	/// <summary>
	/// Found or made in OnCreated or OnCopy; Init passes it the type, focus and level, so one of
	/// those two must run before Init.
	/// </summary>
	protected GameplayTileTooltipableComponent _tooltipableComponent;

	/// <summary>
	/// Only looks for an existing tooltip child, including inactive ones; unlike OnCreated it makes
	/// none if nothing is found.
	/// </summary>
	public virtual void OnCopy()
	{
		_tooltipableComponent = GetComponentsInChildren<GameplayTileTooltipableComponent>(true).FirstOrDefault();
	}
	
	/// <summary>
	/// If the prefab has no tooltip child, a new Tooltipable object is created, passed to ReParent
	/// with this tile, and given the component, whose Awake adds a collider.
	/// </summary>
	public virtual void OnCreated()
	{
		_tooltipableComponent = GetComponentsInChildren<GameplayTileTooltipableComponent>(true).FirstOrDefault();
		if (_tooltipableComponent == null) {
			GameObject tooltipObject = new GameObject("Tooltipable");
			tooltipObject.transform.ReParent(gameObject);
			_tooltipableComponent = tooltipObject.AddComponent<GameplayTileTooltipableComponent>();
		}
	}
	
	#region Accessors
	public bool CanConnect
	{
		get { return _canConnect; }
	}
	
	public bool CanDropBottom
	{
		get { return _canDropBottom; }
	}
	
	public bool CanDrop
	{
		get { return _canDrop; }
	}	
	
	public bool IsDroppingOffBottom 
	{
		get { return _isDroppingOffBottom; }
		set { _isDroppingOffBottom = value; }
	}	
	
	public bool IsFocusTile 
	{
		get { return _isFocusTile; }
		set { _isFocusTile = value; }
	}

	public int Level 
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
		}
	}

	public bool IsDisabled 
	{
		get
		{
			return _isDisabled;
		}
		set
		{
			_isDisabled = value;
		}
	}
	
	public bool IsConnectedFocus
	{
		get { return _isConnectedFocus; }
	}

	public bool IsEdgeGrouping
	{
		get { return _isEdgeGrouping; }
	}
	
	public bool IsBlocked
	{
		get { return _isBlocked; }
		set { _isBlocked = value; }
	}

	public TileType TileType
	{
		get { return _tileType; }
		set { _tileType = value; }
	}

	public virtual SlotComponent Slot
	{
		get { return _slot; }
		set { _slot = value; }	
	}
	
	/// <summary>
	/// Both sprite accessors read renderers that Init finds, so they need Init to have run.
	/// </summary>
	public Sprite BackgroundSprite
	{
		get { return _bgRenderer.sprite;}
	}
	
	public Sprite IconSprite
	{
		get { return _iconRenderer.sprite;}
	}

	/// <summary>
	/// Init assigns the clip with this name to the Animation component; subclasses may override the
	/// names.
	/// </summary>
	public virtual string IdleAnimation
	{
		get{ return "Anim_Tile_Idle"; }
	}

	public virtual string ConsumingAnimation
	{
		get{ return "Anim_Tile_Consuming"; }
	}

	public virtual string ClearingAnimation
	{
		get{ return "Anim_Tile_Clearing"; }
	}
	#endregion

	public virtual void OnSpawned()
	{
		
	}
	
	/// <summary>
	/// Hides the skill effect, returns it to the VFXGrid pool under the pool's own transform, and
	/// clears the field so a later Init starts without it.
	/// </summary>
	protected virtual void OnDespawned() 
	{
		if (_skillFx != null) {
			StopSkillFx();
			PoolManager.Pools[Pools.VFXGrid].Despawn(_skillFx, PoolManager.Pools[Pools.VFXGrid].transform);
			_skillFx = null;
		}
	}

	/// <summary>
	/// Order matters: OnCreated runs before the setters, and TileType, IsFocusTile and Level are
	/// set before Init, which reads all three. The whole object goes to the Puzzle layer here, and
	/// the tooltip child is later moved to its own Tooltipable layer during Init.
	/// </summary>
	public static BaseTileComponent Create(TileType tileType, bool isFocused = false, int level = 0)
	{
		GameObject tileObject = PoolManager.Pools[Pools.Tile].Spawn(tileType.GetPrefab().transform).gameObject;
		tileObject.SetLayerRecursively(LayerMask.NameToLayer("Puzzle"));
		
		BaseTileComponent tile = tileObject.GetComponent<BaseTileComponent>();
		tile.OnCreated();
		tile.TileType = tileType;
		tile.IsFocusTile = isFocused;
		tile.Level = level;
		tile.Init();

		return tile;
	}
	
	#region InTile Interface
	/// <summary>
	/// Resets every flag to its default, so flags left over from an earlier use of a pooled object
	/// are cleared; subclasses adjust the can-flags after calling this.
	/// </summary>
	public virtual void Init()
	{
		_canConnect = true;
		_canDrop = true;
		_canDropBottom = true;
		_isDroppingOffBottom = false;
		_isConnectedFocus = false;
		_isEdgeGrouping = false;
		_isDisabled = false;
		_isBlocked = false;

		transform.localScale = new Vector3(GameplayConfig.TILE_SIZE, GameplayConfig.TILE_SIZE, GameplayConfig.TILE_SIZE);
							  
		// Renderers are matched by their upper-cased name. A name containing BG makes that
		// renderer the background; otherwise a name containing ICON makes it the icon. When
		// several renderers match, the last one wins.
		SpriteRenderer[] spriteComponents = GetComponentsInChildren<SpriteRenderer>();
		foreach(var spriteComponent in spriteComponents)
		{
			if(spriteComponent.name.ToUpper().Contains("BG"))
			{
				_bgRenderer = spriteComponent;
			}
			else if(spriteComponent.name.ToUpper().Contains("ICON"))
			{
				_iconRenderer = spriteComponent;
			}
		}

		// Tiles without a skill leave _spriteIconFocus untouched.
		if (TileType.Skill != null) {
			_spriteIconFocus = SkillTileIconsInfo.GetSkillSprite(TileType.Skill.SkillIcon);
		}

		// A new tile starts with the Disabled icon and the unfocused Disabled background until the
		// state machine sets its own sprites.
		ChangeIcon(GetIconSprite(TileState.Disabled));
		ChangeBackground(GetBackgroundSprite(TileState.Disabled, false));
		_stateMachine = new TileStateMachine(this);
		
		animation.clip = animation.GetClip(IdleAnimation);
		// ResetScale puts the root back to unit scale after the TILE_SIZE scale set above, and
		// also resets the child renderers' scale and the icon's rotation.
		ResetScale();

		_tooltipableComponent.Init(TileType, IsFocusTile, Level);

		// Only focus tiles get a skill effect, chosen by ability type: melee, ranged, special and
		// faction each have their own prefab, and any other type gets none. The effect is spawned
		// under the tile and hidden at once.
		if (IsFocusTile && TileType != null) {
			switch(TileType.AbilityType) 
			{
			case AbilityType.AttackMelee:
				_skillFx = PoolManager.Pools[Pools.VFXGrid].Spawn ("Prefab_FX_SkillTiles_idle_Yellow", transform);
				break;
			case AbilityType.AttackRanged:
				_skillFx = PoolManager.Pools[Pools.VFXGrid].Spawn ("Prefab_FX_SkillTiles_idle_Red", transform);
				break;
			case AbilityType.Special:
				_skillFx = PoolManager.Pools[Pools.VFXGrid].Spawn ("Prefab_FX_SkillTiles_idle_Green", transform);
				break;
			case AbilityType.Faction:
				_skillFx = PoolManager.Pools[Pools.VFXGrid].Spawn ("Prefab_FX_SkillTiles_idle_Blue", transform);
				break;
			}
			StopSkillFx();
		}

	}
	
	/// <summary>
	/// Stores the flag and also tells the current state, which handles any visual change.
	/// </summary>
	public void SetEdgeGrouping( bool value )
	{
		_isEdgeGrouping = value;		
		_stateMachine.CurrentState.SetEdgeGrouping(value);
	}
	
	public void FinishState()
	{
		_stateMachine.FinishState();
	}
	
	/// <summary>
	/// Empty here; GameplayTileComponent overrides both of these.
	/// </summary>
	public virtual void SetConnectedFocused(bool isFocused)
	{

	}

	public virtual void SetConnectedClearing(bool isClearing)
	{
		
	}

	/// <summary>
	/// Asks the current state to reapply both sprites, for example after a focus or clearing flag
	/// changes.
	/// </summary>
	public void SetStateSprites()
	{
		_stateMachine.CurrentState.SetIconSprite();
		_stateMachine.CurrentState.SetBackgroundSprite();
	}
	#endregion
	
	#region Sprites
	public virtual void ChangeIcon(Sprite sprite)
	{
		_iconRenderer.sprite = sprite;
	}
	
	public virtual void ChangeBackground(Sprite sprite)
	{
		_bgRenderer.sprite = sprite;
	}
	#endregion
	
	#region TileState interface
	/// <summary>
	/// Unlike the forwarding methods, OnGenerate and Idle switch the machine straight to a fixed
	/// state.
	/// </summary>
	public void OnGenerate()
	{
		_stateMachine.ChangeState(TileState.Generated);
	}

	public virtual void OnGridActivate ()
	{
		_stateMachine.CurrentState.OnGridActivate ();
	}

	public virtual void OnGridDeactivate ()
	{
		_stateMachine.CurrentState.OnGridDeactivate ();
	}

	public void OnInvoke(bool isCharacterDefeated)
	{
		_stateMachine.CurrentState.OnInvoke(isCharacterDefeated);
	}

	public virtual void OnDrop ()
	{
		_stateMachine.CurrentState.OnDrop ();
	}
	
	public void OnConnectivityConnect()
	{
		_stateMachine.CurrentState.OnConnectivityConnect();
	}
	
	public void Idle()
	{
		_stateMachine.ChangeState(TileState.Idle);
	}

	public void OnConnectivityDisconnect()
	{
		_stateMachine.CurrentState.OnConnectivityDisconnect();
	}
	
	public void OnConnectivityConsume()
	{
		_stateMachine.CurrentState.OnConnectivityConsume();
	}	
	
	public void OnDropOffBottom()
	{
		_stateMachine.CurrentState.OnDropOffBottom();
	}

	/// <summary>
	/// Copies type, focus and block from another tile; type and focus are set before Init, which
	/// reads them, and the other flags after Init because Init resets them.
	/// </summary>
	public void OnFaceCopy(BaseTileComponent tile)
	{
		_tileType = tile.TileType;
		_isFocusTile = tile.IsFocusTile;
		OnCopy();
		Init();
		
		_isConnectedFocus = tile.IsConnectedFocus;
		_isBlocked = tile.IsBlocked;
		transform.localPosition = Vector3.zero;
		
		SpriteRenderer[] spriteComponents = GetComponentsInChildren<SpriteRenderer>();
		foreach(var spriteComponent in spriteComponents)
		{
			if(spriteComponent.name.ToUpper().Contains("BG"))
			{
				_bgRenderer = spriteComponent;
			}
			else if(spriteComponent.name.ToUpper().Contains("ICON"))
			{
				_iconRenderer = spriteComponent;
			}
		}
		
		_stateMachine.CurrentState.OnFaceCopy(tile);
	}
	#endregion

	public virtual void ChangeAnimationSpeed( float speed )
	{

	}

	public void ResetScale()
	{
		this.transform.localScale = Vector3.one;
		this._bgRenderer.transform.localScale = Vector3.one;
		this._iconRenderer.transform.localScale = Vector3.one;
		this._iconRenderer.transform.localEulerAngles = Vector3.zero;
	}

	/// <summary>
	/// Focus tiles always show the skill icon, whatever the state. Other tiles map Connected,
	/// Disabled and Idle to their icon sprites, and any other state gives null; for example, a
	/// plain tile asked for Connected gets SpriteIconConnected.
	/// </summary>
	public Sprite GetIconSprite(TileState state)
	{
		Sprite sprite = null;

		if (_isFocusTile) {
			sprite = _spriteIconFocus;
		} else {
			switch(state)
			{
			case TileState.Connected: sprite = SpriteIconConnected; break;
			case TileState.Disabled: sprite = SpriteIconDisabled; break;
			case TileState.Idle: sprite = SpriteIconIdle; break;
			}
		}

		return sprite;
	}

	/// <summary>
	/// IsEpic chooses the epic set and focused chooses the Focus variant; for example, IsEpic false
	/// with Idle and focused true returns SpriteBackgroundFocusIdle. Any state other than the three
	/// listed returns null.
	/// </summary>
	public Sprite GetBackgroundSprite(TileState state, bool focused)
	{
		Sprite sprite = null;

		if (IsEpic) {
			switch(state)
			{
			case TileState.Connected: sprite = focused ? SpriteBackgroundFocusConnectedEpic : SpriteBackgroundConnectedEpic; break;
			case TileState.Disabled: sprite = focused ? SpriteBackgroundFocusDisabledEpic : SpriteBackgroundDisabledEpic; break;
			case TileState.Idle: sprite = focused ? SpriteBackgroundFocusIdleEpic : SpriteBackgroundIdleEpic; break;
			}
		} else {
			switch(state)
			{
			case TileState.Connected: sprite = focused ? SpriteBackgroundFocusConnected : SpriteBackgroundConnected; break;
			case TileState.Disabled: sprite = focused ? SpriteBackgroundFocusDisabled : SpriteBackgroundDisabled; break;
			case TileState.Idle: sprite = focused ? SpriteBackgroundFocusIdle : SpriteBackgroundIdle; break;
			}
		}
		

		return sprite;
	}

	/// <summary>
	/// Combo sprites depend only on the side, not on state or epic; the caller chooses between the
	/// plain and connected getters.
	/// </summary>
	public Sprite GetComboSprite(bool left)
	{
		return left ? SpriteComboLeft : SpriteComboRight;
	}

	public Sprite GetComboSpriteConnected(bool left)
	{
		return left ? SpriteComboLeftConnected : SpriteComboRightConnected;
	}

	/// <summary>
	/// Pooled effect spawned by Init for focus tiles and returned by OnDespawned; it is null when
	/// the tile has none, and both toggles below allow that.
	/// </summary>
	private Transform _skillFx;
	
	public void StopSkillFx()
	{
		if (_skillFx != null) {
			_skillFx.gameObject.SetActive(false);
		}
	}

	public void StartSkillFx()
	{
		if (_skillFx != null) {
			_skillFx.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Shows or hides the whole tooltip child, including the collider its Awake added.
	/// </summary>
	public void SetTooltipComponentActive(bool active)
	{
		_tooltipableComponent.gameObject.SetActive(active);
	}
}
