/*
 * A buff effect that blocks a set of ability types on a character while applied and lifts the
 * block on removal, switching the stun animation to match, with its fields read from and written
 * to a Thrift protocol. OnApply and OnRemove both go through ApplyBlockAbilities, which updates
 * BuffModifiers for each listed type and then checks four ability types to decide the animation.
 * Here descLocKey uses field ID 3 and abilityTypes ID 2.
 */
namespace Lorrorio.SabersEdge.Data {
  using System;
  using System.Collections.Generic;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;

  [Serializable]
  public class BuffEffectPreventAbilityType : BuffEffectBase, TBase, IBuffEffect
  {
    private string _id;
    private string _descLocKey;
    private List<AbilityType> _abilityTypes;
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool descLocKey;
      public bool abilityTypes;
    }

    public BuffEffectPreventAbilityType() {
    }

    public override void OnApply(BuffInfos infos) {
      ApplyBlockAbilities(infos, true);
    }

    public override void OnRemove(BuffInfos infos) {
      ApplyBlockAbilities(infos, false);
    }

    /// <summary>
    /// Stun plays only when melee, ranged, special and faction abilities are all unusable after the
    /// update. The check reads the character's whole BuffModifiers state, so removing this effect
    /// keeps the stun if BuffModifiers still reports all four blocked.
    /// </summary>
    private void ApplyBlockAbilities(BuffInfos infos, bool blocked) {
      BuffModifiers buffModifiers = infos.Character.BuffModifiers;
      // Every listed type gets the same blocked value; an empty list changes nothing but still
      // re-evaluates the animation.
      for (int i = 0; i < AbilityTypes.Count; ++i) buffModifiers.SetBlockAbilityType(blocked, AbilityTypes[i]);

      if (!buffModifiers.CanUseAbilityType(AbilityType.AttackMelee) && !buffModifiers.CanUseAbilityType(AbilityType.AttackRanged) && !buffModifiers.CanUseAbilityType(AbilityType.Special) && !buffModifiers.CanUseAbilityType(AbilityType.Faction)) {
        infos.Character.CharacterAnimator.SetStunAnim(true);
      } else {
        infos.Character.CharacterAnimator.SetStunAnim(false);
      }
    }

    /// <summary>
    /// The level is ignored and the text gets no format arguments; without a key the result is an
    /// empty string.
    /// </summary>
    public override string GetDescription(int level) {
      if (DescLocKey == null) return string.Empty;

      return Localization.Localization.GetString(DescLocKey);
    }
    #region Properties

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

    public List<AbilityType> AbilityTypes {
      get {
        return _abilityTypes;
      }
      set {
        __isset.abilityTypes = true;
        this._abilityTypes = value;
      }
    }

    #endregion
    /// <summary>
    /// Reads until a Stop marker; unknown IDs and mismatched wire types are skipped, and
    /// assignments go through the setters so the Isset flags are set.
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
          case 3:
            if (field.Type == TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one; each integer is cast to AbilityType
                // without a range check.
                AbilityTypes = new List<AbilityType>();
                TList _list36 = iprot.ReadListBegin();
                for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
                {
                  AbilityType _elem38;
                  _elem38 = (AbilityType)iprot.ReadI32();
                  AbilityTypes.Add(_elem38);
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
    /// All three fields are optional on the wire, and a null one is omitted.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BuffEffectPreventAbilityType");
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
      if (AbilityTypes != null) {
        field.Name = "abilityTypes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, AbilityTypes.Count));
          foreach (AbilityType _iter39 in AbilityTypes)
          {
            oprot.WriteI32((int)_iter39);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Only properties that are both assigned and non-null appear, separated by commas.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("BuffEffectPreventAbilityType(");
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
      if (AbilityTypes != null && __isset.abilityTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AbilityTypes: ");
        __sb.Append(AbilityTypes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
