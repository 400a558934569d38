/*
 * Holds one weight for a rarity level as a record with an id, and moves it to and from a Thrift
 * protocol stream. Each property setter sets its flag in __isset, so after Read the flags are true
 * only for fields found with the expected wire type. Write does not check those flags. Id is
 * written only when non-null, while Rarity and Weight are always written, so unset values go out
 * as 0 and 0.0.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class RarityLevelLootWeight : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private RarityLevel _rarity;
    private double _weight;

    /// <summary>
    /// Tracks which properties have been assigned since construction; assigning null or a default
    /// value still sets the flag.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rarity;
      public bool weight;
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

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public double Weight
    {
      get
      {
        return _weight;
      }
      set
      {
        __isset.weight = true;
        this._weight = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker. Ids 1 to 3 are accepted only with their expected type;
    /// any other id or type is skipped, leaving that property and its flag unchanged.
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
              // The int is cast without a range check, so a value that is not a defined
              // RarityLevel is kept as it is.
              Rarity = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double)
            {
              Weight = iprot.ReadDouble();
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
      TStruct struc = new TStruct("RarityLevelLootWeight");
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
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      field.Name = "weight";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Weight);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
