/*
 * One price tier of a multiplayer event: Count battles, each at Cost. MultiplayerEvent.BattleCost
 * walks these tiers in order. Read fills a tier from a Thrift protocol through the setters, which
 * mark __isset. Write does not consult __isset: it sends Id and Cost when non-null and always
 * sends Count.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class MultiplayerEventCostData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// Number of battles this tier covers in BattleCost's walk. A zero count makes the walk pass
    /// over the tier without consuming any battles.
    /// </summary>
    private int _count;
    private Currency _cost;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool count;
      public bool cost;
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

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public Currency Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
      }
    }

    public void Read(TProtocol iprot)
    {
      // One TField is reused across iterations. Each ReadFieldBegin replaces it with the next
      // field header until Stop.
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
            // A count sent with any wire type other than I32 is skipped, leaving Count and its
            // flag as they were.
            if (field.Type == TType.I32)
            {
              Count = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct)
            {
              // Cost is read into a fresh Currency that replaces any earlier one rather than
              // merging into it. It is assigned only after its own Read finishes.
              Currency _s1 = new Currency();
              _s1.Read(iprot);
              Cost = _s1;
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
      TStruct struc = new TStruct("MultiplayerEventCostData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id and Cost are written whenever they are non-null, whether or not they were assigned
      // through their setters.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Count has no presence check, so an unassigned count goes out as 0 and reads back as an
      // explicitly set 0.
      field.Name = "count";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Count);
      oprot.WriteFieldEnd();
      if (Cost != null)
      {
        field.Name = "cost";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Cost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
