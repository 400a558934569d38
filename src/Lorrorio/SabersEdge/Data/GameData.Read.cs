/*
 * Decodes one Thrift struct into GameData's configuration tables, each held as a List of a
 * generated record type. Read walks the struct's fields in stream order and uses each field's
 * numeric ID to pick a table. It hands each list-typed field to ReadTable, which creates one
 * element per list entry and lets that element's own Read parse it from the same protocol. The
 * protocol's read position is the only state these calls share, so every branch must consume
 * exactly one field, either by reading it or by skipping it. Calls nest in Thrift's fixed order:
 * struct begin, then field begin, value and field end repeated until Stop, then struct end.
 */
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  public partial class GameData : TAbstractBase, TBase {
    /// <summary>
    /// One flag per table, raised by its setter (and so by Read for every table read).
    /// </summary>
    public struct Isset {
      /// <summary>
      /// There are 171 flags, one for each case in Read's switch, named after the table that case
      /// fills. A new Isset has every flag false, because bool fields default to false. Adding a
      /// table means adding a flag here, a case in Read with its own field ID, and a property whose
      /// setter raises the flag.
      /// </summary>
      public bool iAPItems;
      public bool gameConfigurations;
      public bool unlockConfigurations;
      public bool gameplayConfigurations;
      public bool environmentsConfigurations;
      public bool notificationConfigurations;
      public bool rewardsConfigurations;
      public bool encounterConfigurations;
      public bool randomEncounterConfigurations;
      public bool aIConfigurations;
      public bool commandConfigurations;
      public bool characterConfigurations;
      public bool exoticCurrencyConfigurations;
      public bool gearConfigurations;
      public bool rarityLevelConfigurations;
      public bool weaponTypeLevelVisuals;
      public bool gearVisuals;
      public bool rankConfigurations;
      public bool lootTables;
      public bool lootTypeWeights;
      public bool rarityLevelLootWeights;
      public bool weaponTypeLootWeights;
      public bool quests;
      public bool gridConfigurations;
      public bool gridFaceConfigurations;
      public bool encounters;
      public bool locations;
      public bool regions;
      public bool dialogues;
      public bool dialogueElements;
      public bool aIDifficulties;
      public bool enemies;
      public bool actionModifiers;
      public bool characters;
      public bool offensiveSkills;
      public bool currencies;
      public bool factions;
      public bool specialTypes;
      public bool weaponTypes;
      public bool tileWeights;
      public bool tileTypes;
      public bool focusCameraTypes;
      public bool combatStatsRatios;
      public bool combatStats;
      public bool localizationInfos;
      public bool lootPacks;
      public bool storeConfigurations;
      public bool loadingTips;
      public bool upgradeConfigurations;
      public bool lootPreviews;
      public bool achievementsData;
      public bool notifiersConfigurations;
      public bool randomEncounterLevelRanges;
      public bool uiConfigurations;
      public bool notificationDescriptions;
      public bool buffDatas;
      public bool buffInfos;
      public bool buffEffectsCannotBeBuffed;
      public bool buffEffectsCannotBeTargeted;
      public bool buffEffectsDmgAtEndOfTurn;
      public bool buffEffectsDmgSelfOnAbility;
      public bool buffEffectsForceAbilityType;
      public bool buffEffectsForceTarget;
      public bool buffEffectsHealAtEndOfTurn;
      public bool buffEffectsModifierReceivedDmg;
      public bool buffEffectsModifierReceivedHeal;
      public bool buffEffectsModifierReceivedShield;
      public bool buffEffectsModifierShieldMax;
      public bool BuffEffectsModifierStat;
      public bool buffEffectsPreventAbilityType;
      public bool skills;
      public bool skillEffects;
      public bool skillEffectTypesApplyBuff;
      public bool skillEffectTypesDamage;
      public bool skillEffectTypesDamageStatic;
      public bool skillEffectTypesDefense;
      public bool skillEffectTypesDefenseStatic;
      public bool skillEffectTypesHeal;
      public bool skillEffectTypesHealStatic;
      public bool skillEffectTypesMove;
      public bool skillEffectTypesOvercharge;
      public bool skillEffectTypesRemoveBuffs;
      public bool skillEffectTypesRemoveShield;
      public bool buffEffectsRemoveActionPoints;
      public bool skillLevelsInfos;
      public bool questEntitiesData;
      public bool characterUpgradeRequirements;
      public bool characterTypeLootWeight;
      public bool characterLootWeight;
      public bool RandomEncounterTitles;
      public bool dailyBountiesDatas;
      public bool dailyBountyDatas;
      public bool dailyBountyTypeUseGachaDatas;
      public bool dailyBountyTypeUseForgeDatas;
      public bool dailyBountyTypeEnterQuestDatas;
      public bool dailyBountyTypeWinQuestDatas;
      public bool dailyBountyTypeEquipItemDatas;
      public bool dailyBountyTypeUpgradeSkillDatas;
      public bool dailyBountyTypeCompleteBountiesDatas;
      public bool unlockRequirementAIDifficultyData;
      public bool powerRegulators;
      public bool randomEncounterDialogues;
      public bool multiplayerEventDatas;
      public bool multiplayerEventRewardDatas;
      public bool multiplayerEventCostDatas;
      public bool rewardCharacters;
      public bool rewardGears;
      public bool rewards;
      public bool buffEffectsModifierSpeedRatio;
      public bool scenarioTypes;
      public bool rewardRequestWhiteList;
      public bool lootPackPurchaseLimitConfigurations;
      public bool subscriptions;
      public bool lootPackOptions;
      public bool CharacterLootWeightLists;
      public bool customCurrencies;
      public bool currencyVisuals;
      public bool IAPVisuals;
      public bool lootTableRestrictions;
      public bool rewardRandoms;
      public bool xpPacks;
      public bool xpPackLootWeights;
      public bool rewardXpPacks;
      public bool events;
      public bool BannerAssets;
      public bool gearSets;
      public bool gearSetRequirements;
      public bool skillEffectConditionsCriticalHit;
      public bool skillEffectConditionsFumbled;
      public bool skillEffectTypesForceTargetForTurn;
      public bool skillEffectConditionsOdds;
      public bool skillEffectTypesApplyTraitBuff;
      public bool skillEffectTypesBoardSwap;
      public bool skillEffectTypesExtraAttack;
      public bool skillEffectTypesAttackReversal;
      public bool skillEffectTypesSetSpeed;
      public bool skillEffectTypesSpawnExoticTile;
      public bool skillEffectTypesDamageMultiplier;
      public bool characterProfileInfos;
      public bool characterClasses;
      public bool characterTypes;
      public bool skillEffectConditions;
      public bool buffEffectsModifierHealthMax;
      public bool buffEffectsCannotBeCrit;
      public bool buffEffectsCannotBeHealed;
      public bool skillEffectConditionsCharacterProfile;
      public bool skillEffectConditionsFocusAction;
      public bool skillEffectConditionsHealthRatio;
      public bool skillEffectConditionsAttackType;
      public bool characterSkins;
      public bool promotionDatas;
      public bool buffEffectsModifierAoE;
      public bool skillEffectTypesChangeStatForAction;
      public bool statsTypeInfos;
      public bool prefightTips;
      public bool promotionTriggers;
      public bool refreshCostInfos;
      public bool skillEffectConditionsWeaponType;
      public bool skillEffectConditionsBuffType;
      public bool skillEffectTypesHealMultiplier;
      public bool advancedFightRules;
      public bool fightConditionsCharacter;
      public bool fightConditionCharacterTypesRarityMin;
      public bool fightConditionCharacterTypesProfile;
      public bool FightConditionCharacterTypesId;
      public bool fightRuleMaxActions;
      public bool fightRuleMaxTime;
      public bool fightRuleBannedAbilityTypes;
      public bool fightRulePermaBuff;
      public bool fightRuleExoticTiles;
      /// <summary>
      /// Pairs with field ID 180, the highest ID that Read's switch accepts.
      /// </summary>
      public bool storeCurrencyConversionBrackets;
    }

    /// <summary>
    /// Reads the tables that Write writes, each by the field ID and element type Write uses. An unknown ID, or a
    /// known ID with another wire type, is skipped; a table absent from the stream keeps its current value.
    /// </summary>
    public void Read(TProtocol iprot) {
      // Declared once outside the loop and overwritten by every ReadFieldBegin. Only its Type and
      // ID are used, and both are read before the switch acts on them.
      TField field;
      // Must come before the first ReadFieldBegin. Protocols that encode field IDs as deltas from
      // the previous one, such as Thrift's compact protocol, reset their last-seen ID here, and
      // ReadStructEnd restores the outer value. So this call and ReadStructEnd must stay paired
      // even though nothing uses what they return.
      iprot.ReadStructBegin();
      // The loop's only exit is the Stop field. If the stream ends before Stop, the protocol
      // throws out of Read. Tables assigned before that point keep their new lists and the rest
      // keep their old ones, so a failed Read can leave a mix.
      while (true) {
        // Each call reads one field header, a wire type and a numeric ID. Only the ID picks the
        // table, so renaming a property changes nothing on the wire, while changing the number in
        // a case stops existing data for that table from being read.
        field = iprot.ReadFieldBegin();
        // Stop marks the end of the struct and carries no value, so it must be tested before the
        // switch. Sent to default, it would make Skip try to consume a value that is not there.
        if (field.Type == TType.Stop) {
          // This break leaves the while loop. The breaks inside the switch below leave only the
          // switch, and the loop then goes on to ReadFieldEnd.
          break;
        }
        // Fields may arrive in any order and any subset. Field 79 before field 1 is read exactly
        // the same way, and a table whose ID never appears keeps whatever it held before Read.
        // Example: a stream of field 2 as a List, then field 16 as a struct, then Stop, sets
        // GameConfigurations, skips field 16 and ends the loop.
        switch (field.ID) {
          // Every known case uses the same guard: only a List wire type is read as a table.
          // Example: field 1 sent as a List of 3 IAPItem structs assigns a new 3-element list,
          // replacing whatever IAPItems held rather than merging with it.
          case 1:
            // The else branch consumes the mismatched value according to its own wire type. An I32
            // sent under field 1, for instance, is skipped whole and IAPItems keeps its previous
            // list. Without the skip, the next ReadFieldBegin would start inside that value and
            // misread everything after it.
            if (field.Type == TType.List) { IAPItems = ReadTable<IAPItem>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            // C# forbids falling through to the next case, so each case ends in break. This break
            // leaves only the switch and hands control to ReadFieldEnd.
            break;
          case 2:
            // ReadTable finishes the whole list before this assignment runs. If an element fails
            // to parse and throws, GameConfigurations keeps its old list rather than receiving a
            // partial one.
            if (field.Type == TType.List) { GameConfigurations = ReadTable<GameConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 3:
            if (field.Type == TType.List) { UnlockConfigurations = ReadTable<UnlockConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 4:
            if (field.Type == TType.List) { GameplayConfigurations = ReadTable<GameplayConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 5:
            if (field.Type == TType.List) { EnvironmentsConfigurations = ReadTable<EnvironmentsConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 6:
            if (field.Type == TType.List) { NotificationConfigurations = ReadTable<NotificationConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 7:
            if (field.Type == TType.List) { RewardsConfigurations = ReadTable<RewardsConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 8:
            if (field.Type == TType.List) { EncounterConfigurations = ReadTable<EncounterConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 9:
            if (field.Type == TType.List) { RandomEncounterConfigurations = ReadTable<RandomEncounterConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 10:
            // The type argument decides whose Read parses each element. It has to match the struct
            // this field ID carries on the wire: a different struct would read the wrong bytes and
            // misalign every field that follows.
            if (field.Type == TType.List) { AIConfigurations = ReadTable<AIConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 11:
            if (field.Type == TType.List) { CommandConfigurations = ReadTable<CommandConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 12:
            if (field.Type == TType.List) { CharacterConfigurations = ReadTable<CharacterConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 13:
            if (field.Type == TType.List) { ExoticCurrencyConfigurations = ReadTable<ExoticCurrencyConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 14:
            if (field.Type == TType.List) { GearConfigurations = ReadTable<GearConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 15:
            if (field.Type == TType.List) { RarityLevelConfigurations = ReadTable<RarityLevelConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // The IDs jump from 15 to 18 here. A field 16 or 17 in the stream has no case, so it
          // falls to default and is skipped with no table changed.
          case 18:
            if (field.Type == TType.List) { WeaponTypeLevelVisuals = ReadTable<WeaponTypeLevelVisual>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 19:
            if (field.Type == TType.List) { GearVisuals = ReadTable<GearVisual>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 20:
            if (field.Type == TType.List) { RankConfigurations = ReadTable<RankConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 21:
            if (field.Type == TType.List) { LootTables = ReadTable<LootTable>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 22:
            if (field.Type == TType.List) { LootTypeWeights = ReadTable<LootTypeWeight>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // ID 23 has no case and goes to default, like 16 and 17.
          case 24:
            if (field.Type == TType.List) { RarityLevelLootWeights = ReadTable<RarityLevelLootWeight>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 25:
            if (field.Type == TType.List) { WeaponTypeLootWeights = ReadTable<WeaponTypeLootWeight>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 26:
            if (field.Type == TType.List) { Quests = ReadTable<Quest>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 27:
            if (field.Type == TType.List) { GridConfigurations = ReadTable<GridConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 28:
            if (field.Type == TType.List) { GridFaceConfigurations = ReadTable<GridFaceConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 29:
            if (field.Type == TType.List) { Encounters = ReadTable<Encounter>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 30:
            if (field.Type == TType.List) { Locations = ReadTable<Location>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 31:
            if (field.Type == TType.List) { Regions = ReadTable<Region>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 32:
            // If the stream carries field 32 twice, this case runs twice and the second list
            // replaces the first; entries are never appended across occurrences.
            if (field.Type == TType.List) { Dialogues = ReadTable<Dialogue>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 33:
            if (field.Type == TType.List) { DialogueElements = ReadTable<DialogueElement>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 34:
            if (field.Type == TType.List) { AIDifficulties = ReadTable<AIDifficulty>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 35:
            if (field.Type == TType.List) { Enemies = ReadTable<Enemy>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 36:
            // Here the element type has the same name as the property, as with OffensiveSkills,
            // LoadingTips and CombatStatsRatios. Elsewhere it is a singular form, so the type
            // argument must be copied from the existing case, not derived from the property name.
            if (field.Type == TType.List) { ActionModifiers = ReadTable<ActionModifiers>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 37:
            if (field.Type == TType.List) { Characters = ReadTable<Character>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 38:
            if (field.Type == TType.List) { OffensiveSkills = ReadTable<OffensiveSkills>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 39:
            if (field.Type == TType.List) { Currencies = ReadTable<Currency>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // ID 40 has no case, so a field 40 is skipped by default.
          case 41:
            if (field.Type == TType.List) { Factions = ReadTable<Faction>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 42:
            if (field.Type == TType.List) { SpecialTypes = ReadTable<SpecialType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 43:
            if (field.Type == TType.List) { WeaponTypes = ReadTable<WeaponType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 44:
            if (field.Type == TType.List) { TileWeights = ReadTable<TileWeight>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 45:
            if (field.Type == TType.List) { TileTypes = ReadTable<TileType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 46:
            if (field.Type == TType.List) { FocusCameraTypes = ReadTable<FocusCameraType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // ID 47 has no case and is skipped by default.
          case 48:
            if (field.Type == TType.List) { CombatStatsRatios = ReadTable<CombatStatsRatios>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 49:
            if (field.Type == TType.List) { CombatStats = ReadTable<CombatStats>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 50:
            if (field.Type == TType.List) { LocalizationInfos = ReadTable<LocalizationInfo>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 51:
            if (field.Type == TType.List) { LootPacks = ReadTable<LootPack>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 52:
            if (field.Type == TType.List) { StoreConfigurations = ReadTable<StoreConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 53:
            if (field.Type == TType.List) { LoadingTips = ReadTable<LoadingTips>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 54:
            if (field.Type == TType.List) { UpgradeConfigurations = ReadTable<UpgradeConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 55:
            if (field.Type == TType.List) { LootPreviews = ReadTable<LootPreview>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // ID 56 has no case and is skipped by default.
          case 57:
            // The property AchievementsData takes AchievementData elements. Likewise
            // UiConfigurations takes UIConfiguration, and UnlockRequirementAIDifficultyData takes
            // UnlockRequirementAIDifficulty, so the type argument cannot be derived from the
            // property name.
            if (field.Type == TType.List) { AchievementsData = ReadTable<AchievementData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 58:
            if (field.Type == TType.List) { NotifiersConfigurations = ReadTable<NotifiersConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // ID 59 has no case and is skipped by default.
          case 60:
            if (field.Type == TType.List) { RandomEncounterLevelRanges = ReadTable<RandomEncounterLevelRange>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 61:
            if (field.Type == TType.List) { UiConfigurations = ReadTable<UIConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // ID 62 has no case and is skipped by default.
          case 63:
            if (field.Type == TType.List) { NotificationDescriptions = ReadTable<NotificationDescription>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 64:
            if (field.Type == TType.List) { BuffDatas = ReadTable<BuffData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 65:
            if (field.Type == TType.List) { BuffInfos = ReadTable<BuffInfo>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 66:
            if (field.Type == TType.List) { BuffEffectsCannotBeBuffed = ReadTable<BuffEffectCannotBeBuffed>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 67:
            if (field.Type == TType.List) { BuffEffectsCannotBeTargeted = ReadTable<BuffEffectCannotBeTargeted>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 68:
            if (field.Type == TType.List) { BuffEffectsDmgAtEndOfTurn = ReadTable<BuffEffectDmgAtEndOfTurn>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 69:
            if (field.Type == TType.List) { BuffEffectsDmgSelfOnAbility = ReadTable<BuffEffectDmgSelfOnAbility>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 70:
            if (field.Type == TType.List) { BuffEffectsForceAbilityType = ReadTable<BuffEffectForceAbilityType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 71:
            if (field.Type == TType.List) { BuffEffectsForceTarget = ReadTable<BuffEffectForceTarget>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 72:
            if (field.Type == TType.List) { BuffEffectsHealAtEndOfTurn = ReadTable<BuffEffectHealAtEndOfTurn>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 73:
            if (field.Type == TType.List) { BuffEffectsModifierReceivedDmg = ReadTable<BuffEffectModifierReceivedDmg>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 74:
            if (field.Type == TType.List) { BuffEffectsModifierReceivedHeal = ReadTable<BuffEffectModifierReceivedHeal>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 75:
            if (field.Type == TType.List) { BuffEffectsModifierReceivedShield = ReadTable<BuffEffectModifierReceivedShield>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 76:
            if (field.Type == TType.List) { BuffEffectsModifierShieldMax = ReadTable<BuffEffectModifierShieldMax>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 77:
            if (field.Type == TType.List) { BuffEffectsModifierStat = ReadTable<BuffEffectModifierStat>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 78:
            if (field.Type == TType.List) { BuffEffectsPreventAbilityType = ReadTable<BuffEffectPreventAbilityType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 79:
            // A Skills list sent with zero entries gives an empty list, not null. It still
            // replaces the earlier Skills contents, so an empty table in the stream clears the
            // table here.
            if (field.Type == TType.List) { Skills = ReadTable<Skill>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 80:
            if (field.Type == TType.List) { SkillEffects = ReadTable<SkillEffect>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 81:
            if (field.Type == TType.List) { SkillEffectTypesApplyBuff = ReadTable<SkillEffectTypeApplyBuff>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 82:
            if (field.Type == TType.List) { SkillEffectTypesDamage = ReadTable<SkillEffectTypeDamage>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 83:
            if (field.Type == TType.List) { SkillEffectTypesDamageStatic = ReadTable<SkillEffectTypeDamageStatic>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 84:
            if (field.Type == TType.List) { SkillEffectTypesDefense = ReadTable<SkillEffectTypeDefense>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 85:
            if (field.Type == TType.List) { SkillEffectTypesDefenseStatic = ReadTable<SkillEffectTypeDefenseStatic>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 86:
            if (field.Type == TType.List) { SkillEffectTypesHeal = ReadTable<SkillEffectTypeHeal>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 87:
            if (field.Type == TType.List) { SkillEffectTypesHealStatic = ReadTable<SkillEffectTypeHealStatic>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 88:
            if (field.Type == TType.List) { SkillEffectTypesMove = ReadTable<SkillEffectTypeMove>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 89:
            if (field.Type == TType.List) { SkillEffectTypesOvercharge = ReadTable<SkillEffectTypeOvercharge>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 90:
            if (field.Type == TType.List) { SkillEffectTypesRemoveBuffs = ReadTable<SkillEffectTypeRemoveBuffs>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 91:
            if (field.Type == TType.List) { SkillEffectTypesRemoveShield = ReadTable<SkillEffectTypeRemoveShield>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 92:
            if (field.Type == TType.List) { BuffEffectsRemoveActionPoints = ReadTable<BuffEffectRemoveActionPoints>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 93:
            if (field.Type == TType.List) { SkillLevelsInfos = ReadTable<SkillLevelsInfo>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 94:
            if (field.Type == TType.List) { QuestEntitiesData = ReadTable<QuestEntityData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 95:
            if (field.Type == TType.List) { CharacterUpgradeRequirements = ReadTable<CharacterUpgradeRequirements>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 96:
            if (field.Type == TType.List) { CharacterTypeLootWeight = ReadTable<CharacterTypeLootWeight>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 97:
            if (field.Type == TType.List) { CharacterLootWeight = ReadTable<CharacterLootWeight>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 98:
            if (field.Type == TType.List) { RandomEncounterTitles = ReadTable<RandomEncounterTitles>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 99:
            if (field.Type == TType.List) { DailyBountiesDatas = ReadTable<DailyBountiesData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 100:
            if (field.Type == TType.List) { DailyBountyDatas = ReadTable<DailyBountyData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 101:
            if (field.Type == TType.List) { DailyBountyTypeUseGachaDatas = ReadTable<DailyBountyTypeUseGachaData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 102:
            if (field.Type == TType.List) { DailyBountyTypeUseForgeDatas = ReadTable<DailyBountyTypeUseForgeData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 103:
            if (field.Type == TType.List) { DailyBountyTypeEnterQuestDatas = ReadTable<DailyBountyTypeEnterQuestData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 104:
            if (field.Type == TType.List) { DailyBountyTypeWinQuestDatas = ReadTable<DailyBountyTypeWinQuestData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 105:
            if (field.Type == TType.List) { DailyBountyTypeEquipItemDatas = ReadTable<DailyBountyTypeEquipItemData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 106:
            if (field.Type == TType.List) { DailyBountyTypeUpgradeSkillDatas = ReadTable<DailyBountyTypeUpgradeSkillData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 107:
            if (field.Type == TType.List) { DailyBountyTypeCompleteBountiesDatas = ReadTable<DailyBountyTypeCompleteBountiesData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 108:
            if (field.Type == TType.List) { UnlockRequirementAIDifficultyData = ReadTable<UnlockRequirementAIDifficulty>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 109:
            if (field.Type == TType.List) { PowerRegulators = ReadTable<PowerRegulator>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // ID 110 has no case and is skipped by default.
          case 111:
            if (field.Type == TType.List) { RandomEncounterDialogues = ReadTable<RandomEncounterDialogue>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 112:
            if (field.Type == TType.List) { MultiplayerEventDatas = ReadTable<MultiplayerEventData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 113:
            if (field.Type == TType.List) { MultiplayerEventRewardDatas = ReadTable<MultiplayerEventRewardData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 114:
            if (field.Type == TType.List) { MultiplayerEventCostDatas = ReadTable<MultiplayerEventCostData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 115:
            if (field.Type == TType.List) { RewardCharacters = ReadTable<RewardCharacter>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 116:
            if (field.Type == TType.List) { RewardGears = ReadTable<RewardGear>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 117:
            if (field.Type == TType.List) { Rewards = ReadTable<Reward>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 118:
            if (field.Type == TType.List) { BuffEffectsModifierSpeedRatio = ReadTable<BuffEffectModifierSpeedRatio>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 119:
            if (field.Type == TType.List) { ScenarioTypes = ReadTable<ScenarioType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 120:
            if (field.Type == TType.List) { RewardRequestWhiteList = ReadTable<RewardRequestWhiteListElement>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 121:
            if (field.Type == TType.List) { LootPackPurchaseLimitConfigurations = ReadTable<LootPackPurchaseLimitConfiguration>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 122:
            if (field.Type == TType.List) { Subscriptions = ReadTable<Subscription>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 123:
            if (field.Type == TType.List) { LootPackOptions = ReadTable<LootPackOption>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 124:
            if (field.Type == TType.List) { CharacterLootWeightLists = ReadTable<CharacterLootWeightList>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 125:
            if (field.Type == TType.List) { CustomCurrencies = ReadTable<CustomCurrency>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 126:
            if (field.Type == TType.List) { CurrencyVisuals = ReadTable<CurrencyVisual>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 127:
            if (field.Type == TType.List) { IAPVisuals = ReadTable<IAPVisual>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 128:
            if (field.Type == TType.List) { LootTableRestrictions = ReadTable<LootTableRestriction>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 129:
            if (field.Type == TType.List) { RewardRandoms = ReadTable<RewardRandom>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 130:
            if (field.Type == TType.List) { XpPacks = ReadTable<XpPack>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 131:
            if (field.Type == TType.List) { XpPackLootWeights = ReadTable<XpPackLootWeight>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 132:
            if (field.Type == TType.List) { RewardXpPacks = ReadTable<RewardXpPack>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 133:
            if (field.Type == TType.List) { Events = ReadTable<Event>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 134:
            if (field.Type == TType.List) { BannerAssets = ReadTable<BannerAsset>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 135:
            if (field.Type == TType.List) { GearSets = ReadTable<GearSet>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 136:
            if (field.Type == TType.List) { GearSetRequirements = ReadTable<GearSetRequirement>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 137:
            if (field.Type == TType.List) { SkillEffectConditionsCriticalHit = ReadTable<SkillEffectConditionCriticalHit>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 138:
            if (field.Type == TType.List) { SkillEffectConditionsFumbled = ReadTable<SkillEffectConditionFumbled>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 139:
            if (field.Type == TType.List) { SkillEffectTypesForceTargetForTurn = ReadTable<SkillEffectTypeForceTargetForTurn>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 140:
            if (field.Type == TType.List) { SkillEffectConditionsOdds = ReadTable<SkillEffectConditionOdds>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 141:
            if (field.Type == TType.List) { SkillEffectTypesApplyTraitBuff = ReadTable<SkillEffectTypeApplyTraitBuff>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 142:
            if (field.Type == TType.List) { SkillEffectTypesBoardSwap = ReadTable<SkillEffectTypeBoardSwap>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 143:
            if (field.Type == TType.List) { SkillEffectTypesExtraAttack = ReadTable<SkillEffectTypeExtraAttack>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 144:
            if (field.Type == TType.List) { SkillEffectTypesAttackReversal = ReadTable<SkillEffectTypeAttackReversal>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 145:
            if (field.Type == TType.List) { SkillEffectTypesSetSpeed = ReadTable<SkillEffectTypeSetSpeed>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 146:
            if (field.Type == TType.List) { SkillEffectTypesSpawnExoticTile = ReadTable<SkillEffectTypeSpawnExoticTile>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 147:
            if (field.Type == TType.List) { SkillEffectTypesDamageMultiplier = ReadTable<SkillEffectTypeDamageMultiplier>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 148:
            if (field.Type == TType.List) { CharacterProfileInfos = ReadTable<CharacterProfileInfo>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 149:
            // A wrong wire type here affects only CharacterClasses: the value is skipped, and
            // field 150 for CharacterTypes is still read on its own branch.
            if (field.Type == TType.List) { CharacterClasses = ReadTable<CharacterClass>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 150:
            if (field.Type == TType.List) { CharacterTypes = ReadTable<CharacterType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 151:
            if (field.Type == TType.List) { SkillEffectConditions = ReadTable<SkillEffectConditions>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 152:
            if (field.Type == TType.List) { BuffEffectsModifierHealthMax = ReadTable<BuffEffectModifierHealthMax>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 153:
            if (field.Type == TType.List) { BuffEffectsCannotBeCrit = ReadTable<BuffEffectCannotBeCrit>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 154:
            if (field.Type == TType.List) { BuffEffectsCannotBeHealed = ReadTable<BuffEffectCannotBeHealed>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 155:
            if (field.Type == TType.List) { SkillEffectConditionsCharacterProfile = ReadTable<SkillEffectConditionCharacterProfile>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 156:
            if (field.Type == TType.List) { SkillEffectConditionsFocusAction = ReadTable<SkillEffectConditionFocusAction>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 157:
            if (field.Type == TType.List) { SkillEffectConditionsHealthRatio = ReadTable<SkillEffectConditionHealthRatio>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 158:
            if (field.Type == TType.List) { SkillEffectConditionsAttackType = ReadTable<SkillEffectConditionAttackType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 159:
            if (field.Type == TType.List) { CharacterSkins = ReadTable<CharacterSkin>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 160:
            if (field.Type == TType.List) { PromotionDatas = ReadTable<PromotionData>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 161:
            if (field.Type == TType.List) { BuffEffectsModifierAoE = ReadTable<BuffEffectModifierAoE>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 162:
            if (field.Type == TType.List) { SkillEffectTypesChangeStatForAction = ReadTable<SkillEffectTypeChangeStatForAction>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 163:
            if (field.Type == TType.List) { StatsTypeInfos = ReadTable<StatsTypeInfo>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 164:
            if (field.Type == TType.List) { PrefightTips = ReadTable<PrefightTip>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 165:
            if (field.Type == TType.List) { PromotionTriggers = ReadTable<PromotionTrigger>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 166:
            if (field.Type == TType.List) { RefreshCostInfos = ReadTable<RefreshCostInfo>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 167:
            if (field.Type == TType.List) { SkillEffectConditionsWeaponType = ReadTable<SkillEffectConditionWeaponType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 168:
            if (field.Type == TType.List) { SkillEffectConditionsBuffType = ReadTable<SkillEffectConditionBuffType>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 169:
            if (field.Type == TType.List) { SkillEffectTypesHealMultiplier = ReadTable<SkillEffectTypeHealMultiplier>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 170:
            if (field.Type == TType.List) { AdvancedFightRules = ReadTable<AdvancedFightRules>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 171:
            if (field.Type == TType.List) { FightConditionsCharacter = ReadTable<FightConditionCharacter>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 172:
            if (field.Type == TType.List) { FightConditionCharacterTypesRarityMin = ReadTable<FightConditionCharacterTypeRarityMin>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 173:
            if (field.Type == TType.List) { FightConditionCharacterTypesProfile = ReadTable<FightConditionCharacterTypeProfile>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 174:
            if (field.Type == TType.List) { FightConditionCharacterTypesId = ReadTable<FightConditionCharacterTypeId>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 175:
            if (field.Type == TType.List) { FightRuleMaxActions = ReadTable<FightRuleMaxActions>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 176:
            if (field.Type == TType.List) { FightRuleMaxTime = ReadTable<FightRuleMaxTime>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 177:
            if (field.Type == TType.List) { FightRuleBannedAbilityTypes = ReadTable<FightRuleBannedAbilityTypes>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 178:
            if (field.Type == TType.List) { FightRulePermaBuff = ReadTable<FightRulePermaBuff>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 179:
            if (field.Type == TType.List) { FightRuleExoticTiles = ReadTable<FightRuleExoticTiles>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          case 180:
            // ID 180 is the highest number with a case; fields 181 and above reach default.
            if (field.Type == TType.List) { StoreCurrencyConversionBrackets = ReadTable<StoreCurrencyConversionBracket>(iprot); } else { TProtocolUtil.Skip(iprot, field.Type); }
            break;
          // Reached by any ID without a case, including the gaps in the numbering and IDs above
          // 180. The field is discarded and nothing in this object changes, so a stream carrying
          // extra tables still loads the known ones.
          default:
            // Skip uses only the wire type and walks nested structs, lists, maps and sets to their
            // end, so an unknown field of any shape is consumed whole.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after every field, whether read or skipped, to match its ReadFieldBegin. It is not
        // reached for Stop, because the loop breaks first.
        iprot.ReadFieldEnd();
      }
      // Runs once, after Stop, and closes the struct opened before the loop. It must follow the
      // loop so that the protocol's nesting state unwinds in order.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Reads one list value at the current position into a new List of T. The new() constraint lets
    /// it build each element without knowing the concrete type. The TBase constraint supplies the
    /// Read each element uses to parse itself. The list's declared wire element type is not checked
    /// against T.
    /// </summary>
    private static List<T> ReadTable<T>(TProtocol iprot) where T : TBase, new() {
      // Reads the list header, which gives the element count and the wire element type; only Count
      // is used below.
      TList list = iprot.ReadListBegin();
      // Pre-sizing to Count means, for example, that 500 entries need one backing array and no
      // regrowth. A Count of 0 gives an empty list. A negative Count makes the List constructor
      // throw ArgumentOutOfRangeException before any element is read.
      List<T> table = new List<T>(list.Count);
      // Runs exactly Count times. Entries have no end marker of their own, so reading fewer or
      // more than Count would shift every later field.
      for (int i = 0; i < list.Count; ++i) {
        // Each entry gets a fresh element, so no two entries share an object.
        T elem = new T();
        // The element reads its own struct from the shared protocol. The loop relies on it leaving
        // the position at the start of the next entry, or at the end of the list after the last
        // one.
        elem.Read(iprot);
        // Entries keep stream order, so index i in the table holds the i-th entry in the list.
        table.Add(elem);
      }
      // Pairs with ReadListBegin. Like the struct calls, it must run even though nothing uses its
      // result, because the protocol's position and nesting depend on it.
      iprot.ReadListEnd();
      // The caller assigns the returned list to a property. Until that happens, this call has not
      // changed the object's tables.
      return table;
    }
  }
}
