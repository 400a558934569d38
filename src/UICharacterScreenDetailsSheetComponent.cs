/*
 * Builds the character details sheet: the faction, class and type header, a grid of trait views,
 * four skill views and a multi-line block of combat stats. Awake creates the four skill views
 * once. Init stores the character, fills the header and then calls UpdateCharacter.
 * UpdateCharacter can be called again for the same character to rebuild the traits, re-initialise
 * the skill views and redraw the stats block without touching the header.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using UnityEngine;

public class UICharacterScreenDetailsSheetComponent : MonoBehaviour
{
    [SerializeField] private UISprite _factionIcon;
    [SerializeField] private UILabel _factionLabel;
    [SerializeField] private UILabel _classLabel;
    [SerializeField] private UILabel _typeLabel;
    [SerializeField] private UIGrid _traitsGrid;
    [SerializeField] private UIGrid _skillsGrid;
    [SerializeField] private UILabel _statsLabel;

    /// <summary>
    /// Template for both the trait views and the skill views, so traits and skills use the same
    /// component type.
    /// </summary>
    [SerializeField] private UICharacterAttributeComponent _characterAttributePrefab;

    private Character _character;

    /// <summary>
    /// Trait views are rebuilt on every update, while the entries in _skills are created once in
    /// Awake and only re-initialised afterwards.
    /// </summary>
    private List<UICharacterAttributeComponent> _traits = new List<UICharacterAttributeComponent>();
    private List<UICharacterAttributeComponent> _skills = new List<UICharacterAttributeComponent>();

    private void Awake()
    {
        // Exactly four views are made, and UpdateSkills relies on indices 0 to 3 being melee,
        // ranged, special and faction in that order.
        for (int i = 0; i < 4; ++i)
        {
            var skill = Instantiate(_characterAttributePrefab) as UICharacterAttributeComponent;
            skill.transform.ReParent(_skillsGrid.transform);
            _skills.Add(skill);
        }

        // Lays out the skill grid once, because the number of skill views never changes after
        // this.
        _skillsGrid.Reposition();
    }

    /// <summary>
    /// Awake must have run first so that the four skill views exist for UpdateSkills.
    /// </summary>
    public void Init(Character character)
    {
        _character = character;

        // The header comes only from the profile's faction, class and types, so it is set here
        // once per character and not in UpdateCharacter.
        _factionIcon.spriteName = character.Profile.Faction.MediumIconName;
        _factionLabel.text = string.Format(Localization.GetString("UI_Crew_Profile_Faction"), Localization.GetString(_character.Profile.Faction.Localization.Name));
        _classLabel.text = string.Format(Localization.GetString("UI_Crew_Profile_Class"), Localization.GetString(_character.Profile.Class.LocalizationKey));
        // The type format string takes two arguments, the main type followed by the secondary
        // type.
        _typeLabel.text = string.Format(Localization.GetString("UI_Crew_Profile_Type"), Localization.GetString(_character.Profile.TypeMain.LocalizationKey), Localization.GetString(_character.Profile.TypeSecondary.LocalizationKey));

        UpdateCharacter();
    }

    public void UpdateCharacter()
    {
        UpdateTraits();
        UpdateSkills();

        // Every stat line except level and maximum power is formatted by the combat stats object
        // itself, so its localization lives there.
        CombatStats combatStats = _character.GetCombatStats();

        // Each entry adds one line. The final resistance line gets no trailing newline, so the
        // label does not end in a blank line.
        string statsText = string.Empty;

        statsText += string.Format(Localization.GetString("UI_Crew_Profile_Level"), _character.Level) + "\n";
        statsText += string.Format(Localization.GetString("UI_Crew_Profile_PowerMaximum"), _character.TotalPOW) + "\n";

        statsText += combatStats.GetLocalizedStat(StatsType.Health) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.SpeedRatio) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.SpeedAtStart) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.AttackMelee) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.AttackRanged) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.Special) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.Faction) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.MeleeDefenseRatio) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.RangedDefenseRatio) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.SpecialDefenseRatio) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.FactionDefenseRatio) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.CriticalHitRatio) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.FumbleHitRatio) + "\n";
        statsText += combatStats.GetLocalizedStat(StatsType.ResistanceRatio);

        _statsLabel.text = statsText;
    }

    private void UpdateTraits()
    {
        // The old views are handed back to the spawner before new ones are made, so repeated
        // updates do not pile up trait views in the grid.
        AttributeSpawner.DespawnAttributeViews(_traits);
        _traits.Clear();

        // Current traits are spawned first and future traits are appended after them, so the grid
        // lists them in that order. The two boolean flags are swapped between the two calls.
        _traits = AttributeSpawner.SpawnTraitsAttributes(_character, _character.CurrentTraits, _characterAttributePrefab, true, false);
        _traits.AddRange(AttributeSpawner.SpawnTraitsAttributes(_character, _character.FutureTraits, _characterAttributePrefab, false, true));
        
        foreach (var t in _traits)
        {
            t.transform.ReParent(_traitsGrid.transform);
        }

        // Turning the grid object off and on runs Unity's disable and enable handling on it and
        // its newly parented children before Reposition lays them out.
        _traitsGrid.gameObject.SetActive(false);
        _traitsGrid.gameObject.SetActive(true);
        _traitsGrid.Reposition();
    }

    private void UpdateSkills()
    {
        // Each lookup takes the first tile type in the offensive skill distribution with a
        // matching ability type. If none matches, the type's default value is passed to that
        // view's Init.
        TileType skillFromMelee = _character.OffensiveSkills.TileDistribution.Select(td => td.Type).FirstOrDefault(t => t.AbilityType == AbilityType.AttackMelee);
        TileType skillRanged = _character.OffensiveSkills.TileDistribution.Select(td => td.Type).FirstOrDefault(t => t.AbilityType == AbilityType.AttackRanged);
        TileType skillSpecial = _character.OffensiveSkills.TileDistribution.Select(td => td.Type).FirstOrDefault(t => t.AbilityType == AbilityType.Special);
        TileType skillFaction = _character.OffensiveSkills.TileDistribution.Select(td => td.Type).FirstOrDefault(t => t.AbilityType == AbilityType.Faction);

        // Each view gets the character's own level for that ability, for example MeleeSkillLevel
        // for the melee tile.
        _skills[0].Init(skillFromMelee, _character, _character.MeleeSkillLevel);
        _skills[1].Init(skillRanged, _character, _character.RangedSkillLevel);
        _skills[2].Init(skillSpecial, _character, _character.SpecialSkillLevel);
        _skills[3].Init(skillFaction, _character, _character.FactionSkillLevel);
    }
}
