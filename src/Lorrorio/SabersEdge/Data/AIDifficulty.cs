/*
 * Holds a difficulty id with a minimum and maximum chain force, and moves them through a Thrift
 * protocol as a string and two 32-bit integers under field ids 1 to 3; setters mark __isset the
 * same way as the other data types here.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class AIDifficulty : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _minChainForce;
    private int _maxChainForce;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool minChainForce;
      public bool maxChainForce;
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

    /// <summary>
    /// Neither this setter nor Read checks that MinChainForce stays at or below MaxChainForce.
    /// </summary>
    public int MinChainForce
    {
      get
      {
        return _minChainForce;
      }
      set
      {
        __isset.minChainForce = true;
        this._minChainForce = value;
      }
    }

    public int MaxChainForce
    {
      get
      {
        return _maxChainForce;
      }
      set
      {
        __isset.maxChainForce = true;
        this._maxChainForce = value;
      }
    }

    /// <summary>
    /// Wrong-typed or unknown fields are skipped; a force absent from the stream keeps its current
    /// value, which is 0 on a new instance.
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
              MinChainForce = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              MaxChainForce = iprot.ReadI32();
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
    /// Only Id can be left out; both forces are always written, so a value never set goes out as 0
    /// and a reader then marks it as set.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("AIDifficulty");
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
      field.Name = "minChainForce";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MinChainForce);
      oprot.WriteFieldEnd();
      field.Name = "maxChainForce";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxChainForce);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
