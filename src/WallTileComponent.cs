/*
 * Wall tile: it loads its type, and after base setup it cannot connect or drop off the bottom but
 * can still drop within the grid.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class WallTileComponent : BaseTileComponent {
    #region Initialization

    public override void Init () {
        _tileType = DataManager.Instance.TileTypeDatabase.GetTypeById (ETileTypeId.VARIATION_WALL);

        base.Init ();

        _canConnect = false;
        _canDropBottom = false;
        _canDrop = true;
    }

    #endregion
}
