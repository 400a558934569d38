/*
 * Connecting state. It plays the connecting clip once. When the state is finished, its OnExit
 * picks the next state: EdgeGroupConnected for edge-grouping tiles, otherwise Connected.
 * Disconnect and consume requests can cut the clip short.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateConnecting : TileStateBase
{
    public TileStateConnecting(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Once;
        _component.animation.Play(TileStateBase.Animation.Connecting);
    }

    /// <summary>
    /// OnExit does not clean up; it runs from FinishState and acts as the completion step that
    /// chooses the follow-up state.
    /// </summary>
    public override void OnExit()
    {
        if (_component.IsEdgeGrouping) {
            _stateMachine.ChangeState(TileState.EdgeGroupConnected);
        } else {
            _stateMachine.ChangeState(TileState.Connected);
        }
    }

    /// <summary>
    /// Sprites already use the connected look while the clip is still running.
    /// </summary>
    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Connected));
    }

    public override void SetBackgroundSprite()
    {
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Connected, _component.IsFocusTile || _component.IsConnectedFocus));
    }

    public override void OnConnectivityDisconnect()
    {
        _stateMachine.ChangeState(TileState.Disconnecting);
    }

    public override void OnConnectivityConsume()
    {
        _stateMachine.ChangeState(TileState.Consuming);
    }

    #endregion
}
