/*
 * A buff effect that adds or removes flat or percentage combat stat modifiers on a character, with
 * its data read from and written to a Thrift protocol. On apply and on removal it takes the value
 * for the buff level from ValueLvls, negates it for removal, copies it into every stat listed in
 * StatsTypes, and passes the result to the character's BuffModifiers for the profiles resolved
 * from CharacterProfileInfoIds. ShouldShowOnAction decides whether the effect matters for a given
 * action outcome and target. The description methods fill a localized string with the level value
 * or the difference between two levels. Properties set an Isset flag when assigned; Read fills
 * them through those setters, and Write and ToString use null checks and the flags to choose which
 * fields to emit.
 */
namespace Lorrorio.SabersEdge.Data {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;

  [Serializable]
  public class BuffEffectModifierStat : BuffEffectBase, TBase, IBuffEffect
  {
    /// <summary>
    /// Cache filled on the first read of CharacterProfileInfos and never reset, so changing
    /// CharacterProfileInfoIds after that read does not change which profiles are affected.
    /// </summary>
    private List<CharacterProfileInfo> _characterProfileInfos;
    private string _id;
    private string _descLocKey;
    private List<double> _valueLvls;
    private List<StatsType> _statsTypes;
    private bool _valueIsPercentage;
    private List<string> _characterProfileInfoIds;
    /// <summary>
    /// Records which properties have been assigned through their setters, including assignments
    /// made by Read; ToString consults it, Write does not.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool descLocKey;
      public bool valueLvls;
      public bool statsTypes;
      public bool valueIsPercentage;
      public bool characterProfileInfoIds;
    }

    public BuffEffectModifierStat() {
    }

    /// <summary>
    /// OnApply and OnRemove must get the same infos.Level for the removal to cancel the apply,
    /// because each one recomputes the value from ValueLvls at that level.
    /// </summary>
    public override void OnApply(BuffInfos infos) {
      if (ValueIsPercentage) infos.Character.BuffModifiers.ModifyCombatStatsPercentage(CharacterProfileInfos, GetCombatStatsPercentageModifier(true, infos.Level));
      else infos.Character.BuffModifiers.ModifyCombatStats(CharacterProfileInfos, GetCombatStatsModifier(true, infos.Level));
    }

    public override void OnRemove(BuffInfos infos) {
      if (ValueIsPercentage) infos.Character.BuffModifiers.ModifyCombatStatsPercentage(CharacterProfileInfos, GetCombatStatsPercentageModifier(false, infos.Level));
      else infos.Character.BuffModifiers.ModifyCombatStats(CharacterProfileInfos, GetCombatStatsModifier(false, infos.Level));
    }

    /// <summary>
    /// True only when the action type maps to one of the listed stats and at least one resolved
    /// profile matches the target's profile; with no resolved profiles Any returns false.
    /// </summary>
    public override bool ShouldShowOnAction(BuffEffectTextDisplayInfos infos) {
      return AffectsAbility(infos.ActionType) && CharacterProfileInfos.Any((p) => infos.Target.Character.Profile.Matches(p));
    }

    /// <summary>
    /// Attacks dealt match any attack stat, heals dealt and defense match only Special, attacks
    /// received match any defense ratio, and heals received match HealingRatio. Any other outcome
    /// returns false, as do stats such as Health or SpeedRatio, which no branch checks.
    /// </summary>
    private bool AffectsAbility(ActionOutcomeType actionType) {
      if (actionType == ActionOutcomeType.AttackDealt) return StatsTypes.Any((s) => s == StatsType.AttackMelee || s == StatsType.AttackRanged || s == StatsType.Faction || s == StatsType.Special);
      else if (actionType == ActionOutcomeType.HealDealt) return StatsTypes.Any((s) => s == StatsType.Special);
      else if (actionType == ActionOutcomeType.Defense) return StatsTypes.Any((s) => s == StatsType.Special);
      else if (actionType == ActionOutcomeType.AttackReceived) return StatsTypes.Any((s) => s == StatsType.MeleeDefenseRatio || s == StatsType.RangedDefenseRatio || s == StatsType.FactionDefenseRatio || s == StatsType.SpecialDefenseRatio);
      else if (actionType == ActionOutcomeType.HealReceived) return StatsTypes.Any((s) => s == StatsType.HealingRatio);

      return false;
    }

    /// <summary>
    /// Every listed stat gets the same level value; stats not listed keep whatever a new
    /// CombatStats holds, and a stat listed twice is simply written twice with the same value.
    /// </summary>
    private CombatStats GetCombatStatsModifier(bool onApply, int level) {
      CombatStats stats = new CombatStats();

      double statValue = SkillHelper.GetValueForLevel<double>(ValueLvls, level);
      // Negation lets the same method subtract what apply added. Example: a level value of 12.7
      // gives Melee 12 on apply, and -12.7 gives Melee -12 on remove, because the int cast
      // truncates toward zero, so the two cancel.
      if (!onApply) statValue *= -1f;

      foreach (var statsType in StatsTypes) {
        switch (statsType) {
          case StatsType.AttackMelee:
            // Integer stats (Melee, Ranged, Faction, Special, Health, SpeedAtStart) take the
            // truncated value; ratio stats keep the full double.
            stats.Melee = (int)statValue;
            break;
          case StatsType.AttackRanged:
            stats.Ranged = (int)statValue;
            break;
          case StatsType.Faction:
            stats.Faction = (int)statValue;
            break;
          case StatsType.Special:
            stats.Special = (int)statValue;
            break;
          case StatsType.Health:
            stats.Health = (int)statValue;
            break;
          case StatsType.ShieldRatio:
            stats.ShieldRatio = statValue;
            break;
          case StatsType.HealingRatio:
            stats.HealingRatio = statValue;
            break;
          case StatsType.MeleeDefenseRatio:
            stats.MeleeDefenseRatio = statValue;
            break;
          case StatsType.RangedDefenseRatio:
            stats.RangedDefenseRatio = statValue;
            break;
          case StatsType.FactionDefenseRatio:
            stats.FactionDefenseRatio = statValue;
            break;
          case StatsType.SpecialDefenseRatio:
            stats.SpecialDefenseRatio = statValue;
            break;
          case StatsType.ResistanceRatio:
            stats.ResistanceRatio = statValue;
            break;
          case StatsType.CriticalHitRatio:
            stats.CriticalHitRatio = statValue;
            break;
          case StatsType.FumbleHitRatio:
            stats.FumbleHitRatio = statValue;
            break;
          case StatsType.SpeedRatio:
            stats.SpeedRatio = statValue;
            break;
          case StatsType.SpeedAtStart:
            stats.SpeedAtStart = (int)statValue;
            break;
          case StatsType.ModifierPow:
            stats.ModifierPOW = statValue;
            break;
          default:
            // Reached for StatsType values with no case here, including integers from Read that
            // match no enum member; that stat is skipped and the rest of the list is still
            // processed.
            UnityEngine.Debug.LogError("Unsupported StatsType value for BuffEffectModifierStat");
            break;
        }
      }

      return stats;
    }

    /// <summary>
    /// Same mapping into CombatStatsRatios, but every field takes the double unchanged, including
    /// Health and SpeedAtStart, which the flat path truncates.
    /// </summary>
    private CombatStatsRatios GetCombatStatsPercentageModifier(bool onApply, int level) {
      CombatStatsRatios statsPerc = new CombatStatsRatios();

      double statValue = SkillHelper.GetValueForLevel<double>(ValueLvls, level);
      if (!onApply) statValue *= -1f;
      foreach (var statsType in StatsTypes) {
        switch (statsType) {
          case StatsType.AttackMelee:
            statsPerc.Melee = statValue;
            break;
          case StatsType.AttackRanged:
            statsPerc.Ranged = statValue;
            break;
          case StatsType.Faction:
            statsPerc.Faction = statValue;
            break;
          case StatsType.Special:
            statsPerc.Special = statValue;
            break;
          case StatsType.Health:
            statsPerc.Health = statValue;
            break;
          case StatsType.ShieldRatio:
            statsPerc.ShieldRatio = statValue;
            break;
          case StatsType.HealingRatio:
            statsPerc.HealingRatio = statValue;
            break;
          case StatsType.MeleeDefenseRatio:
            statsPerc.MeleeDefenseRatio = statValue;
            break;
          case StatsType.RangedDefenseRatio:
            statsPerc.RangedDefenseRatio = statValue;
            break;
          case StatsType.FactionDefenseRatio:
            statsPerc.FactionDefenseRatio = statValue;
            break;
          case StatsType.SpecialDefenseRatio:
            statsPerc.SpecialDefenseRatio = statValue;
            break;
          case StatsType.ResistanceRatio:
            statsPerc.ResistanceRatio = statValue;
            break;
          case StatsType.CriticalHitRatio:
            statsPerc.CriticalHitRatio = statValue;
            break;
          case StatsType.FumbleHitRatio:
            statsPerc.FumbleHitRatio = statValue;
            break;
          case StatsType.SpeedRatio:
            statsPerc.SpeedRatio = statValue;
            break;
          case StatsType.SpeedAtStart:
            statsPerc.SpeedAtStart = statValue;
            break;
          case StatsType.ModifierPow:
            statsPerc.ModifierPOW = statValue;
            break;
          default:
            UnityEngine.Debug.LogError("Unsupported StatsType value for BuffEffectModifierStat");
            break;
        }
      }

      return statsPerc;
    }

    /// <summary>
    /// The localized text gets one format argument: the magnitude of the level value, so -5 is
    /// shown as 5. Percentage values come from GetPercValueForLevel instead of the plain lookup.
    /// </summary>
    public override string GetDescription(int level) {
      if (DescLocKey == null) return string.Empty;

      return string.Format(
        Localization.Localization.GetString(DescLocKey),
        (ValueIsPercentage) ? UnityEngine.Mathf.Abs(SkillHelper.GetPercValueForLevel(ValueLvls, level)) : UnityEngine.Mathf.Abs((float)SkillHelper.GetValueForLevel<double>(ValueLvls, level))
      );
    }

    /// <summary>
    /// Fills the same localized text with the absolute difference between the two levels' values,
    /// using the percentage variant when ValueIsPercentage is set.
    /// </summary>
    public override string GetLevelDiffDescription(int fromLevel, int toLevel) {
      if (DescLocKey == null) return string.Empty;

      return string.Format(
        Localization.Localization.GetString(DescLocKey),
        (ValueIsPercentage) ? SkillHelper.GetAbsPercValueDiff(ValueLvls, fromLevel, toLevel) : SkillHelper.GetAbsValueDiff(ValueLvls, fromLevel, toLevel)
      );
    }

    #region Properties

    /// <summary>
    /// Read-only and lazy: the first read resolves CharacterProfileInfoIds through PartialHelper,
    /// and later reads return that same list.
    /// </summary>
    public List<CharacterProfileInfo> CharacterProfileInfos {
      get {
        if (_characterProfileInfos == null) {
          _characterProfileInfos = PartialHelper.GetList<CharacterProfileInfo>(CharacterProfileInfoIds);
        }
        return _characterProfileInfos;
      }
    }

    /// <summary>
    /// Each setter raises its Isset flag even when assigned null, so a flag means only that the
    /// property was assigned.
    /// </summary>
    public string Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public string DescLocKey {
      get {
        return _descLocKey;
      }
      set {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public List<double> ValueLvls {
      get {
        return _valueLvls;
      }
      set {
        __isset.valueLvls = true;
        this._valueLvls = value;
      }
    }

    public List<StatsType> StatsTypes {
      get {
        return _statsTypes;
      }
      set {
        __isset.statsTypes = true;
        this._statsTypes = value;
      }
    }

    public bool ValueIsPercentage {
      get {
        return _valueIsPercentage;
      }
      set {
        __isset.valueIsPercentage = true;
        this._valueIsPercentage = value;
      }
    }

    public List<string> CharacterProfileInfoIds {
      get {
        return _characterProfileInfoIds;
      }
      set {
        __isset.characterProfileInfoIds = true;
        this._characterProfileInfoIds = value;
      }
    }

    #endregion

    /// <summary>
    /// Reads fields until a Stop marker, dispatching on field ID. A field with an unknown ID or an
    /// unexpected wire type is skipped, so that property keeps its earlier value.
    /// </summary>
    public void Read(TProtocol iprot) {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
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
          case 4:
            if (field.Type == TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so reading into a reused instance does
                // not append to old values.
                ValueLvls = new List<double>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  double _elem2;
                  _elem2 = iprot.ReadDouble();
                  ValueLvls.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                StatsTypes = new List<StatsType>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  StatsType _elem5;
                  // The integer is cast to StatsType without a range check.
                  _elem5 = (StatsType)iprot.ReadI32();
                  StatsTypes.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              ValueIsPercentage = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                CharacterProfileInfoIds = new List<string>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  string _elem8;
                  _elem8 = iprot.ReadString();
                  CharacterProfileInfoIds.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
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

    /// <summary>
    /// Fields go out in ID order 1 to 6. Null reference fields are left out, while
    /// valueIsPercentage is always written, whether assigned or not.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BuffEffectModifierStat");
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
      if (ValueLvls != null) {
        field.Name = "valueLvls";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, ValueLvls.Count));
          foreach (double _iter9 in ValueLvls)
          {
            oprot.WriteDouble(_iter9);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StatsTypes != null) {
        field.Name = "statsTypes";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, StatsTypes.Count));
          foreach (StatsType _iter10 in StatsTypes)
          {
            oprot.WriteI32((int)_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      field.Name = "valueIsPercentage";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ValueIsPercentage);
      oprot.WriteFieldEnd();
      if (CharacterProfileInfoIds != null) {
        field.Name = "characterProfileInfoIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, CharacterProfileInfoIds.Count));
          foreach (string _iter11 in CharacterProfileInfoIds)
          {
            oprot.WriteString(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists only properties that are both assigned and non-null, except ValueIsPercentage, which
    /// needs only its flag; a comma goes before every entry after the first.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("BuffEffectModifierStat(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DescLocKey != null && __isset.descLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescLocKey: ");
        __sb.Append(DescLocKey);
      }
      if (ValueLvls != null && __isset.valueLvls) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ValueLvls: ");
        __sb.Append(ValueLvls);
      }
      if (StatsTypes != null && __isset.statsTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsTypes: ");
        __sb.Append(StatsTypes);
      }
      if (__isset.valueIsPercentage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ValueIsPercentage: ");
        __sb.Append(ValueIsPercentage);
      }
      if (CharacterProfileInfoIds != null && __isset.characterProfileInfoIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterProfileInfoIds: ");
        __sb.Append(CharacterProfileInfoIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
