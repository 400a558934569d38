/*
 * Serializes one optional event id to and from Thrift, using the __isset flag to decide whether
 * field 1 is written at all. Read runs until the stop field and ignores IDs it does not know.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /multiplayer/events/reward.
  /// </summary>
  [Serializable]
  public class ServiceRequestMultiplayerSendParticipationReward : ServiceRequestBase, TBase
  {
    private int _event_id;

    [Serializable]
    public struct Isset {
      public bool event_id;
    }

    public Isset __isset;

    public ServiceRequestMultiplayerSendParticipationReward() {
    }

    /// <summary>
    /// The flag, not the stored number, decides output: reading Event_id before any assignment
    /// returns 0 with the flag still false.
    /// </summary>
    public int Event_id {
      get {
        return _event_id;
      }
      set {
        __isset.event_id = true;
        this._event_id = value;
      }
    }

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // A Stop-typed header carries no ID, so this check must come before the switch.
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Event_id = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceRequestMultiplayerSendParticipationReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Unlike the string-based requests, no null test is needed here because the value is an int.
      if (__isset.event_id) {
        field.Name = "event_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Event_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
