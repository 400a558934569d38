/*
 * Runs the puzzle grid for an encounter. Initialize subscribes to stage, grid, HUD and AI events,
 * instantiates the grid prefab, builds a seeded deck of exotic tiles and starts a GridStateMachine
 * in Idle. Connection calls from the grid update an action flag and then raise the public events.
 * Stage state changes drive the machine; for example, Standby waits for generation to end and then
 * enters Dropoff. Exotic tile and reinforcement events queue commands into a shared sequential
 * evaluation group, which the Dropoff state later hands to the stage. StageManager must be
 * assigned before Initialize, because deck building reads it.
 */
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GridManager
{
    #region Private class

    /// <summary>
    /// Per-type bookkeeping for deck building. Weight is the relative draw chance, Max caps how
    /// many copies may enter the deck, and Count tracks the copies drawn so far.
    /// </summary>
    private class TileTypeInfo
    {
        public TileType TileType;
        public int Weight;
        public int Max;

        public int Count;

        public TileTypeInfo( TileType type, int weight, int max )
        {
            TileType = type;
            Weight = weight;
            Max = max;
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Each event starts with an empty handler, so the Invoke calls below never meet a null
    /// delegate.
    /// </summary>
    public event Action<List<SlotComponent>> ConnectionUpdatedEvent = ( List<SlotComponent> a ) => { };
    public event Action ConnectionComboEvent = () => { };
    public event Action ConnectionConsumedEvent = () => { };
    public event Action ConnectionCancelledEvent = () => { };

    #endregion
    #region Public Members

    public bool ForceCombo;
    public bool ForceComboEnd;
    /// <summary>
    /// When set, Rotate ignores requests unless it is called with force.
    /// </summary>
    public bool RotationLocked;

    #endregion
    #region Private Members

    private StageManager _stageManager;
    private bool _actionInitiated;
    private bool _evaluating;
    private bool _generating;
    private PuzzleCameraComponent _cameraComponent;
    private GridComponent _gridComponent;
    private int _aiCharactersDefeated;
    /// <summary>
    /// Sequential group that collects reinforcement and exotic tile commands during one evaluation
    /// pass. It is replaced on every Standby stage state, and it is created on demand if an exotic
    /// tile is consumed first.
    /// </summary>
    private CommandGroup _evaluationCommandGroup;
    private GridConfiguration _gridConfiguration;
    private List<TileType> _exoticTileDeck;

    private BonusCounter _bonusCounter;

    private GridStateMachine _gridStateMachine;

    private GridAnimatorComponent _gridAnimator;
    /// <summary>
    /// Incremented on every exotic tile request, including requests in the final encounter.
    /// </summary>
    private int _exoticTilesGeneratedCount;

    #endregion

    #region Initialize/Uninitialize

    public GridManager()
    {
        _actionInitiated = false;
        _bonusCounter = new BonusCounter();
    }

    public PuzzleCameraComponent CameraComponent
    {
        get{ return _cameraComponent; }
    }

    public StageManager StageManager
    {
        get{ return _stageManager; }
        set{ _stageManager = value; }
    }

    /// <summary>
    /// Reads through the state machine, which Initialize creates and Uninitialize drops; outside
    /// that span there is no machine to read.
    /// </summary>
    public GridState GridState
    {
        get { return _gridStateMachine.CurrentState; }
    }

    public CharacterComponent ActiveCharacter
    {
        get{ return _gridComponent.CurrentCubeFace.Face.CharacterComponent; }
    }

    public int SelectedFaceId
    {
        get{ return _gridComponent.GetSelectedFaceId(); }
    }

    public GridFaceComponent ActiveFace
    {
        get{ return _gridComponent.CurrentCubeFace.Face; }
    }

    public bool Evaluating
    {
        get{ return _evaluating; }
        set{ _evaluating = value; }
    }

    public bool Generating
    {
        get{ return _generating; }
        set{ _generating = value; }
    }

    public int AICharactersDefeated
    {
        get{ return _aiCharactersDefeated; }
        set{ _aiCharactersDefeated = value; }
    }

    public GridComponent GridComponent
    {
        get { return _gridComponent; }
    }

    public CommandGroup EvaluationCommandGroup
    {
        get { return _evaluationCommandGroup; }
    }

    public BonusCounter BonusCounter
    {
        get{ return _bonusCounter; }
    }

    public GridStateMachine StateMachine
    {
        get{ return _gridStateMachine; }
    }

    /// <summary>
    /// Order matters here. The configuration and exotic deck are built before the grid component is
    /// initialized with that configuration. The state machine comes last because each state's
    /// constructor reads GridManager.GridComponent, which is only assigned here.
    /// </summary>
    public void Initialize( Encounter encounter )
    {
        Messenger.Default.Register<AIEvent>( this, OnAICharacterDefeated );
        EStageEvents.StageStateChangedEvent += OnStageStateChanged;
        EGridEvents.ComboEvent += OnComboEvent;
        EGridEvents.ReinforcementEvent += OnReinforcementEvent;
        EGridEvents.ExoticTileConsumedEvent += OnExoticTileConsumed;
        EHUDEvents.MoveCellClickedEvent += OnMoveCellClicked;
        EHUDEvents.CameoClickedEvent += OnCameoClicked;

        _exoticTilesGeneratedCount = 0;

        UnityEngine.GameObject gridPrefab =
            ContentProvider.Instance.LoadBundledAsset( Lorrorio.AssetBundles.BundleDependencies.WorldAssets,
                                                            "Gameplay/Prefabs/Prefab_GameSceneGrid" ) as
            GameObject;

        GameObject gridGO = UnityEngine.Object.Instantiate( gridPrefab, Vector3.zero, Quaternion.identity ) as GameObject;

        // A configuration supplied earlier is kept. Otherwise a fresh one is seeded from the
        // clock, so the deck order differs between runs but repeats for a given seed.
        if ( _gridConfiguration == null )
        {
            _gridConfiguration = new GridConfiguration()
            {
                Seed = (int)DateTime.Now.Ticks,
                FaceConfigurations = new List<GridFaceConfiguration>() // Empty configurations these configurations will be filled in on the next step
            };
        }

        CreateExoticTileDeck();

        _gridComponent = gridGO.GetComponent<GridComponent>();
        _gridComponent.Initialize( _gridConfiguration );


        _gridAnimator = _gridComponent.GetComponentInChildren<GridAnimatorComponent>();
        _gridAnimator.Initialize( _gridComponent );
        // The animator is prepared but kept hidden until the GameStartIntro stage state turns it
        // on.
        _gridAnimator.gameObject.SetActive( false );

        _aiCharactersDefeated = 0;

        // Starts grid state machine
        _gridStateMachine = new GridStateMachine( this );
        // ChangeState defaults to delayed, so Idle is entered only after one yield of the Task.
        // Until then CurrentState reports the enum default, which is also Idle.
        _gridStateMachine.ChangeState( GridState.Idle );
    }

    public void Uninitialize()
    {
        Messenger.Default.Unregister<AIEvent>( this, OnAICharacterDefeated );
        EStageEvents.StageStateChangedEvent -= OnStageStateChanged;
        // The parameterless Unregister removes every remaining Messenger registration of this
        // object, beyond the AIEvent one above.
        Messenger.Default.Unregister( this );
        EGridEvents.ComboEvent -= OnComboEvent;
        EGridEvents.ReinforcementEvent -= OnReinforcementEvent;
        EGridEvents.ExoticTileConsumedEvent -= OnExoticTileConsumed;

        EHUDEvents.MoveCellClickedEvent -= OnMoveCellClicked;
        EHUDEvents.CameoClickedEvent -= OnCameoClicked;

        // After this, GridState and every path that calls into the machine have no machine until
        // Initialize runs again.
        _gridStateMachine = null;
    }

    public void OnLoadingCompleted()
    {
        _gridStateMachine.ChangeState( GridState.Disabled );
    }

    public void ResetCameraComponent()
    {
        _cameraComponent = null;
    }

    public void SetCameraComponent( PuzzleCameraComponent newCameraComp )
    {
        _cameraComponent = newCameraComp;
    }

    public bool GridCanRotate
    {
        get{ return this._gridComponent.CanRotate; }
    }

    public void Rotate( BoardDirection.EBoardDirection direction, bool force = false )
    {
        if ( RotationLocked && !force )
            return;

        _gridComponent.Rotate( direction, force );

        // Broadcast the face transition.
        EHUDEvents.FaceTransitionCompleted();
    }

    public void ViewCurrentFace()
    {
        // Focus camera on active face
        this._cameraComponent.ViewFace( this._gridComponent.CurrentCubeFace );

        // Broadcast the face transition.
        EHUDEvents.FaceTransitionCompleted();
    }

    /// <summary>
    /// Internal bookkeeping runs before external subscribers are notified.
    /// </summary>
    public void ConnectionUpdated( List<SlotComponent> slots )
    {
        OnConnectionUpdated( slots );

        ConnectionUpdatedEvent.Invoke( slots );
    }

    public void ConnectionCombo()
    {
        OnConnectionCombo();
        ConnectionComboEvent.Invoke();
    }

    public void ConnectionConsumed()
    {
        OnConnectionConsumed();
        ConnectionConsumedEvent.Invoke();
    }

    /// <summary>
    /// Cancellation is ignored unless the grid is Idle; outside Idle, neither the action flag nor
    /// ConnectionCancelledEvent changes.
    /// </summary>
    public void ConnectionCancelled()
    {
        if ( _gridStateMachine.CurrentState == GridState.Idle )
        {
            OnConnectionCancelled();
            ConnectionCancelledEvent.Invoke();
        }
    }

    /// <summary>
    /// Draws up to MaxExoticTilesPerGame tiles by weighted random choice among four exotic types.
    /// Each round drops the types that have reached their Max. It then picks r in [0, total weight)
    /// and walks the list adding weights until r falls below the running sum. Example with weights
    /// 3, 1, 1, 5: the total is 10, and r = 3 skips the first type (3 is not below 3) and picks the
    /// second (running sum 4). If every type is capped the loop stops early, so the deck can be
    /// shorter than the limit.
    /// </summary>
    private void CreateExoticTileDeck()
    {
        _exoticTileDeck = new List<TileType>();

        var tileTypeInfos = new List<TileTypeInfo>()
        {
            new TileTypeInfo( DataManager.Instance.TileTypeDatabase.GetTypeById( ETileTypeId.EXOTIC_EXTRA_ACTION ),
                              DataManager.Instance.GameConfiguration.GameplayConfiguration.ExtraActionTileWeight,
                              DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxExtraActionTiles
            ),
            new TileTypeInfo( DataManager.Instance.TileTypeDatabase.GetTypeById( ETileTypeId.EXOTIC_EXTRA_DOUBLOONS ),
                              _stageManager.AdvancedFightRulesManager.ExtraDoubloonsTileWeight,
                              _stageManager.AdvancedFightRulesManager.MaxExtraDoubloonsTiles
            ),
            new TileTypeInfo( DataManager.Instance.TileTypeDatabase.GetTypeById( ETileTypeId.EXOTIC_EXTRA_STONES ),
                              _stageManager.AdvancedFightRulesManager.ExtraStonesTileWeight,
                              _stageManager.AdvancedFightRulesManager.MaxExtraStonesTiles
            ),

            new TileTypeInfo( DataManager.Instance.TileTypeDatabase.GetTypeById( ETileTypeId.EXOTIC_HEALING_POTION ),
                              DataManager.Instance.GameConfiguration.GameplayConfiguration.HealingPotionTileWeight,
                              DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxHealingPotionTiles
            )
        };

        // Seeding from the configuration makes the deck order repeat for the same seed.
        System.Random randomGen = new System.Random( _gridConfiguration.Seed );
        for ( int i = 0; i < _stageManager.AdvancedFightRulesManager.MaxExoticTilesPerGame; ++i )
        {
            // 1) Make sure we have some types we can still add
            tileTypeInfos.RemoveAll( t => t.Count >= t.Max );
            if ( tileTypeInfos.Count == 0 )
                break;

            // 2) Get total weight
            int totalWeight = tileTypeInfos.Sum( t => t.Weight );

            int weightAccum = 0;
            // If the remaining weights sum to zero, Next returns 0 and no running sum exceeds it,
            // so that round adds nothing.
            int generatedRandom = randomGen.Next( 0, totalWeight );

            foreach ( var tileInfo in tileTypeInfos )
            {
                weightAccum += tileInfo.Weight;

                if ( generatedRandom < weightAccum )
                {
                    _exoticTileDeck.Add( tileInfo.TileType );
                    ++tileInfo.Count;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// In the final encounter every request returns the xenolith type and the deck is left
    /// untouched. Otherwise the deck is consumed from the front, and reading index 0 of an empty
    /// deck throws. CanGenerateExoticTile reports whether a draw is possible.
    /// </summary>
    public TileType GetRandomExoticTileType()
    {
        ++_exoticTilesGeneratedCount;

        if ( _stageManager.IsFinalEncounter )
        {
            return DataManager.Instance.TileTypeDatabase.GetTypeById( ETileTypeId.EXOTIC_XENOLITH );
        }

        var tile = _exoticTileDeck [ 0 ];
        _exoticTileDeck.RemoveAt( 0 );

        return tile;
    }

    public bool CanGenerateExoticTile()
    {
        return _stageManager.IsFinalEncounter || _exoticTileDeck.Count > 0;
    }

    #endregion
    #region Event Delegates

    /// <summary>
    /// Clicks are ignored while the object registered as "IntroCube" is active. The camera moves
    /// only when the grid actually switches to the clicked character's face.
    /// </summary>
    private void OnCameoClicked( CameoComponent cameoComp )
    {
        GameObject introCube = RegisterComponent.GetGameObject( "IntroCube" );
        if ( introCube != null && introCube.activeSelf )
        {
            return;
        }

        GridFaceComponent newFace = cameoComp.CharComp.GridFace;

        if ( _gridComponent.UpdateCurrentGridFace( newFace ) )
        {
            ViewCurrentFace();
        }
    }

    private void OnConnectionCombo()
    {
        EndStageAction();
    }

    /// <summary>
    /// Finishes the stage state and enters Destruction immediately rather than after a yield.
    /// Destruction's exit then leads into Generation.
    /// </summary>
    private void OnConnectionConsumed()
    {
        EStageEvents.FinishStageState();
        _gridStateMachine.ChangeState( GridState.Destruction, false );

        _actionInitiated = false;
    }

    private void OnConnectionCancelled()
    {
        EndStageAction();
    }

    /// <summary>
    /// Walks the connection from its last slot backwards, counting consecutive slots that share a
    /// face and stopping at the first change. For example, faces A, B, B give a count of 2. Because
    /// the count is already 1 once a single slot exists, any non-empty connection marks the action
    /// as initiated if it was not already.
    /// </summary>
    private void OnConnectionUpdated( List<SlotComponent> connectedSlots )
    {
        // Updates the connection logic
        // Get how many tiles are currently connected
        if ( connectedSlots.Count > 0 )
        {
            // checks how many consecutive tiles of the same face are connected
            int sameTypeCount = 0;
            GridFaceComponent facePreviousSlot = null;
            for ( int i = connectedSlots.Count - 1; i >= 0; i-- )
            {
                if ( facePreviousSlot == null )
                {
                    facePreviousSlot = connectedSlots [ i ].Face;

                    sameTypeCount = 1;
                }
                else
                {
                    if ( connectedSlots [ i ].Face == facePreviousSlot )
                    {
                        sameTypeCount++;
                    }
                    else
                    {
                        break;
                    }

                    facePreviousSlot = connectedSlots [ i ].Face;
                }
            }

            if ( sameTypeCount >= 1 && !_actionInitiated )
            {
                // Player is attempting a combo
                InitiateStageAction();
            }
        }
    }

    private void InitiateStageAction()
    {
        _actionInitiated = true;
    }

    private void EndStageAction()
    {
        _actionInitiated = false;
    }

    /// <summary>
    /// Evaluation is deferred by one yield of a Task instead of running inside the event call.
    /// </summary>
    private void OnStageStateChanged( StageState state )
    {
        new Task( DelayStageStateEval( state ) );
    }

    private IEnumerator DelayStageStateEval( StageState state )
    {
        yield return null;

        // Once the game is over, every stage state only disables the grid.
        if ( !_stageManager.IsGameOver )
        {
            bool isAI = _stageManager.PlayerManager.IsCurrentPlayerAI;

            // Stage Idle returns the grid to Idle only for a human player; for an AI player the
            // grid state is left as it is.
            if ( state == StageState.Idle && !isAI )
            {
                _gridStateMachine.ChangeState( GridState.Idle );
            }
            else if ( state == StageState.Standby )
            {
                // Each Standby starts a new sequential evaluation group, discarding any earlier
                // one.
                _evaluationCommandGroup = new CommandGroup() {IsSequential = true};

                new Task( DropoffWhenFinishedGenerating() );
            }
            else if ( state == StageState.GameStartIntro )
            {

                _gridAnimator.gameObject.SetActive( true );
                _gridAnimator.EnableAnim( true );
            }
        }
        else
        {
            _gridStateMachine.ChangeState( GridState.Disabled );
        }
    }

    /// <summary>
    /// Polls on every yield until Generation's exit clears Generating, so this path enters Dropoff
    /// only after generation has ended.
    /// </summary>
    private IEnumerator DropoffWhenFinishedGenerating()
    {
        while ( Generating )
        {
            yield return null;
        }

        _gridStateMachine.ChangeState( GridState.Dropoff );
    }

    private void OnAICharacterDefeated( Lorrorio.SabersEdge.Events.AIEvent aiEvent )
    {
        if ( aiEvent.EventType == AIEventType.CharacterDefeated )
        {
            _aiCharactersDefeated++;
        }
    }

    /// <summary>
    /// Relies on the evaluation group already existing, created either on Standby or by
    /// OnExoticTileConsumed. The dismiss flag chooses a dismiss command over a join command for the
    /// face's character.
    /// </summary>
    private void OnReinforcementEvent( GridFaceComponent faceComp, bool dismiss )
    {
        if ( dismiss )
        {
            _evaluationCommandGroup.AddCommand(
                _stageManager.CommandManager.CommandCrafter.CraftReinforcementDismissCommand(
                    faceComp.CharacterComponent ) );
        }
        else
        {
            _evaluationCommandGroup.AddCommand(
                _stageManager.CommandManager.CommandCrafter.CraftReinforcementJoinCommand(
                    faceComp.CharacterComponent ) );
        }
    }

    /// <summary>
    /// Counts the reinforcement dismiss and join commands queued in the current evaluation group.
    /// </summary>
    public int GetQueuedDismissJoinCommand()
    {
        return _evaluationCommandGroup.CommandList.Count( command => command is ReinforcementDismissCommand || command is ReinforcementJoinCommand );
    }

    private void OnExoticTileConsumed( GridFaceComponent face, ETileTypeId type, int value )
    {
        if ( _evaluationCommandGroup == null )
        {
            _evaluationCommandGroup = new CommandGroup() {IsSequential = true};
        }

        // Stone and doubloon tiles always produce a command and a bonus count. Other exotic types
        // are dropped once all enemies are defeated.
        if ( type == ETileTypeId.EXOTIC_EXTRA_STONES ||
             type == ETileTypeId.EXOTIC_EXTRA_DOUBLOONS ||
             !_stageManager.PlayerManager.AllEnemiesDefeated() )
        {
            _evaluationCommandGroup.AddCommand(
                _stageManager.CommandManager.CommandCrafter.CraftExoticCommand( face.CharacterComponent,
                                                                                type,
                                                                                value
                ) );

            _bonusCounter.ExoticTileConsumed( type, value );
        }
    }

    /// <summary>
    /// Combo commands go straight to the stage instead of the evaluation group. Only the main
    /// player's actual combos are tracked.
    /// </summary>
    private void OnComboEvent( ComboInfo comboInfo, bool isMainPLayer )
    {
        var commandGroup = _stageManager.CommandManager.CommandCrafter.CreateCommands( comboInfo );

        _stageManager.AddCommands( commandGroup );

        if ( isMainPLayer && comboInfo.IsCombo )
        {
            DataTracker.Instance.OnCombo( comboInfo );
        }
    }

    /// <summary>
    /// Ignored while any face's character is moving. Otherwise it queues move commands for the
    /// current face's character and forces the stage into Action.
    /// </summary>
    private void OnMoveCellClicked( BoardCell targetCell )
    {
        if ( _gridComponent.Faces.Any( face => face.CharacterComponent.State == CharacterState.Moving ) )
            return;

        CommandGroup commandGroup =
            _stageManager.CommandManager.CommandCrafter.CraftMoveCommands( _gridComponent.CurrentCubeFace.Face.CharacterComponent,
                                                                           targetCell );

        _stageManager.AddCommands( commandGroup );

        EStageEvents.ForceStageState( StageState.Action );
    }

    /// <summary>
    /// The face is enabled only when the current grid face actually changes. ShowCharacterGrid
    /// below does the same without enabling it.
    /// </summary>
    public void SetPlayerCharacterTurn( CharacterComponent c )
    {
        if ( GridComponent.UpdateCurrentGridFace( c.GridFace ) )
        {
            ViewCurrentFace();

            c.GridFace.Enable( true );
        }
    }

    public void ShowCharacterGrid( CharacterComponent c )
    {
        if ( GridComponent.UpdateCurrentGridFace( c.GridFace ) )
        {
            ViewCurrentFace();
        }
    }

    #endregion
}
