/*
 * Fills a character detail panel with health, four action stats, name, class, faction and rarity,
 * and shows comparisons against other stat sets. ShowCharacterStats or ShowUpgradedStats must run
 * first, because they store the character the compare methods read. The four action bars share one
 * scale, the largest action stat, so their lengths stay comparable, and every widget is
 * null-checked before use, so a panel can omit any of them.
 */
using UnityEngine;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;

public class UICharacterDetailPanelComponent : MonoBehaviour
{
	public UILocalize NameLabel;

	private Character _character;

	[SerializeField]
	private UILabel _characterClassLabel;

	[SerializeField]
	private UILabel _characterFactionLabel;

	[SerializeField]
	private UIStatComponent _meleeStatComponent;

	[SerializeField]
	private UIStatComponent _rangeStatComponent;

	[SerializeField]
	private UIStatComponent _specialStatComponent;

	[SerializeField]
	private UIStatComponent _defenceStatComponent;

	public UIStatBarComponent ShieldProgress;

	public UIStatBarComponent HealthBarProgress;

	public UICharacterHp HealthProgress;

    [SerializeField]
    private UILabel _rarityLabel;

	/// <summary>
	/// Shows the current combat stats against compareStats; inverse swaps the roles, so
	/// compareStats becomes the starting value. Health is only updated when the two values differ.
	/// </summary>
	public void ShowCompareStat(CombatStats compareStats, bool inverse = false)
	{
		CombatStats baseStats = _character.GetCombatStats();

		if (HealthProgress != null && baseStats.Health != compareStats.Health)
		{
			if (inverse)
			{
				HealthProgress.SetStat(compareStats.Health, true);
				HealthProgress.SetNewStat(baseStats.Health);
			}
			else
			{
				HealthProgress.SetStat(baseStats.Health, true);
				HealthProgress.SetNewStat(compareStats.Health);
			}
		}

		// The scale is taken from both sets before the swap, e.g. maxima 40 and 55 give a shared
		// scale of 55.
		int maxActionStat = Mathf.Max(compareStats.GetMaxActionStat(), baseStats.GetMaxActionStat());

		if (inverse)
		{
			CombatStats swap = baseStats;
			baseStats = compareStats;
			compareStats = swap;
		}
			
		if (_meleeStatComponent != null)
		{
			_meleeStatComponent.SetStat(baseStats.Melee, compareStats.Melee, maxActionStat);
		}
		if (_rangeStatComponent != null)
		{
			_rangeStatComponent.SetStat(baseStats.Ranged, compareStats.Ranged, maxActionStat);  
		}
		if (_specialStatComponent != null)
		{
			_specialStatComponent.SetStat(baseStats.Special, compareStats.Special, maxActionStat);  
		}
		if (_defenceStatComponent != null)
		{
			_defenceStatComponent.SetStat(baseStats.Faction, compareStats.Faction, maxActionStat);  
		}
	}

	/// <summary>
	/// A null gear compares against the current combat stats; any other gear compares against
	/// GetBaseStats().
	/// </summary>
	public void ShowCompareStat(Gear gear)
	{
        if (gear == null)
        {
            ShowCompareStat(_character.GetCombatStats());
        }
        else
        {
            CombatStats baseStats = _character.GetBaseStats();
			ShowCompareStat(baseStats);
        }
	}

	/// <summary>
	/// Moves the panel to a character's upgraded stats. HealthProgress.SetNewStat computes its
	/// delta from the total text already on screen, so the old stats must have been shown before
	/// this call.
	/// </summary>
	public void ShowUpgradedStats(Character character)
	{
		_character = character;
		CombatStats baseStats = _character.GetCombatStats();

		if (HealthProgress != null)
		{
			HealthProgress.MaxValue = baseStats.Health;
			HealthProgress.SetNewStat(baseStats.Health);
		}

		int maxActionStat = baseStats.GetMaxActionStat();
        // A character whose action stats are all zero still gets a scale of 1.
        if (maxActionStat <= 0)
        {
            maxActionStat = 1;
        }

		if (_meleeStatComponent != null)
		{
			_meleeStatComponent.SetNewStat(baseStats.Melee, maxActionStat);
		}
		if (_rangeStatComponent != null)
		{
			_rangeStatComponent.SetNewStat(baseStats.Ranged, maxActionStat);
		}
		if (_specialStatComponent != null)
		{
			_specialStatComponent.SetNewStat(baseStats.Special, maxActionStat);
		}
		if (_defenceStatComponent != null)
		{
			_defenceStatComponent.SetNewStat(baseStats.Faction, maxActionStat);
		}

        if (_rarityLabel != null)
        {
            RarityLevelConfiguration rarityConfiguration = RarityLevelConfiguration.GetCharacterRarityConfiguration(character.Rarity);
            
            string character_rarity = character.Rarity.ToString();
            // The key is built from the rarity's enum name, e.g. a rarity named Epic gives
            // "UI_Rarity_Epic_loc".
            _rarityLabel.text = Localization.GetString("UI_Rarity_" + character_rarity + "_loc");
            
            if(rarityConfiguration != null)
            {
                _rarityLabel.gradientTop = rarityConfiguration.TextGradientColorTop;
                _rarityLabel.gradientBottom = rarityConfiguration.TextGradientColorBottom;
            }
        }
	}

	public void ShowCharacterStats(Character character, bool empty = false)
	{
		_character = character;
		CombatStats baseStats = _character.GetCombatStats();

		if (HealthProgress != null)
		{
			HealthProgress.MaxValue = baseStats.Health;
			HealthProgress.SetStat(baseStats.Health, true);
		}

		int maxActionStat = baseStats.GetMaxActionStat();
		if (maxActionStat <= 0)
		{
			maxActionStat = 1;
		}

		// With empty set, the action bars show 0 against the real scale, while health, name and
		// labels still show the character's values.
		if (empty)
		{
			if (_meleeStatComponent != null)
			{
				_meleeStatComponent.SetStat(0,maxActionStat);
			}
			if (_rangeStatComponent != null)
			{
				_rangeStatComponent.SetStat(0,maxActionStat);
			}
			if (_specialStatComponent != null)
			{
				_specialStatComponent.SetStat(0,maxActionStat);
			}
			if (_defenceStatComponent != null)
			{
				_defenceStatComponent.SetStat(0, maxActionStat);
			}
		}
		else
		{
			if (_meleeStatComponent != null)
			{
				_meleeStatComponent.SetStat(baseStats.Melee,maxActionStat);
			}
			if (_rangeStatComponent != null)
			{
				_rangeStatComponent.SetStat(baseStats.Ranged,maxActionStat);
			}
			if (_specialStatComponent != null)
			{
				_specialStatComponent.SetStat(baseStats.Special,maxActionStat);
			}
			if (_defenceStatComponent != null)
			{
				_defenceStatComponent.SetStat(baseStats.Faction,maxActionStat);
			}
		}

        if (NameLabel != null)
        {
			NameLabel.key = character.Localization.Name;
            NameLabel.Localize();
        }

        if (_characterClassLabel != null)
        {
			// A missing class or class localization key leaves the label blank.
			_characterClassLabel.text = (_character.Profile.Class == null || _character.Profile.Class.LocalizationKey == null) ? string.Empty : Localization.GetString(_character.Profile.Class.LocalizationKey);
        }

        if (_characterFactionLabel != null)
        {
			_characterFactionLabel.text = (_character.Profile.Faction == null) ? string.Empty : Localization.GetString(_character.Profile.Faction.Localization.Name);
        }

        if (_rarityLabel != null)
        {
            RarityLevelConfiguration rarityConfiguration = RarityLevelConfiguration.GetCharacterRarityConfiguration(character.Rarity);

            _rarityLabel.text = character.GetLocalizedRarity();

            if(rarityConfiguration != null)
            {
                _rarityLabel.gradientTop = rarityConfiguration.TextGradientColorTop;
                _rarityLabel.gradientBottom = rarityConfiguration.TextGradientColorBottom;
            }
        }
	}
}
