/*
 * Holds a fight rule that carries an id and one int, MaxTime. InitRule passes that int to the
 * manager's SetMaxTime. Thrift field 1 is the id string and field 2 is the maxTime i32. Read skips
 * mismatched types and unknown IDs.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightRuleMaxTime : TAbstractBase, TBase, IComponent, IFightRule
  {
    private string _id;
    private int _maxTime;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool maxTime;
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

    public int MaxTime
    {
      get
      {
        return _maxTime;
      }
      set
      {
        __isset.maxTime = true;
        this._maxTime = value;
      }
    }

    /// <summary>
    /// Passes MaxTime unchanged; a value never read or assigned reaches SetMaxTime as 0.
    /// </summary>
    public void InitRule(AdvancedFightRulesManager manager)
    {
      manager.SetMaxTime(MaxTime);
    }

    /// <summary>
    /// Field 2 is accepted only as I32; any other type is skipped, so MaxTime keeps its prior
    /// value. ReadFieldEnd follows every field, whether it was handled or skipped.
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
            if (field.Type == TType.I32)
            {
              MaxTime = iprot.ReadI32();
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
    /// Omits a null id but always writes maxTime. An unset MaxTime is therefore sent as 0 and read
    /// back as present, and a Stop field closes the struct.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FightRuleMaxTime");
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
      field.Name = "maxTime";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxTime);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
