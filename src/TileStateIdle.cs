/*
 * Resting state for an ordinary tile. It loops the type's idle clip, resets scale and sets idle
 * sprites. It hands off to Disabled, Blocked, Enabling, Dropping, Connecting or EdgeGroupIdle as
 * grid events arrive. Consume requests move reinforcement tiles only. A tile already flagged for
 * edge grouping switches to EdgeGroupIdle one frame after entry.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using System.Collections;

public class TileStateIdle : TileStateBase
{
    #region Initialization

    public TileStateIdle(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #endregion

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.Play(_component.IdleAnimation);
        // Setting wrapMode after Play still applies to the running clip, because the Animation
        // component reads it while playing.
        _component.animation.wrapMode = WrapMode.Loop;

        _component.ResetScale();
        SetIconSprite();
        SetBackgroundSprite();

        if (_component.IsEdgeGrouping) {
            // The coroutine waits one frame before changing state, so the switch happens after the
            // current ChangeState call has set the animation flag and returned.
            new Task(DelayedEdgeGroup(), true);
        }
    }

    public override void OnExit()
    {

    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Idle));
    }

    public override void SetBackgroundSprite()
    {
        // Only the tile's own focus flag picks the focused background here.
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Idle, _component.IsFocusTile));
    }

    public override void OnGridDeactivate()
    {
        _stateMachine.ChangeState(TileState.Disabled);
    }

    public override void OnInvoke(bool isCharacterDefeated)
    {
        // A defeated character sends the tile to Disabled before the block or disable flags are
        // checked.
        if (isCharacterDefeated) {
            _stateMachine.ChangeState(TileState.Disabled);
        } else if (_component.IsBlocked) {
            _stateMachine.ChangeState(TileState.Blocked);
        } else if (_component.IsDisabled) {
            // A disabled tile and an ordinary tile both go to Enabling; Enabling's exit re-reads
            // the flags and settles the final state.
            _stateMachine.ChangeState(TileState.Enabling);
        } else {
            _stateMachine.ChangeState(TileState.Enabling);
        }
    }

    public override void OnDrop()
    {
        _stateMachine.ChangeState(TileState.Dropping);
    }

    public override void OnConnectivityConnect()
    {
        _stateMachine.ChangeState(TileState.Connecting);
    }

    public override void SetEdgeGrouping(bool isEdgeGrouping)
    {
        if (isEdgeGrouping) {
            _stateMachine.ChangeState(TileState.EdgeGroupIdle);
        }
    }

    #endregion

    #region Methods

    private IEnumerator DelayedEdgeGroup()
    {
        yield return null;
        _stateMachine.ChangeState(TileState.EdgeGroupIdle);
    }

    public override void OnConnectivityConsume()
    {
        // Only reinforcement tiles can be consumed straight from idle; other tiles must be
        // connected first.
        if (_component is ReinforcementTileComponent) {
            _stateMachine.ChangeState(TileState.Consuming);
        }
    }
    #endregion
}
