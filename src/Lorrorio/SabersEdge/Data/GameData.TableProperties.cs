/*
 * Holds one list per game-data table on GameData, which implements Thrift's TBase, and exposes
 * each list through a property. Every property works the same way in two steps: the getter hands
 * back the backing field as it is, and the setter first marks the matching flag in __isset and
 * then stores the value. A flag records only that a setter ran; nothing here clears it or reads
 * it. The properties share no state with one another, so they can be set in any order. A table
 * that was never set keeps whatever value its backing field began with.
 */
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  public partial class GameData : TAbstractBase, TBase {
    /// <summary>
    /// The getter returns the stored List reference itself, not a copy. A caller that adds or
    /// removes entries through it changes GameData's table directly, and __isset is not touched.
    /// For example, assign a 3-entry list, then Add through the getter: the table now has 4 entries
    /// and the flag keeps the value from the assignment.
    /// </summary>
    public List<BuffEffectPreventAbilityType> BuffEffectsPreventAbilityType {
      get {
        return this._buffEffectsPreventAbilityType;
      }
      set {
        // The flag is raised before the field is written, and the setter does no check on value,
        // so every assignment counts as set.
        this.__isset.buffEffectsPreventAbilityType = true;
        this._buffEffectsPreventAbilityType = value;
      }
    }

    public List<Skill> Skills {
      get {
        return this._skills;
      }
      set {
        // Assigning null still marks the table as set: after Skills = null, __isset.skills is true
        // while Skills reads null. Only what the setter was given is tracked, not whether the list
        // is usable.
        this.__isset.skills = true;
        this._skills = value;
      }
    }

    public List<SkillEffect> SkillEffects {
      get {
        return this._skillEffects;
      }
      set {
        // Reassigning replaces the reference and does nothing to the old list. Code that kept the
        // earlier list goes on seeing its old contents, while SkillEffects now returns the new
        // one.
        this.__isset.skillEffects = true;
        this._skillEffects = value;
      }
    }

    public List<SkillEffectTypeApplyBuff> SkillEffectTypesApplyBuff {
      get {
        return this._skillEffectTypesApplyBuff;
      }
      set {
        // Each flag is named after its backing field without the leading underscore, for example
        // _skillEffectTypesApplyBuff and __isset.skillEffectTypesApplyBuff. A new table needs all
        // three names kept in step, or the setter will mark a different flag or fail to compile.
        this.__isset.skillEffectTypesApplyBuff = true;
        this._skillEffectTypesApplyBuff = value;
      }
    }

    public List<SkillEffectTypeDamage> SkillEffectTypesDamage {
      get {
        return this._skillEffectTypesDamage;
      }
      set {
        this.__isset.skillEffectTypesDamage = true;
        this._skillEffectTypesDamage = value;
      }
    }

    public List<SkillEffectTypeDamageStatic> SkillEffectTypesDamageStatic {
      get {
        return this._skillEffectTypesDamageStatic;
      }
      set {
        this.__isset.skillEffectTypesDamageStatic = true;
        this._skillEffectTypesDamageStatic = value;
      }
    }

    public List<SkillEffectTypeDefense> SkillEffectTypesDefense {
      get {
        return this._skillEffectTypesDefense;
      }
      set {
        this.__isset.skillEffectTypesDefense = true;
        this._skillEffectTypesDefense = value;
      }
    }

    public List<SkillEffectTypeDefenseStatic> SkillEffectTypesDefenseStatic {
      get {
        return this._skillEffectTypesDefenseStatic;
      }
      set {
        this.__isset.skillEffectTypesDefenseStatic = true;
        this._skillEffectTypesDefenseStatic = value;
      }
    }

    public List<SkillEffectTypeHeal> SkillEffectTypesHeal {
      get {
        return this._skillEffectTypesHeal;
      }
      set {
        this.__isset.skillEffectTypesHeal = true;
        this._skillEffectTypesHeal = value;
      }
    }

    public List<SkillEffectTypeHealStatic> SkillEffectTypesHealStatic {
      get {
        return this._skillEffectTypesHealStatic;
      }
      set {
        this.__isset.skillEffectTypesHealStatic = true;
        this._skillEffectTypesHealStatic = value;
      }
    }

    public List<SkillEffectTypeMove> SkillEffectTypesMove {
      get {
        return this._skillEffectTypesMove;
      }
      set {
        this.__isset.skillEffectTypesMove = true;
        this._skillEffectTypesMove = value;
      }
    }

    public List<SkillEffectTypeOvercharge> SkillEffectTypesOvercharge {
      get {
        return this._skillEffectTypesOvercharge;
      }
      set {
        this.__isset.skillEffectTypesOvercharge = true;
        this._skillEffectTypesOvercharge = value;
      }
    }

    public List<SkillEffectTypeRemoveBuffs> SkillEffectTypesRemoveBuffs {
      get {
        return this._skillEffectTypesRemoveBuffs;
      }
      set {
        this.__isset.skillEffectTypesRemoveBuffs = true;
        this._skillEffectTypesRemoveBuffs = value;
      }
    }

    public List<SkillEffectTypeRemoveShield> SkillEffectTypesRemoveShield {
      get {
        return this._skillEffectTypesRemoveShield;
      }
      set {
        this.__isset.skillEffectTypesRemoveShield = true;
        this._skillEffectTypesRemoveShield = value;
      }
    }

    /// <summary>
    /// A BuffEffect table placed among the SkillEffectType tables. The order of properties in this
    /// class has no effect on behaviour, because no property reads or writes another property's
    /// state.
    /// </summary>
    public List<BuffEffectRemoveActionPoints> BuffEffectsRemoveActionPoints {
      get {
        return this._buffEffectsRemoveActionPoints;
      }
      set {
        this.__isset.buffEffectsRemoveActionPoints = true;
        this._buffEffectsRemoveActionPoints = value;
      }
    }

    public List<SkillLevelsInfo> SkillLevelsInfos {
      get {
        return this._skillLevelsInfos;
      }
      set {
        this.__isset.skillLevelsInfos = true;
        this._skillLevelsInfos = value;
      }
    }

    public List<QuestEntityData> QuestEntitiesData {
      get {
        return this._questEntitiesData;
      }
      set {
        this.__isset.questEntitiesData = true;
        this._questEntitiesData = value;
      }
    }

    /// <summary>
    /// The property has the same name as its element type. Inside GameData, a bare
    /// CharacterUpgradeRequirements in an expression binds to this List property, not the type, so
    /// static members of the type must be reached by a qualified name there. Type positions such as
    /// List&lt;CharacterUpgradeRequirements&gt; still resolve to the type.
    /// </summary>
    public List<CharacterUpgradeRequirements> CharacterUpgradeRequirements {
      get {
        return this._characterUpgradeRequirements;
      }
      set {
        this.__isset.characterUpgradeRequirements = true;
        this._characterUpgradeRequirements = value;
      }
    }

    /// <summary>
    /// Also named after its element type, so the binding rule above applies. The singular name
    /// still holds a whole list.
    /// </summary>
    public List<CharacterTypeLootWeight> CharacterTypeLootWeight {
      get {
        return this._characterTypeLootWeight;
      }
      set {
        this.__isset.characterTypeLootWeight = true;
        this._characterTypeLootWeight = value;
      }
    }

    /// <summary>
    /// A separate table from CharacterTypeLootWeight just above, with its own element type, field
    /// and flag. The two names differ only by "Type", so setting one leaves the other unchanged.
    /// </summary>
    public List<CharacterLootWeight> CharacterLootWeight {
      get {
        return this._characterLootWeight;
      }
      set {
        this.__isset.characterLootWeight = true;
        this._characterLootWeight = value;
      }
    }

    /// <summary>
    /// The backing field and flag keep a capital R (_RandomEncounterTitles,
    /// __isset.RandomEncounterTitles), unlike most tables. Renaming must change the property, the
    /// field and the flag together.
    /// </summary>
    public List<RandomEncounterTitles> RandomEncounterTitles {
      get {
        return this._RandomEncounterTitles;
      }
      set {
        this.__isset.RandomEncounterTitles = true;
        this._RandomEncounterTitles = value;
      }
    }

    /// <summary>
    /// DailyBountiesDatas and DailyBountyDatas, the next property, differ by one word and hold
    /// different element types. Each has its own field and flag, so setting one does not fill the
    /// other.
    /// </summary>
    public List<DailyBountiesData> DailyBountiesDatas {
      get {
        return this._dailyBountiesDatas;
      }
      set {
        this.__isset.dailyBountiesDatas = true;
        this._dailyBountiesDatas = value;
      }
    }

    public List<DailyBountyData> DailyBountyDatas {
      get {
        return this._dailyBountyDatas;
      }
      set {
        this.__isset.dailyBountyDatas = true;
        this._dailyBountyDatas = value;
      }
    }

    /// <summary>
    /// Each DailyBountyType table is independent. Setting this one neither changes DailyBountyDatas
    /// nor sets the other DailyBountyType flags.
    /// </summary>
    public List<DailyBountyTypeUseGachaData> DailyBountyTypeUseGachaDatas {
      get {
        return this._dailyBountyTypeUseGachaDatas;
      }
      set {
        this.__isset.dailyBountyTypeUseGachaDatas = true;
        this._dailyBountyTypeUseGachaDatas = value;
      }
    }

    public List<DailyBountyTypeUseForgeData> DailyBountyTypeUseForgeDatas {
      get {
        return this._dailyBountyTypeUseForgeDatas;
      }
      set {
        this.__isset.dailyBountyTypeUseForgeDatas = true;
        this._dailyBountyTypeUseForgeDatas = value;
      }
    }

    public List<DailyBountyTypeEnterQuestData> DailyBountyTypeEnterQuestDatas {
      get {
        return this._dailyBountyTypeEnterQuestDatas;
      }
      set {
        this.__isset.dailyBountyTypeEnterQuestDatas = true;
        this._dailyBountyTypeEnterQuestDatas = value;
      }
    }

    public List<DailyBountyTypeWinQuestData> DailyBountyTypeWinQuestDatas {
      get {
        return this._dailyBountyTypeWinQuestDatas;
      }
      set {
        this.__isset.dailyBountyTypeWinQuestDatas = true;
        this._dailyBountyTypeWinQuestDatas = value;
      }
    }

    public List<DailyBountyTypeEquipItemData> DailyBountyTypeEquipItemDatas {
      get {
        return this._dailyBountyTypeEquipItemDatas;
      }
      set {
        this.__isset.dailyBountyTypeEquipItemDatas = true;
        this._dailyBountyTypeEquipItemDatas = value;
      }
    }

    public List<DailyBountyTypeUpgradeSkillData> DailyBountyTypeUpgradeSkillDatas {
      get {
        return this._dailyBountyTypeUpgradeSkillDatas;
      }
      set {
        this.__isset.dailyBountyTypeUpgradeSkillDatas = true;
        this._dailyBountyTypeUpgradeSkillDatas = value;
      }
    }

    public List<DailyBountyTypeCompleteBountiesData> DailyBountyTypeCompleteBountiesDatas {
      get {
        return this._dailyBountyTypeCompleteBountiesDatas;
      }
      set {
        this.__isset.dailyBountyTypeCompleteBountiesDatas = true;
        this._dailyBountyTypeCompleteBountiesDatas = value;
      }
    }

    /// <summary>
    /// The property name ends in Data, but the element type is UnlockRequirementAIDifficulty. When
    /// searching for uses of this table, search for the property name.
    /// </summary>
    public List<UnlockRequirementAIDifficulty> UnlockRequirementAIDifficultyData {
      get {
        return this._unlockRequirementAIDifficultyData;
      }
      set {
        this.__isset.unlockRequirementAIDifficultyData = true;
        this._unlockRequirementAIDifficultyData = value;
      }
    }

    public List<PowerRegulator> PowerRegulators {
      get {
        return this._powerRegulators;
      }
      set {
        this.__isset.powerRegulators = true;
        this._powerRegulators = value;
      }
    }

    public List<RandomEncounterDialogue> RandomEncounterDialogues {
      get {
        return this._randomEncounterDialogues;
      }
      set {
        this.__isset.randomEncounterDialogues = true;
        this._randomEncounterDialogues = value;
      }
    }

    public List<MultiplayerEventData> MultiplayerEventDatas {
      get {
        return this._multiplayerEventDatas;
      }
      set {
        this.__isset.multiplayerEventDatas = true;
        this._multiplayerEventDatas = value;
      }
    }

    public List<MultiplayerEventRewardData> MultiplayerEventRewardDatas {
      get {
        return this._multiplayerEventRewardDatas;
      }
      set {
        this.__isset.multiplayerEventRewardDatas = true;
        this._multiplayerEventRewardDatas = value;
      }
    }

    public List<MultiplayerEventCostData> MultiplayerEventCostDatas {
      get {
        return this._multiplayerEventCostDatas;
      }
      set {
        this.__isset.multiplayerEventCostDatas = true;
        this._multiplayerEventCostDatas = value;
      }
    }

    public List<RewardCharacter> RewardCharacters {
      get {
        return this._rewardCharacters;
      }
      set {
        this.__isset.rewardCharacters = true;
        this._rewardCharacters = value;
      }
    }

    public List<RewardGear> RewardGears {
      get {
        return this._rewardGears;
      }
      set {
        this.__isset.rewardGears = true;
        this._rewardGears = value;
      }
    }

    /// <summary>
    /// Rewards returns only its own field. It does not combine RewardCharacters, RewardGears or the
    /// other Reward tables, so each must be set and read separately.
    /// </summary>
    public List<Reward> Rewards {
      get {
        return this._rewards;
      }
      set {
        this.__isset.rewards = true;
        this._rewards = value;
      }
    }

    /// <summary>
    /// The property name drops the Element suffix that its element type carries. The field and flag
    /// follow the property name.
    /// </summary>
    public List<RewardRequestWhiteListElement> RewardRequestWhiteList {
      get {
        return this._rewardRequestWhiteList;
      }
      set {
        this.__isset.rewardRequestWhiteList = true;
        this._rewardRequestWhiteList = value;
      }
    }

    public List<BuffEffectModifierSpeedRatio> BuffEffectsModifierSpeedRatio {
      get {
        return this._buffEffectsModifierSpeedRatio;
      }
      set {
        this.__isset.buffEffectsModifierSpeedRatio = true;
        this._buffEffectsModifierSpeedRatio = value;
      }
    }

    public List<ScenarioType> ScenarioTypes {
      get {
        return this._scenarioTypes;
      }
      set {
        this.__isset.scenarioTypes = true;
        this._scenarioTypes = value;
      }
    }

    public List<LootPackPurchaseLimitConfiguration> LootPackPurchaseLimitConfigurations {
      get {
        return this._lootPackPurchaseLimitConfigurations;
      }
      set {
        this.__isset.lootPackPurchaseLimitConfigurations = true;
        this._lootPackPurchaseLimitConfigurations = value;
      }
    }

    public List<Subscription> Subscriptions {
      get {
        return this._subscriptions;
      }
      set {
        this.__isset.subscriptions = true;
        this._subscriptions = value;
      }
    }

    public List<LootPackOption> LootPackOptions {
      get {
        return this._lootPackOptions;
      }
      set {
        this.__isset.lootPackOptions = true;
        this._lootPackOptions = value;
      }
    }

    /// <summary>
    /// The field and flag start with a capital C here. This table of CharacterLootWeightList
    /// entries is distinct from CharacterLootWeight above.
    /// </summary>
    public List<CharacterLootWeightList> CharacterLootWeightLists {
      get {
        return this._CharacterLootWeightLists;
      }
      set {
        this.__isset.CharacterLootWeightLists = true;
        this._CharacterLootWeightLists = value;
      }
    }

    public List<CustomCurrency> CustomCurrencies {
      get {
        return this._customCurrencies;
      }
      set {
        this.__isset.customCurrencies = true;
        this._customCurrencies = value;
      }
    }

    public List<CurrencyVisual> CurrencyVisuals {
      get {
        return this._currencyVisuals;
      }
      set {
        this.__isset.currencyVisuals = true;
        this._currencyVisuals = value;
      }
    }

    /// <summary>
    /// The field and flag keep the capitalised IAPVisuals spelling, so they must be renamed
    /// together with the property.
    /// </summary>
    public List<IAPVisual> IAPVisuals {
      get {
        return this._IAPVisuals;
      }
      set {
        this.__isset.IAPVisuals = true;
        this._IAPVisuals = value;
      }
    }

    public List<LootTableRestriction> LootTableRestrictions {
      get {
        return this._lootTableRestrictions;
      }
      set {
        this.__isset.lootTableRestrictions = true;
        this._lootTableRestrictions = value;
      }
    }

    public List<RewardRandom> RewardRandoms {
      get {
        return this._rewardRandoms;
      }
      set {
        this.__isset.rewardRandoms = true;
        this._rewardRandoms = value;
      }
    }

    public List<XpPack> XpPacks {
      get {
        return this._xpPacks;
      }
      set {
        this.__isset.xpPacks = true;
        this._xpPacks = value;
      }
    }

    public List<XpPackLootWeight> XpPackLootWeights {
      get {
        return this._xpPackLootWeights;
      }
      set {
        this.__isset.xpPackLootWeights = true;
        this._xpPackLootWeights = value;
      }
    }

    public List<RewardXpPack> RewardXpPacks {
      get {
        return this._rewardXpPacks;
      }
      set {
        this.__isset.rewardXpPacks = true;
        this._rewardXpPacks = value;
      }
    }

    public List<Event> Events {
      get {
        return this._events;
      }
      set {
        this.__isset.events = true;
        this._events = value;
      }
    }

    /// <summary>
    /// The field and flag keep the capital B as well; the same rule of renaming all three together
    /// applies.
    /// </summary>
    public List<BannerAsset> BannerAssets {
      get {
        return this._BannerAssets;
      }
      set {
        this.__isset.BannerAssets = true;
        this._BannerAssets = value;
      }
    }

    public List<GearSet> GearSets {
      get {
        return this._gearSets;
      }
      set {
        this.__isset.gearSets = true;
        this._gearSets = value;
      }
    }

    public List<GearSetRequirement> GearSetRequirements {
      get {
        return this._gearSetRequirements;
      }
      set {
        this.__isset.gearSetRequirements = true;
        this._gearSetRequirements = value;
      }
    }

    /// <summary>
    /// The SkillEffectCondition tables are set independently of SkillEffectConditions further down.
    /// Assigning one of them marks only its own flag.
    /// </summary>
    public List<SkillEffectConditionCriticalHit> SkillEffectConditionsCriticalHit {
      get {
        return this._skillEffectConditionsCriticalHit;
      }
      set {
        this.__isset.skillEffectConditionsCriticalHit = true;
        this._skillEffectConditionsCriticalHit = value;
      }
    }

    public List<SkillEffectConditionFumbled> SkillEffectConditionsFumbled {
      get {
        return this._skillEffectConditionsFumbled;
      }
      set {
        this.__isset.skillEffectConditionsFumbled = true;
        this._skillEffectConditionsFumbled = value;
      }
    }

    public List<SkillEffectTypeForceTargetForTurn> SkillEffectTypesForceTargetForTurn {
      get {
        return this._skillEffectTypesForceTargetForTurn;
      }
      set {
        this.__isset.skillEffectTypesForceTargetForTurn = true;
        this._skillEffectTypesForceTargetForTurn = value;
      }
    }

    public List<SkillEffectConditionOdds> SkillEffectConditionsOdds {
      get {
        return this._skillEffectConditionsOdds;
      }
      set {
        this.__isset.skillEffectConditionsOdds = true;
        this._skillEffectConditionsOdds = value;
      }
    }

    public List<SkillEffectTypeApplyTraitBuff> SkillEffectTypesApplyTraitBuff {
      get {
        return this._skillEffectTypesApplyTraitBuff;
      }
      set {
        this.__isset.skillEffectTypesApplyTraitBuff = true;
        this._skillEffectTypesApplyTraitBuff = value;
      }
    }

    public List<SkillEffectTypeBoardSwap> SkillEffectTypesBoardSwap {
      get {
        return this._skillEffectTypesBoardSwap;
      }
      set {
        this.__isset.skillEffectTypesBoardSwap = true;
        this._skillEffectTypesBoardSwap = value;
      }
    }

    public List<SkillEffectTypeExtraAttack> SkillEffectTypesExtraAttack {
      get {
        return this._skillEffectTypesExtraAttack;
      }
      set {
        this.__isset.skillEffectTypesExtraAttack = true;
        this._skillEffectTypesExtraAttack = value;
      }
    }

    public List<SkillEffectTypeAttackReversal> SkillEffectTypesAttackReversal {
      get {
        return this._skillEffectTypesAttackReversal;
      }
      set {
        this.__isset.skillEffectTypesAttackReversal = true;
        this._skillEffectTypesAttackReversal = value;
      }
    }

    public List<SkillEffectTypeSetSpeed> SkillEffectTypesSetSpeed {
      get {
        return this._skillEffectTypesSetSpeed;
      }
      set {
        this.__isset.skillEffectTypesSetSpeed = true;
        this._skillEffectTypesSetSpeed = value;
      }
    }

    public List<SkillEffectTypeSpawnExoticTile> SkillEffectTypesSpawnExoticTile {
      get {
        return this._skillEffectTypesSpawnExoticTile;
      }
      set {
        this.__isset.skillEffectTypesSpawnExoticTile = true;
        this._skillEffectTypesSpawnExoticTile = value;
      }
    }

    public List<SkillEffectTypeDamageMultiplier> SkillEffectTypesDamageMultiplier {
      get {
        return this._skillEffectTypesDamageMultiplier;
      }
      set {
        this.__isset.skillEffectTypesDamageMultiplier = true;
        this._skillEffectTypesDamageMultiplier = value;
      }
    }

    public List<CharacterProfileInfo> CharacterProfileInfos {
      get {
        return this._characterProfileInfos;
      }
      set {
        this.__isset.characterProfileInfos = true;
        this._characterProfileInfos = value;
      }
    }

    public List<CharacterClass> CharacterClasses {
      get {
        return this._characterClasses;
      }
      set {
        this.__isset.characterClasses = true;
        this._characterClasses = value;
      }
    }

    public List<CharacterType> CharacterTypes {
      get {
        return this._characterTypes;
      }
      set {
        this.__isset.characterTypes = true;
        this._characterTypes = value;
      }
    }

    /// <summary>
    /// Same-name case: the element type SkillEffectConditions is plural like the property. In
    /// expressions inside GameData, the name binds to this property.
    /// </summary>
    public List<SkillEffectConditions> SkillEffectConditions {
      get {
        return this._skillEffectConditions;
      }
      set {
        this.__isset.skillEffectConditions = true;
        this._skillEffectConditions = value;
      }
    }

    public List<BuffEffectModifierHealthMax> BuffEffectsModifierHealthMax {
      get {
        return this._buffEffectsModifierHealthMax;
      }
      set {
        this.__isset.buffEffectsModifierHealthMax = true;
        this._buffEffectsModifierHealthMax = value;
      }
    }

    public List<BuffEffectCannotBeCrit> BuffEffectsCannotBeCrit {
      get {
        return this._buffEffectsCannotBeCrit;
      }
      set {
        this.__isset.buffEffectsCannotBeCrit = true;
        this._buffEffectsCannotBeCrit = value;
      }
    }

    public List<BuffEffectCannotBeHealed> BuffEffectsCannotBeHealed {
      get {
        return this._buffEffectsCannotBeHealed;
      }
      set {
        this.__isset.buffEffectsCannotBeHealed = true;
        this._buffEffectsCannotBeHealed = value;
      }
    }

    public List<SkillEffectConditionCharacterProfile> SkillEffectConditionsCharacterProfile {
      get {
        return this._skillEffectConditionsCharacterProfile;
      }
      set {
        this.__isset.skillEffectConditionsCharacterProfile = true;
        this._skillEffectConditionsCharacterProfile = value;
      }
    }

    public List<SkillEffectConditionFocusAction> SkillEffectConditionsFocusAction {
      get {
        return this._skillEffectConditionsFocusAction;
      }
      set {
        this.__isset.skillEffectConditionsFocusAction = true;
        this._skillEffectConditionsFocusAction = value;
      }
    }

    public List<SkillEffectConditionHealthRatio> SkillEffectConditionsHealthRatio {
      get {
        return this._skillEffectConditionsHealthRatio;
      }
      set {
        this.__isset.skillEffectConditionsHealthRatio = true;
        this._skillEffectConditionsHealthRatio = value;
      }
    }

    public List<SkillEffectConditionAttackType> SkillEffectConditionsAttackType {
      get {
        return this._skillEffectConditionsAttackType;
      }
      set {
        this.__isset.skillEffectConditionsAttackType = true;
        this._skillEffectConditionsAttackType = value;
      }
    }

    public List<CharacterSkin> CharacterSkins {
      get {
        return this._characterSkins;
      }
      set {
        this.__isset.characterSkins = true;
        this._characterSkins = value;
      }
    }

    public List<PromotionData> PromotionDatas {
      get {
        return this._promotionDatas;
      }
      set {
        this.__isset.promotionDatas = true;
        this._promotionDatas = value;
      }
    }

    public List<BuffEffectModifierAoE> BuffEffectsModifierAoE {
      get {
        return this._buffEffectsModifierAoE;
      }
      set {
        this.__isset.buffEffectsModifierAoE = true;
        this._buffEffectsModifierAoE = value;
      }
    }

    public List<SkillEffectTypeChangeStatForAction> SkillEffectTypesChangeStatForAction {
      get {
        return this._skillEffectTypesChangeStatForAction;
      }
      set {
        this.__isset.skillEffectTypesChangeStatForAction = true;
        this._skillEffectTypesChangeStatForAction = value;
      }
    }

    public List<StatsTypeInfo> StatsTypeInfos {
      get {
        return this._statsTypeInfos;
      }
      set {
        this.__isset.statsTypeInfos = true;
        this._statsTypeInfos = value;
      }
    }

    public List<PrefightTip> PrefightTips {
      get {
        return this._prefightTips;
      }
      set {
        this.__isset.prefightTips = true;
        this._prefightTips = value;
      }
    }

    public List<PromotionTrigger> PromotionTriggers {
      get {
        return this._promotionTriggers;
      }
      set {
        this.__isset.promotionTriggers = true;
        this._promotionTriggers = value;
      }
    }

    public List<RefreshCostInfo> RefreshCostInfos {
      get {
        return this._refreshCostInfos;
      }
      set {
        this.__isset.refreshCostInfos = true;
        this._refreshCostInfos = value;
      }
    }

    public List<SkillEffectConditionWeaponType> SkillEffectConditionsWeaponType {
      get {
        return this._skillEffectConditionsWeaponType;
      }
      set {
        this.__isset.skillEffectConditionsWeaponType = true;
        this._skillEffectConditionsWeaponType = value;
      }
    }

    public List<SkillEffectConditionBuffType> SkillEffectConditionsBuffType {
      get {
        return this._skillEffectConditionsBuffType;
      }
      set {
        this.__isset.skillEffectConditionsBuffType = true;
        this._skillEffectConditionsBuffType = value;
      }
    }

    public List<SkillEffectTypeHealMultiplier> SkillEffectTypesHealMultiplier {
      get {
        return this._skillEffectTypesHealMultiplier;
      }
      set {
        this.__isset.skillEffectTypesHealMultiplier = true;
        this._skillEffectTypesHealMultiplier = value;
      }
    }

    /// <summary>
    /// Named after its element type, so a bare AdvancedFightRules in an expression inside GameData
    /// binds to this property.
    /// </summary>
    public List<AdvancedFightRules> AdvancedFightRules {
      get {
        return this._advancedFightRules;
      }
      set {
        this.__isset.advancedFightRules = true;
        this._advancedFightRules = value;
      }
    }

    public List<FightConditionCharacter> FightConditionsCharacter {
      get {
        return this._fightConditionsCharacter;
      }
      set {
        this.__isset.fightConditionsCharacter = true;
        this._fightConditionsCharacter = value;
      }
    }

    public List<FightConditionCharacterTypeRarityMin> FightConditionCharacterTypesRarityMin {
      get {
        return this._fightConditionCharacterTypesRarityMin;
      }
      set {
        this.__isset.fightConditionCharacterTypesRarityMin = true;
        this._fightConditionCharacterTypesRarityMin = value;
      }
    }

    public List<FightConditionCharacterTypeProfile> FightConditionCharacterTypesProfile {
      get {
        return this._fightConditionCharacterTypesProfile;
      }
      set {
        this.__isset.fightConditionCharacterTypesProfile = true;
        this._fightConditionCharacterTypesProfile = value;
      }
    }

    /// <summary>
    /// The field and flag start with a capital F, unlike the two FightConditionCharacterTypes
    /// tables just above.
    /// </summary>
    public List<FightConditionCharacterTypeId> FightConditionCharacterTypesId {
      get {
        return this._FightConditionCharacterTypesId;
      }
      set {
        this.__isset.FightConditionCharacterTypesId = true;
        this._FightConditionCharacterTypesId = value;
      }
    }

    /// <summary>
    /// This property and the four FightRule tables after it share their element type's name.
    /// Several have singular names (FightRuleMaxTime, FightRulePermaBuff) yet each holds a list.
    /// </summary>
    public List<FightRuleMaxActions> FightRuleMaxActions {
      get {
        return this._fightRuleMaxActions;
      }
      set {
        this.__isset.fightRuleMaxActions = true;
        this._fightRuleMaxActions = value;
      }
    }

    public List<FightRuleMaxTime> FightRuleMaxTime {
      get {
        return this._fightRuleMaxTime;
      }
      set {
        this.__isset.fightRuleMaxTime = true;
        this._fightRuleMaxTime = value;
      }
    }

    public List<FightRuleBannedAbilityTypes> FightRuleBannedAbilityTypes {
      get {
        return this._fightRuleBannedAbilityTypes;
      }
      set {
        this.__isset.fightRuleBannedAbilityTypes = true;
        this._fightRuleBannedAbilityTypes = value;
      }
    }

    /// <summary>
    /// Setting this table marks only __isset.fightRulePermaBuff; the other FightRule flags stay as
    /// they were.
    /// </summary>
    public List<FightRulePermaBuff> FightRulePermaBuff {
      get {
        return this._fightRulePermaBuff;
      }
      set {
        this.__isset.fightRulePermaBuff = true;
        this._fightRulePermaBuff = value;
      }
    }

    public List<FightRuleExoticTiles> FightRuleExoticTiles {
      get {
        return this._fightRuleExoticTiles;
      }
      set {
        this.__isset.fightRuleExoticTiles = true;
        this._fightRuleExoticTiles = value;
      }
    }

    /// <summary>
    /// The last table follows the same pattern. Reading it before any assignment returns the
    /// initial value of _storeCurrencyConversionBrackets with its flag unchanged, because getters
    /// never set flags.
    /// </summary>
    public List<StoreCurrencyConversionBracket> StoreCurrencyConversionBrackets {
      get {
        return this._storeCurrencyConversionBrackets;
      }
      set {
        this.__isset.storeCurrencyConversionBrackets = true;
        this._storeCurrencyConversionBrackets = value;
      }
    }
  }
}
