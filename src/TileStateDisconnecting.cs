/*
 * Plays the disconnecting clip once; when finished it returns the tile to Blocked, Disabled or
 * Idle. A new connection during the clip goes back to Connecting.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateDisconnecting : TileStateBase
{
    public TileStateDisconnecting(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Once;
        _component.animation.Play(TileStateBase.Animation.Disconnecting);
    }

    public override void OnExit()
    {
        // Blocked wins over disabled: a tile flagged both goes to Blocked, and only a tile flagged
        // neither goes to Idle.
        _stateMachine.ChangeState(_component.IsBlocked ? TileState.Blocked : _component.IsDisabled ? TileState.Disabled : TileState.Idle);
    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Idle));
    }

    public override void SetBackgroundSprite()
    {
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Idle, _component.IsFocusTile));
    }

    public override void OnConnectivityConnect()
    {
        _stateMachine.ChangeState(TileState.Connecting);
    }

    #endregion
}
