/*
 * Defines a buff effect that damages its holder whenever the holder uses an ability whose type
 * appears in AbilityTypes, taking the amount from ValueLvls at the buff's level. It also supports
 * Thrift reading and writing of its four fields. The ability hook is the only gameplay override
 * here, and the class overrides no apply or remove hook. AbilityTypes is field 3 and ValueLvls is
 * field 4, both Thrift lists of I32.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class BuffEffectDmgSelfOnAbility : BuffEffectBase, TBase, IBuffEffect
  {
    private string _id;
    private string _descLocKey;
    private List<AbilityType> _abilityTypes;
    private List<int> _valueLvls;

    /// <summary>
    /// Setters flip these flags even when assigning null, and Write decides by null checks rather
    /// than by these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool abilityTypes;
      public bool valueLvls;
    }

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

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public List<AbilityType> AbilityTypes
    {
      get
      {
        return _abilityTypes;
      }
      set
      {
        __isset.abilityTypes = true;
        this._abilityTypes = value;
      }
    }

    public List<int> ValueLvls
    {
      get
      {
        return _valueLvls;
      }
      set
      {
        __isset.valueLvls = true;
        this._valueLvls = value;
      }
    }

    /// <summary>
    /// Wounds the holder each time it uses one of the listed abilities.
    /// </summary>
    public override void OnAbility(BuffInfos infos, AbilityType abilityType)
    {
      // A null AbilityTypes means no ability triggers damage, rather than throwing an exception.
      // Duplicate entries still cause one hit per use, since Contains only answers yes or no.
      if (AbilityTypes != null && AbilityTypes.Contains(abilityType))
      {
        // Amount is the negated per-level value from ValueLvls, so with a level value of 15 the
        // holder receives Amount -15, tagged as Damage text.
        infos.Character.ApplyAttackDamage(new ActionInfos { Amount = -SkillHelper.GetValueForLevel(ValueLvls, infos.Level), TextType = HealthTextComponent.TextType.Damage });
      }
    }

    public override string GetDescription(int level)
    {
      // Formats the absolute per-level value into {0} of the localized string, and a missing
      // DescLocKey gives an empty string. A localized string using an index above {0} would make
      // string.Format throw FormatException.
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), SkillHelper.GetAbsValueForLevel(ValueLvls, level));
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String)
            {
              Id = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String)
            {
              DescLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              List<AbilityType> _list1 = new List<AbilityType>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                // The int is cast to AbilityType with no check, so unknown values are kept and
                // match in OnAbility only when the caller passes that same number.
                _list1.Add((AbilityType)iprot.ReadI32());
              }
              iprot.ReadListEnd();
              AbilityTypes = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 4 is read like field 3 but into a separate local list, and each list is assigned
          // only after all its elements are read.
          case 4:
            if (field.Type == TType.List)
            {
              List<int> _list4 = new List<int>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              ValueLvls = _list4;
            }
            else
            {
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

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("BuffEffectDmgSelfOnAbility");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null)
      {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      // Each list is written only when non-null, with its element count first so Read can bound
      // its loop.
      if (AbilityTypes != null)
      {
        field.Name = "abilityTypes";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, AbilityTypes.Count));
        foreach (AbilityType _iter7 in AbilityTypes)
        {
          oprot.WriteI32((int)_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ValueLvls != null)
      {
        field.Name = "valueLvls";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, ValueLvls.Count));
        foreach (int _iter8 in ValueLvls)
        {
          oprot.WriteI32(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The stop marker closes the struct, and Read exits its loop on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
