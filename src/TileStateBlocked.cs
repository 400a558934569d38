/*
 * Blocked tile state. On entry it loops the disabled clip, resets scale, and stops skill effects.
 * It calls the sprite hooks, which this class does not override, so the base no-ops leave the
 * current sprites as they are. The tile leaves this state on drop, unblock, grid activation or a
 * new connection. Only reinforcement tiles leave it when consumed.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class TileStateBlocked : TileStateBase
{
    #region Initialization

    public TileStateBlocked(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #endregion

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Loop;
        _component.animation.Play(TileStateBase.Animation.Disabled);

        _component.ResetScale();
        SetIconSprite();
        SetBackgroundSprite();

        _component.StopSkillFx();
    }

    public override void OnExit()
    {

    }

    public override void OnDrop()
    {
        _stateMachine.ChangeState(TileState.Dropping);
    }

    /// <summary>
    /// Overrides the base unblock, which would go straight to Idle or EdgeGroupIdle, so that the
    /// enabling clip plays first.
    /// </summary>
    public override void OnUnblock()
    {
        _stateMachine.ChangeState(TileState.Enabling);
    }

    public override void OnConnectivityConnect()
    {
        _stateMachine.ChangeState(TileState.Connecting);
    }

    public override void OnConnectivityConsume()
    {
        // Other tile types ignore consume requests while blocked.
        if (_component is ReinforcementTileComponent) {
            _stateMachine.ChangeState(TileState.Consuming);
        }
    }

    /// <summary>
    /// Replaces the base handler, which would pick Blocked again for a still-blocked tile; here
    /// activation always goes to Enabling.
    /// </summary>
    public override void OnGridActivate()
    {
        _stateMachine.ChangeState(TileState.Enabling);
    }

    #endregion
}
