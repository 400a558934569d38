/*
 * Exotic tile that looks up its own type record before base setup and sets no reward, so
 * RewardValue stays zero.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class XenolithTileComponent : BaseExoticTileComponent {
    #region Initialization

    public override void Init () {
        _tileType = DataManager.Instance.TileTypeDatabase.GetTypeById (ETileTypeId.EXOTIC_XENOLITH);

        base.Init ();
    }

    #endregion
}
