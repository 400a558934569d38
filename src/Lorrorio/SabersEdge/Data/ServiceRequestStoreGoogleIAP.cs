/*
 * Carries three optional strings, Data, Signature and Item_id, as Thrift string fields 1, 2 and 3.
 * Setters flag each field in __isset. Write emits fields in ID order and only when flagged and
 * non-null. Read accepts them in any order, skipping unknown IDs or wrong types. Nothing here
 * requires Data and Signature to appear together; each is sent or dropped on its own.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/google and /store/subscription/google: the store receipt to validate.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreGoogleIAP : ServiceRequestBase, TBase
  {
    private string _data;
    private string _signature;
    private string _item_id;

    /// <summary>
    /// Three independent flags; a field read from the stream sets its flag through the property
    /// setter, just as a direct assignment would.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool data;
      public bool signature;
      public bool item_id;
    }

    public Isset __isset;

    public ServiceRequestStoreGoogleIAP() {
    }

    public string Data {
      get {
        return _data;
      }
      set {
        __isset.data = true;
        this._data = value;
      }
    }

    public string Signature {
      get {
        return _signature;
      }
      set {
        __isset.signature = true;
        this._signature = value;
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

    /// <summary>
    /// Read leaves fields absent from the input as they were, so reusing an instance can mix values
    /// from two messages.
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
              Data = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Signature = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Item_id is ID 3 here, while the Apple and virtual store requests carry their item id
            // at IDs 2 and 1, so each struct's IDs must be checked on their own.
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
      TStruct struc = new TStruct("ServiceRequestStoreGoogleIAP");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Empty strings pass this test and are written; only null or never-assigned values are left
      // out.
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Data);
        oprot.WriteFieldEnd();
      }
      if (Signature != null && __isset.signature) {
        field.Name = "signature";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Signature);
        oprot.WriteFieldEnd();
      }
      if (Item_id != null && __isset.item_id) {
        field.Name = "item_id";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Item_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
