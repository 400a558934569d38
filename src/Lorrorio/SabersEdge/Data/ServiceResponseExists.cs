/*
 * Carries the yes-or-no answer of the player existence check and moves it to and from a Thrift
 * protocol. Read fills the flag through its property, which also marks it in __isset. Write sends
 * the flag back only when that mark is on. An answer that never carried field 1 therefore reads as
 * false with __isset.exists still false.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /player/exists.
  /// </summary>
  [Serializable]
  public class ServiceResponseExists : TBase
  {
    private bool _exists;

    [Serializable]
    public struct Isset {
      public bool exists;
    }

    public Isset __isset;

    public ServiceResponseExists() {
    }

    public bool Exists {
      get {
        return _exists;
      }
      set {
        __isset.exists = true;
        this._exists = value;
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
        // A field 1 of any type other than Bool, and every unknown ID, is skipped with its value,
        // so the stream stays aligned for the next field header.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              Exists = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServiceResponseExists");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.exists) {
        field.Name = "exists";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Exists);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
