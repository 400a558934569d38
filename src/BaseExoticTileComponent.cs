/*
 * Base class for reward-carrying tiles. It swaps in exotic idle and consume clips, and its Init
 * makes the tile unable to connect while both drop flags stay on. It also holds a reward value
 * that starts at zero. Subclasses look up their tile type before calling Init, and any that pay a
 * reward set the value and label afterwards.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class BaseExoticTileComponent : BaseTileComponent {
    #region Fields

    protected int _rewardValue;
    protected UILabel _rewardLabel;

    #endregion

    #region Accessors

    public override string IdleAnimation {
        get {
            return "Anim_Tile_Idle_Variation_Exotic";
        }
    }

    public override string ConsumingAnimation {
        get {
            return "Anim_Tile_Consume_Variation_Exotic";
        }
    }

    public override string ClearingAnimation {
        get {
            return "Anim_Tile_Consume_Variation_Exotic";
        }
    }

    public override SlotComponent Slot {
        get {
            return _slot;
        }
        set {
            _slot = value;
        }
    }

    public int RewardValue {
        get {
            return _rewardValue;
        }
    }

    #endregion

    public override void Init () {
        base.Init ();

        // These flags are set after base.Init, so they override whatever the base class set.
        _canConnect = false;
        _canDropBottom = true;
        _canDrop = true;

        // Reset to zero here, which is why subclasses must set the reward after calling base.Init
        // rather than before.
        _rewardValue = 0;
        // May be null when the tile has no child label, so subclasses check before writing text.
        _rewardLabel = GetComponentInChildren<UILabel> ();
    }

    #region Methods

    /// <summary>
    /// Shortens amounts by truncating division: 9999 stays "9999", 25000 becomes "25k", 19999
    /// becomes "19k" and 3500000 becomes "3M"; negative values fall into the first branch
    /// unchanged.
    /// </summary>
    public static string FormatNumber (int amount) {
        if (amount < 10000) {
            return amount.ToString ();
        }
        if (amount < 1000000) {
            return (amount / 1000) + "k";
        }
        return (amount / 1000000) + "M";
    }

    #endregion
}
