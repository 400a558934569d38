/*
 * Holds a fight rule that applies a lasting buff: an id, the buff's id, a level, and two flags
 * naming which sides receive it. Read and Write move these five fields through Thrift. The
 * BuffData property turns BuffDataId into a BuffData by looking it up through
 * PartialHelper.GetComponent, and caches the result. InitRule reads that property, so the lookup
 * happens on first use, and then passes the buff, level and both flags to SetPermaBuff.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightRulePermaBuff : TAbstractBase, TBase, IComponent, IFightRule
  {
    private string _id;
    /// <summary>
    /// The key that BuffData looks up. Write omits it when it is null.
    /// </summary>
    private string _buffDataId;
    private int _buffLevel;
    private bool _applyToPlayer;
    private bool _applyToEnemy;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool buffDataId;
      public bool buffLevel;
      public bool applyToPlayer;
      public bool applyToEnemy;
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

    public string BuffDataId
    {
      get
      {
        return _buffDataId;
      }
      set
      {
        __isset.buffDataId = true;
        this._buffDataId = value;
      }
    }

    public int BuffLevel
    {
      get
      {
        return _buffLevel;
      }
      set
      {
        __isset.buffLevel = true;
        this._buffLevel = value;
      }
    }

    public bool ApplyToPlayer
    {
      get
      {
        return _applyToPlayer;
      }
      set
      {
        __isset.applyToPlayer = true;
        this._applyToPlayer = value;
      }
    }

    public bool ApplyToEnemy
    {
      get
      {
        return _applyToEnemy;
      }
      set
      {
        __isset.applyToEnemy = true;
        this._applyToEnemy = value;
      }
    }

    /// <summary>
    /// Cache for the resolved buff, filled by the BuffData getter. Once it is non-null, later gets
    /// return it without another lookup, whatever BuffDataId holds at that point.
    /// </summary>
    private BuffData _buffData;

    /// <summary>
    /// JsonIgnore keeps the resolved object out of Newtonsoft JSON output, so only BuffDataId is
    /// serialized. The property has no setter.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public BuffData BuffData
    {
      get
      {
        // If the lookup yields null, _buffData stays null and every later get repeats the lookup.
        if (_buffData == null)
        {
          _buffData = PartialHelper.GetComponent<BuffData>(BuffDataId);
        }
        return _buffData;
      }
    }

    /// <summary>
    /// Reading BuffData here may trigger the lookup. Unset fields reach SetPermaBuff as 0 or false.
    /// </summary>
    public void InitRule(AdvancedFightRulesManager manager)
    {
      manager.SetPermaBuff(BuffData, BuffLevel, ApplyToPlayer, ApplyToEnemy);
    }

    /// <summary>
    /// Fields 1 and 2 must be String, 3 must be I32, and 4 and 5 must be Bool. A field with a
    /// mismatched type is skipped and leaves its property and flag as they were. Reading never
    /// touches the _buffData cache.
    /// </summary>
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
              BuffDataId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              BuffLevel = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool)
            {
              ApplyToPlayer = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool)
            {
              ApplyToEnemy = iprot.ReadBool();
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

    /// <summary>
    /// The two strings are written only when non-null. BuffLevel and both flags are always written,
    /// so defaults go out as 0 and false. _buffData is never serialized.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FightRulePermaBuff");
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
      if (BuffDataId != null)
      {
        field.Name = "buffDataId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuffDataId);
        oprot.WriteFieldEnd();
      }
      field.Name = "buffLevel";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BuffLevel);
      oprot.WriteFieldEnd();
      field.Name = "applyToPlayer";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyToPlayer);
      oprot.WriteFieldEnd();
      field.Name = "applyToEnemy";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyToEnemy);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
