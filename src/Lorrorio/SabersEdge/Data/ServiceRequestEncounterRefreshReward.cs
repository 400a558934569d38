/*
 * Wraps a single string, the encounter id, as Thrift field 1. The setter flags it, Write sends it
 * only when it is flagged and non-null, and Read accepts it only as a string.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /encounters/refresh: pays to draw the reward of an encounter again.
  /// </summary>
  [Serializable]
  public class ServiceRequestEncounterRefreshReward : ServiceRequestBase, TBase
  {
    private string _encounterId;

    [Serializable]
    public struct Isset {
      public bool encounterId;
    }

    public Isset __isset;

    public ServiceRequestEncounterRefreshReward() {
    }

    public string EncounterId {
      get {
        return _encounterId;
      }
      set {
        __isset.encounterId = true;
        this._encounterId = value;
      }
    }

    /// <summary>
    /// Any field other than a string with ID 1 is skipped, so the object stays unset if the stream
    /// lacks that field.
    /// </summary>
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
              EncounterId = iprot.ReadString();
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

    /// <summary>
    /// With no id assigned, the output is only the struct frame and the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestEncounterRefreshReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (EncounterId != null && __isset.encounterId) {
        field.Name = "encounterId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EncounterId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
