/*
 * Loads a transfer object's game data into a shared component registry and keeps references to it
 * for derived services. ReadMarcoTransfer stores the transfer's component data and entity list in
 * protected fields. It then fetches the ComponentManager singleton once and passes it the game
 * data's collections in turn, one RegisterComponents call per collection. Collections typed by
 * concrete classes are passed as they are. Collections that back a shared interface are
 * null-guarded and wrapped with LINQ Cast, so they reach the manager as sequences of that
 * interface. Subclasses must call ReadMarcoTransfer before reading _gameData or _entities, which
 * hold null until then.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Base for data services; apart from ReadMarcoTransfer it has no logic, and subclasses see the
    /// loaded data through its protected fields only after that method has run.
    /// </summary>
    public class BaseDataService
    {
        /// <summary>
        /// Assigned from the transfer's Components; every registration call in ReadMarcoTransfer
        /// reads its collection through this field, so it has to be set before the first
        /// RegisterComponents call.
        /// </summary>
        protected GameData _gameData;
        /// <summary>
        /// Holds the entity list reference taken from the transfer; ReadMarcoTransfer stores it but
        /// does not register it with the component manager, so entities reach subclasses only
        /// through this field.
        /// </summary>
        protected List<Entity> _entities;
        protected DesignConfiguration _designConfiguration;

        /// <summary>
        /// Leaves all three fields at their default of null; a subclass gets usable data only by
        /// calling ReadMarcoTransfer afterwards.
        /// </summary>
        public BaseDataService()
        {
        }
        
        /// <summary>
        /// Makes the transfer's contents available in two ways: as fields on this instance and as
        /// registered components on the shared ComponentManager. A null transfer throws
        /// NullReferenceException at the first assignment. If the transfer's Components is null,
        /// both fields are still assigned, but the first _gameData member access throws before any
        /// RegisterComponents call, so this call registers nothing. Calling the method again
        /// overwrites both fields and runs the whole registration sequence again against the same
        /// manager.
        /// </summary>
        protected void ReadMarcoTransfer(MarcoTransfer transfer)
        {
            // Assigned first because every later line reads its collection through _gameData
            // rather than through the transfer parameter.
            _gameData = transfer.Components;
            // Set before any registration runs, so the entity list is already stored on this
            // instance even if a later registration call throws partway through.
            _entities = transfer.Entities;

            // Read once into a local so every call below registers into the same instance.
            // Instance is a static member of ComponentManager, so these registrations are shared
            // with any other code that reads ComponentManager.Instance; they are not held by this
            // service.
            ComponentManager componentManager = ComponentManager.Instance;
            
            //AchievementData
            componentManager.RegisterComponents(_gameData.AchievementsData);

            //ActionModifier
            componentManager.RegisterComponents(_gameData.ActionModifiers);
            
            //AdvanceFightRule
            componentManager.RegisterComponents(_gameData.AdvancedFightRules);
            
            //AIConfiguration
            componentManager.RegisterComponents(_gameData.AIConfigurations);
            
            //AIDifficulty
            componentManager.RegisterComponents(_gameData.AIDifficulties);
            
            //BannerAsset
            componentManager.RegisterComponents(_gameData.BannerAssets);
            
            //BuffData
            componentManager.RegisterComponents(_gameData.BuffDatas);
            
            //BuffInfo
            componentManager.RegisterComponents(_gameData.BuffInfos);
            
            //CharacterConfiguration
            componentManager.RegisterComponents(_gameData.CharacterConfigurations);
            
            //Character
            componentManager.RegisterComponents(_gameData.Characters);
            
            // CharacterClasses has no header comment of its own and sits under the Character
            // header; like the labelled calls around it, it is passed without a cast, so
            // RegisterComponents receives whatever collection type GameData declares for it.
            componentManager.RegisterComponents(_gameData.CharacterClasses);

            // CharacterTypes, also without a header, is passed straight through in the same way as
            // CharacterClasses.
            componentManager.RegisterComponents(_gameData.CharacterTypes);
            
            //Character
            componentManager.RegisterComponents(_gameData.Characters);
            
            //CharacterLootWeight
            componentManager.RegisterComponents(_gameData.CharacterLootWeight);
            
            //CharacterLootWeightList
            componentManager.RegisterComponents(_gameData.CharacterLootWeightLists);
            
            //CharacterProfile
            componentManager.RegisterComponents(_gameData.CharacterProfileInfos);
            
            //CharacterSkin
            componentManager.RegisterComponents(_gameData.CharacterSkins);
            
            //CharacterTypeLootWeight
            componentManager.RegisterComponents(_gameData.CharacterTypeLootWeight);

            //CharacterUpgradeRequirements
            componentManager.RegisterComponents(_gameData.CharacterUpgradeRequirements);
            
            //CombatStats
            componentManager.RegisterComponents(_gameData.CombatStats);
            
            //CombatStatsRatio
            componentManager.RegisterComponents(_gameData.CombatStatsRatios);
            
            //CommandConfiguration
            componentManager.RegisterComponents(_gameData.CommandConfigurations);
            
            //Currency
            componentManager.RegisterComponents(_gameData.Currencies);

            //CurrencyVisual
            componentManager.RegisterComponents(_gameData.CurrencyVisuals);
            
            //CustomCurrency
            componentManager.RegisterComponents(_gameData.CustomCurrencies);

            //DialogueElement
            componentManager.RegisterComponents(_gameData.DialogueElements);

            //Dialogue
            componentManager.RegisterComponents(_gameData.Dialogues);
            
            //DailyBountiesData
            componentManager.RegisterComponents(_gameData.DailyBountiesDatas);
            // Registered right after DailyBountiesDatas under the same header. The per-type daily
            // bounty collections further down are handled separately, through the
            // IDailyBountyTypeData cast.
            componentManager.RegisterComponents(_gameData.DailyBountyDatas);
            
            //EncounterConfiguration
            componentManager.RegisterComponents(_gameData.EncounterConfigurations);
            
            //Encounter
            componentManager.RegisterComponents(_gameData.Encounters);
            
            //Enemy
            componentManager.RegisterComponents(_gameData.Enemies);
            
            //Event
            componentManager.RegisterComponents(_gameData.Events);
            
            //EnvironmentConfigurations
            componentManager.RegisterComponents(_gameData.EnvironmentsConfigurations);

            //ExoticCurrencyConfiguration
            componentManager.RegisterComponents(_gameData.ExoticCurrencyConfigurations);
            
            //Faction
            componentManager.RegisterComponents(_gameData.Factions);

            //FocusCameraType
            componentManager.RegisterComponents(_gameData.FocusCameraTypes);

            //GameConfiguration
            componentManager.RegisterComponents(_gameData.GameConfigurations);
            
            //GameplayConfiguration
            componentManager.RegisterComponents(_gameData.GameplayConfigurations);
            
            //GearConfiguration
            componentManager.RegisterComponents(_gameData.GearConfigurations);
            
            //GearSet
            componentManager.RegisterComponents(_gameData.GearSets);
            
            //GearSetRequirement
            componentManager.RegisterComponents(_gameData.GearSetRequirements);
            
            //GearVisual
            componentManager.RegisterComponents(_gameData.GearVisuals);


            //GridConfiguration
            componentManager.RegisterComponents(_gameData.GridConfigurations);

            //GridFaceConfiguration
            componentManager.RegisterComponents(_gameData.GridFaceConfigurations);

            //IAPItem
            componentManager.RegisterComponents(_gameData.IAPItems);
            
            //IAPVisual
            componentManager.RegisterComponents(_gameData.IAPVisuals);
            
            //Interfaces
            componentManager.RegisterComponents(_gameData.BuffEffectsCannotBeBuffed != null ? _gameData.BuffEffectsCannotBeBuffed.Cast<IBuffEffect>() : null);
            // Every buff-effect collection in this run follows the same pattern. When the
            // collection is null, null is passed on instead, because Enumerable.Cast throws
            // ArgumentNullException on a null source. Otherwise Cast<IBuffEffect> gives the
            // argument the static type IEnumerable<IBuffEffect>, so the call binds against the
            // interface element type rather than each concrete class. Cast is deferred, so an
            // element that does not implement IBuffEffect raises InvalidCastException only when
            // the manager enumerates the sequence.
            componentManager.RegisterComponents(_gameData.BuffEffectsCannotBeTargeted != null ? _gameData.BuffEffectsCannotBeTargeted.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsCannotBeCrit != null ? _gameData.BuffEffectsCannotBeCrit.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsCannotBeHealed != null ? _gameData.BuffEffectsCannotBeHealed.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsDmgAtEndOfTurn != null ? _gameData.BuffEffectsDmgAtEndOfTurn.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsDmgSelfOnAbility != null ? _gameData.BuffEffectsDmgSelfOnAbility.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsForceAbilityType != null ? _gameData.BuffEffectsForceAbilityType.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsForceTarget != null ? _gameData.BuffEffectsForceTarget.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsHealAtEndOfTurn != null ? _gameData.BuffEffectsHealAtEndOfTurn.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierAoE != null ? _gameData.BuffEffectsModifierAoE.Cast<IBuffEffect>() : null);
            // The modifier collections (AoE, maximum health, received damage, heal and shield,
            // maximum shield, speed ratio, stat) are separate calls. Each reaches the manager as
            // its own IBuffEffect sequence, even though all of them share one interface.
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierHealthMax != null ? _gameData.BuffEffectsModifierHealthMax.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierReceivedDmg != null ? _gameData.BuffEffectsModifierReceivedDmg.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierReceivedHeal != null ? _gameData.BuffEffectsModifierReceivedHeal.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierReceivedShield != null ? _gameData.BuffEffectsModifierReceivedShield.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierShieldMax != null ? _gameData.BuffEffectsModifierShieldMax.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierSpeedRatio != null ? _gameData.BuffEffectsModifierSpeedRatio.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsModifierStat != null ? _gameData.BuffEffectsModifierStat.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsPreventAbilityType != null ? _gameData.BuffEffectsPreventAbilityType.Cast<IBuffEffect>() : null);
            componentManager.RegisterComponents(_gameData.BuffEffectsRemoveActionPoints != null ? _gameData.BuffEffectsRemoveActionPoints.Cast<IBuffEffect>() : null);
            // Character fight conditions are cast to IFightCondition. That is a different
            // interface from the character-type conditions that follow, so the two groups reach
            // the manager with different element types despite their shared name prefix.
            componentManager.RegisterComponents(_gameData.FightConditionsCharacter != null ? _gameData.FightConditionsCharacter.Cast<IFightCondition>() : null);
            // The three character-type conditions, by id, by profile and by minimum rarity, all
            // become IFightConditionCharacterType sequences, so the manager sees three sequences
            // of one element type.
            componentManager.RegisterComponents(_gameData.FightConditionCharacterTypesId != null ? _gameData.FightConditionCharacterTypesId.Cast<IFightConditionCharacterType>() : null);
            componentManager.RegisterComponents(_gameData.FightConditionCharacterTypesProfile != null ? _gameData.FightConditionCharacterTypesProfile.Cast<IFightConditionCharacterType>() : null);
            componentManager.RegisterComponents(_gameData.FightConditionCharacterTypesRarityMin != null ? _gameData.FightConditionCharacterTypesRarityMin.Cast<IFightConditionCharacterType>() : null);
            // The five fight-rule collections share IFightRule and use the same null guard as the
            // buff effects before being cast.
            componentManager.RegisterComponents(_gameData.FightRuleBannedAbilityTypes != null ? _gameData.FightRuleBannedAbilityTypes.Cast<IFightRule>() : null);
            componentManager.RegisterComponents(_gameData.FightRuleExoticTiles != null ? _gameData.FightRuleExoticTiles.Cast<IFightRule>() : null);
            componentManager.RegisterComponents(_gameData.FightRuleMaxActions != null ? _gameData.FightRuleMaxActions.Cast<IFightRule>() : null);
            componentManager.RegisterComponents(_gameData.FightRuleMaxTime != null ? _gameData.FightRuleMaxTime.Cast<IFightRule>() : null);
            componentManager.RegisterComponents(_gameData.FightRulePermaBuff != null ? _gameData.FightRulePermaBuff.Cast<IFightRule>() : null);
            // The seven per-type daily bounty collections are cast to IDailyBountyTypeData.
            // DailyBountiesDatas and DailyBountyDatas above are passed without a cast.
            componentManager.RegisterComponents(_gameData.DailyBountyTypeCompleteBountiesDatas != null ? _gameData.DailyBountyTypeCompleteBountiesDatas.Cast<IDailyBountyTypeData>() : null);
            componentManager.RegisterComponents(_gameData.DailyBountyTypeEnterQuestDatas != null ? _gameData.DailyBountyTypeEnterQuestDatas.Cast<IDailyBountyTypeData>() : null);
            componentManager.RegisterComponents(_gameData.DailyBountyTypeEquipItemDatas != null ? _gameData.DailyBountyTypeEquipItemDatas.Cast<IDailyBountyTypeData>() : null);
            componentManager.RegisterComponents(_gameData.DailyBountyTypeUpgradeSkillDatas != null ? _gameData.DailyBountyTypeUpgradeSkillDatas.Cast<IDailyBountyTypeData>() : null);
            componentManager.RegisterComponents(_gameData.DailyBountyTypeUseForgeDatas != null ? _gameData.DailyBountyTypeUseForgeDatas.Cast<IDailyBountyTypeData>() : null);
            componentManager.RegisterComponents(_gameData.DailyBountyTypeUseGachaDatas != null ? _gameData.DailyBountyTypeUseGachaDatas.Cast<IDailyBountyTypeData>() : null);
            componentManager.RegisterComponents(_gameData.DailyBountyTypeWinQuestDatas != null ? _gameData.DailyBountyTypeWinQuestDatas.Cast<IDailyBountyTypeData>() : null);
            // SkillEffectConditions is passed as declared, with no null guard and no cast, while
            // the condition subtypes that follow are cast to ISkillEffectCondition. The element
            // type the manager receives here therefore depends only on the type GameData gives
            // this collection.
            componentManager.RegisterComponents(_gameData.SkillEffectConditions);
            // The nine condition subtypes are each null-guarded and cast to ISkillEffectCondition:
            // attack type, buff type, character profile, health ratio, critical hit, fumbled,
            // focus action, odds and weapon type.
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsAttackType != null ? _gameData.SkillEffectConditionsAttackType.Cast<ISkillEffectCondition>() : null);            
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsBuffType != null ? _gameData.SkillEffectConditionsBuffType.Cast<ISkillEffectCondition>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsCharacterProfile != null ? _gameData.SkillEffectConditionsCharacterProfile.Cast<ISkillEffectCondition>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsHealthRatio != null ? _gameData.SkillEffectConditionsHealthRatio.Cast<ISkillEffectCondition>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsCriticalHit != null ? _gameData.SkillEffectConditionsCriticalHit.Cast<ISkillEffectCondition>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsFumbled != null ? _gameData.SkillEffectConditionsFumbled.Cast<ISkillEffectCondition>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsFocusAction != null ? _gameData.SkillEffectConditionsFocusAction.Cast<ISkillEffectCondition>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsOdds != null ? _gameData.SkillEffectConditionsOdds.Cast<ISkillEffectCondition>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectConditionsWeaponType != null ? _gameData.SkillEffectConditionsWeaponType.Cast<ISkillEffectCondition>() : null);
            // The twenty skill effect type collections, from ApplyBuff to BoardSwap, all share
            // ISkillEffectType. Nothing here enumerates GameData's members, so a new effect-type
            // collection on GameData needs its own line in this run before it is registered.
            componentManager.RegisterComponents(_gameData.SkillEffectTypesApplyBuff != null ? _gameData.SkillEffectTypesApplyBuff.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesChangeStatForAction != null ? _gameData.SkillEffectTypesChangeStatForAction.Cast<ISkillEffectType>() : null);
            // Damage, DamageMultiplier and DamageStatic are kept as three collections with three
            // calls; the heal and defense variants below are split the same way.
            componentManager.RegisterComponents(_gameData.SkillEffectTypesDamage != null ? _gameData.SkillEffectTypesDamage.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesDamageMultiplier != null ? _gameData.SkillEffectTypesDamageMultiplier.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesDamageStatic != null ? _gameData.SkillEffectTypesDamageStatic.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesDefense != null ? _gameData.SkillEffectTypesDefense.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesDefenseStatic != null ? _gameData.SkillEffectTypesDefenseStatic.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesForceTargetForTurn != null ? _gameData.SkillEffectTypesForceTargetForTurn.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesHeal != null ? _gameData.SkillEffectTypesHeal.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesHealMultiplier != null ? _gameData.SkillEffectTypesHealMultiplier.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesHealStatic != null ? _gameData.SkillEffectTypesHealStatic.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesMove != null ? _gameData.SkillEffectTypesMove.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesOvercharge != null ? _gameData.SkillEffectTypesOvercharge.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesRemoveBuffs != null ? _gameData.SkillEffectTypesRemoveBuffs.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesRemoveShield != null ? _gameData.SkillEffectTypesRemoveShield.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesApplyTraitBuff != null ? _gameData.SkillEffectTypesApplyTraitBuff.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesExtraAttack != null ? _gameData.SkillEffectTypesExtraAttack.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesAttackReversal != null ? _gameData.SkillEffectTypesAttackReversal.Cast<ISkillEffectType>() : null);
            componentManager.RegisterComponents(_gameData.SkillEffectTypesSetSpeed != null ? _gameData.SkillEffectTypesSetSpeed.Cast<ISkillEffectType>() : null);
            // BoardSwap is the last interface-cast registration; the remaining collections, from
            // LoadingTips to XpPackLootWeights, are passed without a null guard or cast.
            componentManager.RegisterComponents(_gameData.SkillEffectTypesBoardSwap != null ? _gameData.SkillEffectTypesBoardSwap.Cast<ISkillEffectType>() : null);
            
            //LoadingTip
            componentManager.RegisterComponents(_gameData.LoadingTips);
            
            //LocalizationInfo
            componentManager.RegisterComponents(_gameData.LocalizationInfos);
            
            //Locations
            componentManager.RegisterComponents(_gameData.Locations);
            
            //LootPack
            componentManager.RegisterComponents(_gameData.LootPacks);
            
            //LootPackOption
            componentManager.RegisterComponents(_gameData.LootPackOptions);
            
            componentManager.RegisterComponents(_gameData.IAPItems);
            
            //LootPackPurchaseLimitConfiguration
            componentManager.RegisterComponents(_gameData.LootPackPurchaseLimitConfigurations);
            
            //LootPreview
            componentManager.RegisterComponents(_gameData.LootPreviews);
            
            //LootTable
            componentManager.RegisterComponents(_gameData.LootTables);
            
            //LootTableRestriction
            componentManager.RegisterComponents(_gameData.LootTableRestrictions);
            
            //LootTypeWeight
            componentManager.RegisterComponents(_gameData.LootTypeWeights);
            
            //MultiplayerEventCostData
            componentManager.RegisterComponents(_gameData.MultiplayerEventCostDatas);
            
            //MultiplayerEventData
            componentManager.RegisterComponents(_gameData.MultiplayerEventDatas);
            
            //MultiplayerEventRewardData
            componentManager.RegisterComponents(_gameData.MultiplayerEventRewardDatas);
            
            //NotificationConfiguration
            componentManager.RegisterComponents(_gameData.NotificationDescriptions);
            // Registered right after NotificationDescriptions as a separate call; both sit under
            // the NotificationConfiguration header.
            componentManager.RegisterComponents(_gameData.NotificationConfigurations);
            
            //NotifiersConfiguration
            componentManager.RegisterComponents(_gameData.NotifiersConfigurations);
            
            //OffensiveSkill
            componentManager.RegisterComponents(_gameData.OffensiveSkills);
            
            //PowerRegulator
            componentManager.RegisterComponents(_gameData.PowerRegulators);
            
            //PrefightTip
            componentManager.RegisterComponents(_gameData.PrefightTips);
            
            //PromotionData
            componentManager.RegisterComponents(_gameData.PromotionDatas);
            
            //PromotionTrigger
            componentManager.RegisterComponents(_gameData.PromotionTriggers);
            
            //Quests
            componentManager.RegisterComponents(_gameData.Quests);
            
            //QuestEntityData
            componentManager.RegisterComponents(_gameData.QuestEntitiesData);

            //RandomEncounterConfiguration
            componentManager.RegisterComponents(_gameData.RandomEncounterConfigurations);

            //RandomEncounterDialogue
            componentManager.RegisterComponents(_gameData.RandomEncounterDialogues);

            //RandomEncounterTitle
            componentManager.RegisterComponents(_gameData.RandomEncounterTitles);

            //RandomEncounterLevelRange
            componentManager.RegisterComponents(_gameData.RandomEncounterLevelRanges);

            //RankConfiguration
            componentManager.RegisterComponents(_gameData.RankConfigurations);
            
            //RarityLevelConfiguration
            componentManager.RegisterComponents(_gameData.RarityLevelConfigurations);
            
            //RarityLevelLootWeight
            componentManager.RegisterComponents(_gameData.RarityLevelLootWeights);
            
            //RefreshCostInfo
            componentManager.RegisterComponents(_gameData.RefreshCostInfos);
            
            //Regions
            componentManager.RegisterComponents(_gameData.Regions);
            
            //Rewards
            componentManager.RegisterComponents(_gameData.Rewards);
            
            //RewardCharacter
            componentManager.RegisterComponents(_gameData.RewardCharacters);
            
            //RewardGear
            componentManager.RegisterComponents(_gameData.RewardGears);
            
            //RewardRandom
            componentManager.RegisterComponents(_gameData.RewardRandoms);
            
            //RewardXpPack
            componentManager.RegisterComponents(_gameData.RewardXpPacks);
            
            //RewardsConfiguration
            componentManager.RegisterComponents(_gameData.RewardsConfigurations);
            
            //RewardRequestWhiteList
            componentManager.RegisterComponents(_gameData.RewardRequestWhiteList);
            
            //ScenarioType
            componentManager.RegisterComponents(_gameData.ScenarioTypes);
            
            //Skill
            componentManager.RegisterComponents(_gameData.Skills);
            
            //SkillEffect
            componentManager.RegisterComponents(_gameData.SkillEffects);

            //SkillLevelsInfo
            componentManager.RegisterComponents(_gameData.SkillLevelsInfos);
                        
            //StatsTypeInfo
            componentManager.RegisterComponents(_gameData.StatsTypeInfos);
            
            //StoreConfiguration
            componentManager.RegisterComponents(_gameData.StoreConfigurations);

            //StoreCurrencyConversionBracket
            componentManager.RegisterComponents(_gameData.StoreCurrencyConversionBrackets);
            
            //SpecialType
            componentManager.RegisterComponents(_gameData.SpecialTypes);
            
            //Subscription
            componentManager.RegisterComponents(_gameData.Subscriptions);
            
            //TileType
            componentManager.RegisterComponents(_gameData.TileTypes);
            
            //TileWeight
            componentManager.RegisterComponents(_gameData.TileWeights);
            
            //UIConfiguration
            componentManager.RegisterComponents(_gameData.UiConfigurations);
            
            //UnlockConfiguration
            componentManager.RegisterComponents(_gameData.UnlockConfigurations);
            
            //UnlockRequirementAIDifficulty
            componentManager.RegisterComponents(_gameData.UnlockRequirementAIDifficultyData);
            
            //UpgradeConfiguration
            componentManager.RegisterComponents(_gameData.UpgradeConfigurations);
            
            //WeaponTypeLevelVisual
            componentManager.RegisterComponents(_gameData.WeaponTypeLevelVisuals);
            
            //WeaponTypeLootWeight
            componentManager.RegisterComponents(_gameData.WeaponTypeLootWeights);
            
            
            //WeaponTypes
            componentManager.RegisterComponents(_gameData.WeaponTypes);
            
            //XpPack
            componentManager.RegisterComponents(_gameData.XpPacks);

            //XpPackLootWeight
            componentManager.RegisterComponents(_gameData.XpPackLootWeights);

        }
    }
}
