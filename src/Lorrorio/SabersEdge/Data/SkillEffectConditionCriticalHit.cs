/*
 * Defines a skill effect condition that passes when the action being checked was a critical hit.
 * It stores only an id and a description key, which are read and written with a Thrift protocol
 * and flagged in __isset when set. GetDescription localizes the key, and IsMet inspects the action
 * info.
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
  public class SkillEffectConditionCriticalHit : TAbstractBase, TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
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

    public string GetDescription()
    {
      // A null or empty key gives an empty string and skips localization.
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : Lorrorio.Localization.Localization.GetString(DescLocKey);
    }

    /// <summary>
    /// Holds when the action is a critical hit.
    /// </summary>
    public bool IsMet(BaseSkillInfos infos, CharacterComponent target)
    {
      // Four infos types carry a critical flag: attack, defend, applied damage and received
      // damage. Each is tried with its own cast.
      AttackInfos attack = infos as AttackInfos;
      DefendInfos defend = infos as DefendInfos;
      ApplyDamageInfos applied = infos as ApplyDamageInfos;
      ReceiveDamageInfos received = infos as ReceiveDamageInfos;
      // Holds if any successful cast has IsCritical set; infos that none of the four casts accept,
      // including null, yields false. target is never read, so it may be null.
      return (attack != null && attack.IsCritical) || (defend != null && defend.IsCritical) || (applied != null && applied.IsCritical) || (received != null && received.IsCritical);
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
      TStruct struc = new TStruct("SkillEffectConditionCriticalHit");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the two strings exist, and each is written only when non-null.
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
