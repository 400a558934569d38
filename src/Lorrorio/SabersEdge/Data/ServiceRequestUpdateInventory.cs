/*
 * Holds three lists describing an inventory change (records to add, records to update and integer
 * ids to remove) and reads or writes them as Thrift fields 1, 2 and 3. Read loops over fields
 * until the stop marker, builds each list fresh and assigns it through its property so the
 * matching __isset flag is set; each nested ServerItem parses itself with its own Read. Write
 * emits a list only when it is non-null and flagged, so an unassigned list is left out of the
 * stream rather than sent empty. Nothing here checks that an id appears in only one of the three
 * lists.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of PUT /player/inventory: the inventory records to add, update and remove.
  /// </summary>
  [Serializable]
  public class ServiceRequestUpdateInventory : ServiceRequestBase, TBase
  {
    private List<ServerItem> _items_to_add;
    private List<ServerItem> _items_to_update;
    private List<int> _items_to_remove;

    [Serializable]
    public struct Isset {
      public bool items_to_add;
      public bool items_to_update;
      public bool items_to_remove;
    }

    /// <summary>
    /// The flags start false. Assigning null through a setter still sets the flag, but Write skips
    /// that list because it also tests for null.
    /// </summary>
    public Isset __isset;

    public ServiceRequestUpdateInventory() {
    }

    public List<ServerItem> Items_to_add {
      get {
        return _items_to_add;
      }
      set {
        __isset.items_to_add = true;
        this._items_to_add = value;
      }
    }

    public List<ServerItem> Items_to_update {
      get {
        return _items_to_update;
      }
      set {
        __isset.items_to_update = true;
        this._items_to_update = value;
      }
    }

    public List<int> Items_to_remove {
      get {
        return _items_to_remove;
      }
      set {
        __isset.items_to_remove = true;
        this._items_to_remove = value;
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
            if (field.Type == TType.List) {
              List<ServerItem> _list1 = new List<ServerItem>();
              TList _tlist2 = iprot.ReadListBegin();
              // The loop runs Count times, and each ServerItem reads exactly its own struct, so
              // the next element starts right after it. A count of 0 yields an empty list that is
              // still assigned and flagged, and Write will send it back as an empty list.
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                ServerItem _elem4 = new ServerItem();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              Items_to_add = _list1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              List<ServerItem> _list5 = new List<ServerItem>();
              TList _tlist6 = iprot.ReadListBegin();
              for (int _i7 = 0; _i7 < _tlist6.Count; ++_i7)
              {
                ServerItem _elem8 = new ServerItem();
                _elem8.Read(iprot);
                _list5.Add(_elem8);
              }
              iprot.ReadListEnd();
              Items_to_update = _list5;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              List<int> _list9 = new List<int>();
              TList _tlist10 = iprot.ReadListBegin();
              for (int _i11 = 0; _i11 < _tlist10.Count; ++_i11)
              {
                // Removal ids are plain I32 values, not structs, so they are read directly without
                // a nested Read.
                _list9.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              Items_to_remove = _list9;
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
      TStruct struc = new TStruct("ServiceRequestUpdateInventory");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Each block overwrites its name, type and id before
      // WriteFieldBegin, so every block must keep assigning all three.
      TField field = new TField();
      if (Items_to_add != null && __isset.items_to_add) {
        field.Name = "items_to_add";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header gives element type Struct and the list's Count, e.g. three items to add
        // produce a header of (Struct, 3) followed by three nested structs.
        oprot.WriteListBegin(new TList(TType.Struct, Items_to_add.Count));
        foreach (ServerItem _iter12 in Items_to_add)
        {
          _iter12.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Items_to_update != null && __isset.items_to_update) {
        field.Name = "items_to_update";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, Items_to_update.Count));
        foreach (ServerItem _iter13 in Items_to_update)
        {
          _iter13.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Items_to_remove != null && __isset.items_to_remove) {
        field.Name = "items_to_remove";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Unlike the other two lists, this header declares I32 elements, which matches how Read
        // takes field 3.
        oprot.WriteListBegin(new TList(TType.I32, Items_to_remove.Count));
        foreach (int _iter14 in Items_to_remove)
        {
          oprot.WriteI32(_iter14);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
