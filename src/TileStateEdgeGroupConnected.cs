/*
 * Connected state for edge-grouping tiles. It loops the left or right edge clip, depending on
 * whether the slot is in column 0. Its icon hook alternates between a combo sprite and the normal
 * connected icon on each call.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateEdgeGroupConnected : TileStateBase
{
    /// <summary>
    /// The state object is reused for the machine's lifetime, so the toggle carries over between
    /// visits instead of resetting on entry.
    /// </summary>
    private bool _toggle = true;

    public TileStateEdgeGroupConnected(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Loop;
        // Column 0 counts as the left edge; every other column uses the right-edge clip.
        if (_component.Slot.Index.X == 0) {
            _component.animation.Play(TileStateBase.Animation.EdgeGroupLeft);
        } else {
            _component.animation.Play(TileStateBase.Animation.EdgeGroupRight);
        }
        _component.SetStateSprites();
    }

    public override void OnExit()
    {

    }

    public override void SetIconSprite()
    {
        if (_toggle) {
            // The argument is true for the left edge; every call flips the toggle, so successive
            // calls alternate combo and plain icons.
            _component.ChangeIcon(_component.GetComboSpriteConnected(_component.Slot.Index.X == 0));
        } else {
            _component.ChangeIcon(_component.GetIconSprite(TileState.Connected));
        }
        _toggle = !_toggle;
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
