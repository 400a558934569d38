/*
 * Drop state. It tweens the tile back to its local origin with a bounce over half a command time.
 * When the tween completes it calls FinishState, whose exit step refreshes sprites and moves the
 * tile to Disabling.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateDropping : TileStateBase
{
    #region Initialization

    public TileStateDropping(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #endregion

    #region ITileState

    public override void OnEnter()
    {
        // Because the sprite hooks below use the disabled look, the tile shows disabled sprites
        // for the whole fall.
        _component.SetStateSprites();

        // COMMAND_TIME / 2 is also the fall time used by the Generated state, so dropped and newly
        // spawned tiles land in the same time.
        LeanTween.moveLocal(_component.gameObject, Vector3.zero, GameplayConfig.COMMAND_TIME / 2).setEase(LeanTweenType.easeOutBounce).setOnComplete(_component.FinishState);
    }

    public override void OnExit()
    {
        _component.SetStateSprites();
        _stateMachine.ChangeState(TileState.Disabling);
    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Disabled));
    }

    public override void SetBackgroundSprite()
    {
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Disabled, _component.IsFocusTile || _component.IsConnectedFocus));
    }

    public override void OnGridDeactivate()
    {
        // Grid deactivation skips the disabling clip and goes straight to Disabled.
        _stateMachine.ChangeState(TileState.Disabled);
    }

    #endregion
}
