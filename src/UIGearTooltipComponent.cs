/*
 * Base gear tooltip. Open stores the weapon type and rarity, shows the group, fills the labels
 * through the virtual RefreshGearTooltip and sets IsOpen. Close hides the group and clears IsOpen.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIGearTooltipComponent : MonoBehaviour 
{
    public GameObject GearTooltipGroup;
    public UISprite TooltipBackground;
    public UISprite RarityIconSprite;
    public UILabel RarityLabel;
    public UILabel NameLabelLoc;
    public bool IsOpen;

	protected WeaponType _weaponType;
    protected RarityLevel _rarityLevel;

    public void Open(WeaponType weaponType, RarityLevel rarityLevel)
    {
		_weaponType = weaponType;
        _rarityLevel = rarityLevel;
        // The group is activated before the refresh so overrides work on visible objects.
        GearTooltipGroup.SetActive(true);
        RefreshGearTooltip();
        IsOpen = true;
    }

    public void Close()
    {
        GearTooltipGroup.SetActive(false);
        IsOpen = false;
    }

    protected virtual void RefreshGearTooltip()
    {
        // The rarity config supplies the label's gradient colours; the rarity label and icon are
        // optional, but NameLabelLoc is used unchecked.
        RarityLevelConfiguration rarityConfig = RarityLevelConfiguration.GetGearRarityConfiguration(_rarityLevel);
       
        if (RarityLabel != null)
        {
            RarityLabel.text = Gear.GetLocalizedRarity(_rarityLevel);
            RarityLabel.gradientTop = rarityConfig.TextGradientColorTop;
            RarityLabel.gradientBottom = rarityConfig.TextGradientColorBottom;
        }
        if (RarityIconSprite != null)
        {
            RarityIconSprite.spriteName = SpriteInfos.GetRarityGemForRarity(_rarityLevel);
        }
        // The name comes from the gear visual for this exact rarity, not from the weapon type
        // alone.
        NameLabelLoc.text = Lorrorio.Localization.Localization.GetString(_weaponType.GetGearVisual(_rarityLevel).Localization.Name);
    }
}
