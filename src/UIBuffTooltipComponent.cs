/*
 * Fills a tooltip panel with a character's name, level, rarity, health, defence and active buffs,
 * then makes it visible. Start hides the panel, so it only appears once Show is called. Show reads
 * all values from the given CharacterComponent, builds the buff text through GetBuffFormatted,
 * calls UIStretch once the labels are filled, and activates the object last. Hide only deactivates
 * the object.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using UnityEngine;

public class UIBuffTooltipComponent : MonoBehaviour
{
    [SerializeField]
    UILabel _nameLabel;

    [SerializeField]
    UILabel _levelLabel;

    [SerializeField]
    UILabel _rarityLabel;

    [SerializeField]
    UISprite _raritySprite;

    [SerializeField]
    UILabel _hpLabel;

    [SerializeField]
    UILabel _shieldLabel;

    [SerializeField]
    UILabel _buffsLabel;

    [SerializeField]
    UIStretch _uiStretch;

    private void Start()
    {
        Hide();
    }

    public void Show(CharacterComponent character)
    {
        _nameLabel.text = Localization.GetString(character.Character.Localization.Name);
        _levelLabel.text = character.Character.Level.ToString();

        RarityLevel rarityLevel = character.Character.Rarity;
        RarityLevelConfiguration characterRarityConfiguration = RarityLevelConfiguration.GetCharacterRarityConfiguration(rarityLevel);

        _rarityLabel.text = character.Character.GetLocalizedRarity();

        // Without a configuration the label keeps whatever gradient it already had.
        if (characterRarityConfiguration != null)
        {
            _rarityLabel.gradientTop = characterRarityConfiguration.TextGradientColorTop;
            _rarityLabel.gradientBottom = characterRarityConfiguration.TextGradientColorBottom;
        }

        _raritySprite.spriteName = SpriteInfos.GetRarityGemForRarity(rarityLevel);

        _hpLabel.text = character.Character.Health + "/" + character.Character.MaxHealth;
        _shieldLabel.text = character.Character.Defence + "/" + character.Character.MaxDefence;

        string buffs = string.Empty;
        foreach ( Buff buff in character.BuffHandler.ActiveBuffs)
        {
            // The separator goes only between entries, so two buffs give "A\n\nB" and no active
            // buffs leave the label empty.
            if (!string.IsNullOrEmpty(buffs))
            {
                buffs += "\n\n";
            }
            buffs += GetBuffFormatted(buff.BuffData, buff.Level);
        }

        _buffsLabel.text = buffs;

        // Runs after every label is set, so any sizing it does sees the final text.
        _uiStretch.Stretch();

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private string GetBuffFormatted(BuffData buffData, int level)
    {
        string effectString = buffData.BuffInfo.GetName();

        // Each non-empty description gets its own line under the name, so descriptions "a", "" and
        // "b" for a buff named X give "X\na\nb".
        foreach(BuffEffectBase effect in buffData.BuffEffectDatas)
        {
            string newEffectString = effect.GetDescription(level);
            if (!string.IsNullOrEmpty(newEffectString))
            {
                effectString += "\n";
                effectString += newEffectString;
            }
        }

        return effectString;
    }

}
