/*
 * Base for turn commands. A command is built from a character or from a ConnectionInfo, started
 * once through Execute, then driven frame by frame through Update until it completes. Execute
 * marks it Started, gathers target cells for the tile's targeting type, and lets the subclass
 * adjust them. It then delays the subclass's OnCommandStart until the camera stops animating.
 * Completion comes either from that delay, when every enemy is already defeated, or from Update,
 * once the recorded closing animation state has been left and the camera is idle. State changes
 * raise CommandStarted and CommandCompleted, and ExecuteSkill passes the command's combo and grid
 * data to the tile's skill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Skills;
using System.Linq;

public abstract class BaseCommand : IDisposable
{
	/// <summary>
	/// Both events start with an empty handler, so they can be raised before anyone subscribes.
	/// </summary>
	public event Action CommandStarted = () => { };
	public event Action CommandCompleted = () => { };

	protected StageManager _stageManager;
	protected SequenceManager _sequenceManager;
	protected CameraManager _cameraManager;

	/// <summary>
	/// These mirror the ConnectionInfo fields. The character-only constructor leaves _tileType null
	/// and _force at 0, so Execute targets with TargetingType.None and ExecuteSkill does nothing.
	/// </summary>
	protected bool _focusCommand;
	protected int _force;
	protected bool _isCombo;
	protected float _comboBonus;
	protected TileType _tileType;

	protected ECommandState _state;
	protected CharacterComponent _character;
	protected List<BoardCell> _targetCells;
	protected string _sequenceID;
	protected float _elapsedTime;
	protected int _damageDone;
	/// <summary>
	/// Hash of the animator state to wait out before completing; 0 means no closing state has been
	/// recorded yet.
	/// </summary>
	protected int _closingAnimState;
	protected bool _closingAnimTriggered = false;

	protected int _gridMeleeTilesCount;
	protected int _gridRangedTilesCount;
	protected int _gridSpecialTilesCount;
	protected int _gridDefenseTilesCount;
	/// <summary>
	/// Stays false unless a subclass sets it. While false, DelayCommandStart skips OnCommandStart
	/// and completes at once if every enemy is already defeated.
	/// </summary>
	protected bool _executeIfAllEnemyDefeated;

	protected BaseCommand(CharacterComponent character)
	{
		_character = character;
		_force = 0;
		_targetCells = new List<BoardCell>();
		_focusCommand = false;
		_isCombo = false;

		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

		_stageManager = gameplayManager.StageManager;
		_sequenceManager = gameplayManager.SequenceManager;
		_cameraManager = gameplayManager.CameraManager;
	}

	protected BaseCommand(ConnectionInfo info, bool focusCommand = false)
	{
		Info = info;
		_character = info.CharacterComponent;
		_force = info.Force;
		_isCombo = info.IsCombo;
		_comboBonus = info.ComboBonus;
		_tileType = info.Type;
		_targetCells = new List<BoardCell>();
		_focusCommand = focusCommand;

		_gridMeleeTilesCount = info.GridMeleeTilesCount;
		_gridRangedTilesCount = info.GridRangedTilesCount;
		_gridSpecialTilesCount = info.GridSpecialTilesCount;
		_gridDefenseTilesCount = info.GridDefenseTilesCount;
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		
		_stageManager = gameplayManager.StageManager;
		_sequenceManager = gameplayManager.SequenceManager;
		_cameraManager = gameplayManager.CameraManager;
	}

	//
	// Properties
	//

	public ECommandState State{
		get { return _state; }
	}

	public bool IsFocusCommand{
		get { return _focusCommand; }
	}

	public TileType TileType{
		get { return _tileType; }
	}

	public CharacterComponent Character{
		get { return _character; }
	}

	public bool IsRepeat{ get; set; }

	public ConnectionInfo Info {
		get;
		set;
	}

	//
	// Methods
	//

	public void Dispose()
	{
		// Entering Destroyed raises neither event. Any later OnCommandCompleted returns early
		// because the state is no longer Started.
		ChangeState (ECommandState.Destroyed);
	}

	protected void ChangeState(ECommandState state)
	{
		_state = state;
		
		switch (_state)
		{
		case ECommandState.Started:
			if (CommandStarted != null)
				CommandStarted ();
			break;
		case ECommandState.Completed:
			// Completion clears the combo flag, so a later ExecuteSkill on this command reports
			// IsCombo as false.
			_isCombo = false;
			if (CommandCompleted != null)
				CommandCompleted ();
			break;
		}
	}

	protected float _secondaryTargetsPowerRatio = 1f;
	protected int _nbPrimaryTargets = 1;

	public void Execute()
	{
		// Only an Initialized command runs, so a second Execute after Started is ignored.
		if (State != ECommandState.Initialized)
			return;

		ChangeState (ECommandState.Started);

		BoardCell startingCell = _stageManager.GameBoard.GetCellByContent (_character);
		_targetCells = _stageManager.CommandManager.TargetController.GetTargetCellList
			(startingCell, _tileType != null ? _tileType.TargetingType : TargetingType.None);

		PopulateCustomTarget ();

		// The rest runs as a coroutine, so OnCommandStart is never called in the same frame as
		// Execute.
		new Task (DelayCommandStart ());
	}
	
	protected abstract void PopulateCustomTarget ();

	protected abstract void OnCommandStart ();

	protected IEnumerator DelayCommandStart()
	{
		// Yield one frame first, then keep yielding while the camera animates.
		yield return null;

		while(_cameraManager.AnimationActive)
		{
			yield return null;
		}
		if(!_stageManager.PlayerManager.AllEnemiesDefeated() || _executeIfAllEnemyDefeated)
		{
			OnCommandStart ();
		}
		else
		{
			OnCommandCompleted();
		}
	}

	/// <summary>
	/// Matches the sequence trigger callback shape; the trigger info and parameters are ignored.
	/// </summary>
	protected void OnExecuteSkill(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		ExecuteSkill();
	}

	protected void ExecuteSkill()
	{
		if (_tileType != null && _tileType.Skill != null)
		{
			// SameFactionQuantity counts the characters whose faction id equals this character's.
			// It looks only at the character's own side: the enemy list for an AI character, the
			// player list otherwise.
			var infos = new SkillInfos
			{
				Character = _character,
				StageManager = _stageManager,
				Level = _character.Character.GetSkillLevel(_tileType.AbilityType),
				IsFocus = _focusCommand,
				AbilityType = _tileType.AbilityType,
				Force = _force,
				IsCombo = _isCombo,
				IsRepeat = IsRepeat,
				ComboBonus = _comboBonus,
				GridMeleeTilesCount = _gridMeleeTilesCount,
				GridRangedTilesCount = _gridRangedTilesCount,
				GridSpecialTilesCount = _gridSpecialTilesCount,
				GridDefenseTilesCount = _gridDefenseTilesCount,
				QuestType = _stageManager.PlayerManager.CurrentEncounter.Type,
				SameFactionQuantity = _character.IsAIPlayer
					? _stageManager.PlayerManager.EnemyCharacters.Count(c=>c.Character.Profile.Faction.Id == _character.Character.Profile.Faction.Id)
					: _stageManager.PlayerManager.PlayerCharacters.Count(c => c.Character.Profile.Faction.Id == _character.Character.Profile.Faction.Id),
			};

			_tileType.Skill.OnExecuteSkill(infos);
		}
	}

	public virtual void Update()
	{
		_elapsedTime += Time.deltaTime;
		
		UpdateClosingAnimationState ();

		if (_closingAnimTriggered)
		{
			// Completion also waits for the camera. The Started check in OnCommandCompleted keeps
			// the calls on later frames from raising CommandCompleted twice.
			if (!_cameraManager.AnimationActive)
			{
				OnCommandCompleted ();
			}
		}
	}
	
	protected virtual void OnCommandCompleted()
	{
		if (State != ECommandState.Started)
			return;

		if (_character != null && _character.IsAIPlayer)
		{
			_character.SetActive (false);
		}

		ChangeState(ECommandState.Completed);
	}
	
	protected virtual void OnClearingCommand()
	{
		// user clears the command before to finish it
	}

	protected virtual void SetClosingAnimState(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		// Records the hash of the current state on animator layer 0; Update then polls until the
		// animator leaves that state.
		_closingAnimState = _character.CharacterAnimator.CharacterAnimator.GetCurrentAnimatorStateInfo(0).nameHash;
	}

	protected virtual void UpdateClosingAnimationState()
	{
		if(_closingAnimState != 0 && !_closingAnimTriggered)
		{
			// Becomes true on the first frame the animator is no longer in the recorded state, and
			// stays true, so OnIdle is called only once.
			_closingAnimTriggered = !_character.CharacterAnimator.IsInAnimStateByHash(_closingAnimState);
			if (_closingAnimTriggered)
			{
				_character.OnIdle();
			}
		}
	}

	public Transform LoadProp(string propPrefab, Transform parent)
	{
		float characterScale = (float)_character.Character.EquipmentScale;
		Transform pSpawnedProp = PathologicalGames.PoolManager.Pools[Pools.Prop].Spawn(propPrefab);
		pSpawnedProp.transform.parent = parent;
		pSpawnedProp.transform.localPosition = Vector3.zero;
		pSpawnedProp.transform.localRotation = Quaternion.identity;
		// Uniform scale from the character's EquipmentScale, e.g. 1.5 gives (1.5, 1.5, 1.5);
		// position and rotation are reset to match the parent.
		pSpawnedProp.transform.localScale = new Vector3(characterScale, characterScale, characterScale);
		return pSpawnedProp;
	}
}
