/*
 * Idle state for edge-grouping tiles. It loops the left or right edge clip, and its icon hook
 * alternates between a combo sprite and the plain idle icon. It leaves for Disabled on
 * deactivation or block, Dropping on drop, Connecting on connect, and Idle when edge grouping is
 * turned off.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateEdgeGroupIdle : TileStateBase
{
    /// <summary>
    /// Kept on the reused state object, so the alternation continues across visits rather than
    /// starting fresh.
    /// </summary>
    private bool _toggle = true;

    #region Initialization

    public TileStateEdgeGroupIdle(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #endregion

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Loop;
        // The edge clip is played right after Idle. Play's default mode stops other clips on the
        // same layer, so the edge clip is the one that stays.
        _component.animation.Play(TileStateBase.Animation.Idle);
        if (_component.Slot.Index.X == 0) {
            _component.animation.Play(TileStateBase.Animation.EdgeGroupLeft);
        } else {
            _component.animation.Play(TileStateBase.Animation.EdgeGroupRight);
        }
    }

    public override void OnExit()
    {

    }

    public override void SetIconSprite()
    {
        if (_toggle) {
            // The argument is true for column 0. Unlike the connected variant, OnEnter does not
            // refresh sprites, so the icon changes only when the hook is called from outside.
            _component.ChangeIcon(_component.GetComboSprite(_component.Slot.Index.X == 0));
        } else {
            _component.ChangeIcon(_component.GetIconSprite(TileState.Idle));
        }
        _toggle = !_toggle;
    }

    public override void SetBackgroundSprite()
    {
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Idle, _component.IsFocusTile));
    }

    public override void OnGridDeactivate()
    {
        _stateMachine.ChangeState(TileState.Disabled);
    }

    public override void OnDrop()
    {
        _stateMachine.ChangeState(TileState.Dropping);
    }

    /// <summary>
    /// Behaves the same as the base handler, sending a blocked edge tile to Disabled.
    /// </summary>
    public override void OnBlock()
    {
        _stateMachine.ChangeState(TileState.Disabled);
    }

    public override void OnConnectivityConnect()
    {
        _stateMachine.ChangeState(TileState.Connecting);
    }

    /// <summary>
    /// Turning grouping on while already here does nothing.
    /// </summary>
    public override void SetEdgeGrouping(bool isEdgeGrouping)
    {
        if (!isEdgeGrouping) {
            _stateMachine.ChangeState(TileState.Idle);
        }
    }

    #endregion
}
