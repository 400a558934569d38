/*
 * Shows a gear item's rarity and name: RefreshSelectedGearStats localizes the rarity text, tints
 * it and its background from that rarity's color configuration, and localizes the gear name.
 */
using UnityEngine;
using Lorrorio;
using Lorrorio.SabersEdge.Data;

public class GearStatsComponent : MonoBehaviour
{
    private UILabel _rarityLabel;

    public UISprite TooltipBackground;

    [SerializeField] private UIStatHighlightLabel _meleeLabel;

    [SerializeField] private UIStatHighlightLabel _rangeLabel;

    [SerializeField] private UIStatHighlightLabel _defenceLabel;

    [SerializeField] private UIStatHighlightLabel _specialLabel;

    [SerializeField] private UIStatHighlightLabel _healthLabel;

	public UILocalize RarityLabel;
	
	public UISprite RarityBG;
	
    public UILocalize NameLabelLoc;

    public UILabel LevelLabel;

    public void RefreshSelectedGearStats(Gear gear, CombatStats statsBefore)
    {
        // The UILabel on the RarityLabel object is fetched on the first refresh and cached for
        // later calls.
        if (_rarityLabel == null)
        {
            _rarityLabel = RarityLabel.GetComponent<UILabel>();
        }
        var colorConfiguration = RarityLevelConfiguration.GetGearRarityConfiguration(gear.RarityLevel);

        RarityLabel.key = gear.GetLocalizedRarity();
        RarityLabel.Localize();
        // The configuration's gradient colors go to the rarity text and its frame color to
        // RarityBG.
        _rarityLabel.gradientTop = colorConfiguration.TextGradientColorTop;
        _rarityLabel.gradientBottom = colorConfiguration.TextGradientColorBottom;
        RarityBG.color = colorConfiguration.FrameColor;


        NameLabelLoc.key = gear.GearNameLoc;
        NameLabelLoc.Localize();
    }
}
