/*
 * Holds a fight rule that carries an id and one int, MaxActions. InitRule hands that int to the
 * manager's SetMaxPlayerActions. Read and Write use fixed Thrift field IDs: 1 is the id string and
 * 2 is the maxActions i32. Unexpected types and unknown IDs are skipped when reading.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightRuleMaxActions : TAbstractBase, TBase, IComponent, IFightRule
  {
    private string _id;
    private int _maxActions;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool maxActions;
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

    public int MaxActions
    {
      get
      {
        return _maxActions;
      }
      set
      {
        __isset.maxActions = true;
        this._maxActions = value;
      }
    }

    /// <summary>
    /// If MaxActions was never read or assigned, 0 is passed to the manager.
    /// </summary>
    public void InitRule(AdvancedFightRulesManager manager)
    {
      manager.SetMaxPlayerActions(MaxActions);
    }

    /// <summary>
    /// A field 2 that does not arrive as I32 is skipped, leaving MaxActions and its isset flag
    /// unchanged. The loop stops at the Stop field that Write emits last.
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
              MaxActions = iprot.ReadI32();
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
    /// The id goes out only when non-null. maxActions is always written, so an unset value is sent
    /// as 0 and will read back as set.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FightRuleMaxActions");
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
      field.Name = "maxActions";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxActions);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
