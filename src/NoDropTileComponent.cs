/*
 * Tile that, after base setup, turns off connecting and both drop flags so it never falls.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class NoDropTileComponent : BaseTileComponent {
    #region Initialization

    public override void Init () {
        _tileType = DataManager.Instance.TileTypeDatabase.GetTypeById (ETileTypeId.VARIATION_NO_DROP);

        base.Init ();

        _canConnect = false;
        _canDropBottom = false;
        _canDrop = false;
    }

    #endregion
}
