/*
 * Sets up the stage board, links global stage and HUD events to a StageStateMachine, and turns
 * touch drags into move requests. The constructor loads and creates the board, subscribes to
 * events and enters SceneOpen; a later LoadingCompleted boot event moves the machine on to
 * GameStartIntro. InitializeEncounter creates the player manager, so every member that reads
 * PlayerManager needs it first. The CameraManager, GridManager and AdvancedFightRulesManager are
 * set from outside through properties. Drags are a Start, Update, End call sequence that shares
 * four drag fields, and Uninitialize removes the subscriptions and drops the managers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.AssetBundles;
using GalaSoft.MvvmLight.Messaging;
using System;

public class StageManager  
{
	/// <summary>
	/// When false, TopDownViewSelected ignores every request, so the camera keeps its current view.
	/// </summary>
	public bool 				CanSwitchView = true;
	
	private const string	kBoardPrefabPath = "Tech/Prefabs/Prefab_board";
	private readonly Board 	_gameBoard;
	private CameraManager 	_cameraManager; 
	private GridManager 	_gridManager;
	private AdvancedFightRulesManager _advancedFightRulesManager; 	
	/// <summary>
	/// Exposed as Evaluating; the Standby state sets it true on entry and false once no commands
	/// remain pending.
	/// </summary>
	private bool 			_isEvaluatingDropOffAndReinforcement;
	/// <summary>
	/// True while the top-down view is shown; OnFaceTransitionCompleted also reads it to decide
	/// whether to re-enable movement colliders.
	/// </summary>
	private bool 			_viewingTactical;
	private bool 			_isGameOver;
	
	/// <summary>
	/// Drag state written by StartMovementDrag and read by the update and end calls; a null
	/// _draggedCharacter means no drag is active, and the later calls then only reset highlights.
	/// </summary>
	private BoardCell _initialDragCell;
	private CharacterComponent _draggedCharacter;
	private BoardCell _dragCell;
	private CharacterComponent _dragToCharacter;
	
	private	readonly Currency	_exoticCurrencyRewards;
	private	int				_exoticLootRewards;
	
	private CommandManager _commandManager;
	public CommandManager CommandManager { get { return _commandManager; } }
	
	private EncounterPlayerManager _encounterPlayerManager;
	public EncounterPlayerManager PlayerManager { get { return _encounterPlayerManager; } }

	private StageStateMachine _stateMachine;
	
	private bool _isFinalEncounter;

	private bool _playerCanSelectTarget = false;
	
	public StageManager()
	{
		_viewingTactical = false;
		// The object is found by name and deactivated only if it exists; if it is absent, nothing
		// happens.
		var flourishCameraObject = GameObject.Find("*StageCamera_ToDelete");
		if(flourishCameraObject != null)
		{
			flourishCameraObject.SetActive(false);
		}
		_isGameOver = false;
		_isEvaluatingDropOffAndReinforcement = false;
	
		// The board prefab comes from the WorldAssets bundle; the instance is renamed and Init
		// runs on it before anything else uses the board.
		GameObject boardPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, kBoardPrefabPath, null) as GameObject;
		GameObject gameObj = UnityEngine.Object.Instantiate(boardPrefab) as GameObject;
		gameObj.name = "board";
		_gameBoard = gameObj.GetComponent<Board>();
		_gameBoard.Init();

		
		
		// These static events keep a reference to this instance until Uninitialize removes the
		// same handlers.
		EStageEvents.FinishStageStateEvent 					+= OnFinishState;
		EStageEvents.ForceStageStateEvent 					+= OnForceStageState; 
		EHUDEvents.MoveButtonClickedEvent 					+= OnMoveButtonClicked;
		EHUDEvents.FaceTransitionCompletedEvent 			+= OnFaceTransitionCompleted;
		EStageEvents.GameOverEvent 							+= OnGameOver;
		
		// This registration is what starts the match: OnLoadingCompleted leaves SceneOpen once
		// loading completes.
		Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);

		_exoticCurrencyRewards = new Currency();
		_exoticLootRewards = 0;
		
		// Entering SceneOpen runs an empty OnEnter, and ChangeState skips OnStageStateChanged
		// because PlayerManager is still null at this point.
		_stateMachine = new StageStateMachine(this);
		_stateMachine.ChangeState(StageState.SceneOpen);

		_commandManager = new CommandManager();
	}
	
	public Board GameBoard
	{
		get { return _gameBoard; }
	}
	
	public bool InTopView
	{
		get { return _viewingTactical; }
	}

	public bool CameraAnimationActive
	{
		// Reads straight through _cameraManager, so the CameraManager setter must have run first.
		get { return _cameraManager.AnimationActive;}
	}
	
	public CameraManager CameraManager
	{
		set { _cameraManager = value; }
	}
	
	public GridManager GridManager
	{
		get { return _gridManager; }
		set { _gridManager = value; }
	}
	
	public AdvancedFightRulesManager AdvancedFightRulesManager
	{
		get { return _advancedFightRulesManager; }
		set { _advancedFightRulesManager = value; }
	}

	public bool IsGameOver
	{
		get { return _isGameOver; }
	}
	
	public StageState CurrentStageState
	{
		get { return _stateMachine.CurrentState;}
	}
	
	public bool Evaluating
	{
		get { return _isEvaluatingDropOffAndReinforcement; }
		set { _isEvaluatingDropOffAndReinforcement = value; }
	}

	public Currency ExoticCurrencyReward
	{
		get { return _exoticCurrencyRewards; }
	}
	
	public int NbExoticLootRewards
	{
		get { return _exoticLootRewards; }
		set { _exoticLootRewards = value; }
	}

	public bool IsFinalEncounter 
	{
		get { return _isFinalEncounter; }
	}

	public bool PlayerCanSelectTarget
	{
		get { return _playerCanSelectTarget;}
		set { _playerCanSelectTarget = value;}
	}

	public void InitializeEncounter(Encounter encounter)
	{
		// True only when the encounter's Id equals the configured XenolithEncounterId.
		_isFinalEncounter = (encounter.Id == DataManager.Instance.GameConfiguration.EncounterConfiguration.XenolithEncounterId);

		// After this point PlayerManager is non-null, and later state changes start notifying it.
		_encounterPlayerManager = new EncounterPlayerManager(encounter);
		_encounterPlayerManager.InitializeCharacterComponents();

		// Encounter started
		DataManager.Instance.SetLastEncounterPlayed(encounter);
		DataTracker.Instance.OnEncounterStarted(encounter, false);
	}

	public void Uninitialize()
	{
		EStageEvents.FinishStageStateEvent 					-= OnFinishState;
		EStageEvents.ForceStageStateEvent 					-= OnForceStageState; 
		EHUDEvents.MoveButtonClickedEvent 					-= OnMoveButtonClicked;
		EHUDEvents.FaceTransitionCompletedEvent 			-= OnFaceTransitionCompleted;
		EStageEvents.GameOverEvent							-= OnGameOver;
		
		Messenger.Default.Unregister(this);
		
		// The events are removed before the managers are set to null, so no handler runs against
		// the cleared managers afterward.
		_commandManager.Uninitialize();
		_commandManager = null;
		
		_encounterPlayerManager.Uninitialize();
		_encounterPlayerManager = null;

		_advancedFightRulesManager = null;
	}

	private void OnLoadingCompleted(BootEvent bootEvent)
	{
		// Other boot event types are ignored, and the state stays SceneOpen until LoadingCompleted
		// arrives.
		if(bootEvent.Type == BootEventType.LoadingCompleted)
		{
			// Unregistering on the first LoadingCompleted keeps a second one from restarting the
			// intro.
			Messenger.Default.Unregister<BootEvent>(this);

			_stateMachine.ChangeState(StageState.GameStartIntro);
			new Task(DelayedStartTutorials(), true);
		}
	}

	/// <summary>
	/// Called from GameStartIntro's OnExit. One info object is reused, with its Character field
	/// overwritten for each player character and then each enemy before GameStartTrigger runs;
	/// combat setup follows a frame later.
	/// </summary>
	public void OnGameStart()
	{
		GameStartInfos info = new GameStartInfos();
		info.StageManager = this;
		
		foreach(CharacterComponent player in PlayerManager.PlayerCharacters)
		{
			info.Character = player;
			player.Character.GameStartTrigger(info);
		}
		
		foreach(CharacterComponent player in PlayerManager.EnemyCharacters)
		{
			info.Character = player;
			player.Character.GameStartTrigger(info);
		}
		
		new Task(DelayedInitForCombat(), true);
	}

	private IEnumerator DelayedStartTutorials()
	{
		// wait for a frame because some subscribers might not be ready at the sent of BootEvent.LoadingCompleted
		yield return new WaitForEndOfFrame();
		Messenger.Default.Send<OnShowTutorialEvent>(new OnShowTutorialEvent());
	}

	/// <summary>
	/// After one frame, combat setup runs for each player character and then each enemy, and only
	/// then is OnGameStartEvent sent, so listeners see characters that are already set up.
	/// </summary>
	private IEnumerator DelayedInitForCombat()
	{
		yield return null;
		
		foreach(CharacterComponent characterComponent in PlayerManager.PlayerCharacters)
		{
			InitForCombat(characterComponent);
		}

		foreach(CharacterComponent characterComponent in PlayerManager.EnemyCharacters)
		{
			InitForCombat(characterComponent);
		}

		Messenger.Default.Send<OnGameStartEvent>(new OnGameStartEvent());
	}

	private void InitForCombat(CharacterComponent characterComponent)
	{
		var characterStatsMultitplier	= characterComponent.BuffModifiers.GetCombatStatsMultiplierBonus(null);
		
		// The result is cast to int, which truncates: a multiplier of 1.2 on 250 health gives 300,
		// and 1.1 on 95 gives 104 (from 104.5). This value goes to ChangeMaxHealthModifier.
		int boostedHealth	= (int)(characterStatsMultitplier.Health * characterComponent.Character.GetCombatStats().Health);
		characterComponent.Character.ChangeMaxHealthModifier(boostedHealth);
		
		characterComponent.Character.InitForCombat();
	}

	public void AddCommands(CommandGroup command)
	{
		_commandManager.AddCommandGroup(command);
	}

	public void EnableMovementColliders(bool enabled)
	{
		_gameBoard.EnableMovementColliders(enabled, _gridManager.ActiveCharacter);
	}
	
	public void TopDownViewSelected(bool selected)
	{
		// Asking for the view already shown does nothing, as does any request while CanSwitchView
		// is false.
		if(_viewingTactical == selected || !CanSwitchView)
		{
			return;
		}
		ECameraEvents.TacticalView(selected);

		_viewingTactical = selected;

		EnableMovementColliders(selected);
		
		_cameraManager.SetTacticalCameraView(selected);
	}



	/// <summary>
	/// Clears any earlier drag target, then raycasts the touch point onto the board. When rotation
	/// is locked, only the grid's active character may be dragged; otherwise the grid switches to
	/// the character's face and the drag preview is shown.
	/// </summary>
	public void StartMovementDrag(Vector3 touchPos)
	{
		_draggedCharacter = null;
		_dragCell = null;
		_dragToCharacter = null;

		// Every drag method sets z to the camera's near clip plane before building the ray.
		touchPos.z = _cameraManager.StageCamera.camera.nearClipPlane;
		
		Ray ray = _cameraManager.StageCamera.camera.ScreenPointToRay(touchPos);		
		_initialDragCell = _gameBoard.GetCellFromRaycast(ray);
		
		if(_initialDragCell != null)
		{
			_draggedCharacter = _initialDragCell.Content as CharacterComponent;
			
			if(_draggedCharacter != null)
			{
				if(_gridManager.RotationLocked && _draggedCharacter.Character.Id != _gridManager.ActiveCharacter.Character.Id)
				{
					_draggedCharacter = null;
					return;
				}
				
				_gridManager.GridComponent.UpdateCurrentGridFace(_draggedCharacter.GridFace);
				_gridManager.ViewCurrentFace();
				
				_gameBoard.ShowMovementDrag(_draggedCharacter);
				// The second Highlight argument is true when the character cannot move, which is
				// the inverse of the flag given to SetCanMove.
				_initialDragCell.Highlight(true, !_draggedCharacter.BuffModifiers.CanMove());
				_gameBoard.SetCanMove(_draggedCharacter.BuffModifiers.CanMove());
			}
		}
	}
	
	public void UpdateMovementDrag(Vector3 touchPos)
	{
		// The previous frame's highlights are cleared first, so only the cells under the current
		// touch stay lit.
		ResetDragHighlights();

		if(_draggedCharacter == null)
		{
			return;
		}
		
		touchPos.z = _cameraManager.StageCamera.camera.nearClipPlane;
		
		Ray ray = _cameraManager.StageCamera.camera.ScreenPointToRay(touchPos);
		_dragCell = _gameBoard.GetCellFromRaycast(ray);
		
		if(_dragCell != null)
		{
			_dragToCharacter = _dragCell.Content as CharacterComponent;

			if(_dragToCharacter != null)
			{
				// swap
				bool canSwap = _draggedCharacter.BuffModifiers.CanMove() && _dragToCharacter.BuffModifiers.CanMove();
				
				_dragCell.Highlight(true, !canSwap);
				_initialDragCell.Highlight(true, !canSwap);
				_gameBoard.SetCanMove(canSwap);
			}
			else
			{
				// move
				bool canMove = _draggedCharacter.BuffModifiers.CanMove();

				_dragCell.Highlight(true, !canMove);
				_initialDragCell.Highlight(true, !canMove);
				_gameBoard.SetCanMove(canMove);
			}
		}
		else
		{
			bool canMove = _draggedCharacter.BuffModifiers.CanMove();
			
			_initialDragCell.Highlight(true, !canMove);
			_gameBoard.SetCanMove(canMove);
		}
		
		_gameBoard.UpdateMovementDrag(ray);
	}
	
	public void EndMovementDrag(Vector3 touchPos)
	{
		ResetDragHighlights();

		// Ends with no move when nothing is dragged, when the dragged character cannot move, or
		// when the last character hovered over cannot move.
		if(_draggedCharacter == null || !_draggedCharacter.BuffModifiers.CanMove() || (_dragToCharacter != null && !_dragToCharacter.BuffModifiers.CanMove()))
		{
			_gameBoard.HideMovementDrag();
			return;
		}

		_gameBoard.HideMovementDrag();
		
		touchPos.z = _cameraManager.StageCamera.camera.nearClipPlane;
		
		Ray ray = _cameraManager.StageCamera.camera.ScreenPointToRay(touchPos);
		BoardCell endCell = _gameBoard.GetCellFromRaycast(ray);
		
		if(endCell != null)
		{
			// The release point is raycast again; dropping onto the dragged character itself, or
			// onto a character that cannot move, returns without sending a move.
			if(endCell.Content != null && endCell.Content is CharacterComponent)
			{
				if(((CharacterComponent)endCell.Content) == _draggedCharacter || !((CharacterComponent)endCell.Content).BuffModifiers.CanMove())
				{
					return;
				}
			}
			
			// Any other cell, empty or holding a movable character, is handed to MoveCellClicked
			// listeners and counted by the tracker.
			EHUDEvents.MoveCellClicked(endCell);
			DataTracker.Instance.OnInGameCharacterMove();
		}

		// The drag fields are cleared only on this path; the early returns leave them set until
		// the next StartMovementDrag resets them.
		_draggedCharacter = null;
		_dragCell = null;
		_dragToCharacter = null;
	}

	private void ResetDragHighlights()
	{
		// _initialDragCell is never cleared, so each reset turns its highlight off again.
		if(_dragCell != null)
		{
			_dragCell.Highlight(false, false);
		}
	
		if(_initialDragCell != null)
		{
			_initialDragCell.Highlight(false, false);
		}
	}
	
	public void SetGameOver()
	{
		_isGameOver = true;
	}

	public void OnAICharacterDefeated()
	{
		Messenger.Default.Send<AIEvent>(new AIEvent(AIEventType.CharacterDefeated));
		DataTracker.Instance.OnOpponentDefeated();
	}
	
	private void OnMoveButtonClicked()
	{
		TopDownViewSelected(!_viewingTactical);		
	}
	
	private void OnFaceTransitionCompleted()
	{
		// The movement colliders for the active character are re-applied only while the top-down
		// view is shown.
		if(_viewingTactical)
		{
			EnableMovementColliders(_viewingTactical);
		}
	}

	private void OnForceStageState(StageState state)
	{
		_stateMachine.ForceState(state);
	}

	private void OnFinishState()
	{
		_stateMachine.FinishState();
	}
	
	private void OnGameOver(EncounterCompletedResult result)
	{
		DataManager.Instance.LastGameResult = result;
		
		// End the encounter
		if(result.Victory == GameResult.Victory)
		{
			DataManager.Instance.QuestDatabase.DefeatEncounter(result);
		}
		
		_stateMachine.ChangeState(StageState.GameOver);
	}

	public void SetPlayerCharacterTurn()
	{
		// Assumes a current character exists; its health display is marked active after the grid
		// takes the turn.
		CharacterComponent playerCharacter = PlayerManager.CurrentCharacter;
		GridManager.SetPlayerCharacterTurn(playerCharacter);
		playerCharacter.HealthComponent.ShowActive (true);
	}

	public void OnCharacterClicked(CharacterComponent c)
	{
		// Only an enemy controlled by the AI that is not defeated becomes the player's target;
		// clicks on any other character do nothing.
		if( !c.IsDefeated()  && c.IsAIPlayer && PlayerManager.EnemyCharacters.Contains(c))
		{
			_commandManager.TargetController.PlayerTarget = c;
			
			// Each face disables its invalid slots and, when it has a right-hand neighbour, checks
			// its edge group against that face.
			foreach(GridFaceComponent face in _gridManager.GridComponent.Faces)
			{
				face.DisableInvalidSlots();
				
				GridFaceComponent right = _gridManager.GridComponent.GetAdjacentFace(face, BoardDirection.EBoardDirection.RIGHT);
				
				if(right != null)
				{
					face.CheckEdgeGroup(right);
				}
			}
		}
	}
	
	public void UpdateEnemyTarget()
	{
		_commandManager.TargetController.EnemyTarget = GetRandomPlayerCharacter();
	}
	
	private CharacterComponent GetRandomPlayerCharacter()
	{
		// Living characters forced as targets take priority, and all living ones are used only if
		// none is forced. For example, with A forced and B and C alive, A is always picked; if A
		// is defeated, B or C is picked at random. If every character is defeated, this returns
		// null.
		var availableCharacters = _encounterPlayerManager.PlayerCharacters.Where(p => !p.IsDefeated() && p.BuffModifiers.IsForcedTarget()).ToList();
		if(availableCharacters.Count == 0)
		{
			availableCharacters = _encounterPlayerManager.PlayerCharacters.Where(p => !p.IsDefeated()).ToList();
		}
		
		availableCharacters.Shuffle();
		
		return availableCharacters.FirstOrDefault();
	}
}
