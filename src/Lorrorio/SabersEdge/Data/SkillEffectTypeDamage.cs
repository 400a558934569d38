/*
 * Computes and applies one damage hit from a skill, and carries its settings through Thrift.
 * OnSkill gathers ability-type bonuses, a per-level power or focus value, faction, critical, stat,
 * AoE, same-faction and AI level-gap factors, and folds them into one negative amount. It applies
 * that amount to the target and fires trigger hooks for both characters before and after. The
 * per-level lists and key also feed the localized descriptions. Property setters raise __isset
 * flags, which ToString reads; Read fills the fields by Thrift field ID and Write emits them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.Localization;
using System.Text;
using Lorrorio.SabersEdge.Services;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Damage variant of a skill effect; it exposes its settings as Thrift-serializable properties
  /// and resolves the hit in OnSkill.
  /// </summary>
  [Serializable]
    public class SkillEffectTypeDamage : SkillEffectTypeBase, TBase, IComponent, ISkillEffectType
    {
        /// <summary>
        /// Records which properties have been assigned through their setters; ToString checks these
        /// flags, while Write decides by null checks instead.
        /// </summary>
        public Isset __isset;
        /// <summary>
        /// One flag per property, all false on a new instance until the matching setter runs.
        /// </summary>
        [Serializable]
        public struct Isset {
            public bool id;
            public bool descLocKey;
            public bool powerModifierLvls;
            public bool focusModiferLvls;
            public bool applyFactionModifier;
        }

        /// <summary>
        /// Leaves every field at its default: null strings and lists, false flag and false flags in
        /// __isset.
        /// </summary>
        public SkillEffectTypeDamage() {
        }

        private string _id;

        /// <summary>
        /// Each setter below raises its __isset flag even when assigned null, and Read assigns
        /// through these setters, so every field read from the stream is flagged.
        /// </summary>
        public string Id {
            get {
                return _id;
            }
            set {
                __isset.id = true;
                _id = value;
            }
        }

        private string _descLocKey;

        public string DescLocKey {
            get {
                return _descLocKey;
            }
            set {
                __isset.descLocKey = true;
                _descLocKey = value;
            }
        }

        /// <summary>
        /// Per-level multipliers looked up by skill level through SkillHelper when the hit is not a
        /// focus use; also shown in the descriptions as percentages.
        /// </summary>
        private List<double> _powerModifierLvls;

        public List<double> PowerModifierLvls {
            get {
                return _powerModifierLvls;
            }
            set {
                __isset.powerModifierLvls = true;
                _powerModifierLvls = value;
            }
        }

        /// <summary>
        /// Counterpart of PowerModifierLvls used when infos.IsFocus is true; it is the third
        /// description argument.
        /// </summary>
        private List<double> _focusModiferLvls;

        public List<double> FocusModiferLvls {
            get {
                return _focusModiferLvls;
            }
            set {
                __isset.focusModiferLvls = true;
                _focusModiferLvls = value;
            }
        }

        /// <summary>
        /// Gates the same-faction multiplier in OnSkill and the party floating text that goes with
        /// it.
        /// </summary>
        private bool _applyFactionModifier;

        public bool ApplyFactionModifier {
            get {
                return _applyFactionModifier;
            }
            set {
                __isset.applyFactionModifier = true;
                _applyFactionModifier = value;
            }
        }

        /// <summary>
        /// The order is fixed: will-receive trigger, factor reads, damage sum, attack/defend
        /// triggers, global multiplier, floating texts, damage, buff notice, apply/receive
        /// triggers, then the global modifier reset.
        /// </summary>
        public override void OnSkill(SkillInfos infos, CharacterComponent target)
        {
            WillReceiveDamageInfos willReceiveDamageInfo = new WillReceiveDamageInfos{
                Character = target,
                StageManager = infos.StageManager,
                Attacker = infos.Character,
            };
            // Runs before any modifier below is read, so every read that follows sees the state
            // this trigger leaves.
            target.Character.WillReceiveDamageTrigger(willReceiveDamageInfo);

            // Flat extra damage taken from the target's buffs for the ability type; it stays 0 for
            // any other type. It is subtracted after negation, so a positive value deepens the
            // hit.
            int onHitAndMiss = 0;
            if (infos.AbilityType == AbilityType.AttackMelee)
            {
                onHitAndMiss = target.BuffModifiers.GetAdditionalMeleeDamage();
            }
            else if (infos.AbilityType == AbilityType.AttackRanged)
            {
                onHitAndMiss = target.BuffModifiers.GetAdditionalRangedDamage();
            }
            else if (infos.AbilityType == AbilityType.Faction)
            {
                onHitAndMiss = target.BuffModifiers.GetAdditionalFactionDamage();
            }
            else if (infos.AbilityType == AbilityType.Special)
            {
                onHitAndMiss = target.BuffModifiers.GetAdditionalSpecialDamage();
            }

            // Focus uses the focus list, otherwise the power list; the level value is narrowed
            // from double to float.
            float powerModifierLvl = infos.IsFocus ? (float)SkillHelper.GetValueForLevel(FocusModiferLvls, infos.Level)
                : (float)SkillHelper.GetValueForLevel(PowerModifierLvls, infos.Level);

            // Attacker's faction against the target's; a value other than 1 also triggers the
            // faction floating text further down.
            float targetFactionDamageModifier = infos.Character.Character.Profile.Faction.GetDamageModifierAgainstFaction(target.Character.Profile.Faction);

            // Read below as a three-way case: above 1 means critical, below 1 means fumbled,
            // exactly 1 means neither.
            float criticalStatModifier = SkillHelper.GetCriticalModifier(infos.Character, target);

            // Multiply attacker and defender stat ratio by (1 + buffModifier percentage)
            float attackerStatsModifier = 1f + infos.Character.BuffModifiers.GetCombatStatsMultiplierBonus(target).GetStatRatioByAbilityType(infos.AbilityType);
            // Target defense factor: with a defense ratio of 0.2, a buff modifier of 0.1 and a
            // multiplier bonus of 0.5, targetStats = 1 - (0.2 + 0.1) * 1.5 = 0.55. This method
            // applies no clamp to it.
            float targetStatsModifier = target.Character.GetCombatStats().GetDefenseStatRatioByAbilityType(infos.AbilityType);
            float targetStatsModifierPlus = target.BuffModifiers.GetCombatStatsModifier(infos.Character).GetDefenseStatRatioByAbilityType(infos.AbilityType);
            float targetStatsMultiplierBonus = 1 + target.BuffModifiers.GetCombatStatsMultiplierBonus(infos.Character).GetDefenseStatRatioByAbilityType(infos.AbilityType);
            float targetStats = 1 - (targetStatsModifier + targetStatsModifierPlus) * targetStatsMultiplierBonus;

            // Base power from the level value and force, scaled by one combined factor built from
            // combo, critical, faction, attacker and target stat values.
            var skillPower = SkillHelper.GetSkillPower(infos.Character, target, infos.AbilityType, infos.Force, powerModifierLvl);
            var effectivePowerModifier = SkillHelper.GetEffectivePowerModifier(infos.Character, target, infos.ComboBonus, criticalStatModifier, targetFactionDamageModifier, attackerStatsModifier, targetStats);
            var multipliedSkillPower = skillPower * effectivePowerModifier;

            // Increase damage for AoE
            if (infos.IsAoE)
            {
                // AoE hits scale by the attacker's AoE damage multiplier times the target's AoE
                // defense multiplier.
                multipliedSkillPower *= infos.Character.BuffModifiers.GetAoEDamageMultiplier() * target.BuffModifiers.GetAoEDefenseMultiplier();
            }

            // Increase damage between same faction players
            float factionModifier = 1.0f;
            if (ApplyFactionModifier)
            {
                // Looked up by the count of same-faction members and kept in factionModifier for
                // the party text; it stays 1.0 when the flag is off.
                factionModifier = DataManager.Instance.GameConfiguration.CommandConfiguration.GetFactionMembersModifier(infos.SameFactionQuantity);
                multipliedSkillPower *= factionModifier;
            }

            // Increase damage for AI after target level gap of certain quest type
            if (infos.Character.IsAIPlayer)
            {
                // Only AI attackers pass through here; the first active regulator whose quest
                // types include the current quest type applies, and the break keeps it to one.
                IEnumerable<PowerRegulator> powerRegulators = ServiceLocator.Get<IDataService>().PowerRegulators;
                if (powerRegulators != null)
                {
                    foreach (PowerRegulator powerRegulator in powerRegulators)
                    {
                        if (powerRegulator.Active && powerRegulator.QuestTypes.Contains(infos.QuestType))
                        {
                            // Level-gap boost: attacker level 12, target 10, variance 20 gives 1 +
                            // 2/20 = 1.1; a lower-level attacker yields a ratio below 1, which
                            // Math.Max raises to 1, so this never lowers damage.
                            multipliedSkillPower *= Math.Max(1f + ((infos.Character.Character.Level - target.Character.Level) / (float)powerRegulator.PowerVariance), 1f);
                            break;
                        }
                    }
                }
            }
                
            // The cast truncates toward zero before negation; 120.7 power and 5 flat extra give
            // -120 - 5 = -125. Damage travels as a negative amount from here on.
            int amount = -(int)multipliedSkillPower - onHitAndMiss;

            // Fires before the global damage multiplier is read on the next line, so that read
            // reflects what these triggers leave behind.
            TriggerAttackAndDefend(infos, target, criticalStatModifier);

            // Scaled and truncated again: -125 with a global multiplier of 1.2 gives -150.
            int finalAmount = (int)(amount * infos.Character.BuffModifiers.GetGlobalDamageMultiplier());

            // Each of the three floating texts below appears only when its modifier differs from
            // 1.
            if (criticalStatModifier != 1f)
            {
                ActionInfos action = new ActionInfos{
                    IsCritical = criticalStatModifier > 1f,
                    IsFumbled = criticalStatModifier < 1f
                };
                target.HealthComponent.FloatingTextComponent.ShowActionText(action);
            }
            // Shows whether the faction matchup raised or lowered damage, with the modifier and
            // the target's faction.
            if (targetFactionDamageModifier != 1f) {
                ActionInfos action = new ActionInfos{
                    IsFactionIncreased = targetFactionDamageModifier > 1f,
                    IsFactionDecreased = targetFactionDamageModifier < 1f,
                    FactionDamageModifier = targetFactionDamageModifier,
                    Faction = target.Character.Profile.Faction
                };
                target.HealthComponent.FloatingTextComponent.ShowActionText(action);
            }
            // Party text for the same-faction multiplier, tagged with the attacker's faction.
            if (ApplyFactionModifier && factionModifier != 1f) {
                ActionInfos action = new ActionInfos{
                    IsFactionParty = true,
                    FactionPartyDamageModifier = factionModifier,
                    Faction = infos.Character.Character.Profile.Faction
                };
                target.HealthComponent.FloatingTextComponent.ShowActionText(action);
            }

            // Only Amount is set, holding the negative final damage.
            ActionInfos actionInfos = new ActionInfos{
                Amount = finalAmount
            };

            target.ApplyAttackDamage(actionInfos);

            // Buffs are told of the hit after the damage has been applied.
            target.BuffHandler.OnCharacterDamaged();

            // Both triggers receive the same negative finalAmount that was applied to the target.
            TriggerApplyAndReceiveDamage(infos, target, finalAmount, criticalStatModifier);

            // The reset comes after TriggerApplyAndReceiveDamage, so the handlers it fires still
            // see the global damage multiplier.
            infos.Character.BuffModifiers.ResetGlobalDamageModifiers();

            // Trait texts are shown both ways: as damage dealt from the attacker to the target,
            // and as damage received from the target's side.
            SkillHelper.ShowTraitsFloatingText(infos.Character, target, infos.IsAoE, ActionOutcomeType.AttackDealt, true);
            SkillHelper.ShowTraitsFloatingText(target, infos.Character, infos.IsAoE, ActionOutcomeType.AttackReceived, false);
        }

        /// <summary>
        /// Fires the attacker's AttackTrigger and then the target's DefendTrigger, with critical
        /// and fumble flags taken from the same multiplier.
        /// </summary>
        private void TriggerAttackAndDefend(SkillInfos infos, CharacterComponent target, float criticalMultiplier) {
            AttackInfos attackInfos = new AttackInfos{
                Character = infos.Character,
                StageManager = infos.StageManager,
                AbilityType = infos.AbilityType,
                IsFocus = infos.IsFocus,
                IsRepeat = infos.IsRepeat,
                IsCritical = criticalMultiplier > 1f,
                IsFumbled = criticalMultiplier < 1f
            };
            infos.Character.Character.AttackTrigger(attackInfos);

            DefendInfos defendInfos = new DefendInfos{
                Character = target,
                Caster = infos.Character,
                StageManager = infos.StageManager,
                AbilityType = infos.AbilityType,
                IsCritical = criticalMultiplier > 1f,
                IsFumbled = criticalMultiplier < 1f
            };
            target.Character.DefendTrigger(defendInfos);
        }

        /// <summary>
        /// Fires the attacker's ApplyDamageTrigger and then the target's ReceiveDamageTrigger, both
        /// carrying the damage value passed in.
        /// </summary>
        private void TriggerApplyAndReceiveDamage(SkillInfos infos, CharacterComponent target, int damage, float criticalMultiplier) {
            ApplyDamageInfos applyDamageInfos = new ApplyDamageInfos{
                Character = infos.Character,
                StageManager = infos.StageManager,
                Damage = damage,
                IsCritical = criticalMultiplier > 1f,
                IsFumbled = criticalMultiplier < 1f,
            };
            infos.Character.Character.ApplyDamageTrigger(applyDamageInfos);

            ReceiveDamageInfos receiveDamageInfo = new ReceiveDamageInfos{
                Character = target,
                Attacker = infos.Character,
                StageManager = infos.StageManager,
                Damage = damage,
                IsCritical = criticalMultiplier > 1f,
                IsFumbled = criticalMultiplier < 1f,
            };
            target.Character.ReceiveDamageTrigger(receiveDamageInfo);
        }

        /// <summary>
        /// A null key yields an empty string; otherwise the localized pattern receives {0}
        /// targeting, {1} the power value and {2} the focus value for the level, both through
        /// GetAbsPercValueForLevel.
        /// </summary>
        public override string GetDescription(string localizedTargeting, int level)
        {
            if (DescLocKey == null)
            {
                return string.Empty;
            }
            return string.Format(
                Localization.Localization.GetString(DescLocKey), 
                localizedTargeting, 
                SkillHelper.GetAbsPercValueForLevel(PowerModifierLvls, level),
                SkillHelper.GetAbsPercValueForLevel(FocusModiferLvls, level)
            );
        }

        /// <summary>
        /// Same key and placeholders as GetDescription, but {1} and {2} hold the change between
        /// fromLevel and toLevel.
        /// </summary>
        public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
        {
            if (DescLocKey == null)
            {
                return string.Empty;
            }
            return string.Format(
                Localization.Localization.GetString(DescLocKey), 
                localizedTargeting, 
                SkillHelper.GetAbsPercValueDiff(PowerModifierLvls, fromLevel, toLevel),
                SkillHelper.GetAbsPercValueDiff(FocusModiferLvls, fromLevel, toLevel)
            );
        }

        /// <summary>
        /// Reads fields until the Stop marker and dispatches by ID: 1 Id, 2 power list, 3 focus
        /// list, 5 key, 7 flag. A field with the wrong wire type is skipped, and fields absent from
        /// the stream keep their current values.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) {
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        if (field.Type == TType.String) {
                            Id = iprot.ReadString();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.String) {
                            DescLocKey = iprot.ReadString();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.List) {
                            // A fresh list replaces any earlier one, so a repeated field keeps
                            // only its last occurrence; assigning through the setter also raises
                            // its flag.
                            PowerModifierLvls = new List<double>();
                            TList powerList = iprot.ReadListBegin();
                            for (int index = 0; index < powerList.Count; ++index)
                            {
                                double element = iprot.ReadDouble();
                                PowerModifierLvls.Add(element);
                            }
                            iprot.ReadListEnd();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.List) {
                            FocusModiferLvls = new List<double>();
                            TList focusList = iprot.ReadListBegin();
                            for (int index = 0; index < focusList.Count; ++index)
                            {
                                double element = iprot.ReadDouble();
                                FocusModiferLvls.Add(element);
                            }
                            iprot.ReadListEnd();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.Bool) {
                            ApplyFactionModifier = iprot.ReadBool();
                        } else {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are skipped, so data carrying extra fields still reads.
                    default:
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Null strings and lists are left out, while applyFactionModifier is always written
        /// whatever its flag. One TField instance is reused for every field.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("SkillEffectTypeDamage");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (Id != null) {
                field.Name = "id";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Id);
                oprot.WriteFieldEnd();
            }
            if (PowerModifierLvls != null) {
                field.Name = "powerModifierLvls";
                field.Type = TType.List;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                // List header with element type and count; Read trusts this count to know how many
                // doubles follow.
                oprot.WriteListBegin(new TList(TType.Double, PowerModifierLvls.Count));
                foreach (double element in PowerModifierLvls)
                {
                    oprot.WriteDouble(element);
                }
                oprot.WriteListEnd();
                oprot.WriteFieldEnd();
            }
            if (FocusModiferLvls != null) {
                field.Name = "focusModiferLvls";
                field.Type = TType.List;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteListBegin(new TList(TType.Double, FocusModiferLvls.Count));
                foreach (double element in FocusModiferLvls)
                {
                    oprot.WriteDouble(element);
                }
                oprot.WriteListEnd();
                oprot.WriteFieldEnd();
            }
            if (DescLocKey != null) {
                field.Name = "descLocKey";
                field.Type = TType.String;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(DescLocKey);
                oprot.WriteFieldEnd();
            }
            field.Name = "applyFactionModifier";
            field.Type = TType.Bool;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(ApplyFactionModifier);
            oprot.WriteFieldEnd();
            // The Stop marker is what ends Read's loop.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// A reference field is printed only when it is non-null and its flag is set; the bool is
        /// printed by its flag alone. Lists go through Append(object), so their own ToString text
        /// is written.
        /// </summary>
        public override string ToString() {
            StringBuilder builder = new StringBuilder("SkillEffectTypeDamage(");
            bool first = true;
            if (Id != null && __isset.id) {
                if (!first) { builder.Append(", "); }
                first = false;
                builder.Append("Id: ");
                builder.Append(Id);
            }
            if (DescLocKey != null && __isset.descLocKey) {
                if (!first) { builder.Append(", "); }
                first = false;
                builder.Append("DescLocKey: ");
                builder.Append(DescLocKey);
            }
            if (PowerModifierLvls != null && __isset.powerModifierLvls) {
                if (!first) { builder.Append(", "); }
                first = false;
                builder.Append("PowerModifierLvls: ");
                builder.Append(PowerModifierLvls);
            }
            if (FocusModiferLvls != null && __isset.focusModiferLvls) {
                if (!first) { builder.Append(", "); }
                first = false;
                builder.Append("FocusModiferLvls: ");
                builder.Append(FocusModiferLvls);
            }
            if (__isset.applyFactionModifier) {
                if (!first) { builder.Append(", "); }
                first = false;
                builder.Append("ApplyFactionModifier: ");
                builder.Append(ApplyFactionModifier);
            }
            builder.Append(")");
            return builder.ToString();
        }

        #region ISkillEffectType Members

        /// <summary>
        /// Explicit interface member that forwards reads and writes to the SkillName member on the
        /// base type.
        /// </summary>
        string ISkillEffectType.SkillName
        {
            get
            {
                return SkillName;
            }
            set
            {
                SkillName = value;
            }
        }

        #endregion
    }
}
