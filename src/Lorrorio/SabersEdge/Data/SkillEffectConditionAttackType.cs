/*
 * Defines a skill effect condition that passes when the action being checked carries one of a
 * listed set of ability types. It stores an id, a localization key for its description and the
 * list of ability types, and reads and writes them with a Thrift protocol; each setter raises its
 * __isset flag. GetDescription turns the key into display text, and IsMet pulls the ability type
 * out of the action info and looks it up in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditionAttackType : TAbstractBase, TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// May be null or empty; in either case IsMet returns false for every action.
    /// </summary>
    private List<AbilityType> _abilityTypes;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool abilityTypes;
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

    public string GetDescription()
    {
      // A null or empty key yields an empty string without calling the localization lookup.
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : Lorrorio.Localization.Localization.GetString(DescLocKey);
    }

    /// <summary>
    /// Holds when the action is of one of the listed ability types.
    /// </summary>
    public bool IsMet(BaseSkillInfos infos, CharacterComponent target)
    {
      // Only skill, attack and defend infos supply an ability type here; they are tried in that
      // order and the first successful cast provides it.
      SkillInfos skill = infos as SkillInfos;
      AttackInfos attack = infos as AttackInfos;
      DefendInfos defend = infos as DefendInfos;
      // Any other infos type, or null, falls back to AbilityType.None, so for example an
      // ApplyDamageInfos passes only if the list itself contains None.
      AbilityType abilityType = skill != null ? skill.AbilityType : attack != null ? attack.AbilityType : defend != null ? defend.AbilityType : AbilityType.None;
      // Duplicates in the list change nothing; one occurrence is enough for a match.
      return AbilityTypes != null && AbilityTypes.Contains(abilityType);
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
              // The list is built in a local and assigned only after ReadListEnd, so the property
              // is replaced whole and never merged with an earlier list.
              List<AbilityType> _list1 = new List<AbilityType>();
              TList _l2 = iprot.ReadListBegin();
              // The loop runs for the count given in the list header, reading each element as an
              // I32 and casting it without a range check.
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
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
      TStruct struc = new TStruct("SkillEffectConditionAttackType");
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
      if (AbilityTypes != null)
      {
        field.Name = "abilityTypes";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The header states element type I32 and the current count, which must equal the number of
        // WriteI32 calls that follow; list order is kept.
        oprot.WriteListBegin(new TList(TType.I32, AbilityTypes.Count));
        foreach (AbilityType _iter4 in AbilityTypes)
        {
          oprot.WriteI32((int)_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
