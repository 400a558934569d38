/*
 * Reads and writes a Thrift struct with no fields. Read skips every incoming field until the Stop
 * marker, so any content the answer carries is consumed without error. Write emits an empty struct
 * made of the begin, stop and end calls.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of PUT /player/inventory; the client reads nothing from it.
  /// </summary>
  [Serializable]
  public class ServiceResponseUpdateInventory : TBase
  {

    [Serializable]
    public struct Isset {
    }

    public Isset __isset;

    public ServiceResponseUpdateInventory() {
    }

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // No ID is known, so each field goes to default and its value is skipped.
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
      TStruct struc = new TStruct("ServiceResponseUpdateInventory");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
