/*
 * Plays the enabling clip once and restarts skill effects. When finished, it settles on Blocked,
 * Disabled or Idle. Turning edge grouping on during the clip jumps to EdgeGroupIdle, and grid
 * deactivation jumps to Disabled.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateEnabling : TileStateBase
{
    public TileStateEnabling(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Once;
        _component.animation.Play(TileStateBase.Animation.Enabling);
        // Pairs with the StopSkillFx calls made on entry to the blocked, disabled and consuming
        // states.
        _component.StartSkillFx();
    }

    public override void OnExit()
    {
        // The flags are re-read at the end of the clip: a tile flagged both blocked and disabled
        // lands in Blocked.
        _stateMachine.ChangeState(_component.IsBlocked ? TileState.Blocked : _component.IsDisabled ? TileState.Disabled : TileState.Idle);
    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Idle));
    }

    public override void SetBackgroundSprite()
    {
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Idle, _component.IsFocusTile || _component.IsConnectedFocus));
    }

    public override void OnGridDeactivate()
    {
        _stateMachine.ChangeState(TileState.Disabled);
    }

    public override void SetEdgeGrouping(bool isEdgeGrouping)
    {
        if (isEdgeGrouping) {
            _stateMachine.ChangeState(TileState.EdgeGroupIdle);
        }
    }

    #endregion
}
