/*
 * Holds a server time string and moves it to and from a Thrift protocol as field 1. The string is
 * stored as received through DateISO, which marks __isset, and any parsing into a DateTime is left
 * to the caller.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /time: the server time, ISO 8601.
  /// </summary>
  [Serializable]
  public class ServiceResponseServerTimeISO : TBase
  {
    private string _dateISO;

    [Serializable]
    public struct Isset {
      public bool dateISO;
    }

    public Isset __isset;

    public ServiceResponseServerTimeISO() {
    }

    public string DateISO {
      get {
        return _dateISO;
      }
      set {
        __isset.dateISO = true;
        this._dateISO = value;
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
            if (field.Type == TType.String) {
              // An empty string still counts as received and marks the flag; only a missing or
              // wrongly typed field 1 leaves DateISO null.
              DateISO = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceResponseServerTimeISO");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null DateISO is left out of the output even when assigning null has marked it.
      if (DateISO != null && __isset.dateISO) {
        field.Name = "dateISO";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DateISO);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
