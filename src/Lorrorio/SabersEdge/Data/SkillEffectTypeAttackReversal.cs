/*
 * Turns the damage amount of a dealt or received hit into a damage, heal or defense effect on the
 * target, scaled by a per-level percentage. Both damage hooks pass the hit amount and the skill
 * level to Reversal. Reversal acts on at most one of the three ApplyAs flags, in a fixed priority,
 * and shows the trait name over the target. Hooks that are not overridden fall through to the
 * empty DefaultBehavior of the base class and do nothing. The per-level values and the flags
 * travel through a Thrift protocol via Read and Write, and each setter records in __isset that its
 * field was assigned.
 */
namespace Lorrorio.SabersEdge.Data { 
  using System;
  using System.Collections.Generic;
  using Lorrorio.SabersEdge.Skills;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;
  using System.Text;

  [Serializable]
  // Renvoi l'attaque qu'on vient de recevoir à l'ennemi.
  public class SkillEffectTypeAttackReversal : SkillEffectTypeBase, TBase, IComponent, ISkillEffectType {
    private string _id;
    public string Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    private string _descLocKey;
    public string DescLocKey {
      get {
        return _descLocKey;
      }
      set {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    /// <summary>
    /// Holds one value per skill level, passed together with the level to
    /// SkillHelper.GetValueForLevel and GetAbsPercValueForLevel. Read replaces the whole list
    /// rather than appending to it.
    /// </summary>
    private System.Collections.Generic.List<double> _percentageValueLvls;
    public System.Collections.Generic.List<double> PercentageValueLvls {
      get {
        return _percentageValueLvls;
      }
      set {
        __isset.percentageValueLvls = true;
        this._percentageValueLvls = value;
      }
    }

    /// <summary>
    /// The three ApplyAs flags are tested in the order damage, health, defense. When several are
    /// true, only the first one counts, and when none is true, Reversal does nothing.
    /// </summary>
    private bool _applyAsHealth;
    public bool ApplyAsHealth {
      get {
        return _applyAsHealth;
      }
      set {
        __isset.applyAsHealth = true;
        this._applyAsHealth = value;
      }
    }

    private bool _applyAsDefense;
    public bool ApplyAsDefense {
      get {
        return _applyAsDefense;
      }
      set {
        __isset.applyAsDefense = true;
        this._applyAsDefense = value;
      }
    }

    private bool _applyAsDamage;
    public bool ApplyAsDamage {
      get {
        return _applyAsDamage;
      }
      set {
        __isset.applyAsDamage = true;
        this._applyAsDamage = value;
      }
    }


    /// <summary>
    /// Set only by the property setters, including those called from Read. ToString consults these
    /// flags, while Write checks the values themselves.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool descLocKey;
      public bool percentageValueLvls;
      public bool applyAsHealth;
      public bool applyAsDefense;
      public bool applyAsDamage;
    }

    public SkillEffectTypeAttackReversal() {
    }

    /// <summary>
    /// Dealing damage and receiving damage both trigger the same reversal on the target passed in,
    /// using the damage amount from the event.
    /// </summary>
    public override void OnApplyDamage(ApplyDamageInfos infos, CharacterComponent target)
    {
      Reversal(target, infos.Damage, infos.Level);
    }
    public override void OnReceiveDamage(ReceiveDamageInfos infos, CharacterComponent target)
    {
      Reversal(target, infos.Damage, infos.Level);
    }

    private void Reversal(CharacterComponent target, int damage, int level)
    {
      // amount is the negated damage scaled by the level's value and truncated toward zero by the
      // cast. For example, damage 40 with a value of 0.25 gives -10, and damage 7 with 0.5 gives
      // -3.5, which becomes -3.
      var amount = (int)(-damage * SkillHelper.GetValueForLevel(PercentageValueLvls, level));
      if (ApplyAsDamage)
      {
        // The damage branch flips the sign back, so the 40-at-0.25 example sends an Amount of 10
        // to ApplyAttackDamage. The action text is shown as not positive.
        var action = new ActionInfos { Amount = -amount };
        target.ApplyAttackDamage(action);
        SkillHelper.ShowTraitActionText(target, SkillName, false);
      }
      else if (ApplyAsHealth)
      {
        // When the target cannot be healed, the method returns before healing and before any
        // action text is shown.
        if (!target.BuffModifiers.CanBeHealed())
          return;
        // Heal and defense use amount with the sign computed above, each tagged with its matching
        // text type for display.
        var action = new ActionInfos { Amount = amount, TextType = HealthTextComponent.TextType.Healing };
        target.ApplyHeal(action);
        SkillHelper.ShowTraitActionText(target, SkillName, true);
      }
      else if (ApplyAsDefense)
      {
        // Defense goes through OnDefenseChanged instead of an apply call, and its text is shown as
        // positive.
        var action = new ActionInfos { Amount = amount, TextType = HealthTextComponent.TextType.Defense };
        target.OnDefenseChanged(action);
        SkillHelper.ShowTraitActionText(target, SkillName, true);
      }
    }

    public override string GetDescription(string localizedTargeting, int level)
    {
      // Only a null key short-circuits. Otherwise the pattern gets the level's percentage from
      // GetAbsPercValueForLevel as {0} and the targeting text as {1}.
      if (DescLocKey == null)
        return String.Empty;
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey),
                           SkillHelper.GetAbsPercValueForLevel(PercentageValueLvls, level),
                           localizedTargeting);
    }

    /// <summary>
    /// Describes the skill at toLevel only. fromLevel is not used, so the text matches
    /// GetDescription for toLevel.
    /// </summary>
    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      if (DescLocKey == null)
        return String.Empty;
      // This format passes the percentage for the target level as {0} and the targeting text as {1}.
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey),
                           SkillHelper.GetAbsPercValueForLevel(PercentageValueLvls, toLevel),
                           localizedTargeting);
    }

    /// <summary>
    /// Reads fields by ID until Stop. A field with a wrong wire type or an unknown ID is skipped,
    /// which leaves that property and its __isset flag untouched.
    /// </summary>
    public void Read (TProtocol iprot)
    {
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
          case 2:
            if (field.Type == TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // A fresh list is created and filled with as many doubles as the list header
              // announces.
              PercentageValueLvls = new System.Collections.Generic.List<double>();
              TList _list27 = iprot.ReadListBegin();
              for( int _i28 = 0; _i28 < _list27.Count; ++_i28)
              {
                double _elem29;
                _elem29 = iprot.ReadDouble();
                PercentageValueLvls.Add(_elem29);
              }
              iprot.ReadListEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              ApplyAsHealth = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              ApplyAsDefense = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              ApplyAsDamage = iprot.ReadBool();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillEffectTypeAttackReversal");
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
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      // A null list is omitted entirely. The three flags below are written unconditionally, so
      // reading this output back marks all of them as set.
      if (PercentageValueLvls != null) {
        field.Name = "percentageValueLvls";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, PercentageValueLvls.Count));
          foreach (double _iter31 in PercentageValueLvls)          {
            oprot.WriteDouble(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "applyAsHealth";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyAsHealth);
      oprot.WriteFieldEnd();
      field.Name = "applyAsDefense";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyAsDefense);
      oprot.WriteFieldEnd();
      field.Name = "applyAsDamage";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyAsDamage);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectTypeAttackReversal(");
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
      // List&lt;double&gt; is appended through its ToString, which prints the type name, not the
      // values.
      if (PercentageValueLvls != null && __isset.percentageValueLvls) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PercentageValueLvls: ");
        __sb.Append(PercentageValueLvls);
      }
      // Bool fields are printed whenever their flag is set, regardless of their value.
      if (__isset.applyAsHealth) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ApplyAsHealth: ");
        __sb.Append(ApplyAsHealth);
      }
      if (__isset.applyAsDefense) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ApplyAsDefense: ");
        __sb.Append(ApplyAsDefense);
      }
      if (__isset.applyAsDamage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ApplyAsDamage: ");
        __sb.Append(ApplyAsDamage);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    string ISkillEffectType.SkillName {
      get { return SkillName; }
      set { SkillName = value; }
    }
  }

}
