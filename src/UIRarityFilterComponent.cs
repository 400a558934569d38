/*
 * Drives one rarity gem button in a filter row and reports its rarity through RarityFiltered when
 * clicked. ToggleSelection changes only the tint. ToggleEnabled also swaps in a greyscale gem
 * sprite when disabled. Init stores the rarity and shows the button as selected.
 */
using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;
using Color = UnityEngine.Color;

public class UIRarityFilterComponent : MonoBehaviour
{
    [SerializeField]
    private UISprite _icon;

    [SerializeField]
    private Color _enabledColor;

    [SerializeField]
    private Color _disabledColor;

    private RarityLevel _rarityLevel;

    private RarityFilteredEvent _onRarityFiltered = new RarityFilteredEvent();
    public RarityFilteredEvent RarityFiltered
    {
        get { return _onRarityFiltered; }
    }

    public void Init(RarityLevel rarityLevel)
    {
        _rarityLevel = rarityLevel;
        ToggleSelection(true);
    }

    /// <summary>
    /// Clears the sprite and all listeners so a reused button starts with no gem and no old
    /// subscribers.
    /// </summary>
    private void OnDespawned()
    {
        _icon.spriteName = String.Empty;
        _onRarityFiltered.RemoveAllListeners();
    }

    public void ToggleSelection(bool selected)
    {
        _icon.spriteName = SpriteInfos.GetRarityGemForRarity(_rarityLevel);
        _icon.color = selected ? _enabledColor : _disabledColor;
    }

    public void ToggleEnabled(bool enabled)
    {
        // A disabled button uses the greyscale gem sprite instead of this rarity's gem.
        _icon.spriteName = enabled ?  SpriteInfos.GetRarityGemForRarity(_rarityLevel) : "Tex_RarityGem_Greyscale";
        _icon.color = enabled ? _enabledColor : _disabledColor;
    }

    public void OnClick()
    {
        _onRarityFiltered.Invoke(_rarityLevel);
    }

    public RarityLevel RarityLevel
    {
        get { return _rarityLevel; }
    }
}
