/*
 * Garbage tile: it loads its type, and after base setup it cannot connect but keeps both drop
 * flags on.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class GarbageTileComponent : BaseTileComponent {
    #region Initialization

    public override void Init () {
        _tileType = DataManager.Instance.TileTypeDatabase.GetTypeById (ETileTypeId.VARIATION_GARBAGE);

        base.Init ();

        _canConnect = false;
        _canDropBottom = true;
        _canDrop = true;
    }

    #endregion
}
