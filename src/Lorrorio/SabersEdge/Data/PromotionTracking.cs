/*
 * Holds one promotion record, an id string plus a double start time, and moves it to and from a
 * Thrift protocol as fields 1 and 2. Each property setter also sets the matching flag in __isset.
 * Read assigns through those setters, so every field it reads gets flagged. Write sends a field
 * only when its flag is set, so an object that was never filled writes an empty struct. Unknown
 * field IDs, and known IDs with an unexpected wire type, are skipped so the stream stays aligned.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A promotion already shown to the player, and when it was first shown (server milliseconds).
  /// </summary>
  [Serializable]
  public class PromotionTracking : TBase
  {
    private string _promotiondDataId;
    private double _startTime;

    /// <summary>
    /// One flag per field, set by the property setters; on a new object all flags are false.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool promotiondDataId;
      public bool startTime;
    }

    public Isset __isset;

    public PromotionTracking() {
    }

    public string PromotiondDataId {
      get {
        return _promotiondDataId;
      }
      set {
        __isset.promotiondDataId = true;
        this._promotiondDataId = value;
      }
    }

    public double StartTime {
      get {
        return _startTime;
      }
      set {
        __isset.startTime = true;
        this._startTime = value;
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
              PromotiondDataId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              StartTime = iprot.ReadDouble();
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
      TStruct struc = new TStruct("PromotionTracking");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both tests must pass: an id set to null through the property is flagged but still left
      // out.
      if (PromotiondDataId != null && __isset.promotiondDataId) {
        field.Name = "promotiondDataId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PromotiondDataId);
        oprot.WriteFieldEnd();
      }
      // The double has no null state, so only the flag decides; a start time never assigned is not
      // written, rather than being sent as 0.
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(StartTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
