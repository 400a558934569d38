/*
 * Wraps one optional integer, Amount, for a Thrift request. Assigning it flags the field, Write
 * sends it as I32 field 1 only when flagged, and Read fills it back from that field.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/doubloons/exchange: the doubloons wanted for stones.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreCurrencyExchange : ServiceRequestBase, TBase
  {
    private int _amount;

    [Serializable]
    public struct Isset {
      public bool amount;
    }

    public Isset __isset;

    public ServiceRequestStoreCurrencyExchange() {
    }

    /// <summary>
    /// No sign or range check is made; for example, Amount = -5 is flagged and written as-is.
    /// </summary>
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
        // Each pass reads one field header; the loop's only exit is the Stop header.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // ReadI32 yields the full signed 32-bit range, from -2147483648 to 2147483647, and the
            // value is stored unchanged.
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
      TStruct struc = new TStruct("ServiceRequestStoreCurrencyExchange");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A value explicitly set to 0 is written; only an unassigned Amount is omitted.
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
