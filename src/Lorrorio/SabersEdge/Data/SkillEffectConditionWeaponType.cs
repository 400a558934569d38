/*
 * Decides whether a skill effect may fire based on the weapons the acting character has equipped.
 * The allowed weapon type ids are kept as a Thrift-serialized list. IsMet reads the melee and
 * ranged weapon types from the gear of infos.Character, not from the target, and compares their Id
 * with the stored ids. WeaponTypes resolves the same ids to WeaponType objects on first access and
 * caches them; Newtonsoft JSON ignores it and it is not part of the Thrift struct. Read replaces
 * the whole id list, and Write emits it only when not null.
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
  public class SkillEffectConditionWeaponType : TAbstractBase, TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// Ids are compared by exact string match against WeaponType.Id. Their order and any duplicates
    /// do not change the result of IsMet.
    /// </summary>
    private List<string> _weaponTypeIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool weaponTypeIds;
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

    public List<string> WeaponTypeIds
    {
      get
      {
        return _weaponTypeIds;
      }
      set
      {
        __isset.weaponTypeIds = true;
        this._weaponTypeIds = value;
      }
    }

    private List<WeaponType> _weaponTypes;

    [Newtonsoft.Json.JsonIgnore]
    public List<WeaponType> WeaponTypes
    {
      get
      {
        // Resolved once and then kept. If the lookup returns null, the next access tries again.
        // Assigning WeaponTypeIds later does not clear this cache, so WeaponTypes can lag behind
        // the id list on the same instance.
        if (_weaponTypes == null)
        {
          _weaponTypes = PartialHelper.GetList<WeaponType>(WeaponTypeIds);
        }
        return _weaponTypes;
      }
    }

    public string GetDescription()
    {
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : Lorrorio.Localization.Localization.GetString(DescLocKey);
    }

    /// <summary>
    /// Holds when the acting character wields one of the listed weapon types.
    /// </summary>
    public bool IsMet(BaseSkillInfos infos, CharacterComponent target)
    {
      // Reaching GearSetController needs infos and its character to be non-null; target plays no
      // part in this check.
      GearSetController gear = infos.Character.Character.GearSetController;
      // A null id list never holds, and neither does an empty one. A match on either equipped
      // weapon is enough: a melee match passes even when no ranged type is equipped, and vice
      // versa.
      return WeaponTypeIds != null && ((gear.MeleeWeaponType != null && WeaponTypeIds.Contains(gear.MeleeWeaponType.Id)) || (gear.RangedWeaponType != null && WeaponTypeIds.Contains(gear.RangedWeaponType.Id)));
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
              // A new list is built and assigned in one step, so a read replaces earlier ids
              // rather than appending. The setter also marks __isset.weaponTypeIds.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              WeaponTypeIds = _list1;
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
      TStruct struc = new TStruct("SkillEffectConditionWeaponType");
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
      if (WeaponTypeIds != null)
      {
        field.Name = "weaponTypeIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The list header carries the element type and the count before the strings. Read relies
        // on that count to know how many strings to read.
        oprot.WriteListBegin(new TList(TType.String, WeaponTypeIds.Count));
        foreach (string _iter4 in WeaponTypeIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
