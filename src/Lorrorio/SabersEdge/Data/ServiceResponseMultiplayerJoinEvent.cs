/*
 * Holds the multiplayer event returned after joining and moves it to and from a Thrift protocol.
 * Read builds a MultiplayerEvent from field 1 with that type's own Read and sets it through Event,
 * marking __isset. Write sends the event only when it is non-null and marked.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /multiplayer/events/join: the event as joined.
  /// </summary>
  [Serializable]
  public class ServiceResponseMultiplayerJoinEvent : TBase
  {
    private MultiplayerEvent _event;

    [Serializable]
    public struct Isset {
      /// <summary>
      /// The @ prefix lets the C# keyword event serve as the flag name; the name Write puts on the
      /// wire is the plain string "event".
      /// </summary>
      public bool @event;
    }

    public Isset __isset;

    public ServiceResponseMultiplayerJoinEvent() {
    }

    public MultiplayerEvent Event {
      get {
        return _event;
      }
      set {
        __isset.@event = true;
        this._event = value;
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
            // A field 1 of any type other than Struct is skipped, leaving Event null and its flag
            // unset.
            if (field.Type == TType.Struct) {
              MultiplayerEvent _elem1 = new MultiplayerEvent();
              _elem1.Read(iprot);
              Event = _elem1;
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
      TStruct struc = new TStruct("ServiceResponseMultiplayerJoinEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Event != null && __isset.@event) {
        field.Name = "event";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Event.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
