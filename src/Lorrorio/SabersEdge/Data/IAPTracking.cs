/*
 * Records one purchase by IAP id and whether it has been validated, as a Thrift struct with fields
 * 1 and 2. Unlike most structs nearby, Write checks the __isset flags. Only fields assigned
 * through a setter, directly or by Read, are sent.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// An IAP purchase of the player, pending until the store validated it.
  /// </summary>
  [Serializable]
  public class IAPTracking : TBase
  {
    private string _iapId;
    private bool _validated;

    [Serializable]
    public struct Isset {
      public bool iapId;
      public bool validated;
    }

    /// <summary>
    /// Both flags start false, so a new instance writes only the Stop marker.
    /// </summary>
    public Isset __isset;

    public IAPTracking() {
    }

    public string IapId {
      get {
        return _iapId;
      }
      set {
        __isset.iapId = true;
        this._iapId = value;
      }
    }

    /// <summary>
    /// Setting Validated to false still raises its flag, so an explicit false is written while an
    /// untouched value is not.
    /// </summary>
    public bool Validated {
      get {
        return _validated;
      }
      set {
        __isset.validated = true;
        this._validated = value;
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
              IapId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              // A validated field with another wire type is skipped, which leaves Validated
              // unflagged and therefore unwritten later.
              Validated = iprot.ReadBool();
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
      TStruct struc = new TStruct("IAPTracking");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Needs both a non-null id and a raised flag. A setter call with null raises the flag, but
      // the field is still omitted.
      if (IapId != null && __isset.iapId) {
        field.Name = "iapId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IapId);
        oprot.WriteFieldEnd();
      }
      if (__isset.validated) {
        field.Name = "validated";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Validated);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
