/*
 * Holds two integers, cost and amount, and moves them to and from a Thrift protocol as fields 1
 * and 2. Both are value types and can never be null. Whether each was received or assigned is
 * therefore known only from its __isset flag, which the setters raise and Write checks before
 * sending a field.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /store/rate/doubloons/{n}: the stones that buy a pack of doubloons.
  /// </summary>
  [Serializable]
  public class ServiceResponseStoreCurrencyConversionBracket : TBase
  {
    private int _cost;
    private int _amount;

    [Serializable]
    public struct Isset {
      /// <summary>
      /// Without these flags, a 0 read back could mean either a sent 0 or a missing field.
      /// </summary>
      public bool cost;
      public bool amount;
    }

    public Isset __isset;

    public ServiceResponseStoreCurrencyConversionBracket() {
    }

    public int Cost {
      get {
        return _cost;
      }
      set {
        __isset.cost = true;
        this._cost = value;
      }
    }

    public int Amount {
      get {
        return _amount;
      }
      set {
        __isset.amount = true;
        this._amount = value;
      }
    }

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // Fields may come in any order and each is handled on its own. A response with only
              // field 2 leaves Cost at 0 with __isset.cost false.
              Cost = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Amount = iprot.ReadI32();
            } else {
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseStoreCurrencyConversionBracket");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A Cost set to 0 is still written, because only the flag is checked; a Cost that was never
      // set is not written at all.
      if (__isset.cost) {
        field.Name = "cost";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cost);
        oprot.WriteFieldEnd();
      }
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
