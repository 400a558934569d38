/*
 * Holds a list of StoreIAP entries and reads or writes it as a Thrift list of structs in field 1.
 * Each entry is handled by StoreIAP.Read and StoreIAP.Write.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /store/selection/iap: the IAP items on sale.
  /// </summary>
  [Serializable]
  public class StoreIAPSelection : TBase
  {
    private List<StoreIAP> _items;

    [Serializable]
    public struct Isset {
      public bool items;
    }

    public Isset __isset;

    public StoreIAPSelection() {
    }

    public List<StoreIAP> Items {
      get {
        return _items;
      }
      set {
        __isset.items = true;
        this._items = value;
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
            // A fresh list is built from the count in the list header and assigned only after
            // ReadListEnd, so Items is replaced whole rather than appended to. A count of 0 gives
            // an empty but non-null list.
            if (field.Type == TType.List) {
              List<StoreIAP> _list1 = new List<StoreIAP>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                // Each element reads its own nested struct from the stream, in order, before the
                // next one starts.
                StoreIAP _elem4 = new StoreIAP();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              Items = _list1;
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
      TStruct struc = new TStruct("StoreIAPSelection");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Skipped entirely when Items is null or was never assigned. The reader then sees no field 1
      // and keeps Items null.
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header count comes from Items.Count, and the loop below writes exactly that many
        // structs.
        oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
        foreach (StoreIAP _iter5 in Items)
        {
          _iter5.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
