/*
 * Holds one string id and seventeen double ratios for combat stats, and serializes them with
 * Thrift's TProtocol. Every property setter records the assignment in the public __isset flags.
 * Read assigns through those setters, so decoded fields become flagged, and ToString prints only
 * flagged fields. Write emits every double whatever its flag, but emits id only when it is
 * non-null. Combine adds another instance into this one field by field, and the lookup and set
 * methods map StatsType or AbilityType enum values onto individual fields.
 */
using System;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data {
  /// <summary>
  ///Represents modifiers and ratios used to compute the combat stats or how the attributes affect them</summary>
  [Serializable]
  public class CombatStatsRatios : TAbstractBase, TBase, IComponent

  {
    /// <summary>
    /// Backing fields for the properties below. Each one has a same-named flag in Isset that its
    /// property setter raises. Combine writes these fields directly and so bypasses the flags.
    /// </summary>
    private string _id;
    private double _melee;
    private double _ranged;
    private double _special;
    private double _faction;
    private double _health;
    private double _healingRatio;
    private double _shieldRatio;
    private double _meleeDefenseRatio;
    private double _rangedDefenseRatio;
    private double _specialDefenseRatio;
    private double _factionDefenseRatio;
    private double _criticalHitRatio;
    private double _fumbleHitRatio;
    private double _resistanceRatio;
    private double _speedRatio;
    private double _speedAtStart;
    private double _modifierPOW;

    /// <summary>
    /// Public per-field assignment flags. All start false and no shown code ever clears them. Read,
    /// SetStatByType and direct property assignment set them; Combine does not.
    /// </summary>
    public Isset __isset;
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
      public bool speedRatio;
      public bool speedAtStart;
      public bool modifierPOW;
    }

    /// <summary>
    /// Leaves id null, every double at 0.0 and every __isset flag false. A fresh instance therefore
    /// prints as "CombatStatsRatios()" from ToString.
    /// </summary>
    public CombatStatsRatios() {
    }
    /// <summary>
    /// This is a way to combine two <see cref="CombatStatsRatios"/>.
    /// </summary>
    /// <param name="stats">The <see cref="CombatStatsRatios"/> to combine into this one.</param>
    public void Combine(CombatStatsRatios stats)
    {
        // Adds each of the other instance's values to this one's backing fields; the other
        // instance is only read. Example: Health 100 here and 20 there gives 120. The id is not
        // combined. Because the backing fields are written directly, no __isset flag changes, so a
        // combined value shows in ToString only if its flag was already set. Passing null throws
        // NullReferenceException at the first property read.
        _health += stats.Health;
        _shieldRatio += stats.ShieldRatio;
        _healingRatio += stats.HealingRatio;
        // The statements are independent sums, so their order does not affect the result.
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
        _speedRatio += stats.SpeedRatio;
        _speedAtStart += stats.SpeedAtStart;
    }

    /// <summary>
    /// Maps a StatsType to the matching stored ratio and narrows it to float.
    /// </summary>
    public float GetStatRatioByType(StatsType statType)
    {
        // Stays 0 when statType matches none of the cases below, so an unlisted enum value yields
        // 0f rather than an error.
        double ratio = 0.0d;
        switch (statType)
        {
            case StatsType.AttackMelee:
                ratio = Melee;
                break;
            case StatsType.AttackRanged:
                ratio = Ranged;
                break;
            case StatsType.Special:
                ratio = Special;
                break;
            case StatsType.Faction:
                ratio = Faction;
                break;
            case StatsType.Health:
                ratio = Health;
                break;
            case StatsType.ShieldRatio:
                ratio = ShieldRatio;
                break;
            case StatsType.MeleeDefenseRatio:
                ratio = MeleeDefenseRatio;
                break;
            case StatsType.RangedDefenseRatio:
                ratio = RangedDefenseRatio;
                break;
            case StatsType.FactionDefenseRatio:
                ratio = FactionDefenseRatio;
                break;
            case StatsType.SpecialDefenseRatio:
                ratio = SpecialDefenseRatio;
                break;
            case StatsType.ResistanceRatio:
                ratio = ResistanceRatio;
                break;
            case StatsType.CriticalHitRatio:
                ratio = CriticalHitRatio;
                break;
            case StatsType.FumbleHitRatio:
                ratio = FumbleHitRatio;
                break;
            case StatsType.SpeedRatio:
                ratio = SpeedRatio;
                break;
            case StatsType.SpeedAtStart:
                ratio = SpeedAtStart;
                break;
            case StatsType.HealingRatio:
                ratio = HealingRatio;
                break;
            case StatsType.ModifierPow:
                ratio = ModifierPOW;
                break;
        }
        // The double-to-float cast rounds to single precision. For example, 1.5 stays exactly
        // 1.5f, but a value such as 0.1 comes back as the nearest float.
        return (float)ratio;
    }
    
    /// <summary>
    /// Maps only the four offensive ability types (melee, ranged, special, faction) to their attack
    /// ratios.
    /// </summary>
    public float GetStatRatioByAbilityType(AbilityType abilityType)
    {
        // Unlike GetStatRatioByType, the fallback here is 1.0. Any AbilityType outside the four
        // cases returns 1f, not 0f.
        double ratio = 1.0d;
        switch (abilityType)
        {
            case AbilityType.AttackMelee:
                ratio = Melee;
                break;
            case AbilityType.AttackRanged:
                ratio = Ranged;
                break;
            case AbilityType.Special:
                ratio = Special;
                break;
            case AbilityType.Faction:
                ratio = Faction;
                break;
        }
        return (float)ratio;
    }

    /// <summary>
    /// Defensive counterpart of GetStatRatioByAbilityType. The same four ability types select the
    /// matching defense ratio, and any other type returns 1f.
    /// </summary>
    public float GetDefenseStatRatioByAbilityType(AbilityType abilityType)
    {
        // Fallback is 1.0 for AbilityType values not handled below.
        double ratio = 1.0d;
        switch (abilityType)
        {
            case AbilityType.AttackMelee:
                ratio = MeleeDefenseRatio;
                break;
            case AbilityType.AttackRanged:
                ratio = RangedDefenseRatio;
                break;
            case AbilityType.Special:
                ratio = SpecialDefenseRatio;
                break;
            case AbilityType.Faction:
                ratio = FactionDefenseRatio;
                break;
        }
        return (float)ratio;
    }
    /// <summary>
    /// Sets the ratio matching the given stat type.
    /// </summary>
    /// <param name="statType">The stat whose ratio is set.</param>
    /// <param name="value">The new ratio value.</param>
    public void SetStatByType(StatsType statType, double value)
    {
      // Assigns through the properties, so the matching __isset flag is raised as well. A
      // StatsType with no case here leaves every field and flag unchanged.
      switch (statType) {
        case StatsType.AttackMelee:
          Melee = value;
          break;

        case StatsType.AttackRanged :
          Ranged = value;
          break;

        case StatsType.Special :
          Special = value;
          break;

        case StatsType.Faction :
          Faction = value;
          break;

        case StatsType.Health :
          Health = value;
          break;

        case StatsType.ShieldRatio :
          ShieldRatio = value;
          break;

        case StatsType.MeleeDefenseRatio :
          MeleeDefenseRatio = value;
          break;

        case StatsType.RangedDefenseRatio :
          RangedDefenseRatio = value;
          break;

        case StatsType.FactionDefenseRatio :
          FactionDefenseRatio = value;
          break;

        case StatsType.SpecialDefenseRatio :
          SpecialDefenseRatio = value;
          break;

        case StatsType.ResistanceRatio :
          ResistanceRatio = value;
          break;

        case StatsType.CriticalHitRatio :
          CriticalHitRatio = value;
          break;

        case StatsType.FumbleHitRatio :
          FumbleHitRatio = value;
          break;

        case StatsType.SpeedRatio :
          SpeedRatio = value;
          break;

        case StatsType.SpeedAtStart :
          SpeedAtStart = value;
          break;

        case StatsType.HealingRatio :
          HealingRatio = value;
          break;

       // This case covers the same StatsType that GetStatRatioByType maps to ModifierPOW, so
       // setting and then reading by type round-trips the value, apart from the float narrowing on
       // read.
       case StatsType.ModifierPow :
          ModifierPOW = value;
          break;
      }
    }

    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    public string Id
    {
      get
      {
        return _id;
      }
      // Assigning null still sets __isset.id. ToString nevertheless omits Id while it is null, and
      // Write skips field 1.
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// Gets or sets the melee.
    /// </summary>
    public double Melee
    {
      get
      {
        return _melee;
      }
      // Every double setter follows this pattern: raise the flag, then store. Assigning 0.0
      // therefore still marks the field as set.
      set
      {
        __isset.melee = true;
        this._melee = value;
      }
    }

    /// <summary>
    /// Gets or sets the ranged.
    /// </summary>
    public double Ranged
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

    /// <summary>
    /// Gets or sets the special.
    /// </summary>
    public double Special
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

    /// <summary>
    /// Gets or sets the faction.
    /// </summary>
    public double Faction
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

    /// <summary>
    /// Gets or sets the health.
    /// </summary>
    public double Health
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

    /// <summary>
    /// Gets or sets the healing ratio.
    /// </summary>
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

    /// <summary>
    /// Gets or sets the shield ratio.
    /// </summary>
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

      /// <summary>
    /// Gets or sets the melee defense ratio.
    /// </summary>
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

    /// <summary>
    /// Gets or sets the ranged defense ratio.
    /// </summary>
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

    /// <summary>
    /// Gets or sets the special defense ratio.
    /// </summary>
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

        /// <summary>
    /// Gets or sets the faction defense ratio.
    /// </summary>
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
    /// Gets or sets the critical hit ratio.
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
    /// Gets or sets the fumble ratio.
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
    /// Gets or sets the resistance ratio.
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
    /// Gets or sets the speed ratio.
    /// </summary>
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

    /// <summary>
    /// Gets or sets the speed at start.
    /// </summary>
    public double SpeedAtStart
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

    /// <summary>
    /// Gets or sets the modifier POW.
    /// </summary>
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

    /// <summary>
    /// Decodes fields until the protocol reports TType.Stop. Each field is dispatched on its
    /// numeric ID and is assigned only when its wire type matches. Fields absent from the stream
    /// keep their current values and flags, because Read resets nothing first. It therefore
    /// overlays data onto an existing instance rather than rebuilding it.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      // ReadStructBegin must come before the field loop and ReadStructEnd after it, to stay in
      // step with the struct framing that Write produces.
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop field ends the struct; Write always emits one via WriteFieldStop.
        if (field.Type == TType.Stop) { 
          break;
        }
        // The IDs in use are 1 to 13 and then 15 to 19. An incoming field 14 or any other number
        // reaches the default branch and is skipped, which keeps the stream position correct.
        switch (field.ID)
        {
          case 1:
            // On a type mismatch the field's bytes are skipped rather than read, so decoding can
            // continue with the next field.
            if (field.Type == TType.String) {
              // Assigning through the Id property also raises __isset.id.
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              Melee = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Ranged = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              Special = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              Faction = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              Health = iprot.ReadDouble();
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
          case 15:
            if (field.Type == TType.Double) {
              FumbleHitRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Double) {
              ResistanceRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Double) {
              SpeedRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // ID 19 maps to SpeedAtStart and ID 18 to ModifierPOW. Case order inside a switch has no
          // effect on dispatch.
          case 19:
            if (field.Type == TType.Double) {
              SpeedAtStart = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double) {
              ModifierPOW = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd is called after every field, whether it was read, skipped or unknown, to
        // close that field's framing.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ascending ID order and closes the struct with a stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name passed here is what WriteStructBegin receives.
      TStruct struc = new TStruct("CombatStatsRatios");
      oprot.WriteStructBegin(struc);
      // A single TField instance is reused. Name, Type and ID are overwritten before each
      // WriteFieldBegin, so all three must be set every time a field is added.
      TField field = new TField();
      // Id is optional on the wire and is written only when non-null, whatever __isset.id says.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // From here every double is written unconditionally, even when its flag is false and its
      // value is 0.0. A reader using Read will therefore end with all seventeen double flags set.
      field.Name = "melee";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Melee);
      oprot.WriteFieldEnd();
      field.Name = "ranged";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Ranged);
      oprot.WriteFieldEnd();
      field.Name = "special";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Special);
      oprot.WriteFieldEnd();
      field.Name = "faction";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Faction);
      oprot.WriteFieldEnd();
      field.Name = "health";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Health);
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
      // This skips from ID 13 straight to 15, matching the IDs that Read accepts.
      field.Name = "fumbleHitRatio";
      field.Type = TType.Double;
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
      field.Name = "speedRatio";
      field.Type = TType.Double;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedRatio);
      oprot.WriteFieldEnd();
      // ModifierPOW (18) is written before SpeedAtStart (19) to keep ascending ID order, although
      // Read accepts them in any order.
      field.Name = "modifierPOW";
      field.Type = TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ModifierPOW);
      oprot.WriteFieldEnd();
      field.Name = "speedAtStart";
      field.Type = TType.Double;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedAtStart);
      oprot.WriteFieldEnd();
      // The stop marker is what ends Read's loop. Without it a reader would keep consuming bytes
      // past this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a text listing of only the fields whose __isset flag is true, in declaration order.
    /// Example: with only Melee = 1.5 and Health = 100 assigned through properties, the result is
    /// "CombatStatsRatios(Melee: 1.5, Health: 100)". Number formatting follows
    /// StringBuilder.Append, which uses the current culture.
    /// </summary>
    public override string ToString() {
      var sb = new System.Text.StringBuilder("CombatStatsRatios(");
      // The first_it flag puts ", " between entries and avoids a leading separator before the
      // first printed field.
      bool first_it = true;
      // Id needs both a raised flag and a non-null value. Setting Id to null flags it but still
      // prints nothing.
      if (Id != null && __isset.id) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("Id: ");
        sb.Append(Id);
      }
      // Doubles are printed whenever flagged, including zero values.
      if (__isset.melee) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("Melee: ");
        sb.Append(Melee);
      }
      if (__isset.ranged) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("Ranged: ");
        sb.Append(Ranged);
      }
      if (__isset.special) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("Special: ");
        sb.Append(Special);
      }
      if (__isset.faction) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("Faction: ");
        sb.Append(Faction);
      }
      if (__isset.health) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("Health: ");
        sb.Append(Health);
      }
      if (__isset.healingRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("HealingRatio: ");
        sb.Append(HealingRatio);
      }
      if (__isset.shieldRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("ShieldRatio: ");
        sb.Append(ShieldRatio);
      }
      if (__isset.meleeDefenseRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("MeleeDefenseRatio: ");
        sb.Append(MeleeDefenseRatio);
      }
      if (__isset.rangedDefenseRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("RangedDefenseRatio: ");
        sb.Append(RangedDefenseRatio);
      }
      if (__isset.specialDefenseRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("SpecialDefenseRatio: ");
        sb.Append(SpecialDefenseRatio);
      }
      if (__isset.factionDefenseRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("FactionDefenseRatio: ");
        sb.Append(FactionDefenseRatio);
      }
      if (__isset.criticalHitRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("CriticalHitRatio: ");
        sb.Append(CriticalHitRatio);
      }
      if (__isset.fumbleHitRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("FumbleHitRatio: ");
        sb.Append(FumbleHitRatio);
      }
      if (__isset.resistanceRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("ResistanceRatio: ");
        sb.Append(ResistanceRatio);
      }
      if (__isset.speedRatio) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("SpeedRatio: ");
        sb.Append(SpeedRatio);
      }
      if (__isset.speedAtStart) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("SpeedAtStart: ");
        sb.Append(SpeedAtStart);
      }
      if (__isset.modifierPOW) {
        if(!first_it) { sb.Append(", "); }
        first_it = false;
        sb.Append("ModifierPOW: ");
        sb.Append(ModifierPOW);
      }
      // The closing parenthesis is appended even when no field was printed, giving
      // "CombatStatsRatios()".
      sb.Append(")");
      return sb.ToString();
    }

  }

}
