/*
 * Pairs a tile type id with an integer weight under an id of its own, written as Thrift fields 1
 * to 3, and resolves the tile type on demand. Read fills the ids and Weight. Type then looks up
 * the TileType named by TypeId through PartialHelper.GetComponent and keeps it.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class TileWeight : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _typeId;
    private int _weight;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool typeId;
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

    public string TypeId
    {
      get
      {
        return _typeId;
      }
      set
      {
        __isset.typeId = true;
        this._typeId = value;
      }
    }

    public int Weight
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
    /// Never cleared, so after a successful lookup a later change to TypeId does not change Type.
    /// </summary>
    private TileType _type;

    /// <summary>
    /// Ignored by Newtonsoft.Json, so JSON carries TypeId rather than the resolved tile type.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public TileType Type
    {
      get
      {
        // Only a null cache triggers the lookup, so a null result is retried on the next access.
        if (_type == null)
        {
          _type = PartialHelper.GetComponent<TileType>(TypeId);
        }
        return _type;
      }
    }

    /// <summary>
    /// Fields 1 and 2 must be strings and field 3 a 32-bit integer. Mismatched types and unknown
    /// numbers are skipped, and a missing Weight stays 0 on a new instance.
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
              TypeId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Weight = iprot.ReadI32();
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
      TStruct struc = new TStruct("TileWeight");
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
      // A null TypeId leaves field 2 out, so a reader keeps its own TypeId.
      if (TypeId != null)
      {
        field.Name = "typeId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TypeId);
        oprot.WriteFieldEnd();
      }
      // Weight is written even when never set, in which case it goes out as 0.
      field.Name = "weight";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Weight);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
