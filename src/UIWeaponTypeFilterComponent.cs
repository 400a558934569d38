/*
 * One filter button for a weapon type. Init stores the type and draws it deselected,
 * ToggleSelection swaps the icon and background sprites between on and off looks, and OnClick
 * publishes the stored type through WeaponTypeFiltered. MatchingType lets a list treat every
 * wearable type as one filter.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

public class UIWeaponTypeFilterComponent : MonoBehaviour
{
    [SerializeField] private UISprite _icon;
    [SerializeField] private UISprite _background;

    private WeaponType _weaponType;
    private static readonly string kMeleeBG = "Tex_Fusion_Filter_Bg_Melee_On";
    private static readonly string kRangeBG = "Tex_Fusion_Filter_Bg_Range_On";
    private static readonly string kWearableBG = "Tex_Fusion_Filter_Bg_Talisman_On";
    private static readonly string kBackgroundOff = "Tex_Fusion_Filter_Bg_Off";

    private WeaponTypeFilteredEvent _onWeaponTypeFiltered = new WeaponTypeFilteredEvent();

    public WeaponTypeFilteredEvent WeaponTypeFiltered { get { return _onWeaponTypeFiltered; } }

    public void Init(WeaponType weaponType)
    {
        // A null type leaves the previous state untouched and skips the initial deselected
        // drawing.
        if(weaponType == null)
        {
            return;
        }

        _weaponType = weaponType;
        ToggleSelection(false);
    }

    private void OnDespawned()
    {
        _weaponType = null;
        _icon.spriteName = string.Empty;

        _onWeaponTypeFiltered.RemoveAllListeners();
    }

    public void ToggleSelection(bool selected)
    {
        // The off icon comes from a text replacement: a FilterIcon of Icon_Axe_On becomes
        // Icon_Axe_Off. Every occurrence of _On in the name is replaced.
        _icon.spriteName = selected ? _weaponType.FilterIcon : _weaponType.FilterIcon.Replace("_On", "_Off");
        var bg = kBackgroundOff;
        if(selected)
        {
            // Gear types outside the three cases keep the off background even when selected.
            switch (_weaponType.GearType)
            {
                case GearType.Melee:
                    bg = kMeleeBG;
                    break;
                case GearType.Range:
                    bg = kRangeBG;
                    break;
                case GearType.Wearable:
                    bg = kWearableBG;
                    break;
                default:
                    break;
            }
        }
        _background.spriteName = bg;
    }

    public void OnClick()
    {
        _onWeaponTypeFiltered.Invoke(_weaponType);
    }

    public bool MatchingType(WeaponType weaponType)
    {
        // Two nulls match, and exactly one null never matches. Two wearables always match.
        // Anything else matches on Name, so two Melee types with different names do not match.
        if(weaponType == null && _weaponType == null)
        {
            return true;
        }
        else if(weaponType == null && _weaponType != null || weaponType != null && _weaponType == null)
        {
            return false;
        }

        if(weaponType.GearType == GearType.Wearable && _weaponType.GearType == GearType.Wearable) //wearables are considered the same
        {
            return true;
        }

        return weaponType.Name == _weaponType.Name;
    }

    public WeaponType WeaponType { get { return _weaponType; } }
}
