/*
 * Disabled state. It loops the disabled clip, resets scale, sets disabled sprites directly and
 * stops skill effects. Grid activation leaves only when the tile is no longer flagged disabled.
 * Drops always leave, and consume requests affect reinforcement tiles only.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class TileStateDisabled : TileStateBase
{
    #region Initialization

    public TileStateDisabled(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #endregion

    #region ITileState

    public override void OnEnter()
    {
        _component.animation.wrapMode = WrapMode.Loop;
        _component.animation.Play(TileStateBase.Animation.Disabled);

        _component.ResetScale();
        // The sprites are set here rather than through the hooks, which this class leaves as base
        // no-ops.
        _component.ChangeIcon(_component.GetIconSprite(TileState.Disabled));
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Disabled, _component.IsFocusTile || _component.IsConnectedFocus));

        _component.StopSkillFx();
    }

    public override void OnExit()
    {

    }

    public override void OnGridActivate()
    {
        // A tile still flagged disabled ignores activation and stays here, unlike the base
        // handler, which would go to Disabling.
        if (!_component.IsDisabled) {
            _stateMachine.ChangeState(TileState.Enabling);
        }
    }

    public override void OnDrop()
    {
        _stateMachine.ChangeState(TileState.Dropping);
    }

    public override void OnConnectivityConsume()
    {
        // Other tile types ignore consume requests while disabled.
        if (_component is ReinforcementTileComponent) {
            _stateMachine.ChangeState(TileState.Consuming);
        }
    }

    #endregion
}
