/*
 * Per-tile state machine and the base class for its states. The machine builds one object for each
 * of the thirteen states at construction and reuses them, so fields on a state persist between
 * visits. ChangeState stores the new state on the tile, runs its OnEnter, and toggles the tile's
 * Animation component. FinishState runs the current state's OnExit, which most transitional states
 * use to choose their successor. Once Consuming is reached, every further change is ignored.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using System.Collections.Generic;

public abstract class TileStateBase
{
    /// <summary>
    /// Shared clip names for states that do not use per-type clips; Idle, Consuming and Dropping
    /// are not played by the states in this document.
    /// </summary>
    public static class Animation
    {
        public static string Idle = "Anim_Tile_Idle";
        public static string Connecting = "Anim_Tile_Connecting";
        public static string Disconnecting = "Anim_Tile_Disconnecting";
        public static string Disabled = "Anim_Tile_Disabled";
        public static string EdgeGroupLeft = "Anim_Tile_Edge_Group_Left";
        public static string Consuming = "Anim_Tile_Consuming";
        public static string EdgeGroupRight = "Anim_Tile_Edge_Group_Right";
        public static string Enabling = "Anim_Tile_Enabling";
        public static string Disabling = "Anim_Tile_Disabling";
        public static string Dropping = "Anim_Tile_Dropping";
        public static string Connected = "Anim_Tile_Connected";
    }

    protected TileStateMachine _stateMachine;
    /// <summary>
    /// Copied from the machine when the state is built, so it always refers to the tile that owns
    /// the machine.
    /// </summary>
    protected BaseTileComponent _component;

    public abstract void OnEnter();
    public abstract void OnExit();

    public TileStateBase(TileStateMachine stateMachine)
    {
        _stateMachine = stateMachine;
        // Reads TileComponent at construction, which is why the machine must assign its tile
        // before creating any state.
        _component = _stateMachine.TileComponent;
    }

    public virtual void SetIconSprite() {}
    public virtual void SetBackgroundSprite() {}

    /// <summary>
    /// Default activation: blocked tiles go to Blocked, disabled tiles go through Disabling, and
    /// all others go to Enabling. Blocked and Disabled override this.
    /// </summary>
    public virtual void OnGridActivate()
    {
        if (_component.IsBlocked) {
            _stateMachine.ChangeState(TileState.Blocked);
        } else if (_component.IsDisabled) {
            _stateMachine.ChangeState(TileState.Disabling);
        } else {
            _stateMachine.ChangeState(TileState.Enabling);
        }
    }

    public virtual void OnGridDeactivate()
    {
        _stateMachine.ChangeState(TileState.Disabled);
    }

    public virtual void OnInvoke(bool isCharacterDefeated) {}

    /// <summary>
    /// Copies the other tile's current background and icon without changing state.
    /// </summary>
    public virtual void OnFaceCopy(BaseTileComponent tile)
    {
        _component.ChangeBackground(tile.BackgroundSprite);
        _component.ChangeIcon(tile.IconSprite);
    }

    public virtual void OnDrop() {}

    public virtual void OnBlock()
    {
        _stateMachine.ChangeState(TileState.Disabled);
    }

    /// <summary>
    /// Default unblock returns to the matching idle state without an enabling clip; Blocked
    /// overrides this to go through Enabling.
    /// </summary>
    public virtual void OnUnblock()
    {
        if (_component.IsEdgeGrouping) {
            _stateMachine.ChangeState(TileState.EdgeGroupIdle);
        } else {
            _stateMachine.ChangeState(TileState.Idle);
        }
    }

    /// <summary>
    /// Dropping off the bottom consumes the tile from any state that does not override this.
    /// </summary>
    public virtual void OnDropOffBottom()
    {
        _stateMachine.ChangeState(TileState.Consuming);
    }

    // Grouping
    public virtual void OnConnectivityConnect() {}
    public virtual void OnConnectivityDisconnect() {}
    public virtual void OnConnectivityConsume() {}
    public virtual void SetEdgeGrouping(bool isEdgeGrouping) {}
}

public class TileStateMachine
{
    #region Fields

    private BaseTileComponent _tileComponent;
    private TileState _currentStateType;
    private TileStateBase _currentState;
    /// <summary>
    /// Holds one instance per registered TileState; requesting an unregistered state throws a
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<TileState, TileStateBase> _states;

    private Task _changeStateTask;

    #endregion

    #region Properties

    public BaseTileComponent TileComponent
    {
        get { return _tileComponent; }
    }

    public TileStateBase CurrentState
    {
        get { return _currentState; }
    }

    public TileState CurrentStateType
    {
        get { return _currentStateType; }
    }

    #endregion

    #region Operations

    public TileStateMachine(BaseTileComponent tileComponent)
    {
        // Must come before the states are built, since each state constructor copies
        // TileComponent.
        _tileComponent = tileComponent;

        _states = new Dictionary<TileState, TileStateBase>();
        _states.Add(TileState.Idle, new TileStateIdle(this));
        _states.Add(TileState.Disabling, new TileStateDisabling(this));
        _states.Add(TileState.Disabled, new TileStateDisabled(this));
        _states.Add(TileState.Enabling, new TileStateEnabling(this));
        _states.Add(TileState.Dropping, new TileStateDropping(this));
        _states.Add(TileState.Generated, new TileStateGenerated(this));
        _states.Add(TileState.EdgeGroupIdle, new TileStateEdgeGroupIdle(this));
        _states.Add(TileState.Connecting, new TileStateConnecting(this));
        _states.Add(TileState.Connected, new TileStateConnected(this));
        _states.Add(TileState.Consuming, new TileStateConsuming(this));
        _states.Add(TileState.Disconnecting, new TileStateDisconnecting(this));
        _states.Add(TileState.EdgeGroupConnected, new TileStateEdgeGroupConnected(this));
        _states.Add(TileState.Blocked, new TileStateBlocked(this));

        // The machine starts in Idle without calling OnEnter or writing the tile's State, so no
        // clip or sprite is set until the first ChangeState.
        _currentStateType = TileState.Idle;
        _currentState = _states[_currentStateType];
    }

    public void ChangeState(TileState state)
    {
        // Consuming is the last state: no transition can leave it, including the ones its own exit
        // logic might request.
        if (_currentStateType == TileState.Consuming) {
            return;
        }

        _currentStateType = state;
        _currentState = _states[state];

        // The tile's State is written before OnEnter, so code running in OnEnter already sees the
        // new state.
        _tileComponent.State = _currentStateType;
        _currentState.OnEnter();

        // Runs after OnEnter started its clip: in a disabled slot the Animation component is
        // turned off for Idle and Disabled, freezing that clip, and it is turned back on for every
        // other state.
        if (!_tileComponent.Slot.IsEnabled && (_currentStateType == TileState.Idle || _currentStateType == TileState.Disabled)) {
            _tileComponent.animation.enabled = false;
        } else {
            _tileComponent.animation.enabled = true;
        }
    }

    /// <summary>
    /// Called when a clip or tween finishes; most transitional states change state from their
    /// OnExit, so this call usually moves the machine forward.
    /// </summary>
    public void FinishState()
    {
        if (_currentState != null) {
            _currentState.OnExit();
        }
    }

    #endregion
}
