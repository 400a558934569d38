/*
 * Connected tile state. It loops the connected clip and refreshes the tile's sprites through the
 * component. It moves on to Disconnecting when the group breaks or to Consuming when the group is
 * used.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateConnected : TileStateBase
{
    #region Initialization

    public TileStateConnected(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #endregion

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Loop;
        _component.animation.Play(TileStateBase.Animation.Connected);

        // This state's sprite hooks are overridden below, so they show the connected icon and
        // background.
        _component.SetStateSprites();
    }

    public override void OnExit()
    {

    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Connected));
    }

    public override void SetBackgroundSprite()
    {
        // The focused background is used when this tile is the focus tile or is connected to it.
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
