using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Skills.Effects;
using Effect = Lorrorio.SabersEdge.Skills.Effects.Effect;
using PathologicalGames;

/// <summary>
/// This component is attached to a character prefab to represent a character on the board.
/// It references a character object (model) and manages a character state,
/// as well as various components (character health, animation, renderer, etc.).
/// It also provides methods for gameplay properties (health, defense, etc.) to be
/// applied on the character as well as methods to query the character state.
/// </summary>
public class CharacterComponent : MonoBehaviour, IBoardCellContent {

	private SequenceManager _sequenceManager;

	private BuffHandler					_buffHandler 				= new BuffHandler();
	private BuffModifiers				_buffModifiers				= new BuffModifiers();
	private GridManager					_gridManager 				= null;
	private Character					_character					= null;
	private bool						_isAIPlayer					= false;
	private int							_healthPointsChange			= 0; 
	private bool						_isReinforcement			= false;
	private GameObject 					_particleAnchor				= null;

	private GridFaceComponent 			_gridFace 					= null;

	private CharacterAnimatorComponent   _characterAnimator;
	private CharacterRendererComponent  _characterRenderer;
	private CharacterHealthComponent	_healthComponent;
	private CharacterStateMachine		_stateMachine;
	private AbilityType 				_activeAbility = AbilityType.None;
	private Transform _comboFX;

	private bool _isDying = false;

	// used as an event for the GP
	public event Action<CharacterComponent> CharacterDefeatedEvent = a => {};
	// used to finish the action sequence
	public event Action<CharacterComponent> CharacterDefeatedAnimationCompletedEvent = a => {};
	// used to show the end sequence
	public event Action<CharacterComponent> CharacterDefeatedAnimationStartedEvent = a => {};
	public event Action<int> CharacterHealthChangedEvent = a => {};

	private int _paramSpecialType		= Animator.StringToHash("ParamSpecialType");
	private int _triggerGotoRoot		= Animator.StringToHash("TriggerGotoRoot");

	public BoardCell _cell;
	public BoardCell Cell
	{
		get { return _cell; }
		set { 
			_cell = value; 
			// Moving the cell also moves the floating health display under the new cell, so this
			// setter needs Initialize to have run first; _healthComponent is null until then.
			_healthComponent.transform.ReParent(_cell.transform);
		}
	}

	public bool IsAIPlayer
	{
		get { return _isAIPlayer; }
		set { _isAIPlayer = value; }
	}
	public Character Character
	{
		get { return _character; }
		set{ _character = value;}
	}
		
	public GridFaceComponent GridFace
	{
		get { return _gridFace; }
		set { _gridFace = value; }
	}

	public CharacterState State
	{
		get { return _stateMachine.CurrentState; }
	}
		
	public CharacterHealthComponent HealthComponent	{	get {	return _healthComponent;	}	}

	public CharacterAnimatorComponent CharacterAnimator
	{
		get {return _characterAnimator;}
	}

	public CharacterRendererComponent CharacterRenderer
	{
		get {return _characterRenderer;}
	}

	public AbilityType ActiveAbility { get { return _activeAbility; }}

	public bool IsReinforcement		{get { return _isReinforcement; }	set { _isReinforcement = value; }}

	public bool IsDying { get { return _isDying; } }
		
	public void Initialize(Character character, bool isAiPlayer)
	{
		// A null character leaves the component uninitialized, with no state machine, renderer or
		// health display, so most members will fail after this return.
		if (character == null)
		{
			return;
		}
		_character = character;
		// Combat values are reset before anything reads health or defence.
		_character.InitForCombat();
		_isAIPlayer = isAiPlayer;

		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_sequenceManager = gameplayManager.SequenceManager;
		_gridManager = gameplayManager.GridManager;
		// The state machine is built before the renderer, health display and animator exist, so it
		// must not reach into them on construction; the first state change only happens at the end
		// of this method.
		_stateMachine = new CharacterStateMachine(this);

		this.gameObject.name = _character.Localization.Name + "_" + _character.Name;

		_characterRenderer = this.gameObject.AddComponent<CharacterRendererComponent>();
		_characterRenderer.Initialize(this.Character);


		// Loading the prefab from the project
		GameObject characterPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "GUI/Prefabs/Prefab_Character_Health", (Type)null) as GameObject;
		GameObject charObject = Instantiate( (UnityEngine.Object)characterPrefab, Vector3.zero, Quaternion.identity )as GameObject;
		// The health display starts as a child of this character; setting Cell later moves it
		// under the board cell.
		charObject.transform.parent = this.transform;
		charObject.transform.localPosition = new Vector3(0,0.01f, 0);
		_healthComponent = charObject.GetComponent<CharacterHealthComponent>();
		_healthComponent.Initialize(this);

		_characterAnimator = this.GetComponent<CharacterAnimatorComponent>();
		_characterAnimator.Init();

		// These subscriptions are removed when the character dies, in ChangeHealth, and again in
		// OnDestroy, so a defeated character stops reacting to tile chains.
		_gridManager.ConnectionUpdatedEvent		+= OnConnectionUpdated;
		_gridManager.ConnectionCancelledEvent	+= OnConnectCancelled;
		_buffHandler.OnBuffsChanged				+= OnBuffsChanged;
		// Requires a child named "ParticleAnchor"; the attack, hit and combo effects all spawn
		// under it.
		_particleAnchor = transform.FindChild("ParticleAnchor").gameObject;
		_stateMachine.ChangeState(CharacterState.Idle,true);

	}

	private void OnDestroy()
	{
		if (_gridManager != null)
		{
			_gridManager.ConnectionUpdatedEvent -= OnConnectionUpdated;
			_gridManager.ConnectionCancelledEvent -= OnConnectCancelled;
		}

		_buffHandler.OnBuffsChanged -= OnBuffsChanged;
		// Every buff is removed when the object is destroyed, so none outlive this character.
		this.BuffHandler.RemoveBuffs (b => true);
	}

	private void OnBuffsChanged()
	{
		_healthComponent.CharacterHUD.OnBuffChange (_buffHandler.ActiveBuffs);		
	}

	public void Dismiss()
	{
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Returns true if this character is dead
	/// </summary>
	/// <returns></returns>
	public bool IsDefeated()
	{
		return _character.IsDead;
	}

	public void SpecialCastVFX()
	{
		SpecialType specialType = _character.OffensiveSkills.SpecialType;			

		string specialCastPrefab = specialType.VfxCastPrefab;
		// A special with no cast prefab plays no effect. Only null is checked here.
		if(specialCastPrefab == null)
			return;			

		Transform particleObject = PoolManager.Pools[Pools.VFXAttack].Spawn(specialCastPrefab, this.transform );
		particleObject.localPosition = Vector3.zero;
		particleObject.localRotation = Quaternion.identity;
		
		// Pooled effects go back to their pool after 5 seconds instead of being destroyed.
		PoolManager.Pools[Pools.VFXAttack].Despawn(particleObject, 5.0f);
	}

	public void SpecialTargetVFX(ETileTypeId special)
	{
		SpecialType specialType = DataManager.Instance.SpecialTypeDatabase.GetSpecialTypeByTileId(special);		
		string specialHitPrefab = specialType.VfxTargetPrefab;
		if(specialHitPrefab == null)
			return;			

		Transform particleObject = PoolManager.Pools[Pools.VFXHit].Spawn(specialType.VfxTargetPrefab, this.transform );
		particleObject.localPosition = Vector3.zero;
		particleObject.localRotation = Quaternion.identity;
		PoolManager.Pools[Pools.VFXHit].Despawn(particleObject, 5.0f);
	}
	
	public void AttackParticleAttack(int attackLevel, WeaponType  weapon)
	{

		// attackLevel starts at 1, so level 1 uses index 0 of the weapon's prefab array.
		var particleObject = PoolManager.Pools[Pools.VFXAttack].Spawn(weapon.VfxAttackPrefabs[attackLevel-1], _particleAnchor.transform );
		particleObject.localPosition = Vector3.zero;
		particleObject.localRotation = Quaternion.identity;
		
		PoolManager.Pools[Pools.VFXAttack].Despawn(particleObject, 5.0f);
	}

	public void AttackParticleHit(int attackLevel, WeaponType  weapon)
	{
		var particleObject = PoolManager.Pools[Pools.VFXHit].Spawn(weapon.VfxHitPrefabs[attackLevel-1], _particleAnchor.transform );
		particleObject.localPosition = Vector3.zero;
		particleObject.localRotation = Quaternion.identity;
		
		PoolManager.Pools[Pools.VFXHit].Despawn(particleObject, 5.0f);
	}

	public void StartComboParticles(Color fxColor)
	{
		var particleObject = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_Start, _particleAnchor.transform );
		particleObject.localPosition = Vector3.zero;
		particleObject.localRotation = Quaternion.identity;		
		PoolManager.Pools[Pools.VFXSpecial].Despawn(particleObject, 5.0f);

		// The continuous combo effect is kept in _comboFX so EndComboPaticles can despawn it; it
		// has no timed despawn of its own.
		_comboFX = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_Continuous, _particleAnchor.transform );
		_comboFX.localPosition = Vector3.zero;
		_comboFX.localRotation = Quaternion.identity;

		// The colour is applied to the helpers in both the start effect and the continuous effect.
		ParticleColorHelper[] comp = particleObject.GetComponentsInChildren<ParticleColorHelper>();
		comp = comp.Concat (_comboFX.GetComponentsInChildren<ParticleColorHelper> ()).ToArray();
		foreach (ParticleColorHelper c in comp)
			c.ChangeColor (fxColor);		
	}

	public void EndComboPaticles()
	{
		if (_comboFX != null)
			PoolManager.Pools[Pools.VFXSpecial].Despawn(_comboFX, 0.5f);
	}
		
	#region event callbacks
	/// <summary>
	/// OnMove occurs when this character has moved to the next cell in the connection chain.
	/// </summary>
	public void OnMoveStarted()
	{
		_stateMachine.ChangeState(CharacterState.Moving,true);
	}

	/// <summary>
	/// OnMove occurs when this character has completed its move to the next cell in the chain of connected tiles.
	/// </summary>
	public void OnMoveCompleted(CharacterState previousState)
	{
		// As long as the character is active/visible, we change state to idle.
		_stateMachine.ChangeState(CharacterState.Idle,true);
		this.BuffHandler.OnCharacterMoved();
	}
	

	/// <summary>
	/// OnAttack is called when this character attacks the current target.  The target of the attack is one of the targets in the chain of connected tiles.
	/// </summary>
	public void OnAttack()
	{
		_stateMachine.ChangeState(CharacterState.Attacking,true);
	}

	/// <summary>
	/// OnAttacked is called when this character has been attacked and will absorb
	/// the damage from one of the enemy characters in his group.
	/// </summary>
	public void OnAttacked()
	{
		_stateMachine.ChangeState(CharacterState.Attacked,true);
	}

	/// <summary>
	/// OnCast is called when this character uses a special weapon against a target
	/// in the target group.
	/// </summary>
	public void OnCast()
	{
		_stateMachine.ChangeState(CharacterState.Casting,true);
	}

	/// <summary>
	/// OnIdle is called when this character is in an idle stance.
	/// </summary>
	public void OnIdle()
	{
		_stateMachine.ChangeState(CharacterState.Idle,true);
	}

	/// <summary>
	/// OnDefend is called when this character is defending itself (when the enemy
	/// characters are not in the same group, so there are no attacks to output damage to this
	/// character.
	/// </summary>
	public void OnDefend( bool fromDefenseCommand, bool defeated)
	{
		if(!defeated)
		{

			if(fromDefenseCommand)
			{
				_stateMachine.ChangeState(CharacterState.Defending,true);
			}
			else
			{
				// A defence that is not from a defence command plays this character's "_defence"
				// sequence instead of changing state.
				_sequenceManager.StartSequence( _characterAnimator.SequenceID+"_defence" );
			}
		}
	}

	public void OnDefenseChanged( ActionInfos infos )
	{
		ChangeDefense(infos.Amount);
		DispatchDefenceUpdate();
		_healthComponent.FloatingTextComponent.ShowActionText(infos);
		_healthComponent.CharacterHUD.OnHealthChange();
	}

	/// <summary>
	/// OnActivePlayerChange is called when the active player changes (the player is now active or the player
	/// is no longer active.
	/// </summary>
	public void OnActivePlayerChange()
	{
		// A defeated character never goes back to Idle when the turn changes.
		if(_stateMachine.CurrentState != CharacterState.Defeated)
		{
			_stateMachine.ChangeState(CharacterState.Idle,true);
		}
	}

	/// <summary>
	/// This function is called when we are completing the group resolution sequence.
	/// We swtich into the PreparingSequence state so that animators can switch state to stop ongoing
	/// animation movements, etc.
	/// </summary>
	public void OnActionPreparation(AbilityType ability)
	{
		_activeAbility = ability;
		_stateMachine.ChangeState(CharacterState.ActionPreparation, true);
	}

	public void OnSwitchWeapon()
	{
		_stateMachine.ChangeState(CharacterState.SwitchingWeapon,true);
	}

	#endregion
	#region gameplay functions
	private int ChangeDefense( int amount)
	{
		int excessDamage = 0;
		if(_character.Defence + amount < 0)
		{
			excessDamage = _character.Defence + amount;
		}

		// Defence is only changed when some is left or when it is being raised, so a defence of 0
		// is never lowered further.
		if(_character.Defence > 0 || amount > 0)
		{
			_character.ChangeDefence(amount);
		}

		return excessDamage;
	}

	private void ChangeHealth( int amount )
	{
		if( IsDefeated() )
			return;
		
		_character.ChangeHealth( amount );

		// Reaching 0 or less puts the character in Defeated, raises the event and stops it
		// reacting to tile chains. The IsDefeated check at the top keeps this from happening
		// twice.
		if(_character.Health <= 0)
		{
			_stateMachine.ChangeState(CharacterState.Defeated,true);
			CharacterDefeatedEvent(this);
			_isDying = true;

			// Track character deaths, used for stat tracking
			if( IsAIPlayer == false )
			{
				DataTracker.Instance.OnCharacterDeath(this.Character);
			}

			if (_gridManager != null)
			{
				_gridManager.ConnectionUpdatedEvent -= OnConnectionUpdated;
				_gridManager.ConnectionCancelledEvent -= OnConnectCancelled;
			}
		}
	}

	public void ApplyAttackDamage( ActionInfos infos  )
	{
		if( IsDefeated() )
			return;

		// Every attack deals at least 1 point to defence, even when its amount is 0 or positive.
		infos.Amount = Mathf.Min(infos.Amount, -1); // attack but no damage got through the defense

		int excessDamage = ChangeDefense(infos.Amount);
		DispatchDefenceUpdate();

		int totalChange = excessDamage;

		// If this hit would kill and one side has already lost everyone, the character is left at
		// 1 health instead. For example, with health 5 the change is -4.
		if (-totalChange >=_character.Health && (_gridManager.StageManager.PlayerManager.AllEnemiesDefeated() || _gridManager.StageManager.PlayerManager.AllPlayerCharactersDefeated()))
		{
			ChangeHealth( - _character.Health + 1 );
		}
		else
		{
			ChangeHealth( totalChange );
		}
		_healthComponent.FloatingTextComponent.ShowActionText(infos);
		_healthComponent.CharacterHUD.OnHealthChange();
		// The event receives the change requested for health; in the case above that is the full
		// excess, not the reduced amount actually applied.
		CharacterHealthChangedEvent(totalChange);
	}


	public void ApplyDefenseDamage( int amount  )
	{
		ChangeDefense(amount);
	}

	public void ApplyHeal( ActionInfos infos )
	{
		if (!BuffModifiers.CanBeHealed())
			return;

		// A negative heal amount is changed to 1, so a heal never lowers health.
		if(infos.Amount < 0)
			infos.Amount = 1;

		// It is important to check for defeated after calcluating healthvalue because the heal sequence is currently built independently
		// of the attacker/defender sequence, which will attempt to heal any group with at least one healthcomponent.
		// If this code changes to detect the presence of a healer, then we won't need this check.
		ChangeHealth( infos.Amount );
		_healthComponent.FloatingTextComponent.ShowActionText(infos);
		_healthComponent.CharacterHUD.OnHealthChange();
	}

	/// <summary>
	/// This function deactivates the character gameobject from the board after it has been defeated.
	/// This function is called by the sequence which handles the defeat of a character.
	/// </summary>
	public void Defeated()
	{
		// Creating the Task starts the fade-out coroutine, which runs on its own; this method does
		// not wait for it.
		Task disableTask = new Task (DisableCharacter() );

		//raise and event so that the sequence can continue?
		CharacterDefeatedAnimationCompletedEvent(this);

		if( !IsAIPlayer )
		{
			GridFace.CheckForReinforcementTiles(false);
		}

		ActionInfos infos = new ActionInfos();
		// Whatever defence is left is cleared through the normal path, so the floating text and
		// HUD show the loss.
		infos.Amount = -_character.Defence;
		OnDefenseChanged(  infos );

		// With defeated set to true, OnDefend does nothing.
		OnDefend(true,true);


	}


	public void DeathTriggered()
	{
		CharacterDefeatedAnimationStartedEvent(this);
	}

	private IEnumerator DisableCharacter()
	{
		// A zero-second wait still delays the sound until a later frame.
		yield return new WaitForSeconds( 0f );

		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFX3DSound, "Character_Death_FX", transform);
		sfxEvent.SendSFXEvent();	

		// The death sound plays for 0.45 s before the character is hidden and its weapon removed;
		// IsDying stays true until then.
		yield return new WaitForSeconds( 0.45F );
		_isDying = false;
		SetCharacterVisible(false);
		CharacterAnimator.RemoveWeaponOnCharacter ();
	}

	/// <summary>
	/// This function is called when there are new target selected to the connection.
	/// If the characters are attacking (defending), the function checks if target tile is in the connected player tiles to show the character action.
	/// If there are enough connected tiles, the health component shows the combo message.
	/// </summary>
	/// <param name="connectedSlots">New amount of connected slots.</param>
	private void OnConnectionUpdated(List<SlotComponent> connectedSlots)
	{
		// Only tiles on this character's face count. Reaching the minimum group size turns on the
		// combo highlight and returns at once, so later slots are not looked at.
		if ( connectedSlots.Count > 0 )
		{
			foreach ( SlotComponent slot in connectedSlots )
			{
				if ( slot.Face == this.GridFace )
				{
					if( slot.HasTarget )
					{
						// Each targeted slot on this face prepares an ability, so the last such
						// slot decides the weapon and stance.
						PrepareForAbility( slot.Tile.TileType.AbilityType, slot.Tile.TileType );
					}

					// Check GameplayConfig.MIN_GROUP_SIZE to calculate the group size
					if( connectedSlots.Count >= GameplayConfig.MIN_GROUP_SIZE )
					{
						_healthComponent.SetComboInclusive( true );
						return;
					}
				}
			}
		}

		// Reached when the chain is empty, or when no slot on this face came with a long enough
		// chain.
		_healthComponent.SetComboInclusive( false );
	}

	public void PrepareForAbility( AbilityType abilityType, TileType  tileType)
	{	
		// The animator goes back to its root state before any weapon or special settings are
		// applied.
		CharacterAnimator.SetTrigger(_triggerGotoRoot);

		if ( abilityType == AbilityType.AttackMelee ||  abilityType == AbilityType.AttackRanged)
		{
			bool weaponChanged = false;
			if ( abilityType == AbilityType.AttackMelee )
				weaponChanged = _characterAnimator.SetWeaponType( true);
			else
				weaponChanged = _characterAnimator.SetWeaponType( false );

			// Only an actual change of weapon plays the switching state.
			if( weaponChanged )
			{
				OnSwitchWeapon();
			}
		}
		else if (abilityType == AbilityType.Special)
		{
			SetAnimParamsForSpecial( tileType );
		}


		OnActionPreparation( abilityType );
	}

	private void SetAnimParamsForSpecial( TileType tileType )
	{
		// The tile type id is passed to the animator as a float parameter.
		CharacterAnimator.SetFloat(_paramSpecialType,(int)tileType.TypeId);
	}

	private void OnConnectCancelled()
	{
		OnIdle();
	}
	/// <summary>
	/// This function shows the active/inactive sprite for the character. Used for the tutorial stage so that
	/// only one character can be active on the scene
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	public void SetActive(bool active)
	{
		if( _healthComponent != null )
		{   
			_healthComponent.ShowActive(active);
		}
	}

	public void SetCharacterVisible( bool visible )
	{
		// The HUD is moved under the UI root when created, so hiding the health object alone would
		// not hide it.
		this._healthComponent.gameObject.SetActive(visible);
		this._healthComponent.CharacterHUD.gameObject.SetActive(visible);
		this._characterRenderer.SetRenderersEnabled(visible);
	}

	#endregion

	private void DispatchDefenceUpdate()
	{
		if (_character.Defence <= 0)
		{
			// The animator is told once defence is used up, including when it was already 0.
			_characterAnimator.TriggerEndOfDefense();
		}
	}

	public BuffHandler BuffHandler
	{
		get { return _buffHandler; }
	}

	public BuffModifiers BuffModifiers
	{
		get { return _buffModifiers; }
	}

	public void PositionCellContent(Vector3 pos)
	{
		transform.position = pos;
	}
}
