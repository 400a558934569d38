/*
 * Holds a character in two layers: the table record that Read and Write carry over Thrift, and
 * plain properties outside Thrift for a player's progression and fight state. Ids in the record
 * become components through PartialHelper on first access. Load copies the table character and
 * Update overlays a CharacterItem's progression; stats come from base stats, per-level stats and
 * gear set bonuses, and power weighs them with the gear configuration. A fight sets the health
 * modifier, calls InitForCombat, changes health and shield, and fires triggers running the effects
 * of traits the current gear set level unlocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A character: its table data (the fields read and written here) and, for a character a player or the AI owns,
  /// its progression and its state in a fight.
  /// </summary>
  [Serializable]
  public class Character : TAbstractBase, TBase, IComponent, IServerSyncable
  {
    /// <summary>
    /// Fields 1 to 16 of the Thrift struct, in the same order as their field ids in Read and Write.
    /// </summary>
    private string _id;
    private string _name;
    private RarityLevel _rarity;
    private string _profileId;
    private string _localizationId;
    private string _offensiveSkillsId;
    private string _baseStatsId;
    private string _statsPerLevelId;
    private List<string> _characterSkinIds;
    private List<string> _gearSetIds;
    private string _characterUpgradeRequirementsId;
    /// <summary>
    /// Held as a float but carried on the wire as a double, so Read narrows it back with a cast.
    /// </summary>
    private float _healthBarHeight;
    private float _equipmentScale;
    private bool _startWithRangedWeapon;
    private bool _isAvailable;
    private List<string> _traitSkillIds;

    /// <summary>
    /// Each flag is raised by its property's setter, by Read and by the copy constructor alike;
    /// nothing here clears one, and Write decides what to emit from null checks only.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool rarity;
      public bool profileId;
      public bool localizationId;
      public bool offensiveSkillsId;
      public bool baseStatsId;
      public bool statsPerLevelId;
      public bool characterSkinIds;
      public bool gearSetIds;
      public bool characterUpgradeRequirementsId;
      public bool healthBarHeight;
      public bool equipmentScale;
      public bool startWithRangedWeapon;
      public bool isAvailable;
      public bool traitSkillIds;
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public string ProfileId
    {
      get
      {
        return _profileId;
      }
      set
      {
        __isset.profileId = true;
        this._profileId = value;
      }
    }

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public string OffensiveSkillsId
    {
      get
      {
        return _offensiveSkillsId;
      }
      set
      {
        __isset.offensiveSkillsId = true;
        this._offensiveSkillsId = value;
      }
    }

    public string BaseStatsId
    {
      get
      {
        return _baseStatsId;
      }
      set
      {
        __isset.baseStatsId = true;
        this._baseStatsId = value;
      }
    }

    public string StatsPerLevelId
    {
      get
      {
        return _statsPerLevelId;
      }
      set
      {
        __isset.statsPerLevelId = true;
        this._statsPerLevelId = value;
      }
    }

    public List<string> CharacterSkinIds
    {
      get
      {
        return _characterSkinIds;
      }
      set
      {
        __isset.characterSkinIds = true;
        this._characterSkinIds = value;
      }
    }

    public List<string> GearSetIds
    {
      get
      {
        return _gearSetIds;
      }
      set
      {
        __isset.gearSetIds = true;
        this._gearSetIds = value;
      }
    }

    public string CharacterUpgradeRequirementsId
    {
      get
      {
        return _characterUpgradeRequirementsId;
      }
      set
      {
        __isset.characterUpgradeRequirementsId = true;
        this._characterUpgradeRequirementsId = value;
      }
    }

    public float HealthBarHeight
    {
      get
      {
        return _healthBarHeight;
      }
      set
      {
        __isset.healthBarHeight = true;
        this._healthBarHeight = value;
      }
    }

    public float EquipmentScale
    {
      get
      {
        return _equipmentScale;
      }
      set
      {
        __isset.equipmentScale = true;
        this._equipmentScale = value;
      }
    }

    public bool StartWithRangedWeapon
    {
      get
      {
        return _startWithRangedWeapon;
      }
      set
      {
        __isset.startWithRangedWeapon = true;
        this._startWithRangedWeapon = value;
      }
    }

    public bool IsAvailable
    {
      get
      {
        return _isAvailable;
      }
      set
      {
        __isset.isAvailable = true;
        this._isAvailable = value;
      }
    }

    public List<string> TraitSkillIds
    {
      get
      {
        return _traitSkillIds;
      }
      set
      {
        __isset.traitSkillIds = true;
        this._traitSkillIds = value;
      }
    }

    private CharacterProfileInfo _profile;

    /// <summary>
    /// Kept out of Json.NET serialization, like the other resolved references below, so JSON output
    /// carries only the id.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public CharacterProfileInfo Profile
    {
      get
      {
        // Resolved on first access and then kept; a lookup that returns null is tried again on the
        // next access, and a later change to ProfileId does not reset an object already cached.
        if (_profile == null)
        {
          _profile = PartialHelper.GetComponent<CharacterProfileInfo>(ProfileId);
        }
        return _profile;
      }
    }

    private LocalizationInfo _localization;

    [Newtonsoft.Json.JsonIgnore]
    public LocalizationInfo Localization
    {
      get
      {
        if (_localization == null)
        {
          _localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId);
        }
        return _localization;
      }
    }

    private OffensiveSkills _offensiveSkills;

    [Newtonsoft.Json.JsonIgnore]
    public OffensiveSkills OffensiveSkills
    {
      get
      {
        if (_offensiveSkills == null)
        {
          _offensiveSkills = PartialHelper.GetComponent<OffensiveSkills>(OffensiveSkillsId);
        }
        return _offensiveSkills;
      }
    }

    private CombatStats _baseStats;

    [Newtonsoft.Json.JsonIgnore]
    public CombatStats BaseStats
    {
      get
      {
        if (_baseStats == null)
        {
          _baseStats = PartialHelper.GetComponent<CombatStats>(BaseStatsId);
        }
        return _baseStats;
      }
    }

    private CombatStats _statsPerLevel;

    [Newtonsoft.Json.JsonIgnore]
    public CombatStats StatsPerLevel
    {
      get
      {
        if (_statsPerLevel == null)
        {
          _statsPerLevel = PartialHelper.GetComponent<CombatStats>(StatsPerLevelId);
        }
        return _statsPerLevel;
      }
    }

    private List<CharacterSkin> _characterSkins;

    [Newtonsoft.Json.JsonIgnore]
    public List<CharacterSkin> CharacterSkins
    {
      get
      {
        if (_characterSkins == null)
        {
          // Lists are cached the same way: built once from the id list, and later edits to
          // CharacterSkinIds do not show here.
          _characterSkins = PartialHelper.GetList<CharacterSkin>(CharacterSkinIds);
        }
        return _characterSkins;
      }
    }

    private List<GearSet> _gearSets;

    [Newtonsoft.Json.JsonIgnore]
    public List<GearSet> GearSets
    {
      get
      {
        if (_gearSets == null)
        {
          _gearSets = PartialHelper.GetList<GearSet>(GearSetIds);
        }
        return _gearSets;
      }
    }

    private CharacterUpgradeRequirements _characterUpgradeRequirements;

    [Newtonsoft.Json.JsonIgnore]
    public CharacterUpgradeRequirements CharacterUpgradeRequirements
    {
      get
      {
        if (_characterUpgradeRequirements == null)
        {
          _characterUpgradeRequirements = PartialHelper.GetComponent<CharacterUpgradeRequirements>(CharacterUpgradeRequirementsId);
        }
        return _characterUpgradeRequirements;
      }
    }

    private List<Skill> _traitSkills;

    [Newtonsoft.Json.JsonIgnore]
    public List<Skill> TraitSkills
    {
      get
      {
        if (_traitSkills == null)
        {
          // Positions in this list are what GearSet.TraitsIndexes refer to, so the order of
          // TraitSkillIds decides which gear set unlocks which trait.
          _traitSkills = PartialHelper.GetList<Skill>(TraitSkillIds);
        }
        return _traitSkills;
      }
    }

    /// <summary>
    /// _level starts at 1 so a fresh character reads as level 1; _maxHealthModifier only counts in
    /// InitForCombat; the controller is built on demand by the GearSetController property.
    /// </summary>
    private int _level = 1;
    private int _maxHealthModifier;
    private GearSetController _gearSetController;

    public Character()
    {
    }

    /// <summary>
    /// A copy of the character (table data and progression), so that a fight or a preview can change it freely.
    /// </summary>
    public Character(Character character)
    {
      // Setters are used, so every table field copied also raises its isset flag on the copy.
      Id = character.Id;
      Name = character.Name;
      Rarity = character.Rarity;
      ProfileId = character.ProfileId;
      LocalizationId = character.LocalizationId;
      OffensiveSkillsId = character.OffensiveSkillsId;
      BaseStatsId = character.BaseStatsId;
      StatsPerLevelId = character.StatsPerLevelId;
      // The id lists are shared with the source, not copied, while CurrentGearSetProgression below
      // gets its own list; the resolved-component caches, ServerItem, IsMainPlayer, IsMultiplayer
      // and fight state start empty on the copy.
      CharacterSkinIds = character.CharacterSkinIds;
      GearSetIds = character.GearSetIds;
      TraitSkillIds = character.TraitSkillIds;
      CharacterUpgradeRequirementsId = character.CharacterUpgradeRequirementsId;
      HealthBarHeight = character.HealthBarHeight;
      EquipmentScale = character.EquipmentScale;
      StartWithRangedWeapon = character.StartWithRangedWeapon;
      IsAvailable = character.IsAvailable;
      Level = character.Level;
      XpForNextLevel = character.XpForNextLevel;
      CrewState = character.CrewState;
      Shards = character.Shards;
      GearSetLevel = character.GearSetLevel;
      // A new list, so meeting a requirement on the copy leaves the source's flags as they were.
      CurrentGearSetProgression = character.CurrentGearSetProgression == null ? null : new List<bool>(character.CurrentGearSetProgression);
      MeleeSkillLevel = character.MeleeSkillLevel;
      RangedSkillLevel = character.RangedSkillLevel;
      SpecialSkillLevel = character.SpecialSkillLevel;
      FactionSkillLevel = character.FactionSkillLevel;
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        _level = value;
      }
    }

    /// <summary>XP still needed to reach the next level.</summary>
    public int XpForNextLevel { get; set; }

    public CharacterCrewState CrewState { get; set; }

    /// <summary>True once the player owns the character (in reserve or in the fighting crew).</summary>
    public bool InCrew
    {
      get
      {
        return CrewState != CharacterCrewState.Locked;
      }
    }

    public int Shards { get; set; }

    /// <summary>1-based: level 1 is GearSets[0], where every character stands before its player fills a set.</summary>
    public int GearSetLevel { get; set; } = 1;

    /// <summary>One flag per requirement of the next gear set, raised when it is met.</summary>
    public List<bool> CurrentGearSetProgression { get; set; }

    public int MeleeSkillLevel { get; set; }

    public int RangedSkillLevel { get; set; }

    public int SpecialSkillLevel { get; set; }

    public int FactionSkillLevel { get; set; }

    public ServerItem ServerItem { get; set; }

    /// <summary>
    /// Set only through SetAsMainPlayer and SetAsMultiplayer; no code here sets either back to
    /// false.
    /// </summary>
    public bool IsMainPlayer { get; private set; }

    public bool IsMultiplayer { get; private set; }

    /// <summary>
    /// Fight state: it holds meaningful values only after InitForCombat has filled it from the
    /// combat stats.
    /// </summary>
    public int Health { get; set; }

    public int MaxHealth { get; private set; }

    public int Defence { get; set; }

    public int MaxDefence { get; private set; }

    public int CurrentSpeed { get; set; }

    public bool IsDead
    {
      get
      {
        // Health can fall below zero, since ChangeHealth caps it only from above, hence the <= 0
        // test.
        return Health <= 0;
      }
    }

    public GearSetController GearSetController
    {
      get
      {
        // Built around this character on first access; Initialize drops it, so the next access
        // builds a fresh one.
        if (_gearSetController == null)
        {
          _gearSetController = new GearSetController(this);
        }
        return _gearSetController;
      }
    }

    public GearSet CurrentGearSet
    {
      get
      {
        // Example: with 3 gear sets, GearSetLevel 1 gives GearSets[0] and GearSetLevel 3 gives
        // GearSets[2]; 0 or 4 gives null.
        return GearSets != null && GearSetLevel >= 1 && GearSetLevel <= GearSets.Count ? GearSets[GearSetLevel - 1] : null;
      }
    }

    public GearSet NextGearSet
    {
      get
      {
        // The set after the current one, at index GearSetLevel: with 3 sets, GearSetLevel 3 gives
        // null and GearSetLevel 0 gives GearSets[0].
        return GearSets != null && GearSetLevel >= 0 && GearSetLevel < GearSets.Count ? GearSets[GearSetLevel] : null;
      }
    }

    public CharacterSkin Skin
    {
      get
      {
        return GetSkinForGearSet(CurrentGearSet);
      }
    }


    public List<Skill> CurrentTraits
    {
      get
      {
        return GetTraitsUnlockedAt(GearSetLevel);
      }
    }

    public List<Skill> NextGearSetTraits
    {
      get
      {
        // The traits held one gear set up, current ones included, since GetTraitsUnlockedAt
        // returns every trait whose required level is at or below the one asked.
        return GetTraitsUnlockedAt(GearSetLevel + 1);
      }
    }

    public List<Skill> FutureTraits
    {
      get
      {
        // Read once so the filter does not rebuild the list for every trait; the result keeps the
        // order of TraitSkills.
        List<Skill> current = CurrentTraits;
        return TraitSkills == null ? new List<Skill>() : TraitSkills.Where(t => !current.Contains(t)).ToList();
      }
    }

    /// <summary>
    /// The traits a character holds at the given gear set level.
    /// </summary>
    private List<Skill> GetTraitsUnlockedAt(int gearSetLevel)
    {
      List<Skill> traits = new List<Skill>();
      // Example: if only GearSets[1] lists index 2, requiredSetLevel is 2, so the third trait
      // counts from gear set level 2 on.
      for (int i = 0; TraitSkills != null && i < TraitSkills.Count; ++i)
      {
        // A trait unlocks with the first gear set that lists its index (never locked when none does).
        int requiredSetLevel = GearSets == null ? 0 : GearSets.FindIndex(g => g.TraitsIndexes != null && g.TraitsIndexes.Contains(i)) + 1;
        if (requiredSetLevel <= gearSetLevel)
        {
          traits.Add(TraitSkills[i]);
        }
      }
      return traits;
    }

    public int TotalPOW
    {
      get
      {
        // Uses Level together with the current gear set level and progression.
        return GetTotalPowerForLevel(Level);
      }
    }

    /// <summary>
    /// A player's character: a copy of the table character the item names, with the item's progression.
    /// </summary>
    public static Character Load(CharacterItem item, Player player)
    {
      // With no table entry the character keeps only its id, so each resolved component is null
      // and stats start from an empty CombatStats.
      Character template = PartialHelper.GetComponent<Character>(item.StaticId);
      Character character = template == null ? new Character { Id = item.StaticId } : new Character(template);
      // Update runs on the copy, so the table character never takes on a player's progression.
      character.Update(item, player);
      return character;
    }

    /// <summary>
    /// Takes the progression the item carries (a player's save or the server's answer).
    /// </summary>
    public void Update(CharacterItem item, Player player)
    {
      Level = item.Level;
      XpForNextLevel = item.XpForNextLevel;
      CrewState = item.CrewState;
      // Rarity comes from the item and overrides the table's, and ShardsForNextUpgrade reads it to
      // price the next upgrade.
      Rarity = item.Rarity;
      MeleeSkillLevel = item.MeleeSkillLevel;
      RangedSkillLevel = item.RangedSkillLevel;
      SpecialSkillLevel = item.SpecialSkillLevel;
      FactionSkillLevel = item.FactionSkillLevel;
      Shards = item.Shards;
      GearSetLevel = item.GearSetLevel;
      // The item's list is taken by reference, unlike in the copy constructor, so a change through
      // either is seen by both.
      CurrentGearSetProgression = item.CurrentGearSetProgression;
      // An item without a ServerItem leaves the one already held in place.
      ServerItem = ((IServerSyncable)item).ServerItem ?? ServerItem;
      // Any player that is not an AIPlayer marks the character as the main player's; a null player
      // or an AIPlayer leaves the flag as it was.
      if (player != null && !(player is AIPlayer))
      {
        SetAsMainPlayer();
      }
    }

    /// <summary>
    /// Forgets what was derived from earlier data (run once the tables are loaded).
    /// </summary>
    public void Initialize()
    {
      // The resolved table references such as Profile and BaseStats are not cleared here, only the
      // gear set controller and the health modifier.
      _gearSetController = null;
      _maxHealthModifier = 0;
    }

    public void SetAsMainPlayer()
    {
      IsMainPlayer = true;
    }

    public void SetAsMultiplayer()
    {
      IsMultiplayer = true;
    }

    public string GetLocalizedRarity()
    {
      // The key is built from the enum member's name between a fixed prefix and suffix; a value
      // with no named member puts its number there instead.
      return Lorrorio.Localization.Localization.GetString("UI_Rarity_" + Rarity.ToString() + "_loc");
    }

    /// <summary>
    /// The skin a gear set dresses the character in (the first skin without one).
    /// </summary>
    public CharacterSkin GetSkinForGearSet(GearSet gearSet)
    {
      if (CharacterSkins == null || CharacterSkins.Count == 0)
      {
        return null;
      }
      // Example: with 3 skins, SkinIndex 2 picks the third, while SkinIndex 5 or -1 falls back to
      // the first.
      int index = gearSet == null ? 0 : gearSet.SkinIndex;
      return CharacterSkins[index >= 0 && index < CharacterSkins.Count ? index : 0];
    }

    public int GetSkillLevel(AbilityType abilityType)
    {
      switch (abilityType)
      {
        case AbilityType.AttackMelee:
          return MeleeSkillLevel;
        case AbilityType.AttackRanged:
          return RangedSkillLevel;
        case AbilityType.Special:
          return SpecialSkillLevel;
        case AbilityType.Faction:
          return FactionSkillLevel;
        default:
          // Any other ability type has no level here.
          return 0;
      }
    }

    public void IncreaseSkillLevel(AbilityType abilityType)
    {
      // Other ability types are ignored, and the levels have no upper bound in this method.
      switch (abilityType)
      {
        case AbilityType.AttackMelee:
          ++MeleeSkillLevel;
          break;
        case AbilityType.AttackRanged:
          ++RangedSkillLevel;
          break;
        case AbilityType.Special:
          ++SpecialSkillLevel;
          break;
        case AbilityType.Faction:
          ++FactionSkillLevel;
          break;
      }
    }

    /// <summary>
    /// Adds xp, levelling up while it covers the xp to the next level; xp past the level cap is lost.
    /// </summary>
    public void AddXP(int xp, int levelCap)
    {
      // Example: Level 3, XpForNextLevel 100, xp 250, cap 10: 100 is spent to reach level 4 and
      // XpForNextLevel becomes the configuration's value for level 4, say 200; the remaining 150
      // then lowers it to 50.
      while (xp > 0 && Level < levelCap)
      {
        if (xp >= XpForNextLevel)
        {
          xp -= XpForNextLevel;
          ++Level;
          // The configuration is asked with the new level, so its answer must be the xp from that
          // level to the next.
          XpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(Level);
        }
        else
        {
          XpForNextLevel -= xp;
          xp = 0;
        }
      }
    }

    /// <summary>
    /// The shards the next step takes: unlocking a character not yet owned, else raising it to the next rarity (0 at
    /// the highest).
    /// </summary>
    public int ShardsForNextUpgrade()
    {
      // Without upgrade requirements the cost is 0, so IsReadyToShardUpgrade stays false.
      CharacterUpgradeRequirements requirements = CharacterUpgradeRequirements;
      if (requirements == null)
      {
        return 0;
      }
      if (!InCrew)
      {
        return requirements.Unlock;
      }
      // The rarity's numeric value indexes RarityUpgradeShards, so entry 0 prices the step out of
      // the rarity whose value is 0; a rarity past the list's end costs 0, meaning no further
      // upgrade.
      int index = (int)Rarity;
      return requirements.RarityUpgradeShards != null && index >= 0 && index < requirements.RarityUpgradeShards.Count ? requirements.RarityUpgradeShards[index] : 0;
    }

    public bool IsReadyToShardUpgrade()
    {
      int needed = ShardsForNextUpgrade();
      // A cost of 0 never counts as ready, so a character at its last rarity or with no
      // requirements is never offered an upgrade.
      return needed > 0 && Shards >= needed;
    }

    public bool IsReadyToUpgrade()
    {
      // Unlike IsReadyToShardUpgrade, a character not yet owned is never ready here, even with
      // enough shards to unlock it.
      return InCrew && IsReadyToShardUpgrade();
    }

    /// <summary>
    /// The character's own stats at its level (no gear set bonus).
    /// </summary>
    public CombatStats GetBaseStats()
    {
      return GetBaseStatsForLevel(Level);
    }

    private CombatStats GetBaseStatsForLevel(int level)
    {
      // BaseStats is used to build a new CombatStats so Combine works on that new object; a
      // missing BaseStats starts from an empty one.
      CombatStats stats = BaseStats == null ? new CombatStats() : new CombatStats(BaseStats);
      // Level 1 is base stats alone and each further level adds StatsPerLevel once, so level 4
      // combines it 3 times; a level of 0 or below also gives base stats.
      for (int i = 1; i < level && StatsPerLevel != null; ++i)
      {
        stats.Combine(StatsPerLevel);
      }
      return stats;
    }

    /// <summary>
    /// The stats the character fights with: its own at its level, the bonus of every gear set reached and of each
    /// requirement of the next set already met.
    /// </summary>
    public CombatStats GetCombatStats()
    {
      return GetCombatStatsForLevel(Level);
    }

    private CombatStats GetCombatStatsForLevel(int level)
    {
      CombatStats stats = GetBaseStatsForLevel(level);
      // Every set up to and including the current one adds its bonus: GearSetLevel 2 adds
      // GearSets[0] and GearSets[1].
      for (int i = 0; GearSets != null && i < GearSetLevel && i < GearSets.Count; ++i)
      {
        if (GearSets[i].BonusCombatStats != null)
        {
          stats.Combine(GearSets[i].BonusCombatStats);
        }
      }
      GearSet next = NextGearSet;
      if (next != null && next.GearSetRequirements != null && CurrentGearSetProgression != null)
      {
        // Requirements and progression flags pair by position; extra entries on either side are
        // ignored.
        for (int i = 0; i < next.GearSetRequirements.Count && i < CurrentGearSetProgression.Count; ++i)
        {
          if (CurrentGearSetProgression[i] && next.GearSetRequirements[i].BonusCombatStats != null)
          {
            stats.Combine(next.GearSetRequirements[i].BonusCombatStats);
          }
        }
      }
      return stats;
    }

    /// <summary>
    /// The character's power at the given level: each stat weighed by its power equivalent in the gear configuration.
    /// </summary>
    public int GetTotalPowerForLevel(int level)
    {
      // The level is a parameter but gear sets and progression stay the character's current ones,
      // so asking for another level changes only the per-level part.
      CombatStats stats = GetCombatStatsForLevel(level);
      CombatStatsRatios powEquivalent = DataManager.Instance.GameConfiguration.GearConfiguration.StatsPOWEquivalent;
      if (powEquivalent == null)
      {
        // Without power ratios the plain total of the stats stands in for power.
        return stats.GetTotalStat();
      }
      double power = 0;
      foreach (StatsType statsType in Enum.GetValues(typeof(StatsType)))
      {
        // Every StatsType member is visited, each adding its displayed stat value times its ratio.
        power += stats.GetStatDisplayFormated(statsType) * powEquivalent.GetStatRatioByType(statsType);
      }
      // Math.Round rounds a total ending in .5 to the even integer, so 12.5 gives 12 and 13.5
      // gives 14.
      return (int)Math.Round(power);
    }

    /// <summary>
    /// Health added to the stats' health for the next fight (buffs that raise it).
    /// </summary>
    public void ChangeMaxHealthModifier(int modifier)
    {
      // Replaces the previous modifier rather than adding to it, and counts only from the next
      // InitForCombat.
      _maxHealthModifier = modifier;
    }

    /// <summary>
    /// Full health, no shield and the starting speed, at the start of a fight.
    /// </summary>
    public void InitForCombat()
    {
      CombatStats stats = GetCombatStats();
      // Example: 1000 health from the stats with a modifier of 200 gives 1200; a ShieldRatio of
      // 0.25 then gives a MaxDefence of 300, the cast dropping any fraction.
      MaxHealth = stats.Health + _maxHealthModifier;
      Health = MaxHealth;
      MaxDefence = (int)(MaxHealth * stats.ShieldRatio);
      // The shield starts empty and is raised later through ChangeDefence.
      Defence = 0;
      CurrentSpeed = stats.SpeedAtStart;
    }

    /// <summary>
    /// Heals (amount above 0) up to MaxHealth or wounds; the character is dead at 0 or below.
    /// </summary>
    public void ChangeHealth(int amount)
    {
      // Only the top is capped: a wound of 50 on 30 health leaves -20, which IsDead counts as
      // dead.
      Health = Math.Min(Health + amount, MaxHealth);
    }

    /// <summary>
    /// Raises or lowers the shield, between 0 and MaxDefence.
    /// </summary>
    public void ChangeDefence(int amount)
    {
      // Example: with MaxDefence 300 and Defence 250, +100 gives 300 and -400 gives 0.
      Defence = Math.Max(0, Math.Min(Defence + amount, MaxDefence));
    }

    public void GameStartTrigger(GameStartInfos infos)
    {
      // Effects come from the traits unlocked at the current gear set level, at the moment of the
      // call.
      foreach (SkillEffect effect in GetTraitEffects(SkillTrigger.OnGameStart))
      {
        // No opponent is passed, so targeting works from the character's own cell alone.
        foreach (CharacterComponent target in GetTargets(infos, effect, null))
        {
          ((SkillEffectTypeBase)effect.SkillEffectType).OnGameStart(infos, target);
        }
      }
    }

    public void TurnStartTrigger(TurnStartInfos infos)
    {
      foreach (SkillEffect effect in GetTraitEffects(SkillTrigger.OnTurnStart))
      {
        foreach (CharacterComponent target in GetTargets(infos, effect, null))
        {
          ((SkillEffectTypeBase)effect.SkillEffectType).OnTurnStart(infos, target);
        }
      }
    }

    public void AttackTrigger(AttackInfos infos)
    {
      foreach (SkillEffect effect in GetTraitEffects(SkillTrigger.OnAttack))
      {
        foreach (CharacterComponent target in GetTargets(infos, effect, null))
        {
          ((SkillEffectTypeBase)effect.SkillEffectType).OnAttack(infos, target);
        }
      }
    }

    public void DefendTrigger(DefendInfos infos)
    {
      foreach (SkillEffect effect in GetTraitEffects(SkillTrigger.OnDefend))
      {
        // The caster of the defended action is the opponent used for targeting.
        foreach (CharacterComponent target in GetTargets(infos, effect, infos.Caster))
        {
          ((SkillEffectTypeBase)effect.SkillEffectType).OnDefend(infos, target);
        }
      }
    }

    public void ApplyDamageTrigger(ApplyDamageInfos infos)
    {
      foreach (SkillEffect effect in GetTraitEffects(SkillTrigger.OnApplyDamage))
      {
        foreach (CharacterComponent target in GetTargets(infos, effect, null))
        {
          ((SkillEffectTypeBase)effect.SkillEffectType).OnApplyDamage(infos, target);
        }
      }
    }

    public void ReceiveDamageTrigger(ReceiveDamageInfos infos)
    {
      foreach (SkillEffect effect in GetTraitEffects(SkillTrigger.OnReceiveDamage))
      {
        // The attacker is the opponent used for targeting, as in WillReceiveDamageTrigger.
        foreach (CharacterComponent target in GetTargets(infos, effect, infos.Attacker))
        {
          ((SkillEffectTypeBase)effect.SkillEffectType).OnReceiveDamage(infos, target);
        }
      }
    }

    public void WillReceiveDamageTrigger(WillReceiveDamageInfos infos)
    {
      foreach (SkillEffect effect in GetTraitEffects(SkillTrigger.OnWillReceiveDamage))
      {
        foreach (CharacterComponent target in GetTargets(infos, effect, infos.Attacker))
        {
          ((SkillEffectTypeBase)effect.SkillEffectType).OnWillReceiveDamage(infos, target);
        }
      }
    }

    /// <summary>
    /// The effects of the character's current traits that run on the trigger.
    /// </summary>
    private IEnumerable<SkillEffect> GetTraitEffects(SkillTrigger trigger)
    {
      // Keeping only SkillEffectTypeBase effects is what lets the trigger methods cast
      // SkillEffectType without a check; ToList fixes the set before any effect runs.
      return CurrentTraits.Where(t => t.SkillEffects != null).SelectMany(t => t.SkillEffects).Where(e => e.SkillTrigger == trigger && e.SkillEffectType is SkillEffectTypeBase).ToList();
    }

    /// <summary>
    /// The characters an effect reaches from the character in infos (the opponent of the action stands for the targeted
    /// enemy) and for which its activation conditions hold.
    /// </summary>
    private static List<CharacterComponent> GetTargets(BaseSkillInfos infos, SkillEffect effect, CharacterComponent opponent)
    {
      // Self-targeting, or no stage manager, gives just the acting character; otherwise the target
      // controller's cells are read and cells whose content is not a CharacterComponent are
      // dropped.
      List<CharacterComponent> targets = effect.TargetingType == TargetingType.Self || infos.StageManager == null
        ? new List<CharacterComponent> { infos.Character }
        : infos.StageManager.CommandManager.TargetController.GetTargetCellList(infos.Character.Cell, effect.TargetingType, opponent)
          .Select(c => c.Content as CharacterComponent).Where(c => c != null).ToList();
      // A null ActivationConditions lets every target through; otherwise each target is checked on
      // its own.
      return targets.Where(t => effect.ActivationConditions == null || effect.ActivationConditions.AreMet(infos, t)).ToList();
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Reads until the Stop marker; an unknown field id or a field with an unexpected wire type
        // is skipped, leaving that property and its isset flag as they were.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String)
            {
              Id = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String)
            {
              Name = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              // The integer is cast to RarityLevel without a range check.
              Rarity = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              ProfileId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              LocalizationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              OffensiveSkillsId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String)
            {
              BaseStatsId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String)
            {
              StatsPerLevelId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List)
            {
              // Each list is filled locally and assigned only once complete, so a list property
              // changes only after all its elements are read.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              CharacterSkinIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              GearSetIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String)
            {
              CharacterUpgradeRequirementsId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double)
            {
              // Doubles on the wire are narrowed to float; a value that Write widened from a float
              // reads back unchanged.
              HealthBarHeight = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double)
            {
              EquipmentScale = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Bool)
            {
              StartWithRangedWeapon = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Bool)
            {
              IsAvailable = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List)
            {
              List<string> _list7 = new List<string>();
              TList _l8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _l8.Count; ++_i9)
              {
                _list7.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              TraitSkillIds = _list7;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("Character");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Null references are left out of the output, so a reader sees those fields as absent.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null)
      {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Value-type fields (rarity, the two sizes and the two flags) are always written;
      // progression and fight state are not part of this struct at all.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      if (ProfileId != null)
      {
        field.Name = "profileId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProfileId);
        oprot.WriteFieldEnd();
      }
      if (LocalizationId != null)
      {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (OffensiveSkillsId != null)
      {
        field.Name = "offensiveSkillsId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OffensiveSkillsId);
        oprot.WriteFieldEnd();
      }
      if (BaseStatsId != null)
      {
        field.Name = "baseStatsId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BaseStatsId);
        oprot.WriteFieldEnd();
      }
      if (StatsPerLevelId != null)
      {
        field.Name = "statsPerLevelId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StatsPerLevelId);
        oprot.WriteFieldEnd();
      }
      if (CharacterSkinIds != null)
      {
        field.Name = "characterSkinIds";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, CharacterSkinIds.Count));
        foreach (string _iter10 in CharacterSkinIds)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (GearSetIds != null)
      {
        field.Name = "gearSetIds";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, GearSetIds.Count));
        foreach (string _iter11 in GearSetIds)
        {
          oprot.WriteString(_iter11);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (CharacterUpgradeRequirementsId != null)
      {
        field.Name = "characterUpgradeRequirementsId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterUpgradeRequirementsId);
        oprot.WriteFieldEnd();
      }
      field.Name = "healthBarHeight";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HealthBarHeight);
      oprot.WriteFieldEnd();
      field.Name = "equipmentScale";
      field.Type = TType.Double;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EquipmentScale);
      oprot.WriteFieldEnd();
      field.Name = "startWithRangedWeapon";
      field.Type = TType.Bool;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(StartWithRangedWeapon);
      oprot.WriteFieldEnd();
      field.Name = "isAvailable";
      field.Type = TType.Bool;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsAvailable);
      oprot.WriteFieldEnd();
      if (TraitSkillIds != null)
      {
        field.Name = "traitSkillIds";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, TraitSkillIds.Count));
        foreach (string _iter12 in TraitSkillIds)
        {
          oprot.WriteString(_iter12);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
