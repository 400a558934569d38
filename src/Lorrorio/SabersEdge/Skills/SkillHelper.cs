/*
 * Static helpers for skills. It reads per-level values and formats level differences for display,
 * computes skill power, the effective damage modifier and the crit or fumble roll from combat
 * stats, buff modifiers and game configuration, and builds localized skill, effect and buff
 * descriptions from nested effect and condition objects. It also shows trait floating text, runs
 * the animated coroutine that consumes a grid tile and replaces it, and stops edge groups on every
 * grid face. The namespace below declares the info classes that carry level, character and stage
 * manager, plus event-specific fields, to skill code.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Skills;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class SkillHelper
{
    #region Constants
    private static string _unlockLocKey = "UI_Skill_Locked_desc";
    #endregion

    #region Utils

    #region Value
    /// <summary>
    /// Levels are 1-based and clamped at both ends. With [10, 20, 30], level 0 or 1 gives 10, level
    /// 2 gives 20, and level 5 gives the last value, 30. A null or empty list gives default(T).
    /// </summary>
    public static T GetValueForLevel<T>(List<T> valueLvls, int level)
    {
        if (valueLvls == null || valueLvls.Count == 0)
            return default(T);

        if (level <= 0)
        {
            level = 1;
        }

        if (valueLvls.Count < level)
            return valueLvls[valueLvls.Count - 1];
        else
            return valueLvls[level - 1];
    }

    public static int GetAbsValueForLevel(List<int> valueLvls, int level)
    {
        int value = GetValueForLevel(valueLvls, level);
        return Mathf.Abs(value);
    }

    public static int GetAbsPercValueForLevel(List<double> valueLvls, int level)
    {
        double value = GetValueForLevel(valueLvls, level);
        // Scales a fraction to whole percent, cutting off the decimals: -0.257 becomes -25.7, then
        // -25, then 25.
        return Mathf.Abs((int)(value * 100));
    }

    public static string GetAbsValueDiff(List<int> valueLvls, int fromLevel, int toLevel)
    {
        int fromValue = GetValueForLevel(valueLvls, fromLevel);
        int entoLevelValue = GetValueForLevel(valueLvls, toLevel);
        // The format gives positives a plus sign, negatives a minus sign, and zero as "+0". Since
        // Abs comes first, the result is always "+n"; for example, 12 to 7 gives "+5".
        return Mathf.Abs(entoLevelValue - fromValue).ToString("+#;-#;+0");
    }

    public static string GetAbsValueDiff(List<double> valueLvls, int fromLevel, int toLevel)
    {
        double fromValue = GetValueForLevel(valueLvls, fromLevel);
        double entoLevelValue = GetValueForLevel(valueLvls, toLevel);
        return Mathf.Abs((float)(entoLevelValue - fromValue)).ToString("+#;-#;+0");
    }

    public static string GetAbsPercValueDiff(List<double> valueLvls, int fromLevel, int toLevel)
    {
        double fromValue = GetValueForLevel(valueLvls, fromLevel);
        double entoLevelValue = GetValueForLevel(valueLvls, toLevel);
        // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one, rather
        // than cutting off. For example, 0.10 to 0.25 gives 15, shown as "+15".
        return (Mathf.Abs(Convert.ToInt32(entoLevelValue * 100 - fromValue * 100))).ToString("+#;-#;+0");
    }

    public static int GetPercValueForLevel(List<double> valueLvls, int level)
    {
        double value = GetValueForLevel(valueLvls, level);
        // Like GetAbsPercValueForLevel but keeps the sign: 0.25 gives 25 and -0.3 gives -30.
        return (int)(value * 100);
    }

    public static string GetValueDiff(List<int> valueLvls, int fromLevel, int toLevel)
    {
        int fromValue = GetValueForLevel(valueLvls, fromLevel);
        int entoLevelValue = GetValueForLevel(valueLvls, toLevel);
        // Keeps the sign of the change, so a lower value at toLevel shows as, for example, "-5".
        return (entoLevelValue - fromValue).ToString("+#;-#;+0");
    }

    public static string GetPercValueDiff(List<double> valueLvls, int fromLevel, int toLevel)
    {
        double fromValue = GetValueForLevel(valueLvls, fromLevel);
        double entoLevelValue = GetValueForLevel(valueLvls, toLevel);
        return Convert.ToInt32(entoLevelValue * 100 - fromValue * 100).ToString("+#;-#;+0");
    }
    #endregion Value

    #region Skill

    /// <summary>
    /// Buff stat bonuses against the given target are merged in before ClampZero, so the clamp acts
    /// on the summed stats. With a null target only the character's own stats are used.
    /// </summary>
    public static float GetSkillPower(CharacterComponent character, CharacterComponent target, AbilityType abilityType, int force, float powerModifier = 1f)
    {
        CombatStats combatStats = character.Character.GetCombatStats();

        if (target != null)
        {
            combatStats.Combine(character.BuffModifiers.GetCombatStatsModifier(target));
        }

        combatStats.ClampZero();

        int baseStat = 0;
        float chainModifier = 0f;
        float abilityCap = 0f;

        // Any other ability type leaves the stat, modifier and cap at zero, so the power comes out
        // as 0.
        switch (abilityType)
        {
            case AbilityType.AttackMelee:
                baseStat = combatStats.Melee;
                chainModifier = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.MeleeAttackChainBonusModifier;
                abilityCap = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.MeleeAttackMaxChainBonus;
                break;

            case AbilityType.AttackRanged:
                baseStat = combatStats.Ranged;
                chainModifier = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.RangedAttackChainBonusModifier;
                abilityCap = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.RangedAttackMaxChainBonus;
                break;

            case AbilityType.Special:
                baseStat = combatStats.Special;
                chainModifier = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.SpecialChainBonusModifier;
                abilityCap = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.SpecialMaxModifier;
                break;

            case AbilityType.Faction:
                baseStat = combatStats.Faction;
                chainModifier = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.FactionChainBonusModifier;
                abilityCap = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.FactionMaxModifier;
                break;
        }

        // Example: force 3 with modifier 0.5 gives 1.5, which a cap of 1.2 lowers to 1.2. With a
        // base stat of 100 and powerModifier 1 the power is 120.
        float baseChain = force * chainModifier;
        baseChain = baseChain > abilityCap ? abilityCap : baseChain;
        float power = baseStat * baseChain * powerModifier;

        return power;
    }

    public static float GetEffectivePowerModifier(CharacterComponent character, CharacterComponent target, float comboMultiplier, float criticalMultiplier, float factionMultiplier, float buffMultiplier, float abilityDefenseMultiplier)
    {
        float modifier = 1;

        // The level difference is an integer and is divided as a float. Example: levels 12 and 10
        // with variance 10 give 1.2. Mathf.Max keeps the value at 1 or more when the attacker is
        // lower, before the config bounds below apply.
        float levelMultiplier = Mathf.Max(1, 1 + (character.Character.Level - target.Character.Level) / (float)DataManager.Instance.GameConfiguration.CommandConfiguration.DamagePowVariance);
        float minRegulator = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.DamagePowVarianceMinRegulator;
        float maxRegulator = (float)DataManager.Instance.GameConfiguration.CommandConfiguration.DamagePowVarianceMaxRegulator;
        levelMultiplier = levelMultiplier < minRegulator ? minRegulator : levelMultiplier;
        levelMultiplier = levelMultiplier > maxRegulator ? maxRegulator : levelMultiplier;
        // Starts from 1, so the result is the product of all the multipliers after the level
        // factor is bounded.
        modifier *= levelMultiplier * criticalMultiplier * comboMultiplier * factionMultiplier * buffMultiplier * abilityDefenseMultiplier;

        return modifier;
    }

    public static float GetCriticalModifier(CharacterComponent character, CharacterComponent target)
    {
        CombatStats combatStats = character.Character.GetCombatStats();
        combatStats.Combine(character.BuffModifiers.GetCombatStatsModifier(target));
        combatStats.ClampZero();

        // Buff ratio bonuses scale the chances proportionally. A 0.2 crit chance with a 0.5 ratio
        // bonus becomes 0.2 × 1.5 = 0.3.
        CombatStatsRatios combatStatsRatio = character.BuffModifiers.GetCombatStatsMultiplierBonus(target);
        float critMultiplier = 1f + (float)combatStatsRatio.CriticalHitRatio;
        float fumbleMultiplier = 1f + (float)combatStatsRatio.FumbleHitRatio;

        float criticalValue = (float)combatStats.CriticalHitRatio * critMultiplier;
        float fumbleValue = (float)combatStats.FumbleHitRatio * fumbleMultiplier;

        // The two rolls are independent, so one attack can pass both checks. In that case neither
        // single-outcome test holds, and the result is 1 unless a value above 1 forces it.
        float dieCritRoll = UnityEngine.Random.Range(0f, 1f);
        float dieFumbleRoll = UnityEngine.Random.Range(0f, 1f);

        bool isCriticalHit = dieCritRoll < criticalValue;
        bool isFumbleHit = dieFumbleRoll < fumbleValue;

        //curCal is + and curFum is - ==> crit only
        if ((isCriticalHit && !isFumbleHit) || criticalValue > 1)
        {
            // If the crit branch is taken but the target cannot be crit, the code falls through to
            // return 1 without checking for a fumble.
            if (target.BuffModifiers.CanBeCrit())
            {
                return (float)DataManager.Instance.GameConfiguration.CommandConfiguration.CriticalHitModifier;
            }
        }
        //curCal is - and curFum is + ==> fumble only
        else if ((!isCriticalHit && isFumbleHit) || fumbleValue > 1)
        {
            return (float)DataManager.Instance.GameConfiguration.CommandConfiguration.FumbleHitModifier;
        }

        return 1;
    }

    public static string GetLocalizedTargetingType(TargetingType targetingType)
    {
        switch (targetingType)
        {
            case TargetingType.Self:
                return Localization.GetString("Skill_TargetType_Self");
            case TargetingType.AllAllies:
                return Localization.GetString("Skill_TargetType_Allies");
            case TargetingType.TargetedEnemy:
                return Localization.GetString("Skill_TargetType_Target");
            case TargetingType.AllEnemies:
                return Localization.GetString("Skill_TargetType_Enemies");
            case TargetingType.AllAlliesButSelf:
                return Localization.GetString("Skill_TargetType_AlliesButSelf");
            default:
                return string.Empty;
        }
    }

    #endregion Skill

    #region Formatting
    public static string GetSkillFormatted(Skill skill, int level, bool isFocus, int unlockLevel)
    {
        string displayString = skill.GetName() + "\n";
		displayString += GetDescriptionFormated(skill, level, isFocus, unlockLevel);
		
        return displayString;
    }

    public static string GetDescriptionFormated(Skill skill, int level, bool isFocus, int unlockLevel = -1)
    {
        string displayString = skill.GetDescription();

        // An effect whose activation conditions include a focus-action condition is listed only
        // when isFocus is true; every other effect is always listed.
        foreach (SkillEffect effect in skill.SkillEffects)
        {
            bool isFocusEffect = effect.ActivationConditions.Conditions.Any(c => c is SkillEffectConditionFocusAction);

            if ((isFocusEffect && isFocus) || !isFocusEffect)
            {
                // A newline goes in only when text already exists, so an empty skill description
                // does not start with a blank line.
                if (!string.IsNullOrEmpty(displayString))
                {
                    displayString += "\n";
                }
                displayString += GetSkillEffectFormatted(effect, level, unlockLevel);
            }
        }
        return displayString;
    }

    public static string GetSkillEffectFormatted(SkillEffect skillEffect, int level, int unlockLevel)
    {
        string displayString = string.Empty;

        string skillEffectStr = skillEffect.SkillEffectType.GetDescription(GetLocalizedTargetingType(skillEffect.TargetingType),level);
        if (!string.IsNullOrEmpty(skillEffectStr))
        {
            displayString += skillEffectStr;
        }

        if (skillEffect.SkillEffectType is SkillEffectTypeApplyBuff)
        {
            // -1 is the "no unlock level" value, and then the locked notice is left out. The
            // notice only appears on ApplyBuff effects.
            if (unlockLevel != -1)
            {
                displayString += "\n\n";
                displayString += string.Format(Localization.GetString(_unlockLocKey), unlockLevel);
            }

            displayString += "\n";
            displayString += GetBuffFormatted((skillEffect.SkillEffectType as SkillEffectTypeApplyBuff).BuffData, level);
        }

        if (skillEffect.SkillEffectType is SkillEffectTypeApplyTraitBuff)
        {
            // Unlike the ApplyBuff branch, no newline is inserted first, so the buff text follows
            // the effect text directly.
            displayString += GetBuffFormatted((skillEffect.SkillEffectType as SkillEffectTypeApplyTraitBuff).BuffData, level);
        }

        // Each activation condition adds its own line after the effect and buff text.
        foreach (ISkillEffectCondition condition in skillEffect.ActivationConditions.Conditions)
        {
            displayString += "\n";
            displayString += condition.GetDescription();
        }
        return displayString;
    }

    public static string GetBuffFormatted(BuffData buffData, int level)
    {
        string displayString = string.Empty;

        foreach (BuffEffectBase buffEffectData in buffData.BuffEffectDatas)
        {

            // Effects with an empty description are skipped, and the rest are joined with single
            // newlines and no trailing newline.
            string curBuffStr = buffEffectData.GetDescription(level);
            if (!string.IsNullOrEmpty(curBuffStr))
            {
                if (!string.IsNullOrEmpty(displayString))
                {
                    displayString += "\n";
                }
                displayString += curBuffStr;
            }
        }

        return displayString;
    }
    #endregion Formatting

    /// <summary>
    /// isPositive decides which name field gets the skill name. The text is shown on the given
    /// character's floating-text component.
    /// </summary>
    public static void ShowTraitActionText(CharacterComponent characterComponent, string skillName, bool isPositive)
    {
        ActionInfos actionInfos = new ActionInfos();
        if (isPositive)
        {
            actionInfos.TraitNamePlayer = skillName;
        }
        else
        {
            actionInfos.TraitNameEnemy = skillName;
        }
        characterComponent.HealthComponent.FloatingTextComponent.ShowActionText(actionInfos);
    }

    public static void ShowTraitsFloatingText(CharacterComponent character, CharacterComponent target, bool isAoE, ActionOutcomeType actionType, bool isPositive)
    {
        BuffEffectTextDisplayInfos infos = new BuffEffectTextDisplayInfos()
        {
            Target = target,
            IsAoE = isAoE,
            ActionType = actionType
        };

        // Finished buffs are skipped. Each remaining trait buff shows its name on the target at
        // most once, because the inner loop stops at the first effect that reports
        // ShouldShowOnAction.
        foreach (Buff buff in character.BuffHandler.ActiveTraitBuffs)
        {
            if (buff.IsFinished()) continue;
            foreach (BuffEffectBase buffEffectData in buff.BuffData.BuffEffectDatas)
            {
                if (buffEffectData.ShouldShowOnAction(infos))
                {
                    ShowTraitActionText(target, buff.BuffInfo.GetName(), isPositive);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The coroutine stops without calling onComplete when the slot has no tile. Otherwise it plays
    /// the consuming animation, waits its clip length, releases the tile, waits one frame, then
    /// spawns a tile of tileType.
    /// </summary>
    public static IEnumerator ConsumeAndReplaceAnimated(CharacterComponent characterComponent, SlotComponent slot, TileType tileType, StageManager stageManager, Action onComplete)
    {
        SlotComponent slotSrc = slot;

        if (slotSrc.Tile == null)
        {
            yield break;
        }

        // IsSwapping stays true from the start of the animation until the new tile is in place.
        slotSrc.IsSwapping = true;
        slotSrc.Tile.animation.wrapMode = WrapMode.ClampForever;
        slotSrc.Tile.animation.Play(slotSrc.Tile.ConsumingAnimation);
        yield return new WaitForSeconds(slotSrc.Tile.animation.GetClip(slotSrc.Tile.ConsumingAnimation).length);
        slotSrc.ReleaseTile(true);

        yield return null;

        slotSrc.InvokeTile(characterComponent.State == CharacterState.Defeated, false, tileType, false, DataManager.Instance.CurrentPlayer.Progression.FocusTilesUnlocked);
        slotSrc.IsSwapping = false;
        // The slot is marked usable only if both the character's buff modifiers and the stage's
        // fight rules allow the new tile's ability type.
        slotSrc.HasTarget = characterComponent.BuffModifiers.CanUseAbilityType(tileType.AbilityType) && stageManager.AdvancedFightRulesManager.PlayerCanUseAbility(tileType.AbilityType);

        if (onComplete != null)
        {
            onComplete();
        }
    }

    public static void StopEdgeGroup(BaseSkillInfos infos)
    {
        // Calls StopEdgeGroup with AbilityType.None on every face of the grid.
        for (int i = 0; i < infos.StageManager.GridManager.GridComponent.Faces.Length; i++)
        {
            infos.StageManager.GridManager.GridComponent.Faces[i].StopEdgeGroup(AbilityType.None);
        }
    }
    #endregion Utils
}

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Fields shared by every skill event payload: skill level, the acting character and the stage
    /// manager. The derived classes add the data specific to each event.
    /// </summary>
    public abstract class BaseSkillInfos
    {
        public int Level { get; set; }
        public CharacterComponent Character { get; set; }
        public StageManager StageManager { get; set; }
    }

    public class SkillInfos : BaseSkillInfos
    {
        public bool IsFocus { get; set; }
        public AbilityType AbilityType { get; set; }
        public int Force { get; set; }
        public bool IsCombo { get; set; }
        public float ComboBonus { get; set; }
        public int GridMeleeTilesCount { get; set; }
        public int GridRangedTilesCount { get; set; }
        public int GridSpecialTilesCount { get; set; }
        public int GridDefenseTilesCount { get; set; }
        public QuestType QuestType { get; set; }
        public int SameFactionQuantity { get; set; }
        public bool IsRepeat { get; set; }
        public bool IsAoE { get; set; }
    }

    public class GameStartInfos : BaseSkillInfos
    {
    }

    public class TurnStartInfos : BaseSkillInfos
    {
    }

    public class AttackInfos : BaseSkillInfos
    {
        public AbilityType AbilityType { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
        public bool IsFocus { get; set; }
        public bool IsRepeat { get; set; }
    }

    public class DefendInfos : BaseSkillInfos
    {
        public CharacterComponent Caster { get; set; }
        public AbilityType AbilityType { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
    }

    public class ApplyDamageInfos : BaseSkillInfos
    {
        public int Damage { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
    }

    public class ReceiveDamageInfos : BaseSkillInfos
    {
        public CharacterComponent Attacker { get; set; }
        public int Damage { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
    }

    public class HealInfos : BaseSkillInfos
    {
        public CharacterComponent Target { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
    }

    public class BeingHealedInfos : BaseSkillInfos
    {
        public CharacterComponent Caster { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
    }

    public class WillReceiveDamageInfos : BaseSkillInfos
    {
        public CharacterComponent Attacker { get; set; }
    }

    /// <summary>
    /// Data for one floating action text: the flags and modifiers decide which labels appear, and
    /// the amount is shown only once it has been set.
    /// </summary>
    public class ActionInfos
    {
        private int _amount;
        public bool NeedsAmount { get; private set; }
        public bool IsCritical = false;
        public bool IsFumbled = false;
        public bool IsFactionIncreased = false;
        public bool IsFactionDecreased = false;
        public float FactionDamageModifier;
        public bool IsFactionParty = false;
        public float FactionPartyDamageModifier;
        public Faction Faction;
        public string TraitNamePlayer;
        public string TraitNameEnemy;
        public bool IsResisted = false;
        public string ResistedBuffName;
        public HealthTextComponent.TextType TextType;

        /// <summary>
        /// Assigning a value, even 0, sets NeedsAmount. An instance whose Amount was never set
        /// keeps NeedsAmount false.
        /// </summary>
        public int Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                NeedsAmount = true;
            }
        }
    }
}
