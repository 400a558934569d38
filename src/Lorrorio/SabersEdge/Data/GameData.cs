/*
 * Holds a full set of game records as a Thrift struct: one private list per record kind, each
 * exposed through a property that reads the stored list as-is and, on write, also raises the
 * matching flag in the public __isset field. The lists and the flags are separate pieces of state.
 * Assigning through a property keeps them in step, while a direct write to __isset or to a backing
 * field can make them disagree. No call order is required. A new instance starts with every list
 * null and the lists can be assigned in any order, any number of times.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
    [Serializable]
    public partial class GameData : TAbstractBase, TBase
    {
        /// <summary>
        /// Each backing list below starts out null. The constructor allocates nothing and no field
        /// has an initializer, so a list stays null until its property is assigned. Code inside
        /// this class that writes a field directly leaves the matching __isset flag untouched.
        /// </summary>
        private List<IAPItem> _iAPItems;
        private List<GameConfiguration> _gameConfigurations;
        private List<UnlockConfiguration> _unlockConfigurations;
        private List<GameplayConfiguration> _gameplayConfigurations;
        private List<EnvironmentsConfiguration> _environmentsConfigurations;
        private List<NotificationConfiguration> _notificationConfigurations;
        private List<RewardsConfiguration> _rewardsConfigurations;
        private List<EncounterConfiguration> _encounterConfigurations;
        private List<RandomEncounterConfiguration> _randomEncounterConfigurations;
        private List<AIConfiguration> _aIConfigurations;
        private List<CommandConfiguration> _commandConfigurations;
        private List<CharacterConfiguration> _characterConfigurations;
        private List<ExoticCurrencyConfiguration> _exoticCurrencyConfigurations;
        private List<GearConfiguration> _gearConfigurations;
        private List<RarityLevelConfiguration> _rarityLevelConfigurations;
        private List<WeaponTypeLevelVisual> _weaponTypeLevelVisuals;
        private List<GearVisual> _gearVisuals;
        private List<RankConfiguration> _rankConfigurations;
        private List<LootTable> _lootTables;
        private List<LootTypeWeight> _lootTypeWeights;
        private List<RarityLevelLootWeight> _rarityLevelLootWeights;
        private List<WeaponTypeLootWeight> _weaponTypeLootWeights;
        private List<Quest> _quests;
        private List<GridConfiguration> _gridConfigurations;
        private List<GridFaceConfiguration> _gridFaceConfigurations;
        private List<Encounter> _encounters;
        private List<Location> _locations;
        private List<Region> _regions;
        private List<Dialogue> _dialogues;
        private List<DialogueElement> _dialogueElements;
        private List<AIDifficulty> _aIDifficulties;
        private List<Enemy> _enemies;
        private List<ActionModifiers> _actionModifiers;
        private List<Character> _characters;
        private List<OffensiveSkills> _offensiveSkills;
        private List<Currency> _currencies;
        private List<Faction> _factions;
        private List<SpecialType> _specialTypes;
        private List<WeaponType> _weaponTypes;
        private List<TileWeight> _tileWeights;
        private List<TileType> _tileTypes;
        private List<FocusCameraType> _focusCameraTypes;
        private List<CombatStatsRatios> _combatStatsRatios;
        private List<CombatStats> _combatStats;
        private List<LocalizationInfo> _localizationInfos;
        private List<LootPack> _lootPacks;
        private List<StoreConfiguration> _storeConfigurations;
        private List<LoadingTips> _loadingTips;
        private List<UpgradeConfiguration> _upgradeConfigurations;
        private List<LootPreview> _lootPreviews;
        /// <summary>
        /// The plural sits on "achievements" here, and the property AchievementsData and its flag
        /// __isset.achievementsData follow that same spelling.
        /// </summary>
        private List<AchievementData> _achievementsData;
        private List<NotifiersConfiguration> _notifiersConfigurations;
        private List<RandomEncounterLevelRange> _randomEncounterLevelRanges;
        /// <summary>
        /// The field and the flag use a lower-case "ui", while the property is spelled
        /// UiConfigurations, not UIConfigurations.
        /// </summary>
        private List<UIConfiguration> _uiConfigurations;
        private List<NotificationDescription> _notificationDescriptions;
        private List<BuffData> _buffDatas;
        private List<BuffInfo> _buffInfos;
        private List<BuffEffectCannotBeBuffed> _buffEffectsCannotBeBuffed;
        private List<BuffEffectCannotBeTargeted> _buffEffectsCannotBeTargeted;
        private List<BuffEffectDmgAtEndOfTurn> _buffEffectsDmgAtEndOfTurn;
        private List<BuffEffectDmgSelfOnAbility> _buffEffectsDmgSelfOnAbility;
        private List<BuffEffectForceAbilityType> _buffEffectsForceAbilityType;
        private List<BuffEffectForceTarget> _buffEffectsForceTarget;
        private List<BuffEffectHealAtEndOfTurn> _buffEffectsHealAtEndOfTurn;
        private List<BuffEffectModifierReceivedDmg> _buffEffectsModifierReceivedDmg;
        private List<BuffEffectModifierReceivedHeal> _buffEffectsModifierReceivedHeal;
        private List<BuffEffectModifierReceivedShield> _buffEffectsModifierReceivedShield;
        private List<BuffEffectModifierShieldMax> _buffEffectsModifierShieldMax;
        /// <summary>
        /// Unlike the fields around it, this name starts with a capital B, and its flag in __isset
        /// is spelled BuffEffectsModifierStat in the same way.
        /// </summary>
        private List<BuffEffectModifierStat> _BuffEffectsModifierStat;
        private List<BuffEffectPreventAbilityType> _buffEffectsPreventAbilityType;
        private List<Skill> _skills;
        private List<SkillEffect> _skillEffects;
        private List<SkillEffectTypeApplyBuff> _skillEffectTypesApplyBuff;
        private List<SkillEffectTypeDamage> _skillEffectTypesDamage;
        private List<SkillEffectTypeDamageStatic> _skillEffectTypesDamageStatic;
        private List<SkillEffectTypeDefense> _skillEffectTypesDefense;
        private List<SkillEffectTypeDefenseStatic> _skillEffectTypesDefenseStatic;
        private List<SkillEffectTypeHeal> _skillEffectTypesHeal;
        private List<SkillEffectTypeHealStatic> _skillEffectTypesHealStatic;
        private List<SkillEffectTypeMove> _skillEffectTypesMove;
        private List<SkillEffectTypeOvercharge> _skillEffectTypesOvercharge;
        private List<SkillEffectTypeRemoveBuffs> _skillEffectTypesRemoveBuffs;
        private List<SkillEffectTypeRemoveShield> _skillEffectTypesRemoveShield;
        private List<BuffEffectRemoveActionPoints> _buffEffectsRemoveActionPoints;
        private List<SkillLevelsInfo> _skillLevelsInfos;
        private List<QuestEntityData> _questEntitiesData;
        private List<CharacterUpgradeRequirements> _characterUpgradeRequirements;
        private List<CharacterTypeLootWeight> _characterTypeLootWeight;
        private List<CharacterLootWeight> _characterLootWeight;
        private List<RandomEncounterTitles> _RandomEncounterTitles;
        private List<DailyBountiesData> _dailyBountiesDatas;
        private List<DailyBountyData> _dailyBountyDatas;
        private List<DailyBountyTypeUseGachaData> _dailyBountyTypeUseGachaDatas;
        private List<DailyBountyTypeUseForgeData> _dailyBountyTypeUseForgeDatas;
        private List<DailyBountyTypeEnterQuestData> _dailyBountyTypeEnterQuestDatas;
        private List<DailyBountyTypeWinQuestData> _dailyBountyTypeWinQuestDatas;
        private List<DailyBountyTypeEquipItemData> _dailyBountyTypeEquipItemDatas;
        private List<DailyBountyTypeUpgradeSkillData> _dailyBountyTypeUpgradeSkillDatas;
        private List<DailyBountyTypeCompleteBountiesData> _dailyBountyTypeCompleteBountiesDatas;
        private List<UnlockRequirementAIDifficulty> _unlockRequirementAIDifficultyData;
        private List<PowerRegulator> _powerRegulators;
        private List<RandomEncounterDialogue> _randomEncounterDialogues;
        private List<MultiplayerEventData> _multiplayerEventDatas;
        private List<MultiplayerEventRewardData> _multiplayerEventRewardDatas;
        private List<MultiplayerEventCostData> _multiplayerEventCostDatas;
        private List<RewardCharacter> _rewardCharacters;
        private List<RewardGear> _rewardGears;
        private List<Reward> _rewards;
        private List<RewardRequestWhiteListElement> _rewardRequestWhiteList;
        private List<BuffEffectModifierSpeedRatio> _buffEffectsModifierSpeedRatio;
        private List<ScenarioType> _scenarioTypes;
        private List<LootPackPurchaseLimitConfiguration> _lootPackPurchaseLimitConfigurations;
        private List<Subscription> _subscriptions;
        private List<LootPackOption> _lootPackOptions;
        private List<CharacterLootWeightList> _CharacterLootWeightLists;
        private List<CustomCurrency> _customCurrencies;
        private List<CurrencyVisual> _currencyVisuals;
        private List<IAPVisual> _IAPVisuals;
        private List<LootTableRestriction> _lootTableRestrictions;
        private List<RewardRandom> _rewardRandoms;
        private List<XpPack> _xpPacks;
        private List<XpPackLootWeight> _xpPackLootWeights;
        private List<RewardXpPack> _rewardXpPacks;
        private List<Event> _events;
        private List<BannerAsset> _BannerAssets;
        private List<GearSet> _gearSets;
        private List<GearSetRequirement> _gearSetRequirements;
        private List<SkillEffectConditionCriticalHit> _skillEffectConditionsCriticalHit;
        private List<SkillEffectConditionFumbled> _skillEffectConditionsFumbled;
        private List<SkillEffectTypeForceTargetForTurn> _skillEffectTypesForceTargetForTurn;
        private List<SkillEffectConditionOdds> _skillEffectConditionsOdds;
        private List<SkillEffectTypeApplyTraitBuff> _skillEffectTypesApplyTraitBuff;
        private List<SkillEffectTypeBoardSwap> _skillEffectTypesBoardSwap;
        private List<SkillEffectTypeExtraAttack> _skillEffectTypesExtraAttack;
        private List<SkillEffectTypeAttackReversal> _skillEffectTypesAttackReversal;
        private List<SkillEffectTypeSetSpeed> _skillEffectTypesSetSpeed;
        private List<SkillEffectTypeSpawnExoticTile> _skillEffectTypesSpawnExoticTile;
        private List<SkillEffectTypeDamageMultiplier> _skillEffectTypesDamageMultiplier;
        private List<CharacterProfileInfo> _characterProfileInfos;
        private List<CharacterClass> _characterClasses;
        private List<CharacterType> _characterTypes;
        private List<SkillEffectConditions> _skillEffectConditions;
        private List<BuffEffectModifierHealthMax> _buffEffectsModifierHealthMax;
        private List<BuffEffectCannotBeCrit> _buffEffectsCannotBeCrit;
        private List<BuffEffectCannotBeHealed> _buffEffectsCannotBeHealed;
        private List<SkillEffectConditionCharacterProfile> _skillEffectConditionsCharacterProfile;
        private List<SkillEffectConditionFocusAction> _skillEffectConditionsFocusAction;
        private List<SkillEffectConditionHealthRatio> _skillEffectConditionsHealthRatio;
        private List<SkillEffectConditionAttackType> _skillEffectConditionsAttackType;
        private List<CharacterSkin> _characterSkins;
        private List<PromotionData> _promotionDatas;
        private List<BuffEffectModifierAoE> _buffEffectsModifierAoE;
        private List<SkillEffectTypeChangeStatForAction> _skillEffectTypesChangeStatForAction;
        private List<StatsTypeInfo> _statsTypeInfos;
        private List<PrefightTip> _prefightTips;
        private List<PromotionTrigger> _promotionTriggers;
        private List<RefreshCostInfo> _refreshCostInfos;
        private List<SkillEffectConditionWeaponType> _skillEffectConditionsWeaponType;
        private List<SkillEffectConditionBuffType> _skillEffectConditionsBuffType;
        private List<SkillEffectTypeHealMultiplier> _skillEffectTypesHealMultiplier;
        private List<AdvancedFightRules> _advancedFightRules;
        private List<FightConditionCharacter> _fightConditionsCharacter;
        private List<FightConditionCharacterTypeRarityMin> _fightConditionCharacterTypesRarityMin;
        private List<FightConditionCharacterTypeProfile> _fightConditionCharacterTypesProfile;
        private List<FightConditionCharacterTypeId> _FightConditionCharacterTypesId;
        private List<FightRuleMaxActions> _fightRuleMaxActions;
        private List<FightRuleMaxTime> _fightRuleMaxTime;
        private List<FightRuleBannedAbilityTypes> _fightRuleBannedAbilityTypes;
        private List<FightRulePermaBuff> _fightRulePermaBuff;
        private List<FightRuleExoticTiles> _fightRuleExoticTiles;
        private List<StoreCurrencyConversionBracket> _storeCurrencyConversionBrackets;

        /// <summary>
        /// Public record of which properties have been assigned. Each setter in this class turns on
        /// only its own flag, and nothing here turns a flag off. Once a list is assigned its flag
        /// stays on for the life of the object, unless code writes to __isset directly, which can
        /// make a flag and its list disagree.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// Leaves every backing list null and sets no flag itself. A reader that enumerates a list
        /// never assigned must check for null first.
        /// </summary>
        public GameData() {
        }

        /// <summary>
        /// All properties in this class follow the same pattern as this one: a plain getter, and a
        /// setter that raises a flag named after the backing field before storing the value. No
        /// value is validated, so null, empty lists and lists with duplicate entries are all
        /// accepted unchanged.
        /// </summary>
        public List<IAPItem> IAPItems
        {
            get
            {
                // Returns the stored reference itself, not a copy. A caller that adds to or clears
                // the returned list changes this object, and __isset.iAPItems is not touched by
                // that.
                return this._iAPItems;
            }
            set
            {
                // The flag is raised whatever the value is, so assigning null or an empty list
                // still marks iAPItems as set.
                this.__isset.iAPItems = true;
                // Keeps the caller's list instance, so later edits the caller makes to that list
                // show up through IAPItems.
                this._iAPItems = value;
            }
        }

        /// <summary>
        /// Reading GameConfigurations before any assignment returns null, since _gameConfigurations
        /// has no initializer.
        /// </summary>
        public List<GameConfiguration> GameConfigurations
        {
            get
            {
                return this._gameConfigurations;
            }
            set
            {
                this.__isset.gameConfigurations = true;
                this._gameConfigurations = value;
            }
        }

        /// <summary>
        /// Assigning a second list replaces the first outright. The __isset.unlockConfigurations
        /// flag simply stays true.
        /// </summary>
        public List<UnlockConfiguration> UnlockConfigurations
        {
            get
            {
                return this._unlockConfigurations;
            }
            set
            {
                this.__isset.unlockConfigurations = true;
                this._unlockConfigurations = value;
            }
        }

        /// <summary>
        /// An empty list assigned here still sets __isset.gameplayConfigurations, so "assigned but
        /// empty" is distinguishable from "never assigned".
        /// </summary>
        public List<GameplayConfiguration> GameplayConfigurations
        {
            get
            {
                return this._gameplayConfigurations;
            }
            set
            {
                this.__isset.gameplayConfigurations = true;
                this._gameplayConfigurations = value;
            }
        }

        /// <summary>
        /// Nothing in the setter resets __isset.environmentsConfigurations. Clearing it takes a
        /// direct write to the public __isset field.
        /// </summary>
        public List<EnvironmentsConfiguration> EnvironmentsConfigurations
        {
            get
            {
                return this._environmentsConfigurations;
            }
            set
            {
                this.__isset.environmentsConfigurations = true;
                this._environmentsConfigurations = value;
            }
        }

        /// <summary>
        /// Getting NotificationConfigurations has no side effect. Only the setter touches
        /// __isset.notificationConfigurations.
        /// </summary>
        public List<NotificationConfiguration> NotificationConfigurations
        {
            get
            {
                return this._notificationConfigurations;
            }
            set
            {
                this.__isset.notificationConfigurations = true;
                this._notificationConfigurations = value;
            }
        }

        /// <summary>
        /// Assigning null here marks rewardsConfigurations as set, even though the getter will then
        /// return null.
        /// </summary>
        public List<RewardsConfiguration> RewardsConfigurations
        {
            get
            {
                return this._rewardsConfigurations;
            }
            set
            {
                this.__isset.rewardsConfigurations = true;
                this._rewardsConfigurations = value;
            }
        }

        /// <summary>
        /// The getter hands out the live _encounterConfigurations list, so items added through it
        /// are seen by every later reader of this object.
        /// </summary>
        public List<EncounterConfiguration> EncounterConfigurations
        {
            get
            {
                return this._encounterConfigurations;
            }
            set
            {
                this.__isset.encounterConfigurations = true;
                this._encounterConfigurations = value;
            }
        }

        /// <summary>
        /// The same list instance may be assigned to several GameData objects. Each then sees
        /// changes made through any of them.
        /// </summary>
        public List<RandomEncounterConfiguration> RandomEncounterConfigurations
        {
            get
            {
                return this._randomEncounterConfigurations;
            }
            set
            {
                this.__isset.randomEncounterConfigurations = true;
                this._randomEncounterConfigurations = value;
            }
        }

        /// <summary>
        /// The property is spelled AIConfigurations, while the field and flag use aIConfigurations
        /// with a lower-case leading a.
        /// </summary>
        public List<AIConfiguration> AIConfigurations
        {
            get
            {
                return this._aIConfigurations;
            }
            set
            {
                this.__isset.aIConfigurations = true;
                this._aIConfigurations = value;
            }
        }

        /// <summary>
        /// No copy is taken on set: the stored reference is the very list passed in.
        /// </summary>
        public List<CommandConfiguration> CommandConfigurations
        {
            get
            {
                return this._commandConfigurations;
            }
            set
            {
                this.__isset.commandConfigurations = true;
                this._commandConfigurations = value;
            }
        }

        /// <summary>
        /// Duplicate entries in the assigned list are kept as they are, because the setter only
        /// stores the reference.
        /// </summary>
        public List<CharacterConfiguration> CharacterConfigurations
        {
            get
            {
                return this._characterConfigurations;
            }
            set
            {
                this.__isset.characterConfigurations = true;
                this._characterConfigurations = value;
            }
        }

        /// <summary>
        /// __isset.exoticCurrencyConfigurations turns true on the first assignment and stays true,
        /// even if a later assignment passes null.
        /// </summary>
        public List<ExoticCurrencyConfiguration> ExoticCurrencyConfigurations
        {
            get
            {
                return this._exoticCurrencyConfigurations;
            }
            set
            {
                this.__isset.exoticCurrencyConfigurations = true;
                this._exoticCurrencyConfigurations = value;
            }
        }

        /// <summary>
        /// Reading GearConfigurations never allocates, so a never-assigned property yields null
        /// rather than an empty list.
        /// </summary>
        public List<GearConfiguration> GearConfigurations
        {
            get
            {
                return this._gearConfigurations;
            }
            set
            {
                this.__isset.gearConfigurations = true;
                this._gearConfigurations = value;
            }
        }

        /// <summary>
        /// The setter raises __isset.rarityLevelConfigurations first and stores the list second.
        /// Storing a reference cannot throw, so both steps always happen.
        /// </summary>
        public List<RarityLevelConfiguration> RarityLevelConfigurations
        {
            get
            {
                return this._rarityLevelConfigurations;
            }
            set
            {
                this.__isset.rarityLevelConfigurations = true;
                this._rarityLevelConfigurations = value;
            }
        }

        /// <summary>
        /// The list returned here can be modified in place, and those edits do not count as an
        /// assignment for __isset.weaponTypeLevelVisuals.
        /// </summary>
        public List<WeaponTypeLevelVisual> WeaponTypeLevelVisuals
        {
            get
            {
                return this._weaponTypeLevelVisuals;
            }
            set
            {
                this.__isset.weaponTypeLevelVisuals = true;
                this._weaponTypeLevelVisuals = value;
            }
        }

        /// <summary>
        /// Assigning GearVisuals from another GameData shares that object's list instead of
        /// duplicating it.
        /// </summary>
        public List<GearVisual> GearVisuals
        {
            get
            {
                return this._gearVisuals;
            }
            set
            {
                this.__isset.gearVisuals = true;
                this._gearVisuals = value;
            }
        }

        /// <summary>
        /// Whether RankConfigurations holds items is not reflected by __isset.rankConfigurations.
        /// The flag tracks assignment only.
        /// </summary>
        public List<RankConfiguration> RankConfigurations
        {
            get
            {
                return this._rankConfigurations;
            }
            set
            {
                this.__isset.rankConfigurations = true;
                this._rankConfigurations = value;
            }
        }

        /// <summary>
        /// A direct write to __isset.lootTables can leave the flag false while _lootTables holds a
        /// list, since the flag is public and independent of the field.
        /// </summary>
        public List<LootTable> LootTables
        {
            get
            {
                return this._lootTables;
            }
            set
            {
                this.__isset.lootTables = true;
                this._lootTables = value;
            }
        }

        /// <summary>
        /// Setting LootTypeWeights to the list it already holds still raises the flag. For a flag
        /// that is already true, this changes nothing.
        /// </summary>
        public List<LootTypeWeight> LootTypeWeights
        {
            get
            {
                return this._lootTypeWeights;
            }
            set
            {
                this.__isset.lootTypeWeights = true;
                this._lootTypeWeights = value;
            }
        }

        /// <summary>
        /// No range or content check is applied to the weights list assigned here. Whatever the
        /// caller supplies is stored.
        /// </summary>
        public List<RarityLevelLootWeight> RarityLevelLootWeights
        {
            get
            {
                return this._rarityLevelLootWeights;
            }
            set
            {
                this.__isset.rarityLevelLootWeights = true;
                this._rarityLevelLootWeights = value;
            }
        }

        /// <summary>
        /// The getter returns _weaponTypeLootWeights directly, so a null check belongs with the
        /// caller.
        /// </summary>
        public List<WeaponTypeLootWeight> WeaponTypeLootWeights
        {
            get
            {
                return this._weaponTypeLootWeights;
            }
            set
            {
                this.__isset.weaponTypeLootWeights = true;
                this._weaponTypeLootWeights = value;
            }
        }

        /// <summary>
        /// Quests follows the shared pattern: __isset.quests goes true on set, and the get path is
        /// a plain read.
        /// </summary>
        public List<Quest> Quests
        {
            get
            {
                return this._quests;
            }
            set
            {
                this.__isset.quests = true;
                this._quests = value;
            }
        }

        /// <summary>
        /// Assigning GridConfigurations with null after a non-null list discards the earlier list,
        /// while the flag stays true.
        /// </summary>
        public List<GridConfiguration> GridConfigurations
        {
            get
            {
                return this._gridConfigurations;
            }
            set
            {
                this.__isset.gridConfigurations = true;
                this._gridConfigurations = value;
            }
        }

        /// <summary>
        /// The stored GridFaceConfigurations list is the caller's own object, so clearing it
        /// elsewhere empties it here too.
        /// </summary>
        public List<GridFaceConfiguration> GridFaceConfigurations
        {
            get
            {
                return this._gridFaceConfigurations;
            }
            set
            {
                this.__isset.gridFaceConfigurations = true;
                this._gridFaceConfigurations = value;
            }
        }

        /// <summary>
        /// Encounters starts null. Only an assignment through this setter both stores a list and
        /// raises __isset.encounters.
        /// </summary>
        public List<Encounter> Encounters
        {
            get
            {
                return this._encounters;
            }
            set
            {
                this.__isset.encounters = true;
                this._encounters = value;
            }
        }

        /// <summary>
        /// Locations accepts any List&lt;Location&gt; reference, including one shared with other
        /// code that keeps modifying it.
        /// </summary>
        public List<Location> Locations
        {
            get
            {
                return this._locations;
            }
            set
            {
                this.__isset.locations = true;
                this._locations = value;
            }
        }

        /// <summary>
        /// Regions is a plain read on get. Its flag, __isset.regions, changes only through the
        /// setter or a direct write.
        /// </summary>
        public List<Region> Regions
        {
            get
            {
                return this._regions;
            }
            set
            {
                this.__isset.regions = true;
                this._regions = value;
            }
        }

        /// <summary>
        /// Because no copy is made, two reads of Dialogues return the same list object until a new
        /// one is assigned.
        /// </summary>
        public List<Dialogue> Dialogues
        {
            get
            {
                return this._dialogues;
            }
            set
            {
                this.__isset.dialogues = true;
                this._dialogues = value;
            }
        }

        /// <summary>
        /// Assigning DialogueElements marks the flag regardless of list size, from zero entries
        /// upward.
        /// </summary>
        public List<DialogueElement> DialogueElements
        {
            get
            {
                return this._dialogueElements;
            }
            set
            {
                this.__isset.dialogueElements = true;
                this._dialogueElements = value;
            }
        }

        /// <summary>
        /// Field and flag are spelled aIDifficulties, with a lower-case a, behind the property
        /// AIDifficulties.
        /// </summary>
        public List<AIDifficulty> AIDifficulties
        {
            get
            {
                return this._aIDifficulties;
            }
            set
            {
                this.__isset.aIDifficulties = true;
                this._aIDifficulties = value;
            }
        }

        /// <summary>
        /// Enemies returns null until assigned, and keeps returning the same instance afterwards.
        /// </summary>
        public List<Enemy> Enemies
        {
            get
            {
                return this._enemies;
            }
            set
            {
                this.__isset.enemies = true;
                this._enemies = value;
            }
        }

        /// <summary>
        /// The property shares its name with its element type, ActionModifiers. C# allows this, and
        /// the type is still usable in the List&lt;ActionModifiers&gt; declaration.
        /// </summary>
        public List<ActionModifiers> ActionModifiers
        {
            get
            {
                return this._actionModifiers;
            }
            set
            {
                this.__isset.actionModifiers = true;
                this._actionModifiers = value;
            }
        }

        /// <summary>
        /// Characters stores the reference unchanged, so the order of items is exactly the caller's
        /// order.
        /// </summary>
        public List<Character> Characters
        {
            get
            {
                return this._characters;
            }
            set
            {
                this.__isset.characters = true;
                this._characters = value;
            }
        }

        /// <summary>
        /// The property is named like its element type, OffensiveSkills, as ActionModifiers is
        /// above.
        /// </summary>
        public List<OffensiveSkills> OffensiveSkills
        {
            get
            {
                return this._offensiveSkills;
            }
            set
            {
                this.__isset.offensiveSkills = true;
                this._offensiveSkills = value;
            }
        }

        /// <summary>
        /// Reassigning Currencies drops this object's hold on the old list, while other holders of
        /// that list keep it.
        /// </summary>
        public List<Currency> Currencies
        {
            get
            {
                return this._currencies;
            }
            set
            {
                this.__isset.currencies = true;
                this._currencies = value;
            }
        }

        /// <summary>
        /// __isset.factions, once true, is not lowered by assigning null here.
        /// </summary>
        public List<Faction> Factions
        {
            get
            {
                return this._factions;
            }
            set
            {
                this.__isset.factions = true;
                this._factions = value;
            }
        }

        /// <summary>
        /// SpecialTypes exposes the live list. Removing items through it bypasses the setter and
        /// leaves the flag as it was.
        /// </summary>
        public List<SpecialType> SpecialTypes
        {
            get
            {
                return this._specialTypes;
            }
            set
            {
                this.__isset.specialTypes = true;
                this._specialTypes = value;
            }
        }

        /// <summary>
        /// No uniqueness is enforced on WeaponTypes, so the same entry may appear more than once.
        /// </summary>
        public List<WeaponType> WeaponTypes
        {
            get
            {
                return this._weaponTypes;
            }
            set
            {
                this.__isset.weaponTypes = true;
                this._weaponTypes = value;
            }
        }

        /// <summary>
        /// TileWeights stores the list as given, without any check on how the weights add up.
        /// </summary>
        public List<TileWeight> TileWeights
        {
            get
            {
                return this._tileWeights;
            }
            set
            {
                this.__isset.tileWeights = true;
                this._tileWeights = value;
            }
        }

        /// <summary>
        /// Setting TileTypes is the only way through this class to turn on __isset.tileTypes.
        /// </summary>
        public List<TileType> TileTypes
        {
            get
            {
                return this._tileTypes;
            }
            set
            {
                this.__isset.tileTypes = true;
                this._tileTypes = value;
            }
        }

        /// <summary>
        /// The getter of FocusCameraTypes returns null for a fresh object, since nothing
        /// initializes _focusCameraTypes.
        /// </summary>
        public List<FocusCameraType> FocusCameraTypes
        {
            get
            {
                return this._focusCameraTypes;
            }
            set
            {
                this.__isset.focusCameraTypes = true;
                this._focusCameraTypes = value;
            }
        }

        /// <summary>
        /// The property is named like its element type, CombatStatsRatios. The field and flag use
        /// the lower-case combatStatsRatios.
        /// </summary>
        public List<CombatStatsRatios> CombatStatsRatios
        {
            get
            {
                return this._combatStatsRatios;
            }
            set
            {
                this.__isset.combatStatsRatios = true;
                this._combatStatsRatios = value;
            }
        }

        /// <summary>
        /// Like CombatStatsRatios, this property shares its name with its element type,
        /// CombatStats.
        /// </summary>
        public List<CombatStats> CombatStats
        {
            get
            {
                return this._combatStats;
            }
            set
            {
                this.__isset.combatStats = true;
                this._combatStats = value;
            }
        }

        /// <summary>
        /// An empty LocalizationInfos list still counts as set in __isset.localizationInfos.
        /// </summary>
        public List<LocalizationInfo> LocalizationInfos
        {
            get
            {
                return this._localizationInfos;
            }
            set
            {
                this.__isset.localizationInfos = true;
                this._localizationInfos = value;
            }
        }

        /// <summary>
        /// LootPacks keeps the caller's list, so entries added later by the caller are visible here
        /// without a new assignment.
        /// </summary>
        public List<LootPack> LootPacks
        {
            get
            {
                return this._lootPacks;
            }
            set
            {
                this.__isset.lootPacks = true;
                this._lootPacks = value;
            }
        }

        /// <summary>
        /// The flag __isset.storeConfigurations records only that StoreConfigurations was assigned
        /// at least once.
        /// </summary>
        public List<StoreConfiguration> StoreConfigurations
        {
            get
            {
                return this._storeConfigurations;
            }
            set
            {
                this.__isset.storeConfigurations = true;
                this._storeConfigurations = value;
            }
        }

        /// <summary>
        /// The property shares its name with its element type, LoadingTips, and its flag is
        /// __isset.loadingTips.
        /// </summary>
        public List<LoadingTips> LoadingTips
        {
            get
            {
                return this._loadingTips;
            }
            set
            {
                this.__isset.loadingTips = true;
                this._loadingTips = value;
            }
        }

        /// <summary>
        /// UpgradeConfigurations can be set repeatedly. Each set overwrites the reference, and the
        /// flag stays raised.
        /// </summary>
        public List<UpgradeConfiguration> UpgradeConfigurations
        {
            get
            {
                return this._upgradeConfigurations;
            }
            set
            {
                this.__isset.upgradeConfigurations = true;
                this._upgradeConfigurations = value;
            }
        }

        /// <summary>
        /// LootPreviews reads back exactly the object last assigned, or null if none was.
        /// </summary>
        public List<LootPreview> LootPreviews
        {
            get
            {
                return this._lootPreviews;
            }
            set
            {
                this.__isset.lootPreviews = true;
                this._lootPreviews = value;
            }
        }

        /// <summary>
        /// The setter writes __isset.achievementsData, matching the field's spelling rather than a
        /// singular form.
        /// </summary>
        public List<AchievementData> AchievementsData
        {
            get
            {
                return this._achievementsData;
            }
            set
            {
                this.__isset.achievementsData = true;
                this._achievementsData = value;
            }
        }

        /// <summary>
        /// Assigning NotifiersConfigurations with the same list as NotificationConfigurations
        /// shares it. The two flags are still tracked separately.
        /// </summary>
        public List<NotifiersConfiguration> NotifiersConfigurations
        {
            get
            {
                return this._notifiersConfigurations;
            }
            set
            {
                this.__isset.notifiersConfigurations = true;
                this._notifiersConfigurations = value;
            }
        }

        /// <summary>
        /// RandomEncounterLevelRanges performs no check on the ranges it stores. Overlapping or
        /// reversed entries pass through unchanged.
        /// </summary>
        public List<RandomEncounterLevelRange> RandomEncounterLevelRanges
        {
            get
            {
                return this._randomEncounterLevelRanges;
            }
            set
            {
                this.__isset.randomEncounterLevelRanges = true;
                this._randomEncounterLevelRanges = value;
            }
        }

        /// <summary>
        /// The property name is UiConfigurations, but it writes the flag __isset.uiConfigurations
        /// and the field _uiConfigurations.
        /// </summary>
        public List<UIConfiguration> UiConfigurations
        {
            get
            {
                return this._uiConfigurations;
            }
            set
            {
                this.__isset.uiConfigurations = true;
                this._uiConfigurations = value;
            }
        }

        /// <summary>
        /// NotificationDescriptions is independent of NotificationConfigurations. Setting one
        /// leaves the other's flag unchanged.
        /// </summary>
        public List<NotificationDescription> NotificationDescriptions
        {
            get
            {
                return this._notificationDescriptions;
            }
            set
            {
                this.__isset.notificationDescriptions = true;
                this._notificationDescriptions = value;
            }
        }

        /// <summary>
        /// BuffDatas returns the live list, so in-place edits do not raise __isset.buffDatas on an
        /// object that was never assigned.
        /// </summary>
        public List<BuffData> BuffDatas
        {
            get
            {
                return this._buffDatas;
            }
            set
            {
                this.__isset.buffDatas = true;
                this._buffDatas = value;
            }
        }

        /// <summary>
        /// A null BuffInfos assignment marks the flag while leaving the getter returning null.
        /// </summary>
        public List<BuffInfo> BuffInfos
        {
            get
            {
                return this._buffInfos;
            }
            set
            {
                this.__isset.buffInfos = true;
                this._buffInfos = value;
            }
        }

        /// <summary>
        /// BuffEffectsCannotBeBuffed stores and returns one shared reference, with no defensive
        /// copy either way.
        /// </summary>
        public List<BuffEffectCannotBeBuffed> BuffEffectsCannotBeBuffed
        {
            get
            {
                return this._buffEffectsCannotBeBuffed;
            }
            set
            {
                this.__isset.buffEffectsCannotBeBuffed = true;
                this._buffEffectsCannotBeBuffed = value;
            }
        }

        /// <summary>
        /// __isset.buffEffectsCannotBeTargeted rises only on assignment through this property.
        /// </summary>
        public List<BuffEffectCannotBeTargeted> BuffEffectsCannotBeTargeted
        {
            get
            {
                return this._buffEffectsCannotBeTargeted;
            }
            set
            {
                this.__isset.buffEffectsCannotBeTargeted = true;
                this._buffEffectsCannotBeTargeted = value;
            }
        }

        /// <summary>
        /// The property name keeps the abbreviation Dmg, as do its field and flag,
        /// buffEffectsDmgAtEndOfTurn.
        /// </summary>
        public List<BuffEffectDmgAtEndOfTurn> BuffEffectsDmgAtEndOfTurn
        {
            get
            {
                return this._buffEffectsDmgAtEndOfTurn;
            }
            set
            {
                this.__isset.buffEffectsDmgAtEndOfTurn = true;
                this._buffEffectsDmgAtEndOfTurn = value;
            }
        }

        /// <summary>
        /// BuffEffectsDmgSelfOnAbility starts null and accepts an empty list as a valid assignment.
        /// </summary>
        public List<BuffEffectDmgSelfOnAbility> BuffEffectsDmgSelfOnAbility
        {
            get
            {
                return this._buffEffectsDmgSelfOnAbility;
            }
            set
            {
                this.__isset.buffEffectsDmgSelfOnAbility = true;
                this._buffEffectsDmgSelfOnAbility = value;
            }
        }

        /// <summary>
        /// Reassigning BuffEffectsForceAbilityType replaces the stored list but cannot lower its
        /// flag.
        /// </summary>
        public List<BuffEffectForceAbilityType> BuffEffectsForceAbilityType
        {
            get
            {
                return this._buffEffectsForceAbilityType;
            }
            set
            {
                this.__isset.buffEffectsForceAbilityType = true;
                this._buffEffectsForceAbilityType = value;
            }
        }

        /// <summary>
        /// BuffEffectsForceTarget reads back the instance assigned, so identity comparisons with
        /// the caller's list hold.
        /// </summary>
        public List<BuffEffectForceTarget> BuffEffectsForceTarget
        {
            get
            {
                return this._buffEffectsForceTarget;
            }
            set
            {
                this.__isset.buffEffectsForceTarget = true;
                this._buffEffectsForceTarget = value;
            }
        }

        /// <summary>
        /// No ordering of entries is imposed on BuffEffectsHealAtEndOfTurn. The caller's order is
        /// what readers get.
        /// </summary>
        public List<BuffEffectHealAtEndOfTurn> BuffEffectsHealAtEndOfTurn
        {
            get
            {
                return this._buffEffectsHealAtEndOfTurn;
            }
            set
            {
                this.__isset.buffEffectsHealAtEndOfTurn = true;
                this._buffEffectsHealAtEndOfTurn = value;
            }
        }

        /// <summary>
        /// The flag __isset.buffEffectsModifierReceivedDmg becomes true even if the list assigned
        /// is null.
        /// </summary>
        public List<BuffEffectModifierReceivedDmg> BuffEffectsModifierReceivedDmg
        {
            get
            {
                return this._buffEffectsModifierReceivedDmg;
            }
            set
            {
                this.__isset.buffEffectsModifierReceivedDmg = true;
                this._buffEffectsModifierReceivedDmg = value;
            }
        }

        /// <summary>
        /// BuffEffectsModifierReceivedHeal is independent of the damage modifier list above. Each
        /// has its own field and flag.
        /// </summary>
        public List<BuffEffectModifierReceivedHeal> BuffEffectsModifierReceivedHeal
        {
            get
            {
                return this._buffEffectsModifierReceivedHeal;
            }
            set
            {
                this.__isset.buffEffectsModifierReceivedHeal = true;
                this._buffEffectsModifierReceivedHeal = value;
            }
        }

        /// <summary>
        /// The getter of BuffEffectsModifierReceivedShield returns null on a fresh object.
        /// </summary>
        public List<BuffEffectModifierReceivedShield> BuffEffectsModifierReceivedShield
        {
            get
            {
                return this._buffEffectsModifierReceivedShield;
            }
            set
            {
                this.__isset.buffEffectsModifierReceivedShield = true;
                this._buffEffectsModifierReceivedShield = value;
            }
        }

        /// <summary>
        /// Items added to the returned BuffEffectsModifierShieldMax list land in
        /// _buffEffectsModifierShieldMax itself.
        /// </summary>
        public List<BuffEffectModifierShieldMax> BuffEffectsModifierShieldMax
        {
            get
            {
                return this._buffEffectsModifierShieldMax;
            }
            set
            {
                this.__isset.buffEffectsModifierShieldMax = true;
                this._buffEffectsModifierShieldMax = value;
            }
        }

        /// <summary>
        /// This property reads and writes the capitalized names _BuffEffectsModifierStat and
        /// __isset.BuffEffectsModifierStat, so a search by the usual lower-case spelling will miss
        /// them.
        /// </summary>
        public List<BuffEffectModifierStat> BuffEffectsModifierStat
        {
            get
            {
                return this._BuffEffectsModifierStat;
            }
            set
            {
                this.__isset.BuffEffectsModifierStat = true;
                this._BuffEffectsModifierStat = value;
            }
        }

    }
}
