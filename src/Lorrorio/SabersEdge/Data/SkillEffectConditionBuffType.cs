/*
 * Defines a skill effect condition that passes while the target has a particular buff active. It
 * stores an id, a description key and the buff's id, and reads and writes them with a Thrift
 * protocol. Each setter marks its field in __isset. A BuffInfo object can be resolved lazily from
 * the buff id, but IsMet matches on the id string alone and never goes through that object.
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
  public class SkillEffectConditionBuffType : TAbstractBase, TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;
    private string _buffInfoId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool buffInfoId;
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

    public string BuffInfoId
    {
      get
      {
        return _buffInfoId;
      }
      set
      {
        __isset.buffInfoId = true;
        this._buffInfoId = value;
      }
    }

    /// <summary>
    /// Cache for BuffInfo; it is filled on the first read that finds it null and kept even if
    /// BuffInfoId later changes, while a null lookup result is retried on each read.
    /// </summary>
    private BuffInfo _buffInfo;

    [Newtonsoft.Json.JsonIgnore]
    public BuffInfo BuffInfo
    {
      get
      {
        if (_buffInfo == null)
        {
          _buffInfo = PartialHelper.GetComponent<BuffInfo>(BuffInfoId);
        }
        return _buffInfo;
      }
    }

    public string GetDescription()
    {
      // A null or empty key gives an empty string and skips localization.
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : Lorrorio.Localization.Localization.GetString(DescLocKey);
    }

    /// <summary>
    /// Holds while the target carries the buff.
    /// </summary>
    public bool IsMet(BaseSkillInfos infos, CharacterComponent target)
    {
      // infos is ignored and target must not be null. A buff counts only while IsFinished reports
      // false, so a finished buff still held in ActiveBuffs does not satisfy the condition. One
      // matching buff is enough, and Any stops at the first.
      return target.BuffHandler.ActiveBuffs.Any(b => !b.IsFinished() && b.Id == BuffInfoId);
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
            if (field.Type == TType.String)
            {
              // The buff id is kept as a plain string and is resolved to a BuffInfo only when that
              // property is read.
              BuffInfoId = iprot.ReadString();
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
      TStruct struc = new TStruct("SkillEffectConditionBuffType");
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
      // A null BuffInfoId is written as no field at all rather than as an empty value.
      if (BuffInfoId != null)
      {
        field.Name = "buffInfoId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuffInfoId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
