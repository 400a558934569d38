/*
 * Reads and writes a Thrift struct with no fields. Read consumes and skips every field the stream
 * holds until Stop, so fields the answer carries do not break decoding. Write emits only the
 * struct begin, the stop marker and the struct end.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /multiplayer/events/reward; the client reads nothing from it.
  /// </summary>
  [Serializable]
  public class ServiceResponseMultiplayerSendParticipationReward : TBase
  {

    [Serializable]
    public struct Isset {
    }

    public Isset __isset;

    public ServiceResponseMultiplayerSendParticipationReward() {
    }

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // Every field ID falls to default and is skipped with its value, which keeps the stream
        // aligned.
        switch (field.ID)
        {
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseMultiplayerSendParticipationReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
