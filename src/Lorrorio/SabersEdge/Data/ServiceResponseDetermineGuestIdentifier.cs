/*
 * Holds one string, the guest identifier, as Thrift field 1. Read takes it from the stream only
 * when it arrives typed as a string and skips every other field. Write emits it only when it is
 * both flagged and non-null.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /player/identifier: the identifier of a new guest.
  /// </summary>
  [Serializable]
  public class ServiceResponseDetermineGuestIdentifier : TBase
  {
    private string _guest_identifier;

    [Serializable]
    public struct Isset {
      public bool guest_identifier;
    }

    public Isset __isset;

    public ServiceResponseDetermineGuestIdentifier() {
    }

    public string Guest_identifier {
      get {
        return _guest_identifier;
      }
      set {
        __isset.guest_identifier = true;
        this._guest_identifier = value;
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
            // A field 1 of any other type is skipped, which leaves Guest_identifier null and
            // unflagged on a fresh instance.
            if (field.Type == TType.String) {
              Guest_identifier = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceResponseDetermineGuestIdentifier");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both tests are needed: assigning null still sets the flag, and the null check keeps
      // WriteString from receiving null.
      if (Guest_identifier != null && __isset.guest_identifier) {
        field.Name = "guest_identifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Guest_identifier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
