/*
 * Holds a single integer value and moves it to and from a Thrift protocol as field 1. The setter
 * raises __isset.value, Read sets the value through that setter, and Write sends the field only
 * when the flag is on.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /store/rate/energy/refill: the stones that refill the energy.
  /// </summary>
  [Serializable]
  public class ServiceResponseStoreCurrencyExchangeRate : TBase
  {
    private int _value;

    [Serializable]
    public struct Isset {
      /// <summary>
      /// Tells a received 0 apart from a value the answer did not carry, since both leave Value at
      /// 0.
      /// </summary>
      public bool value;
    }

    public Isset __isset;

    public ServiceResponseStoreCurrencyExchangeRate() {
    }

    public int Value {
      get {
        return _value;
      }
      set {
        __isset.value = true;
        this._value = value;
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
              // A field 1 of any type other than I32 is skipped, leaving Value at 0 and the flag
              // unset.
              Value = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceResponseStoreCurrencyExchangeRate");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.value) {
        field.Name = "value";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
