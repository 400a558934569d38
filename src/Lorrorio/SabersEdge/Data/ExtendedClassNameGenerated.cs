/*
 * Defines four serializable skill effects built on SkillEffectTypeBase. One deals damage scaled by
 * a per-level value and a grid tile count, one strips buffs of a chosen connotation, one deals
 * damage equal to the target's defence, and one sets the target's speed to a fixed value. Each
 * class keeps its data in properties whose setters also raise a flag in its Isset struct, so Read,
 * which assigns through those setters, marks every field it decodes. Read and Write move the same
 * numbered Thrift fields, matched by field ID rather than position, and ToString reports only
 * flagged fields. Effect text comes from a localization key formatted with the targeting text and
 * the effect's numbers.
 */
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Data
{

[Serializable]
public class SkillEffectTypeOvercharge : SkillEffectTypeBase, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectType
{
  /// <summary>
  /// Flags record which properties have been assigned through their setters. ToString consults
  /// them, but Write checks for null instead, so value-typed fields are written whether flagged or
  /// not.
  /// </summary>
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool id;
    public bool descLocKey;
    public bool abilityType;
    public bool damagePerTileLvls;
  }

  private string _id;
  public string Id
  {
    get { return _id; }
    set { 
      __isset.id = true; 
      _id = value; 
    }
  }

  private string _descLocKey;
  public string DescLocKey
  {
    get { return _descLocKey; }
    set { 
      __isset.descLocKey = true; 
      _descLocKey = value; 
    }
  }

  private AbilityType _abilityType;
  public AbilityType AbilityType
  {
    get { return _abilityType; }
    set { 
      __isset.abilityType = true; 
      _abilityType = value; 
    }
  }

  /// <summary>
  /// Per-level damage values, looked up by SkillHelper.GetValueForLevel with the skill level. The
  /// setter raises the flag even when given null.
  /// </summary>
  private List<double> _damagePerTileLvls;
  public List<double> DamagePerTileLvls
  {
    get { return _damagePerTileLvls; }
    set { 
      __isset.damagePerTileLvls = true; 
      _damagePerTileLvls = value; 
    }
  }

  /// <summary>
  /// Damage is the level's per-tile value times the tile count of the ability's grid, truncated to
  /// int and negated before ApplyAttackDamage.
  /// </summary>
  public override void OnSkill(Skills.SkillInfos infos, CharacterComponent target) {
    int gridType = 0;
    // Faction maps to the defence tile count. Any other AbilityType leaves gridType at 0, so the
    // amount is 0.
    switch(AbilityType)
    {
      case AbilityType.AttackMelee:
        gridType = infos.GridMeleeTilesCount;
        break;
      case AbilityType.AttackRanged:
        gridType = infos.GridRangedTilesCount;
        break;
      case AbilityType.Special:
        gridType = infos.GridSpecialTilesCount;
        break;
      case AbilityType.Faction:
        gridType = infos.GridDefenseTilesCount;
        break;
    }
    // Example: a level value of 2.5 with 3 tiles gives 7.5, the cast truncates it to 7, and Amount
    // is -7. The sign is applied after the cast, so truncation always moves toward zero.
    Skills.ActionInfos actionInfos = new Skills.ActionInfos{ Amount = -(int)(SkillHelper.GetValueForLevel(DamagePerTileLvls, infos.Level) * gridType) };
    target.ApplyAttackDamage(actionInfos);
  }

  public override string GetDescription(String localizedTargeting, int level) 
  {
    // Without a key there is no format string, so an empty description is returned instead of
    // calling Localization.
    if(DescLocKey == null)
      return string.Empty;
    // {0} is the targeting text and {1} is the level's per-tile value with two decimals in the
    // current culture, so 1.5 becomes 1.50.
    return String.Format(Localization.Localization.GetString(DescLocKey), localizedTargeting, SkillHelper.GetValueForLevel(DamagePerTileLvls, level).ToString("0.00"));
  }

  public override string GetLevelDiffDescription(String localizedTargeting, int fromLevel, int toLevel) 
  {
    if(DescLocKey == null)
      return string.Empty;
    // Uses the same key as GetDescription but fills {1} with the change in per-tile value between
    // the two levels, always signed: 1.0 to 1.5 gives +0.50, 1.5 to 1.0 gives -0.50, and equal
    // values give +0.
    return String.Format(Localization.Localization.GetString(DescLocKey), 
        localizedTargeting,
        (SkillHelper.GetValueForLevel(DamagePerTileLvls, toLevel)-SkillHelper.GetValueForLevel(DamagePerTileLvls, fromLevel)).ToString("+0.00;-0.00;+0"));
  }

  /// <summary>
  /// Decodes fields until the Stop marker, dispatching on field ID. A field with an unknown ID or
  /// an unexpected wire type is skipped, so data carrying extra fields still loads.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      // Stop has no matching ReadFieldEnd, so the loop breaks before reaching that call.
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        // IDs here are 1 id, 2 abilityType, 3 damagePerTileLvls and 5 descLocKey. Case order does
        // not matter because the match is by ID.
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            Id = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.String) {
            DescLocKey = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            // The raw int is cast without a range check, so an unlisted value becomes an
            // AbilityType that OnSkill treats as zero tiles.
            AbilityType = (AbilityType)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // A fresh list replaces any earlier one, so a repeated field 3 keeps only the last
              // list rather than appending to it.
              DamagePerTileLvls = new List<double>();
              Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
              // Reads exactly the count announced in the list header. An empty list yields an
              // empty, non-null DamagePerTileLvls.
              for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
              {
                double _elem6 = 0;
                _elem6 = iprot.ReadDouble();
                DamagePerTileLvls.Add(_elem6);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Every handled or skipped field is closed here, which keeps the begin and end calls paired
      // for the protocol.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes fields in ID order 1, 2, 3, 5. Strings and the list are omitted when null, while
  /// abilityType is always written, so an unassigned value goes out as 0 and comes back flagged
  /// after Read.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectTypeOvercharge");
    oprot.WriteStructBegin(struc);
    // A single TField is reused for every field; each block overwrites its name, type and ID
    // before WriteFieldBegin.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Id != null) {
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Id);
      oprot.WriteFieldEnd();
    }
      field.Name = "abilityType";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)AbilityType);
      oprot.WriteFieldEnd();
    if (DamagePerTileLvls != null) {
      field.Name = "damagePerTileLvls";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and the count that Read's loop depends on.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, DamagePerTileLvls.Count));
        foreach (double _iter7 in DamagePerTileLvls)        {
          oprot.WriteDouble(_iter7);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (DescLocKey != null) {
      field.Name = "descLocKey";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DescLocKey);
      oprot.WriteFieldEnd();
    }
    // This Stop marker is what ends the field loop in Read.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Lists flagged fields as "Name: value" pairs, with __first suppressing the comma before the
  /// first pair. A reference field set to null is left out despite its flag, so an instance with
  /// only AbilityType assigned prints SkillEffectTypeOvercharge(AbilityType: Special) for that
  /// value.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SkillEffectTypeOvercharge(");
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
    if (__isset.abilityType) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("AbilityType: ");
      __sb.Append(AbilityType);
    }
    if (DamagePerTileLvls != null && __isset.damagePerTileLvls) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("DamagePerTileLvls: ");
      // Appending the List object itself prints its type name, not its elements.
      __sb.Append(DamagePerTileLvls);
    }
    __sb.Append(")");
    return __sb.ToString();
  }
  /// <summary>
  /// Explicit interface implementation that forwards to the SkillName member this class inherits,
  /// so both names read and write the same value.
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
}
[Serializable]
public class SkillEffectTypeRemoveBuffs : SkillEffectTypeBase, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectType
{
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool id;
    public bool descLocKey;
    public bool buffConnotation;
    public bool maxQuantity;
  }

  private string _id;
  public string Id
  {
    get { return _id; }
    set { 
      __isset.id = true; 
      _id = value; 
    }
  }

  private string _descLocKey;
  public string DescLocKey
  {
    get { return _descLocKey; }
    set { 
      __isset.descLocKey = true; 
      _descLocKey = value; 
    }
  }

  private BuffConnotation _buffConnotation;
  public BuffConnotation BuffConnotation
  {
    get { return _buffConnotation; }
    set { 
      __isset.buffConnotation = true; 
      _buffConnotation = value; 
    }
  }

  /// <summary>
  /// Serves both as the limit passed to RemoveBuffs and as the number shown in the description.
  /// </summary>
  private int _maxQuantity;
  public int MaxQuantity
  {
    get { return _maxQuantity; }
    set { 
      __isset.maxQuantity = true; 
      _maxQuantity = value; 
    }
  }

  /// <summary>
  /// The lambda selects buffs whose connotation equals this effect's BuffConnotation, read at call
  /// time. MaxQuantity and false are passed straight through to BuffHandler.RemoveBuffs, and infos
  /// is not used.
  /// </summary>
  protected override void DefaultBehavior(Skills.BaseSkillInfos infos, CharacterComponent target) 
  {
    target.BuffHandler.RemoveBuffs(b => b.BuffConnotation == BuffConnotation, MaxQuantity, false);
  }

  public override string GetDescription(String localizedTargeting, int level) 
  {
    if(DescLocKey == null)
      return string.Empty;
    // {1} is MaxQuantity, which does not depend on level, so the level argument goes unused.
    return String.Format(Localization.Localization.GetString(DescLocKey), localizedTargeting, MaxQuantity);
  }

  public override string GetLevelDiffDescription(String localizedTargeting, int fromLevel, int toLevel) 
  {
    // Because nothing scales with level, the difference text is just the plain description at
    // toLevel.
    return GetDescription(localizedTargeting, toLevel);
  }

  /// <summary>
  /// Same read loop as the other effects, with IDs 1 id, 2 buffConnotation, 3 descLocKey and 4
  /// maxQuantity.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            Id = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.String) {
            DescLocKey = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            // Cast without a range check, so any int on the wire is accepted as a BuffConnotation.
            BuffConnotation = (BuffConnotation)iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I32) {
            MaxQuantity = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Written in ID order 1 to 4. buffConnotation and maxQuantity are always written and go out as 0
  /// when never assigned, while id and descLocKey are skipped when null.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectTypeRemoveBuffs");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Id != null) {
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Id);
      oprot.WriteFieldEnd();
    }
      field.Name = "buffConnotation";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)BuffConnotation);
      oprot.WriteFieldEnd();
    if (DescLocKey != null) {
      field.Name = "descLocKey";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DescLocKey);
      oprot.WriteFieldEnd();
    }
      field.Name = "maxQuantity";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxQuantity);
      oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Enum and int fields are printed whenever flagged, since they cannot be null.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SkillEffectTypeRemoveBuffs(");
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
    if (__isset.buffConnotation) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("BuffConnotation: ");
      __sb.Append(BuffConnotation);
    }
    if (__isset.maxQuantity) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("MaxQuantity: ");
      __sb.Append(MaxQuantity);
    }
    __sb.Append(")");
    return __sb.ToString();
  }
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
}
[Serializable]
public class SkillEffectTypeRemoveShield : SkillEffectTypeBase, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectType
{
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool id;
    public bool descLocKey;
  }

  private string _id;
  public string Id
  {
    get { return _id; }
    set { 
      __isset.id = true; 
      _id = value; 
    }
  }

  private string _descLocKey;
  public string DescLocKey
  {
    get { return _descLocKey; }
    set { 
      __isset.descLocKey = true; 
      _descLocKey = value; 
    }
  }

  /// <summary>
  /// Deals damage equal to the target's current Defence by applying a negated Amount; for example,
  /// Defence 12 gives Amount -12. A Defence of 0 or less applies nothing.
  /// </summary>
  protected override void DefaultBehavior(Skills.BaseSkillInfos infos, CharacterComponent target) 
  {
    if (target.Character.Defence > 0)
    {
      Skills.ActionInfos actionInfos = new Skills.ActionInfos{ Amount = -target.Character.Defence};
      target.ApplyAttackDamage(actionInfos);
    }
  }

  public override string GetDescription(String localizedTargeting, int level) 
  {
    if(DescLocKey == null)
      return string.Empty;
    // Only the targeting text is supplied, since this effect has no numeric parameter to show.
    return String.Format(Localization.Localization.GetString(DescLocKey), localizedTargeting);
  }

  public override string GetLevelDiffDescription(String localizedTargeting, int fromLevel, int toLevel) 
  {
    // No value depends on level, so the difference text equals the description.
    return GetDescription(localizedTargeting, toLevel);
  }

  /// <summary>
  /// IDs are 1 id and 2 descLocKey; every other field is skipped.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            Id = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.String) {
            DescLocKey = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Both fields are reference types, so an instance with neither assigned writes only the Stop
  /// marker.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectTypeRemoveShield");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Id != null) {
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Id);
      oprot.WriteFieldEnd();
    }
    if (DescLocKey != null) {
      field.Name = "descLocKey";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DescLocKey);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SkillEffectTypeRemoveShield(");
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
    __sb.Append(")");
    return __sb.ToString();
  }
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
}
[Serializable]
public class SkillEffectTypeSetSpeed : SkillEffectTypeBase, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectType
{
  public Isset __isset;
  [Serializable]
  public struct Isset {
    public bool id;
    public bool descLocKey;
    public bool speedValue;
  }

  private string _id;
  public string Id
  {
    get { return _id; }
    set { 
      __isset.id = true; 
      _id = value; 
    }
  }

  private string _descLocKey;
  public string DescLocKey
  {
    get { return _descLocKey; }
    set { 
      __isset.descLocKey = true; 
      _descLocKey = value; 
    }
  }

  /// <summary>
  /// SpeedValue replaces the target's current speed outright rather than adjusting it.
  /// </summary>
  private int _speedValue;
  public int SpeedValue
  {
    get { return _speedValue; }
    set { 
      __isset.speedValue = true; 
      _speedValue = value; 
    }
  }

  protected override void DefaultBehavior(Skills.BaseSkillInfos infos, CharacterComponent target) 
  {
    // infos is not consulted; the effect depends only on SpeedValue.
    SetSpeed(target);
  }

  /// <summary>
  /// Assigns the speed first and then shows the trait text, with a flag that is true only for a
  /// positive SpeedValue, so 0 and negative values pass false.
  /// </summary>
  private void SetSpeed(CharacterComponent target)
  {
    target.Character.CurrentSpeed = SpeedValue;
    SkillHelper.ShowTraitActionText(target, SkillName, SpeedValue > 0);
  }

  public override string GetDescription(String localizedTargeting, int level) 
  {
    if(DescLocKey == null)
      return string.Empty;
    // {0} receives the targeting text and {1} SpeedValue, here and in the level-diff text below,
    // since the same key string serves both calls and the speed does not change with the level.
    return String.Format(Localization.Localization.GetString(DescLocKey), localizedTargeting, SpeedValue);
  }

  public override string GetLevelDiffDescription(String localizedTargeting, int fromLevel, int toLevel) 
  {
    // The null check is repeated here because this method does not delegate to GetDescription.
    if(DescLocKey == null)
      return string.Empty;
    return String.Format(Localization.Localization.GetString(DescLocKey), localizedTargeting, SpeedValue);
  }

  /// <summary>
  /// IDs are 1 id, 2 descLocKey and 3 speedValue.
  /// </summary>
  public void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.String) {
            Id = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.String) {
            DescLocKey = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I32) {
            SpeedValue = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// speedValue is always written, so an unassigned speed goes out as 0 and Read will then flag it
  /// as set.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectTypeSetSpeed");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Id != null) {
      field.Name = "id";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Id);
      oprot.WriteFieldEnd();
    }
    if (DescLocKey != null) {
      field.Name = "descLocKey";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DescLocKey);
      oprot.WriteFieldEnd();
    }
      field.Name = "speedValue";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SpeedValue);
      oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// SpeedValue appears whenever its flag is set, including when it is 0.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SkillEffectTypeSetSpeed(");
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
    if (__isset.speedValue) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("SpeedValue: ");
      __sb.Append(SpeedValue);
    }
    __sb.Append(")");
    return __sb.ToString();
  }
  /// <summary>
  /// Same forwarding to the inherited SkillName as in the other effects.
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
}

} //namespace
