/*
 * Transitional state that plays the disabling clip once and then, when finished, moves to
 * Disabled. A drop during the clip switches to Dropping instead.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateDisabling : TileStateBase
{
    public TileStateDisabling(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Once;
        _component.animation.Play(TileStateBase.Animation.Disabling);
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(TileState.Disabled);
    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Disabled));
    }

    public override void SetBackgroundSprite()
    {
        // Only the tile's own focus flag picks the focused background here; being connected to the
        // focus tile does not.
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Disabled, _component.IsFocusTile));
    }

    public override void OnDrop()
    {
        _stateMachine.ChangeState(TileState.Dropping);
    }

    #endregion
}
