/*
 * Keeps a character's buff effects as running totals: integer counters, float sums, lists of
 * ability types or connotations, and per-profile stat tables. Buffs add or remove their part
 * through the Set, Update and Modify methods, and combat code reads the combined result through
 * the getters. Most flags are counters or list entries, so overlapping buffs stack, and each
 * application needs a matching opposite call before the effect ends. Damage, heal and AoE
 * multipliers are stored as offsets and returned as 1 plus the sum. Stat tables keyed by profile
 * only apply when the key's Matches accepts a given target's profile.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class BuffModifiers
{
    #region PrivateDatas

    /// <summary>
    /// Counter, not a bool: each SetForcedTarget(true) adds one and each false subtracts one, so
    /// the flag holds while any applying buff remains.
    /// </summary>
    private int _isForcedTarget;
    private int _meleeAdditionalDamage;
    private int _rangedAdditionalDamage;
    private int _factionAdditionalDamage;
    private int _specialAdditionalDamage;
    
    /// <summary>
    /// Stored as an offset from 1, so zero means no change; GetGlobalDamageMultiplier adds the 1
    /// back.
    /// </summary>
    private float _globalDamageMultiplier;
    private CombatStats _combatDamageModifier = new CombatStats();
    /// <summary>
    /// Keys are tested with Matches against the target's profile, not looked up by equality, so
    /// several entries can apply to one target.
    /// </summary>
    private Dictionary<CharacterProfileInfo, CombatStats> _profileCombatStatModifier = new Dictionary<CharacterProfileInfo, CombatStats>();

    private int _additionalHeal;
    private float _globalHealMultiplier;

    private int _additionalDefense;

    private int _actionPointsRemoved;
    private float _speedRatioModifier;

    /// <summary>
    /// A List rather than a set, so the same connotation can be added by two buffs; Remove takes
    /// out one occurrence, and the block lasts until every copy is gone.
    /// </summary>
    private List<BuffConnotation> _cannotBeBuffedConnotation = new List<BuffConnotation>();
    
    private int _cannotBeHealed;
    private int _cannotBeCrit;

    /// <summary>
    /// When empty, no restriction applies; once it holds any type, only the listed types can be
    /// used (see CanUseAbilityType).
    /// </summary>
    private List<AbilityType> _forcedAbilityTypes = new List<AbilityType>();
    private List<AbilityType> _blockedAbilityTypes = new List<AbilityType>();
    private List<AbilityType> _cannotBeTargetedByAbilityTypes = new List<AbilityType>();

    /// <summary>
    /// The only ratio table that SetStatModifier writes and ResetGlobalDamageModifiers replaces;
    /// GetCombatStatsMultiplierBonus merges it into the result.
    /// </summary>
    private CombatStatsRatios _globalDamageStatMultiplier = new CombatStatsRatios();
    private CombatStatsRatios _combatStatsRatioMultiplier = new CombatStatsRatios();
    private Dictionary<CharacterProfileInfo, CombatStatsRatios> _profileCombatStatsRatiosMultiplier = new Dictionary<CharacterProfileInfo, CombatStatsRatios>();
    
    private float _multiplierAttackAoE;
    private float _multiplierDefenseAoE;
    #endregion

    #region GettersSetters
    /// <summary>
    /// Starts from the general modifier, then, when a target is given, combines every profile entry
    /// whose key Matches the target's profile. With a null target only the general modifier is
    /// returned.
    /// </summary>
    public CombatStats GetCombatStatsModifier(CharacterComponent target = null)
    {
        CombatStats combatStat = _combatDamageModifier;

        if (target != null)
        {
            foreach (KeyValuePair<CharacterProfileInfo, CombatStats> profileCombatStat in _profileCombatStatModifier)
            {
                if (profileCombatStat.Key.Matches(target.Character.Profile))
                {
                    combatStat.Combine(profileCombatStat.Value);
                }
            }
        }
        return combatStat;
    }

    /// <summary>
    /// Merges three sources in order: general ratio bonuses, the global stat table from
    /// SetStatModifier, then each profile entry that Matches the target.
    /// </summary>
    public CombatStatsRatios GetCombatStatsMultiplierBonus(CharacterComponent target = null)
    {
        CombatStatsRatios combatStat = this._combatStatsRatioMultiplier;
        combatStat.Combine(this._globalDamageStatMultiplier);
        if (target != null)
        {
            foreach (KeyValuePair<CharacterProfileInfo, CombatStatsRatios> profileCombatStat in this._profileCombatStatsRatiosMultiplier)
            {
                if (profileCombatStat.Key.Matches(target.Character.Profile))
                {
                    combatStat.Combine(profileCombatStat.Value);
                }
            }
        }

        return combatStat;
    }

    public bool CanBeBuffed(BuffConnotation connotation)
    {
        return !_cannotBeBuffedConnotation.Contains(connotation);
    }

    public bool CanUseAbilityType(AbilityType abilityType)
    {
        // Blocked takes priority over forced. Example: forced = [Special], blocked = [] gives
        // AttackMelee false and Special true; adding Special to blocked makes every type false.
        return !_blockedAbilityTypes.Contains(abilityType) && (_forcedAbilityTypes.Count == 0 || _forcedAbilityTypes.Contains(abilityType));
    }

    public bool CanMove()
    {
        // Reads only the blocked list, so a non-empty forced list that lacks Move does not stop
        // movement here, unlike CanUseAbilityType(Move).
        return !_blockedAbilityTypes.Contains(AbilityType.Move);
    }

    public bool CanBeHealed()
    {
        // Uses <= 0 rather than == 0, so a counter pushed below zero by extra false calls still
        // reads as healable.
        return _cannotBeHealed <= 0;
    }

    public bool CanBeCrit()
    {
        return _cannotBeCrit <= 0;
    }

    public bool CanBeTargetedByAbilityType(AbilityType abilityType)
    {
        return !_cannotBeTargetedByAbilityTypes.Contains(abilityType);
    }

    public int GetAdditionalMeleeDamage()
    {
        return _meleeAdditionalDamage;
    }

    public int GetAdditionalRangedDamage()
    {
        return _rangedAdditionalDamage;
    }

    public int GetAdditionalFactionDamage()
    {
        return _factionAdditionalDamage;
    }

    public int GetAdditionalSpecialDamage()
    {
        return _specialAdditionalDamage;
    }

    public float GetGlobalDamageMultiplier()
    {
        // Example: buffs adding 0.2 and -0.1 leave the sum at 0.1, so this returns 1.1.
        return 1 + _globalDamageMultiplier;
    }

    public int GetAdditionalDefense()
    {
        return _additionalDefense;
    }

    public int GetAdditionalHeal()
    {
        return _additionalHeal;
    }

    public float GetGlobalHealMultiplier()
    {
        return 1 + _globalHealMultiplier;
    }

    public int GetActionPointsRemoved()
    {
        return _actionPointsRemoved;
    }

    public float GetSpeedRatioModifier()
    {
        return _speedRatioModifier;
    }

    public bool IsForcedTarget()
    {
        // True while at least one more true than false call has been made to SetForcedTarget.
        return _isForcedTarget > 0;
    }
    
    public float GetAoEDamageMultiplier()
    {
        return 1+_multiplierAttackAoE;
    }
    
    public float GetAoEDefenseMultiplier()
    {
        return 1+_multiplierDefenseAoE;
    }

    #endregion GettersSetters
    #region Setters
    public void ModifyCombatStats(List<CharacterProfileInfo> profileInfos, CombatStats combatStats)
    {
        // A null or empty profile list means the stats apply to every target and go into the
        // general modifier.
        if (profileInfos == null || profileInfos.Count == 0)
        {
            _combatDamageModifier.Combine(combatStats);
        }
        else
        {
            for (int i = 0; i < profileInfos.Count; i++)
            {
                if (_profileCombatStatModifier.ContainsKey(profileInfos[i]))
                {
                    _profileCombatStatModifier[profileInfos[i]].Combine(combatStats);
                }
                else
                {
                    // The first bonus for a profile is stored as given; later bonuses for the same
                    // profile are combined into that stored entry.
                    _profileCombatStatModifier.Add(profileInfos[i],combatStats);
                }
            }
        }
    }

    /// <summary>
    /// Same routing as ModifyCombatStats, but for ratio bonuses: no profiles means the general
    /// table, otherwise a per-profile entry.
    /// </summary>
    public void ModifyCombatStatsPercentage(List<CharacterProfileInfo> profileInfos, CombatStatsRatios statsBonus)
    {
        if (profileInfos == null || profileInfos.Count == 0)
        {
            _combatStatsRatioMultiplier.Combine(statsBonus);
        }
        else
        {
            for (int i = 0; i < profileInfos.Count; i++)
            {
                if (_profileCombatStatsRatiosMultiplier.ContainsKey(profileInfos[i]))
                {
                    _profileCombatStatsRatiosMultiplier[profileInfos[i]].Combine(statsBonus);
                }
                else
                {
                    _profileCombatStatsRatiosMultiplier.Add(profileInfos[i], statsBonus);
                }
            }
        }
    }

    public void SetCannotBeBuffed(bool cannotBeBuffed, BuffConnotation connotation)
    {
        if (cannotBeBuffed)
        {
            // Adds one entry for each call, so two buffs blocking the same connotation need two
            // Remove calls to lift it.
            _cannotBeBuffedConnotation.Add(connotation);
        }
        else
        {
            _cannotBeBuffedConnotation.Remove(connotation);
        }
    }

    public void SetForceAbilityType(bool force, AbilityType abilityType)
    {
        if (force)
        {
            _forcedAbilityTypes.Add(abilityType);
        }
        else
        {
            _forcedAbilityTypes.Remove(abilityType);
        }
    }

    public void SetBlockAbilityType(bool block, AbilityType abilityType)
    {
        if (block)
        {
            _blockedAbilityTypes.Add(abilityType);
        }
        else
        {
            _blockedAbilityTypes.Remove(abilityType);
        }
    }

    public void SetCannotBeTargetedByAbilityType(bool cannotBeTargeted, AbilityType abilityType)
    {
        if (cannotBeTargeted)
        {
            _cannotBeTargetedByAbilityTypes.Add(abilityType);
        }
        else
        {
            _cannotBeTargetedByAbilityTypes.Remove(abilityType);
        }
    }

    public void SetForcedTarget(bool forcedTarget)
    {
        // Example: true, true, false leaves the counter at 1, so IsForcedTarget stays true until
        // one more false call.
        _isForcedTarget += forcedTarget ? 1 : -1;
    }

    public void SetCannotBeHealed(bool cannotBeHealed)
    {
        _cannotBeHealed += cannotBeHealed ? 1 : -1;
    }

    public void SetCannotBeCrit(bool cannotBeCrit)
    {
        _cannotBeCrit += cannotBeCrit ? 1 : -1;
    }

    public void UpdateMeleeAdditionalDamage(int variation)
    {
        _meleeAdditionalDamage += variation;
    }

    public void UpdateRangedAdditionalDamage(int variation)
    {
        _rangedAdditionalDamage += variation;
    }

    public void UpdateFactionAdditionalDamage(int variation)
    {
        _factionAdditionalDamage += variation;
    }

    public void UpdateSpecialAdditionalDamage(int variation)
    {
        _specialAdditionalDamage += variation;
    }

    public void UpdateGlobalDamageMultiplier(float multiplier)
    {
        _globalDamageMultiplier += multiplier;
    }
    
    /// <summary>
    /// Drops the accumulated global damage offset and the global stat table set through
    /// SetStatModifier. Other stat modifiers and profile tables are left as they are.
    /// </summary>
    public void ResetGlobalDamageModifiers()
    {
        _globalDamageMultiplier = 0;
        _globalDamageStatMultiplier = new CombatStatsRatios();
    }

    public void UpdateAdditionalHealModifer(int variation)
    {
        _additionalHeal += variation;
    }

    public void UpdateGlobalHealMultiplier(float multiplier)
    {
        _globalHealMultiplier += multiplier;
    }
    
    public void ResetGlobalHealModifiers()
    {
        _globalHealMultiplier = 0;
    }

    public void UpdateAdditionalDefenseModifer(int variation)
    {
        _additionalDefense += variation;
    }

    public void UpdateActionPointsRemoved(int quantity)
    {
        _actionPointsRemoved += quantity;
    }

    public void UpdateSpeedRatioModifier(float variation)
    {
        _speedRatioModifier += variation;
    }

    public void SetAoEMultiplierModifier(float modifier, bool onDamageReceived)
    {
        // The flag chooses the side: true changes incoming-AoE scaling (GetAoEDefenseMultiplier),
        // false changes outgoing (GetAoEDamageMultiplier).
        if (onDamageReceived)
        {
            _multiplierDefenseAoE += modifier;
        }
        else
        {
            _multiplierAttackAoE += modifier;
        }
    }
    
    public void SetStatModifier(StatsType type, float value)
    {
        // Assigns through SetStatByType instead of adding to the current value, and targets the
        // table that ResetGlobalDamageModifiers clears.
        _globalDamageStatMultiplier.SetStatByType(type, value);
    }
    #endregion Setters
}
