/*
 * Reinforcement tile with its own idle and consume clips. It cannot connect but can drop. The
 * idle, blocked and disabled states check for this type so that it can still be consumed from
 * those states. Consuming it raises a reinforcement grid event instead of an exotic reward event.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class ReinforcementTileComponent : BaseTileComponent {
    #region Accessors

    public override string IdleAnimation {
        get {
            return "Anim_Tile_Idle_Variation_Reinforcement";
        }
    }

    public override string ConsumingAnimation {
        get {
            return "Anim_Tile_Consume_Variation_Reinforcement";
        }
    }

    /// <summary>
    /// Clearing reuses the consume clip, so a consumed and a cleared reinforcement tile look the
    /// same.
    /// </summary>
    public override string ClearingAnimation {
        get {
            return "Anim_Tile_Consume_Variation_Reinforcement";
        }
    }

    #endregion

    #region Initialization

    public override void Init () {
        _tileType = DataManager.Instance.TileTypeDatabase.GetTypeById (ETileTypeId.VARIATION_REINFORCEMENT);

        base.Init ();

        _canConnect = false;
        _canDropBottom = true;
        _canDrop = true;
    }

    #endregion
}
