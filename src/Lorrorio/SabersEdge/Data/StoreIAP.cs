/*
 * Wraps a single item id and reads or writes it as a one-field Thrift struct.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// One IAP item on sale.
  /// </summary>
  [Serializable]
  public class StoreIAP : TBase
  {
    private string _item_id;

    [Serializable]
    public struct Isset {
      public bool item_id;
    }

    /// <summary>
    /// Raised by the Item_id setter, even when the value assigned is null.
    /// </summary>
    public Isset __isset;

    public StoreIAP() {
    }

    public string Item_id {
      get {
        return _item_id;
      }
      set {
        __isset.item_id = true;
        this._item_id = value;
      }
    }

    /// <summary>
    /// Only field 1 with a string type fills Item_id, and all other fields are skipped. If the
    /// field is absent, a new instance keeps Item_id null and its flag false.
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
      TStruct struc = new TStruct("StoreIAP");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Needs both a non-null value and the set flag. An instance that was never assigned or read
      // therefore writes an empty struct holding only the Stop marker.
      if (Item_id != null && __isset.item_id) {
        field.Name = "item_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Item_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
