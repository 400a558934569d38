/*
 * Holds a set of numeric tuning values (damage variance and its regulators, chain bonuses and caps
 * for melee, ranged, faction and special moves, critical and fumble modifiers, effect turns, heal
 * ratios) and converts them to and from Thrift's tagged-field format. Every property setter also
 * raises a matching flag in the nested Isset struct, so values assigned in code and values filled
 * in by Read are tracked the same way. Read walks incoming fields by numeric ID until a Stop
 * marker. Write emits every scalar field and leaves out only a null Id or null list, while
 * ToString prints only flagged fields. GetComboBonus and GetFactionMembersModifier treat a count
 * as a 1-based position in the two modifier lists and fall back to a neutral 1.0 multiplier when
 * the count has no entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Instances start with null Id and lists, zero numbers and all flags false. The lists must be
  /// assigned, by a setter or by Read, before either bonus lookup is called, because both lookups
  /// read Count without checking for null.
  /// </summary>
  [Serializable]
  public class CommandConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Backing fields for the properties below. Writing these fields directly skips the Isset flag,
    /// so ToString would leave out a value stored that way even though Write still emits it.
    /// </summary>
    private string _id;
    private double _damagePowVariance;
    private double _damagePowVarianceMinRegulator;
    private double _damagePowVarianceMaxRegulator;
    private double _meleeAttackChainBonusModifier;
    private double _meleeAttackMaxChainBonus;
    private double _rangedAttackChainBonusModifier;
    private double _rangedAttackMaxChainBonus;
    private double _factionChainBonusModifier;
    private double _factionMaxModifier;
    private double _specialChainBonusModifier;
    private double _specialMaxModifier;
    private double _criticalHitModifier;
    private double _fumbleHitModifier;
    private int _effectTurnCounter;
    private double _lifeDrainHealRatio;
    private double _exoticHealPercentage;
    private int _exoticXenolithDamage;
    /// <summary>
    /// Both lists are indexed by count minus one in the bonus lookups, so entry 0 applies to a
    /// count of 1, entry 1 to a count of 2, and so on.
    /// </summary>
    private List<double> _comboValueModifiers;
    private List<double> _factionModifiers;
    private int _chainLengthForce2;
    private int _chainLengthForce3;

    /// <summary>
    /// Tracks which properties have been assigned through their setters. A flag is raised even when
    /// the assigned value is null or zero. Nothing shown here clears a flag. Only ToString reads
    /// these flags; Write decides what to emit by null checks alone.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// One bool per field, each defaulting to false. The struct is copied by value wherever it is
    /// passed, so the flags of an instance change only through its own __isset field.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool damagePowVariance;
      public bool damagePowVarianceMinRegulator;
      public bool damagePowVarianceMaxRegulator;
      public bool meleeAttackChainBonusModifier;
      public bool meleeAttackMaxChainBonus;
      public bool rangedAttackChainBonusModifier;
      public bool rangedAttackMaxChainBonus;
      public bool factionChainBonusModifier;
      public bool factionMaxModifier;
      public bool specialChainBonusModifier;
      public bool specialMaxModifier;
      public bool criticalHitModifier;
      public bool fumbleHitModifier;
      public bool effectTurnCounter;
      public bool lifeDrainHealRatio;
      public bool exoticHealPercentage;
      public bool exoticXenolithDamage;
      public bool comboValueModifiers;
      public bool factionModifiers;
      public bool chainLengthForce2;
      public bool chainLengthForce3;
    }


    /// <summary>
    /// Leaves every field at its default; nothing is flagged until a setter or Read assigns a
    /// value.
    /// </summary>
    public CommandConfiguration()
    {
    }

    // returns the combo bonus
    public float GetComboBonus(int characterCount)
    {
        // The two bounds keep characterCount - 1 between 0 and Count - 1, so the indexer cannot go
        // out of range. An empty list makes the first test false for every positive count, so the
        // method returns 1.0.
        if (ComboValueModifiers.Count >= characterCount && characterCount >= 1)
        {
            // The stored double is narrowed to float, so the result can lose precision beyond
            // float's range.
            return (float)ComboValueModifiers[characterCount - 1];
        }

        // there isn't a bonus for this amount of characters
        return 1.0f;
    }

    // returns the faction bonus
    public float GetFactionMembersModifier(int characterSameFactionCount)
    {
        // Counts below 1 or above the list length fall through to the neutral 1.0 result.
        if (FactionModifiers.Count >= characterSameFactionCount && characterSameFactionCount >= 1)
        {
            return (float)FactionModifiers[characterSameFactionCount - 1];
        }

        // there isn't a bonus for this amount of characters
        return 1.0f;
    }

    /// <summary>
    /// Assigning null still raises the id flag, yet Write and ToString both leave out a null Id.
    /// </summary>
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

    /// <summary>
    /// All scalar properties follow the same pattern: the getter returns the backing field, and the
    /// setter raises the field's flag and then stores the value.
    /// </summary>
    public double DamagePowVariance
    {
      get
      {
        return _damagePowVariance;
      }
      set
      {
        __isset.damagePowVariance = true;
        this._damagePowVariance = value;
      }
    }

    public double DamagePowVarianceMinRegulator
    {
      get
      {
        return _damagePowVarianceMinRegulator;
      }
      set
      {
        __isset.damagePowVarianceMinRegulator = true;
        this._damagePowVarianceMinRegulator = value;
      }
    }

    public double DamagePowVarianceMaxRegulator
    {
      get
      {
        return _damagePowVarianceMaxRegulator;
      }
      set
      {
        __isset.damagePowVarianceMaxRegulator = true;
        this._damagePowVarianceMaxRegulator = value;
      }
    }

    public double MeleeAttackChainBonusModifier
    {
      get
      {
        return _meleeAttackChainBonusModifier;
      }
      set
      {
        __isset.meleeAttackChainBonusModifier = true;
        this._meleeAttackChainBonusModifier = value;
      }
    }

    public double MeleeAttackMaxChainBonus
    {
      get
      {
        return _meleeAttackMaxChainBonus;
      }
      set
      {
        __isset.meleeAttackMaxChainBonus = true;
        this._meleeAttackMaxChainBonus = value;
      }
    }

    public double RangedAttackChainBonusModifier
    {
      get
      {
        return _rangedAttackChainBonusModifier;
      }
      set
      {
        __isset.rangedAttackChainBonusModifier = true;
        this._rangedAttackChainBonusModifier = value;
      }
    }

    public double RangedAttackMaxChainBonus
    {
      get
      {
        return _rangedAttackMaxChainBonus;
      }
      set
      {
        __isset.rangedAttackMaxChainBonus = true;
        this._rangedAttackMaxChainBonus = value;
      }
    }

    public double FactionChainBonusModifier
    {
      get
      {
        return _factionChainBonusModifier;
      }
      set
      {
        __isset.factionChainBonusModifier = true;
        this._factionChainBonusModifier = value;
      }
    }

    public double FactionMaxModifier
    {
      get
      {
        return _factionMaxModifier;
      }
      set
      {
        __isset.factionMaxModifier = true;
        this._factionMaxModifier = value;
      }
    }

    public double SpecialChainBonusModifier
    {
      get
      {
        return _specialChainBonusModifier;
      }
      set
      {
        __isset.specialChainBonusModifier = true;
        this._specialChainBonusModifier = value;
      }
    }

    public double SpecialMaxModifier
    {
      get
      {
        return _specialMaxModifier;
      }
      set
      {
        __isset.specialMaxModifier = true;
        this._specialMaxModifier = value;
      }
    }

    public double CriticalHitModifier
    {
      get
      {
        return _criticalHitModifier;
      }
      set
      {
        __isset.criticalHitModifier = true;
        this._criticalHitModifier = value;
      }
    }

    public double FumbleHitModifier
    {
      get
      {
        return _fumbleHitModifier;
      }
      set
      {
        __isset.fumbleHitModifier = true;
        this._fumbleHitModifier = value;
      }
    }

    /// <summary>
    /// The value is carried as a 32-bit integer on the wire, unlike the neighbouring double fields.
    /// </summary>
    public int EffectTurnCounter
    {
      get
      {
        return _effectTurnCounter;
      }
      set
      {
        __isset.effectTurnCounter = true;
        this._effectTurnCounter = value;
      }
    }

    public double LifeDrainHealRatio
    {
      get
      {
        return _lifeDrainHealRatio;
      }
      set
      {
        __isset.lifeDrainHealRatio = true;
        this._lifeDrainHealRatio = value;
      }
    }

    public double ExoticHealPercentage
    {
      get
      {
        return _exoticHealPercentage;
      }
      set
      {
        __isset.exoticHealPercentage = true;
        this._exoticHealPercentage = value;
      }
    }

    public int ExoticXenolithDamage
    {
      get
      {
        return _exoticXenolithDamage;
      }
      set
      {
        __isset.exoticXenolithDamage = true;
        this._exoticXenolithDamage = value;
      }
    }

    /// <summary>
    /// The setter keeps the list reference it is given, so later changes to that list are seen by
    /// GetComboBonus, Write and ToString.
    /// </summary>
    public List<double> ComboValueModifiers
    {
      get
      {
        return _comboValueModifiers;
      }
      set
      {
        __isset.comboValueModifiers = true;
        this._comboValueModifiers = value;
      }
    }

    /// <summary>
    /// Like ComboValueModifiers, this holds the caller's list reference, and
    /// GetFactionMembersModifier indexes it by count minus one.
    /// </summary>
    public List<double> FactionModifiers
    {
      get
      {
        return _factionModifiers;
      }
      set
      {
        __isset.factionModifiers = true;
        this._factionModifiers = value;
      }
    }

    public int ChainLengthForce2
    {
      get
      {
        return _chainLengthForce2;
      }
      set
      {
        __isset.chainLengthForce2 = true;
        this._chainLengthForce2 = value;
      }
    }

    public int ChainLengthForce3
    {
      get
      {
        return _chainLengthForce3;
      }
      set
      {
        __isset.chainLengthForce3 = true;
        this._chainLengthForce3 = value;
      }
    }

    /// <summary>
    /// Fills the properties from a Thrift struct. It reads field headers one at a time and assigns
    /// each known ID through its setter, which also raises the flag. A field that is absent keeps
    /// its current value and flag, so reading into an already used instance merges the input over
    /// the old values. A known ID that arrives with an unexpected wire type is skipped, not
    /// converted.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Loops until the Stop marker. The loop has no other exit, so a stream that ends without
      // Stop leaves the outcome to the protocol's own read calls.
      while (true)
      {
        // Each ReadFieldBegin is paired with the ReadFieldEnd after the switch, including for
        // skipped fields, so the protocol stays aligned with field boundaries.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Cases are matched by numeric ID, not by position, so the order of cases here (17 and 18
        // come after 6, and 19 and 20 after 10) has no effect. Fields may arrive in any order.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              // TProtocolUtil.Skip consumes the whole value of the given type, even nested
              // containers, so the next ReadFieldBegin starts at a field header.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              DamagePowVariance = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              DamagePowVarianceMinRegulator = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              DamagePowVarianceMaxRegulator = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              MeleeAttackChainBonusModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              MeleeAttackMaxChainBonus = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Double) {
              RangedAttackChainBonusModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double) {
              RangedAttackMaxChainBonus = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Double) {
              FactionChainBonusModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              FactionMaxModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              SpecialChainBonusModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              SpecialMaxModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Double) {
              CriticalHitModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Double) {
              FumbleHitModifier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              EffectTurnCounter = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              LifeDrainHealRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              ExoticHealPercentage = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              ExoticXenolithDamage = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            // For a list field, a fresh list replaces whatever was assigned before. If field 15
            // appears twice, only the last occurrence survives; the entries are not appended.
            if (field.Type == TType.List) {
              {
                ComboValueModifiers = new List<double>();
                // The list header gives the element count that drives the loop. Each element is
                // read as a double, matching how Write declares the list.
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  double _elem2;
                  _elem2 = iprot.ReadDouble();
                  ComboValueModifiers.Add(_elem2);
                }
                // ReadListEnd closes the container before ReadFieldEnd closes the field. The two
                // calls must stay in this order.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List) {
              {
                // Same replace-then-fill pattern as field 15, applied to FactionModifiers.
                FactionModifiers = new List<double>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  double _elem5;
                  _elem5 = iprot.ReadDouble();
                  FactionModifiers.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              ChainLengthForce2 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              ChainLengthForce3 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so input carrying extra fields still reads without
          // error.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the struct with field IDs 1 through 22 in ascending order and ends with a Stop
    /// marker, which is what ends Read's loop. Every numeric field is written even if it was never
    /// set, so an unassigned value goes out as 0 and a reader will then see it as set. Only a null
    /// Id and null lists are left out.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CommandConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field. Each block sets Name, Type and ID again
      // before WriteFieldBegin, so leaving out one of those assignments would carry over the
      // previous field's header values.
      TField field = new TField();
      // A null Id is left out instead of being written as an empty string, so Read on the other
      // side leaves that reader's Id and its flag untouched.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "damagePowVariance";
      field.Type = TType.Double;
      // Each ID written here must match the case number in Read and the type that case checks. A
      // mismatch makes the reader skip the value.
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DamagePowVariance);
      oprot.WriteFieldEnd();
      field.Name = "damagePowVarianceMinRegulator";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DamagePowVarianceMinRegulator);
      oprot.WriteFieldEnd();
      field.Name = "damagePowVarianceMaxRegulator";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DamagePowVarianceMaxRegulator);
      oprot.WriteFieldEnd();
      field.Name = "meleeAttackChainBonusModifier";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MeleeAttackChainBonusModifier);
      oprot.WriteFieldEnd();
      field.Name = "meleeAttackMaxChainBonus";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MeleeAttackMaxChainBonus);
      oprot.WriteFieldEnd();
      field.Name = "factionChainBonusModifier";
      field.Type = TType.Double;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FactionChainBonusModifier);
      oprot.WriteFieldEnd();
      field.Name = "factionMaxModifier";
      field.Type = TType.Double;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FactionMaxModifier);
      oprot.WriteFieldEnd();
      field.Name = "specialChainBonusModifier";
      field.Type = TType.Double;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpecialChainBonusModifier);
      oprot.WriteFieldEnd();
      field.Name = "specialMaxModifier";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpecialMaxModifier);
      oprot.WriteFieldEnd();
      field.Name = "effectTurnCounter";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EffectTurnCounter);
      oprot.WriteFieldEnd();
      field.Name = "lifeDrainHealRatio";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(LifeDrainHealRatio);
      oprot.WriteFieldEnd();
      field.Name = "exoticHealPercentage";
      field.Type = TType.Double;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ExoticHealPercentage);
      oprot.WriteFieldEnd();
      field.Name = "exoticXenolithDamage";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExoticXenolithDamage);
      oprot.WriteFieldEnd();
      // A null list is left out completely. An empty list is still written, as a header with count
      // 0, and reading it produces an empty list, not null.
      if (ComboValueModifiers != null) {
        field.Name = "comboValueModifiers";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          // The list header records the element type as Double and the current Count. Read uses
          // that count to decide how many doubles to consume.
          oprot.WriteListBegin(new TList(TType.Double, ComboValueModifiers.Count));
          foreach (double _iter6 in ComboValueModifiers)
          {
            oprot.WriteDouble(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Same null rule as field 15: null means the field is absent, and an empty list is written
      // with count 0.
      if (FactionModifiers != null) {
        field.Name = "factionModifiers";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, FactionModifiers.Count));
          foreach (double _iter7 in FactionModifiers)
          {
            oprot.WriteDouble(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Fields 17 to 22 are written last so the IDs stay ascending. Their order among the
      // properties does not matter to Read, which matches by ID.
      field.Name = "rangedAttackChainBonusModifier";
      field.Type = TType.Double;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(RangedAttackChainBonusModifier);
      oprot.WriteFieldEnd();
      field.Name = "rangedAttackMaxChainBonus";
      field.Type = TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(RangedAttackMaxChainBonus);
      oprot.WriteFieldEnd();
      field.Name = "criticalHitModifier";
      field.Type = TType.Double;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CriticalHitModifier);
      oprot.WriteFieldEnd();
      field.Name = "fumbleHitModifier";
      field.Type = TType.Double;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FumbleHitModifier);
      oprot.WriteFieldEnd();
      field.Name = "chainLengthForce2";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ChainLengthForce2);
      oprot.WriteFieldEnd();
      field.Name = "chainLengthForce3";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ChainLengthForce3);
      oprot.WriteFieldEnd();
      // The Stop marker is required; without it Read would keep trying to read field headers past
      // the end of the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line description listing only fields whose Isset flag is raised. Id and the two
    /// lists must also be non-null. For example, when only DamagePowVariance was set to 0.5, the
    /// result is "CommandConfiguration(DamagePowVariance: 0.5)". When nothing is set, the result is
    /// "CommandConfiguration()".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CommandConfiguration(");
      // __first suppresses the separator before the first printed field, so ", " appears only
      // between entries and never right after the opening parenthesis.
      bool __first = true;
      // Both checks are needed here: the flag can be raised by assigning null, and a non-null
      // value can sit in the field without the flag if the backing field was written directly.
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // Numeric fields print whenever their flag is raised, including a value of 0 that was
      // explicitly assigned.
      if (__isset.damagePowVariance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamagePowVariance: ");
        __sb.Append(DamagePowVariance);
      }
      if (__isset.damagePowVarianceMinRegulator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamagePowVarianceMinRegulator: ");
        __sb.Append(DamagePowVarianceMinRegulator);
      }
      if (__isset.damagePowVarianceMaxRegulator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DamagePowVarianceMaxRegulator: ");
        __sb.Append(DamagePowVarianceMaxRegulator);
      }
      if (__isset.meleeAttackChainBonusModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MeleeAttackChainBonusModifier: ");
        __sb.Append(MeleeAttackChainBonusModifier);
      }
      if (__isset.meleeAttackMaxChainBonus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MeleeAttackMaxChainBonus: ");
        __sb.Append(MeleeAttackMaxChainBonus);
      }
      if (__isset.rangedAttackChainBonusModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RangedAttackChainBonusModifier: ");
        __sb.Append(RangedAttackChainBonusModifier);
      }
      if (__isset.rangedAttackMaxChainBonus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RangedAttackMaxChainBonus: ");
        __sb.Append(RangedAttackMaxChainBonus);
      }
      if (__isset.factionChainBonusModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionChainBonusModifier: ");
        __sb.Append(FactionChainBonusModifier);
      }
      if (__isset.factionMaxModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionMaxModifier: ");
        __sb.Append(FactionMaxModifier);
      }
      if (__isset.specialChainBonusModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialChainBonusModifier: ");
        __sb.Append(SpecialChainBonusModifier);
      }
      if (__isset.specialMaxModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialMaxModifier: ");
        __sb.Append(SpecialMaxModifier);
      }
      if (__isset.criticalHitModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CriticalHitModifier: ");
        __sb.Append(CriticalHitModifier);
      }
      if (__isset.fumbleHitModifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FumbleHitModifier: ");
        __sb.Append(FumbleHitModifier);
      }
      if (__isset.effectTurnCounter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EffectTurnCounter: ");
        __sb.Append(EffectTurnCounter);
      }
      if (__isset.lifeDrainHealRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LifeDrainHealRatio: ");
        __sb.Append(LifeDrainHealRatio);
      }
      if (__isset.exoticHealPercentage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExoticHealPercentage: ");
        __sb.Append(ExoticHealPercentage);
      }
      if (__isset.exoticXenolithDamage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExoticXenolithDamage: ");
        __sb.Append(ExoticXenolithDamage);
      }
      // The list is passed to Append as an object, so its own ToString output is what appears
      // after the label.
      if (ComboValueModifiers != null && __isset.comboValueModifiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ComboValueModifiers: ");
        __sb.Append(ComboValueModifiers);
      }
      if (FactionModifiers != null && __isset.factionModifiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionModifiers: ");
        __sb.Append(FactionModifiers);
      }
      if (__isset.chainLengthForce2) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChainLengthForce2: ");
        __sb.Append(ChainLengthForce2);
      }
      if (__isset.chainLengthForce3) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChainLengthForce3: ");
        __sb.Append(ChainLengthForce3);
      }
      // The closing parenthesis is appended in every case, even when no field was printed.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
