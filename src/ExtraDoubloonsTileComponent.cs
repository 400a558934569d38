/*
 * Exotic tile that pays a currency amount. After base setup resets the reward, the amount is
 * looked up by the encounter's level rating and shown in short form on the child label, if there
 * is one.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class ExtraDoubloonsTileComponent : BaseExoticTileComponent {
    #region Initialization

    public override void Init () {
        _tileType = DataManager.Instance.TileTypeDatabase.GetTypeById (ETileTypeId.EXOTIC_EXTRA_DOUBLOONS);

        base.Init ();

        // Must run after base.Init, since that call zeroes the reward and finds the label.
        int level = TransitionManager.Instance.Encounter.LevelRating;
        _rewardValue = DataManager.Instance.GameConfiguration.RewardsConfiguration.ExoticDoubloonConfiguration.GetCurrency (level);

        if (_rewardLabel != null) {
            _rewardLabel.text = FormatNumber (_rewardValue);
        }
    }

    #endregion
}
