/*
 * Holds one flag from the subscription tick answer and moves it to and from a Thrift protocol as
 * field 1. Read sets it through Is_new_subscription_day, which raises __isset, and Write sends it
 * only when that mark is on.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /store/subscription/tick.
  /// </summary>
  [Serializable]
  public class ServiceResponseStoreSubscriptionTick : TBase
  {
    private bool _is_new_subscription_day;

    [Serializable]
    public struct Isset {
      /// <summary>
      /// A missing field and a sent false both leave the value false; only this flag separates the
      /// two cases.
      /// </summary>
      public bool is_new_subscription_day;
    }

    public Isset __isset;

    public ServiceResponseStoreSubscriptionTick() {
    }

    public bool Is_new_subscription_day {
      get {
        return _is_new_subscription_day;
      }
      set {
        __isset.is_new_subscription_day = true;
        this._is_new_subscription_day = value;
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
            if (field.Type == TType.Bool) {
              Is_new_subscription_day = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServiceResponseStoreSubscriptionTick");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A false that was set is still written, since only the flag is checked.
      if (__isset.is_new_subscription_day) {
        field.Name = "is_new_subscription_day";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Is_new_subscription_day);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
