/*
 * Carries one store currency pack, made of an id, a cost and an amount, and converts it to and
 * from a Thrift protocol stream. Setters mark the matching __isset flag, so after Read the flags
 * tell which of fields 1 to 3 actually arrived with the right type. Write does not consult these
 * flags.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A pack of doubloons sold for stones: Amount doubloons for Cost stones.
  /// </summary>
  [Serializable]
  public class StoreCurrencyConversionBracket : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _cost;
    private int _amount;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool cost;
      public bool amount;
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

    public int Cost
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

    public int Amount
    {
      get
      {
        return _amount;
      }
      set
      {
        __isset.amount = true;
        this._amount = value;
      }
    }

    /// <summary>
    /// Reads fields until Stop. Field 1 must be a string, and fields 2 and 3 must be 32-bit
    /// integers. Any other type or field number is skipped so the stream stays in step. A missing
    /// Cost or Amount keeps its previous value, which is 0 on a fresh object.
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
              Cost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Amount = iprot.ReadI32();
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
    /// Id is omitted when null, while Cost and Amount are always sent. For example, a bracket built
    /// with only Amount = 100 goes out as cost 0, amount 100.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("StoreCurrencyConversionBracket");
      oprot.WriteStructBegin(struc);
      // Reused for each field; its Name, Type and ID are reset before every WriteFieldBegin.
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
      field.Name = "cost";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Cost);
      oprot.WriteFieldEnd();
      field.Name = "amount";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Amount);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
