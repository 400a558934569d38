/*
 * Serializes one optional string, Item_id, as Thrift string field 1. The setter flags it, Write
 * emits it only if flagged and non-null, and Read restores it when field 1 arrives with String
 * type.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/virtual: an IAP item bought with stones.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreVirtualIAP : ServiceRequestBase, TBase
  {
    private string _item_id;

    [Serializable]
    public struct Isset {
      public bool item_id;
    }

    public Isset __isset;

    public ServiceRequestStoreVirtualIAP() {
    }

    /// <summary>
    /// Setting null marks the field as set, yet Write still leaves it out because of the null test.
    /// </summary>
    public string Item_id {
      get {
        return _item_id;
      }
      set {
        __isset.item_id = true;
        this._item_id = value;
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
        // Every ID except 1 is skipped, so extra fields in the input do not stop the read.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Item_id = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestStoreVirtualIAP");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Item_id != null && __isset.item_id) {
        field.Name = "item_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Item_id);
        oprot.WriteFieldEnd();
      }
      // The stop field is written even when Item_id is absent, giving an empty but valid struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
