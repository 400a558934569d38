/*
 * Spawn state for new tiles. It places the tile above the grid, in line with its slot
 * horizontally, and tweens it down to its local origin with a bounce. Completion moves it to Idle.
 * Sprites use the disabled look until then.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class TileStateGenerated : TileStateBase
{
    #region Lifecycle

    public TileStateGenerated(TileStateMachine stateMachine) : base(stateMachine)
    {

    }

    #endregion

    #region ITileState

    public override void OnEnter()
    {
        // We force the refresh of the default sprites before dropping,
        // so that the player sees the complete grid right away when arriving
        _component.SetStateSprites();

        // Same fall time as the Dropping state.
        float dropTime = GameplayConfig.COMMAND_TIME / 2;
        // The distance from first to last row centre: GRID_SIZE - 1 steps of spacing plus tile
        // size.
        float gridWidth = ((GameplayConfig.GRID_SIZE - 1) * (GameplayConfig.BLOCK_SPACING + GameplayConfig.TILE_SIZE));
        // Starts half a grid above the centre and adds one step for each row between the grid size
        // and the tile's row. For example, if GRID_SIZE were 5 and a step were 1, then gridWidth
        // is 4, and a tile with Index.Y 2 starts at y = 2 + 3 = 5, while Index.Y 4 starts at 3.
        // Lower Y indices therefore fall from higher up.
        float yPos = gridWidth * 0.5f + (GameplayConfig.GRID_SIZE - _component.Slot.Index.Y) * (GameplayConfig.BLOCK_SPACING + GameplayConfig.TILE_SIZE);

        Vector3 slotPosition = _component.Slot.transform.position;
        // Only y changes; x and z come from the slot's world position so the tile falls straight
        // down.
        _component.transform.position = new Vector3(slotPosition.x, yPos, slotPosition.z);

        LeanTween.moveLocal(_component.gameObject, Vector3.zero, dropTime).setEase(LeanTweenType.easeOutBounce).setOnComplete(_component.FinishState);
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(TileState.Idle);
    }

    public override void SetIconSprite()
    {
        _component.ChangeIcon(_component.GetIconSprite(TileState.Disabled));
    }

    public override void SetBackgroundSprite()
    {
        _component.ChangeBackground(_component.GetBackgroundSprite(TileState.Disabled, _component.IsFocusTile || _component.IsConnectedFocus));
    }

    #endregion
}
