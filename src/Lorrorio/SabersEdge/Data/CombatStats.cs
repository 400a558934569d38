/*
 * Holds one combatant's combat numbers: integer attack, faction and health values plus fractional
 * ratios. It can add one set onto another, pick the defense ratio for an ability, clamp negatives,
 * and turn values into display integers or localized text. It serializes through Thrift: Write
 * emits each value under a numeric field id, and Read walks the incoming fields by those same ids
 * until a Stop marker. Every property setter raises a matching flag in __isset, and ToString
 * prints only flagged values. Code that assigns the backing fields directly leaves those flags
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using System.Linq;

namespace Lorrorio.SabersEdge.Data {
    /// <summary>
    /// Define fields that are considered as Combat stats.  Attention should be shared by the client 
    /// game as well as the server.
    /// Basically used to represent a player, card type... anything that is attacking / defending
    /// </summary>
  [Serializable]
  public class CombatStats : TAbstractBase, Thrift.Protocol.TBase, IComponent
  {
    /// <summary>
    /// Backing fields for the properties below. Writing through a property also sets the matching
    /// __isset flag; writing the field directly, as the constructors and Combine do, does not.
    /// </summary>
    private string _id;
    private int _melee;
    private int _ranged;
    private int _special;
    private int _faction;
    private int _health;
    private double _healingRatio;
    private double _shieldRatio;
    private double _meleeDefenseRatio;
    private double _rangedDefenseRatio;
    private double _specialDefenseRatio;
    private double _factionDefenseRatio;
    private double _criticalHitRatio;
    private double _fumbleHitRatio;
    private double _resistanceRatio;
    private int _speedAtStart;
    private double _speedRatio;
    
    /// <summary>
    /// Summed by Combine and serialized like the other ratios.
    /// </summary>
    private double _modifierPOW;

    /// <summary>
    /// One flag per property, raised by its setter. No shown code lowers a flag once it is set.
    /// Read assigns through the setters, so every field decoded from the stream ends up flagged.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Because this is a struct, assigning __isset to another variable copies all the flags instead
    /// of sharing them.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool melee;
      public bool ranged;
      public bool special;
      public bool faction;
      public bool health;
      public bool healingRatio;
      public bool shieldRatio;
      public bool meleeDefenseRatio;
      public bool rangedDefenseRatio;
      public bool specialDefenseRatio;
      public bool factionDefenseRatio;
      public bool criticalHitRatio;
      public bool fumbleHitRatio;
      public bool resistanceRatio;
      public bool speedAtStart;
      public bool speedRatio;
      public bool modifierPOW;
    }

        /// <summary>
        /// Init CombatStats with basic for all attribute (no defense)
        /// </summary>
        public CombatStats(int melee_attack, int range_attack, int defence, int special, int health)
        {
            // These values go straight into the backing fields, so no __isset flag is set and
            // ToString on a fresh instance prints "CombatStats()". The defence argument is stored
            // in _faction, which Faction exposes.
            this._melee = melee_attack;
            this._ranged = range_attack;
            this._faction = defence;
            this._special = special;
            this._health = health;
        }

        /// <summary>
        /// A copy of the passed object
        /// </summary>
        public CombatStats(CombatStats stats)
        {
            // The fields start at their defaults (zero and null), so adding the source's values
            // through Combine copies each summed number. For example, a source with Melee 4 and
            // ShieldRatio 0.2 gives a new instance with the same two values. A null argument
            // throws NullReferenceException on the first property read inside Combine.
            this.Combine(stats);
        }

        /// <summary>
        /// All numbers are zero, Id is null and every __isset flag is false until a setter or Read
        /// runs.
        /// </summary>
        public CombatStats()
        {

        }

        /// <summary>
        /// Add all value of the other stat entity
        /// </summary>
        public void Combine(CombatStats stats)
        {
            // Each line reads the other instance's property and adds it to this instance's backing
            // field. Flags are not raised here. Example: Health 10 combined with Health -3 leaves
            // Health 7. Integer sums wrap on overflow in the default unchecked context. Passing
            // the same instance doubles every value.
            _health += stats.Health;
            _shieldRatio += stats.ShieldRatio;
            _healingRatio += stats.HealingRatio;
            _modifierPOW += stats.ModifierPOW;
            _melee += stats.Melee;
            _ranged += stats.Ranged;
            _faction += stats.Faction;
            _special += stats.Special;
            _meleeDefenseRatio += stats.MeleeDefenseRatio;
            _rangedDefenseRatio += stats.RangedDefenseRatio;
            _factionDefenseRatio += stats.FactionDefenseRatio;
            _specialDefenseRatio += stats.SpecialDefenseRatio;
            _resistanceRatio += stats.ResistanceRatio;
            _criticalHitRatio += stats.CriticalHitRatio;
            _fumbleHitRatio += stats.FumbleHitRatio;

            _speedAtStart += stats.SpeedAtStart;
            _speedRatio += stats.SpeedRatio;
        }

        /// <summary>
        /// Return the defense ratio given an ability tyep
        /// </summary>
        public float GetDefenseStatRatioByAbilityType(AbilityType abilityType)
        {
            // Ability types without a case below keep this zero, so they get no defense.
            double defenseRatio = 0f;
            switch (abilityType)
            {
                case AbilityType.AttackMelee:
                    defenseRatio = MeleeDefenseRatio;
                    break;
                case AbilityType.AttackRanged:
                    defenseRatio = RangedDefenseRatio;
                    break;
                case AbilityType.Special:
                    defenseRatio = SpecialDefenseRatio;
                    break;
                case AbilityType.Faction:
                    defenseRatio = FactionDefenseRatio;
                    break;
                default:
                    break;
            }
            // Narrowing double to float can drop precision on very small differences between
            // ratios.
            return (float)defenseRatio;
        }

        /// <summary>
        /// Compute the max stat (amongst action points, defense and health) of this entity
        /// </summary>
        public int GetMaxStat()
        {
            // Nested Math.Max picks the largest of five values. For Melee 3, Ranged 7, Faction 2,
            // Special 5 and Health 10, the result is 10. All-negative values return the least
            // negative one.
            return Math.Max(Melee, Math.Max((Ranged), Math.Max((this.Faction), Math.Max(Special, Health))));
        }

        /// <summary>
        /// Compute the max stat amongst action points and faction defense
        /// </summary>
        public int GetMaxActionStat()
        {
            // Same as GetMaxStat but leaves Health out. With the numbers above (3, 7, 2, 5), the
            // result is 7.
            return Math.Max(Melee, Math.Max((Ranged), Math.Max((this.Faction), (Special))));
        }

        /// <summary>
        /// Plain sum of the five integer stats. Example: 3 + 7 + 5 + 2 + 10 = 27. In an unchecked
        /// context a sum past int.MaxValue wraps to a negative value.
        /// </summary>
        public int GetTotalStat()
        {
            return Melee + Ranged + Special + this.Faction + Health;
        }

        /// <summary>
        /// Returns the given stat type in a display ready format (a numeric value that'll need a % sign if need be)
        /// </summary>
        public int GetStatDisplayFormated(StatsType statsType)
        {
            // Integer stats are returned unchanged. Ratios are scaled to percent and cast to int,
            // which truncates toward zero: 0.256 becomes 25.6 and then 25, and -0.019 becomes -1.
            // Stat types not listed return 0.
            switch (statsType)
            {
                case StatsType.AttackMelee:
                    return Melee;
                case StatsType.AttackRanged:
                    return Ranged;
                case StatsType.Faction:
                    return this.Faction;
                case StatsType.Special:
                    return Special;
                case StatsType.Health:
                    return Health;
                case StatsType.CriticalHitRatio:
                    // The float literal is widened to double, so the multiplication runs in double
                    // precision before truncation.
                    return (int)(CriticalHitRatio * 100f);
                case StatsType.FumbleHitRatio:
                    return (int)(FumbleHitRatio * 100f);
                case StatsType.MeleeDefenseRatio:
                    return (int)(MeleeDefenseRatio * 100f);
                case StatsType.RangedDefenseRatio:
                    return (int)(RangedDefenseRatio * 100f);
                case StatsType.FactionDefenseRatio:
                    return (int)(FactionDefenseRatio * 100f);
                case StatsType.SpecialDefenseRatio:
                    return (int)(SpecialDefenseRatio * 100f);
                case StatsType.ResistanceRatio:
                    return (int)(ResistanceRatio * 100f);
                case StatsType.SpeedRatio:
                    return (int)(SpeedRatio * 100f);
                case StatsType.SpeedAtStart:
                    return SpeedAtStart;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Clamp any member that's under zero to zero (useful when researching)
        /// </summary>
        public void ClampZero()
        {
            // Clamping goes through the property setters, so every field that was negative gets
            // its __isset flag raised. Values already at zero or above, and their flags, stay as
            // they were. Example: Melee -2 becomes 0, and the melee flag is now set.
            if (Melee < 0) Melee = 0;
            if (Ranged < 0) Ranged = 0;
            if (Faction < 0) Faction = 0;
            if (Special < 0) Special = 0;
            if (Health < 0) Health = 0;

            // The ratio checks work the same way: -0.1 becomes 0.0.
            if (CriticalHitRatio < 0) CriticalHitRatio = 0;
            if (FumbleHitRatio < 0) FumbleHitRatio = 0;
            if (MeleeDefenseRatio < 0) MeleeDefenseRatio = 0;
            if (RangedDefenseRatio < 0) RangedDefenseRatio = 0;
            if (FactionDefenseRatio < 0) FactionDefenseRatio = 0;
            if (SpecialDefenseRatio < 0) SpecialDefenseRatio = 0;
            if (ResistanceRatio < 0) ResistanceRatio = 0;
            if (SpeedRatio < 0) SpeedRatio = 0;

            if (SpeedAtStart < 0) SpeedAtStart = 0;
        }

        /// <summary>
        /// Returns a localized formated stat token
        /// </summary>
        public string GetLocalizedStat(StatsType statsType)
        {
            // Looks up the stat's display metadata through the DataManager singleton. That chain
            // must be initialized, or this line throws before any check below runs.
            StatsTypeInfo statType = DataManager.Instance.GameConfiguration.UIConfiguration.GetStatsTypeInfo(statsType);

            // Missing metadata or a blank localization key gives an empty string instead of an
            // exception, so callers can append the result without checks.
            if (statType == null || String.IsNullOrEmpty(statType.StatLocKey))
            {
                return String.Empty;
            }
            else
            {
                // The localized text serves as a composite format string, and {0} receives the
                // display value. For example, a text of "{0}%" with a critical ratio of 0.25
                // yields "25%". A text that uses a placeholder above {0} makes String.Format throw
                // FormatException.
                return String.Format(Lorrorio.Localization.Localization.GetString(statType.StatLocKey), GetStatDisplayFormated(statsType));
            }
        }

        /// <summary>
        /// Returns a list of all stat's info for easier display
        /// </summary>
        public System.Collections.Generic.List<DisplayStatsValue> GetDisplayStatValues()
        {
            // Each call builds a new list in a fixed order, one entry per stat. Every Value comes
            // from GetStatDisplayFormated, so ratios appear as truncated percentages. The list is
            // a snapshot, so later stat changes do not update it.
            return new System.Collections.Generic.List<DisplayStatsValue>()
            {
                new DisplayStatsValue { Value = GetStatDisplayFormated(StatsType.AttackMelee)},
                new DisplayStatsValue { StatsType = StatsType.AttackRanged, Value = GetStatDisplayFormated(StatsType.AttackRanged)},
                new DisplayStatsValue { StatsType = StatsType.Faction, Value = GetStatDisplayFormated(StatsType.Faction)},
                new DisplayStatsValue { StatsType = StatsType.Special, Value = GetStatDisplayFormated(StatsType.Special)},
                new DisplayStatsValue { StatsType = StatsType.Health, Value = GetStatDisplayFormated(StatsType.Health)},
                new DisplayStatsValue { StatsType = StatsType.HealingRatio, Value = GetStatDisplayFormated(StatsType.HealingRatio)},
                new DisplayStatsValue { StatsType = StatsType.ShieldRatio, Value = GetStatDisplayFormated(StatsType.ShieldRatio)},
                new DisplayStatsValue { StatsType = StatsType.MeleeDefenseRatio, Value = GetStatDisplayFormated(StatsType.MeleeDefenseRatio)},
                new DisplayStatsValue { StatsType = StatsType.RangedDefenseRatio, Value = GetStatDisplayFormated(StatsType.RangedDefenseRatio)},
                new DisplayStatsValue { StatsType = StatsType.SpecialDefenseRatio, Value = GetStatDisplayFormated(StatsType.SpecialDefenseRatio)},
                new DisplayStatsValue { StatsType = StatsType.FactionDefenseRatio, Value = GetStatDisplayFormated(StatsType.FactionDefenseRatio)},
                new DisplayStatsValue { StatsType = StatsType.ResistanceRatio, Value = GetStatDisplayFormated(StatsType.ResistanceRatio)},
                new DisplayStatsValue { StatsType = StatsType.CriticalHitRatio, Value = GetStatDisplayFormated(StatsType.CriticalHitRatio)},
                new DisplayStatsValue { StatsType = StatsType.FumbleHitRatio, Value = GetStatDisplayFormated(StatsType.FumbleHitRatio)},
                new DisplayStatsValue { StatsType = StatsType.SpeedRatio, Value = GetStatDisplayFormated(StatsType.SpeedRatio)},
                new DisplayStatsValue { StatsType = StatsType.SpeedAtStart, Value = GetStatDisplayFormated(StatsType.SpeedAtStart)},
                new DisplayStatsValue { StatsType = StatsType.ModifierPow, Value = GetStatDisplayFormated(StatsType.ModifierPow)}
            };
        }

    #region PROPERTY

    /// <summary>
    /// Every property follows this pattern: the getter returns the backing field, and the setter
    /// raises its __isset flag before storing. Setting a value equal to the current one still
    /// raises the flag.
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

    public int Melee
    {
      get
      {
        return _melee;
      }
      set
      {
        __isset.melee = true;
        this._melee = value;
      }
    }

    public int Ranged
    {
      get
      {
        return _ranged;
      }
      set
      {
        __isset.ranged = true;
        this._ranged = value;
      }
    }

    public int Special
    {
      get
      {
        return _special;
      }
      set
      {
        __isset.special = true;
        this._special = value;
      }
    }

    public int Faction
    {
      get
      {
        return _faction;
      }
      set
      {
        __isset.faction = true;
        this._faction = value;
      }
    }

    public int Health
    {
      get
      {
        return _health;
      }
      set
      {
        __isset.health = true;
        this._health = value;
      }
    }

    public double HealingRatio
    {
      get
      {
        return _healingRatio;
      }
      set
      {
        __isset.healingRatio = true;
        this._healingRatio = value;
      }
    }

    public double ShieldRatio
    {
      get
      {
        return _shieldRatio;
      }
      set
      {
        __isset.shieldRatio = true;
        this._shieldRatio = value;
      }
    }

    public double MeleeDefenseRatio
    {
      get
      {
        return _meleeDefenseRatio;
      }
      set
      {
        __isset.meleeDefenseRatio = true;
        this._meleeDefenseRatio = value;
      }
    }

    public double RangedDefenseRatio
    {
      get
      {
        return _rangedDefenseRatio;
      }
      set
      {
        __isset.rangedDefenseRatio = true;
        this._rangedDefenseRatio = value;
      }
    }

    public double SpecialDefenseRatio
    {
      get
      {
        return _specialDefenseRatio;
      }
      set
      {
        __isset.specialDefenseRatio = true;
        this._specialDefenseRatio = value;
      }
    }

    public double FactionDefenseRatio
    {
      get
      {
        return _factionDefenseRatio;
      }
      set
      {
        __isset.factionDefenseRatio = true;
        this._factionDefenseRatio = value;
      }
    }

        /// <summary>
        /// Odds for the attack to increase its damages by Modifier pow
        /// </summary>
    public double CriticalHitRatio
    {
      get
      {
        return _criticalHitRatio;
      }
      set
      {
        __isset.criticalHitRatio = true;
        this._criticalHitRatio = value;
      }
    }

        /// <summary>
        /// Odds for the attack miss all together
        /// </summary>
    public double FumbleHitRatio
    {
      get
      {
        return _fumbleHitRatio;
      }
      set
      {
        __isset.fumbleHitRatio = true;
        this._fumbleHitRatio = value;
      }
    }

        /// <summary>
        /// Odds against "special" opponent or "resistance" based attacks etc...
        /// </summary>
    public double ResistanceRatio
    {
      get
      {
        return _resistanceRatio;
      }
      set
      {
        __isset.resistanceRatio = true;
        this._resistanceRatio = value;
      }
    }


    /// <summary>
    /// An integer value, so Combine adds it exactly and the display shows it without scaling.
    /// </summary>
    public int SpeedAtStart
    {
      get
      {
        return _speedAtStart;
      }
      set
      {
        __isset.speedAtStart = true;
        this._speedAtStart = value;
      }
    }

    public double SpeedRatio
    {
      get
      {
        return _speedRatio;
      }
      set
      {
        __isset.speedRatio = true;
        this._speedRatio = value;
      }
    }

    public double ModifierPOW
    {
      get
      {
        return _modifierPOW;
      }
      set
      {
        __isset.modifierPOW = true;
        this._modifierPOW = value;
      }
    }

    #endregion

    /// <summary>
    /// Decodes the struct field by field until the Stop marker. Each id is matched to a property,
    /// and values go through the setters so their flags are raised. Fields missing from the stream
    /// keep their current values, so reading into a used instance merges rather than resets.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop marker written at the end of Write is the only exit from this loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // If the wire type does not match the expected one, the value is skipped instead of
            // read. Reading it anyway would consume the wrong number of bytes and misalign every
            // later field.
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Melee = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Ranged = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Special = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Faction = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Health = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Double) {
              HealingRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              ShieldRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              MeleeDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              RangedDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              SpecialDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              FactionDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              CriticalHitRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Id 15 follows 13 because these case labels must match the ids Write emits. Changing
          // one side alone makes the reader skip that value.
          case 15:
            if (field.Type == TType.Double)
            {
              FumbleHitRatio = iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Double)
            {
              ResistanceRatio = iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32)
            {
              SpeedAtStart = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double)
            {
              SpeedRatio = iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Double)
            {
              ModifierPOW = iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so a stream that has extra fields still decodes the known
          // ones.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for skipped and unknown fields too, so each field's begin and end stay paired for
        // protocols that need it.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes every numeric field whatever its __isset flag, so zeros set only by constructors
    /// still reach the wire. A reader built on this class then flags them. A single TField is
    /// reused and overwritten before each WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CombatStats");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id is the only conditional field. When it is null, nothing is written under id 1 and the
      // reader's Id keeps its prior value.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "melee";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Melee);
      oprot.WriteFieldEnd();
      field.Name = "ranged";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Ranged);
      oprot.WriteFieldEnd();
      field.Name = "special";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Special);
      oprot.WriteFieldEnd();
      field.Name = "faction";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Faction);
      oprot.WriteFieldEnd();
      field.Name = "health";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Health);
      oprot.WriteFieldEnd();
      field.Name = "healingRatio";
      field.Type = TType.Double;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HealingRatio);
      oprot.WriteFieldEnd();
      field.Name = "shieldRatio";
      field.Type = TType.Double;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ShieldRatio);
      oprot.WriteFieldEnd();
      field.Name = "meleeDefenseRatio";
      field.Type = TType.Double;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MeleeDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "rangedDefenseRatio";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(RangedDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "specialDefenseRatio";
      field.Type = TType.Double;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpecialDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "factionDefenseRatio";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FactionDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "criticalHitRatio";
      field.Type = TType.Double;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CriticalHitRatio);
      oprot.WriteFieldEnd();
      field.Name = "fumbleHitRatio";
      field.Type = TType.Double;
      // Must stay equal to the case label in Read that decodes FumbleHitRatio.
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FumbleHitRatio);
      oprot.WriteFieldEnd();
      field.Name = "resistanceRatio";
      field.Type = TType.Double;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ResistanceRatio);
      oprot.WriteFieldEnd();
      field.Name = "speedAtStart";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SpeedAtStart);
      oprot.WriteFieldEnd();
      field.Name = "speedRatio";
      field.Type = TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedRatio);
      oprot.WriteFieldEnd();
      field.Name = "modifierPOW";
      field.Type = TType.Double;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ModifierPOW);
      oprot.WriteFieldEnd();
      // Terminates the field list. Without it, Read on the other side would keep asking for field
      // headers past the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints only flagged fields, in declaration order, with __first deciding when a comma goes
    /// in. Example: after setting Melee = 3 and Health = 10 through the properties, the result is
    /// "CombatStats(Melee: 3, Health: 10)". Doubles are formatted with the current culture, so the
    /// decimal separator varies.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CombatStats(");
      bool __first = true;
      // Id needs a raised flag and a non-null value. Setting Id to null raises the flag, but
      // nothing is printed.
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.melee) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Melee: ");
        __sb.Append(Melee);
      }
      if (__isset.ranged) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ranged: ");
        __sb.Append(Ranged);
      }
      if (__isset.special) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Special: ");
        __sb.Append(Special);
      }
      if (__isset.faction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Faction: ");
        __sb.Append(Faction);
      }
      if (__isset.health) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Health: ");
        __sb.Append(Health);
      }
      if (__isset.healingRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HealingRatio: ");
        __sb.Append(HealingRatio);
      }
      if (__isset.shieldRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShieldRatio: ");
        __sb.Append(ShieldRatio);
      }
      if (__isset.meleeDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MeleeDefenseRatio: ");
        __sb.Append(MeleeDefenseRatio);
      }
      if (__isset.rangedDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RangedDefenseRatio: ");
        __sb.Append(RangedDefenseRatio);
      }
      if (__isset.specialDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialDefenseRatio: ");
        __sb.Append(SpecialDefenseRatio);
      }
      if (__isset.factionDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionDefenseRatio: ");
        __sb.Append(FactionDefenseRatio);
      }
      if (__isset.criticalHitRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CriticalHitRatio: ");
        __sb.Append(CriticalHitRatio);
      }
      if (__isset.fumbleHitRatio)
      {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FumbleHitRatio: ");
        __sb.Append(FumbleHitRatio);
      }
      if (__isset.resistanceRatio)
      {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResistanceRatio: ");
        __sb.Append(ResistanceRatio);
      }
      if (__isset.speedAtStart)
      {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpeedAtStart: ");
        __sb.Append(SpeedAtStart);
      }
      if (__isset.speedRatio)
      {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpeedRatio: ");
        __sb.Append(SpeedRatio);
      }
      if (__isset.modifierPOW)
      {
        if (!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ModifierPOW: ");
        __sb.Append(ModifierPOW);
      }
      // The closing parenthesis is added even when no field was printed, giving "CombatStats()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
