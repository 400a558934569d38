/*
 * Keeps one prebuilt state object per mapped GridState and forwards drag and connect input to the
 * current one. ChangeState enters a state either at once or after one yield, then raises
 * EGridEvents.GridStateChanged; it does not call OnExit of the state being left. FinishState calls
 * the current state's OnExit after one yield. Destruction, Generation and Dropoff use their OnExit
 * to pick the next state, so finishing a state is what drives that chain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;

public enum GridState
{
    Idle,
    Destruction,
    Generation,
    Disabled,
    Dropoff,
    Ability,
    Reinforcement
}

public class GridStateMachine
{
    #region Private Members

    private readonly GridManager _gridManager;
    private GridState _currentStateType;
    private GridStateBase _currentState;

    private Dictionary<GridState, GridStateBase> _states;
    #endregion

    #region Initialization and Destruction

    public GridStateMachine( GridManager gridManager )
    {
        _gridManager = gridManager;

        _states = new Dictionary<GridState, GridStateBase>()
        {
            { GridState.Idle, new GridStateIdle( this ) },
            { GridState.Destruction, new GridStateDestruction( this ) },
            { GridState.Generation, new GridStateGeneration( this ) },
            { GridState.Disabled, new GridStateDisabled( this ) },
            { GridState.Dropoff, new GridStateDropoff( this ) },
            {GridState.Reinforcement, new GridStateReinforcement(this)}
        };
    }

    public GridManager GridManager
    {
        get { return _gridManager; }
    }

    public GridState CurrentState
    {
        get { return _currentStateType; }
    }

    /// <summary>
    /// With the default delay, CurrentState keeps reporting the old state until the yield passes. A
    /// state with no dictionary entry makes the indexer throw.
    /// </summary>
    public void ChangeState( GridState state, bool delayed = true )
    {
        if ( !delayed )
        {
            _currentStateType = state;
            _currentState = _states [ state ];

            _currentState.OnEnter();

            EGridEvents.GridStateChanged( state );
        }
        else
        {
            new Task( DelayChangeState( state ) );
        }
    }

    private IEnumerator DelayChangeState( GridState state )
    {
        yield return null;

        _currentStateType = state;
        _currentState = _states [ state ];

        _currentState.OnEnter();

        EGridEvents.GridStateChanged( state );
    }

    public void FinishState()
    {
        new Task( DelayFinishState() );
    }

    /// <summary>
    /// Forwards input to the current state; before the first state is entered there is none to
    /// call.
    /// </summary>
    public void OnConnectSlot( SlotComponent slot )
    {
        _currentState.OnConnectSlot( slot );
    }

    public void OnDragSlotStarted( SlotComponent slot )
    {
        _currentState.OnDragSlotStarted( slot );
    }

    public void OnDragSlotStopped( SlotComponent slot )
    {
        _currentState.OnDragSlotStopped( slot );
    }

    public void OnDragStopped()
    {
        _currentState.OnDragStopped();
    }

    /// <summary>
    /// The null check covers a finish requested before any state has been entered.
    /// </summary>
    private IEnumerator DelayFinishState()
    {
        yield return null;

        if(_currentState != null)
            _currentState.OnExit();
    }
    #endregion
}
