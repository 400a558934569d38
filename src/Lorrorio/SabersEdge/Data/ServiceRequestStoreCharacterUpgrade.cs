/*
 * Serializes one optional character id as Thrift I32 field 1. The __isset flag decides presence,
 * because zero is a valid int value and cannot mark absence.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/gearset/upgrade.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreCharacterUpgrade : ServiceRequestBase, TBase
  {
    private int _character_id;

    [Serializable]
    public struct Isset {
      public bool character_id;
    }

    public Isset __isset;

    public ServiceRequestStoreCharacterUpgrade() {
    }

    /// <summary>
    /// Any int is accepted, including negative values; no range check happens here or in Read.
    /// </summary>
    public int Character_id {
      get {
        return _character_id;
      }
      set {
        __isset.character_id = true;
        this._character_id = value;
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
        // Unknown IDs are skipped whole, including any nested structs or lists, so the rest of the
        // struct still reads.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Character_id = iprot.ReadI32();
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
      // The struct name is informational; Read matches fields by ID and type, not by name.
      TStruct struc = new TStruct("ServiceRequestStoreCharacterUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Without this flag check an unassigned id would go out as 0.
      if (__isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Character_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
