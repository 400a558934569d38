/*
 * Consuming state, the last state a tile reaches. The machine refuses any change once it is in
 * this state. On entry it plays the consume clip if the slot has a target and the clearing clip
 * otherwise. Exotic and reinforcement tiles also play a sound. When finished, it raises the
 * matching grid event and releases the tile from its slot.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Lorrorio.SabersEdge.Events;

public class TileStateConsuming : TileStateBase
{
    public TileStateConsuming(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #region ITileState

    public override void OnEnter()
    {
        // Without a target the tile is marked as connected-clearing and uses the clearing clip
        // instead of the consume clip.
        if (_component.Slot.HasTarget) {
            _component.animation.wrapMode = WrapMode.Once;
            _component.animation.Play(_component.ConsumingAnimation);
        } else {
            _component.SetConnectedClearing(true);
            _component.animation.wrapMode = WrapMode.Once;
            _component.animation.Play(_component.ClearingAnimation);
        }

        // Only exotic and reinforcement tiles send this sound; ordinary tiles are consumed
        // silently.
        if (_component is BaseExoticTileComponent || _component is ReinforcementTileComponent) {
            SFXEvent tileConsumedSFX = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Consume_Exotic");
            tileConsumedSFX.SendSFXEvent();
        }

        _component.StopSkillFx();
    }

    public override void OnExit()
    {
        // Reinforcement reports the slot face and whether it left by dropping off the bottom.
        // Exotic tiles report their type id and reward value, so a reward of 0 is sent for the
        // types that set none.
        if (_component is ReinforcementTileComponent) {
            EGridEvents.Reinforcement(_component.Slot.Face, _component.IsDroppingOffBottom);
        } else if (_component is BaseExoticTileComponent) {
            EGridEvents.ExoticTileConsumed(_component.Slot.Face, _component.TileType.TypeId, ((BaseExoticTileComponent)_component).RewardValue);
        }
        // Done last, after the event has read the slot face.
        _component.Slot.ReleaseTile(true);
    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Idle));
    }

    public override void SetBackgroundSprite()
    {
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Idle, _component.IsFocusTile || _component.IsConnectedFocus));
    }

    #endregion
}
