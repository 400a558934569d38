/*
 * Packs a store receipt and an item id into a Thrift struct as string fields 1 and 2. Each
 * property setter records presence in __isset. Write sends a field only if it is both flagged and
 * non-null, and Read sets the properties from whatever matching fields the stream holds. The two
 * fields are independent, so a request may carry either, both or neither.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/apple and /store/subscription/apple: the store receipt to validate.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreAppleIAP : ServiceRequestBase, TBase
  {
    private string _iap_receipt;
    private string _item_id;

    [Serializable]
    public struct Isset {
      public bool iap_receipt;
      public bool item_id;
    }

    /// <summary>
    /// Public and mutable, so a caller can clear a flag directly to keep a field out of Write
    /// without changing its value.
    /// </summary>
    public Isset __isset;

    public ServiceRequestStoreAppleIAP() {
    }

    public string Iap_receipt {
      get {
        return _iap_receipt;
      }
      set {
        __isset.iap_receipt = true;
        this._iap_receipt = value;
      }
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

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // The switch keys on ID, so Read accepts the fields in any order on the wire.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Iap_receipt = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("ServiceRequestStoreAppleIAP");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each block rewrites Name, Type and ID before
      // WriteFieldBegin.
      TField field = new TField();
      if (Iap_receipt != null && __isset.iap_receipt) {
        field.Name = "iap_receipt";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Iap_receipt);
        oprot.WriteFieldEnd();
      }
      if (Item_id != null && __isset.item_id) {
        field.Name = "item_id";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Item_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
