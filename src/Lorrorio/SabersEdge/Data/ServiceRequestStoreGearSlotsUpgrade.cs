/*
 * Serializes a character id (I32, field 1) and a list of slot indices (list of I32, field 2) to
 * and from Thrift. The property setters track each field's presence in __isset. Write checks those
 * flags, plus a null check for the list. Read builds a fresh list from the wire and assigns it
 * whole.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/gearslots/upgrade: the gear set slots to fill.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreGearSlotsUpgrade : ServiceRequestBase, TBase
  {
    private int _character_id;
    private List<int> _gear_slot_indices;

    [Serializable]
    public struct Isset {
      public bool character_id;
      public bool gear_slot_indices;
    }

    public Isset __isset;

    public ServiceRequestStoreGearSlotsUpgrade() {
    }

    public int Character_id {
      get {
        return _character_id;
      }
      set {
        __isset.character_id = true;
        this._character_id = value;
      }
    }

    /// <summary>
    /// The getter returns the stored list itself, so changes made through it after assignment show
    /// up in the next Write.
    /// </summary>
    public List<int> Gear_slot_indices {
      get {
        return _gear_slot_indices;
      }
      set {
        __isset.gear_slot_indices = true;
        this._gear_slot_indices = value;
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
            if (field.Type == TType.I32) {
              Character_id = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // The new list is assigned only after every element is read, so if reading fails
              // partway Gear_slot_indices keeps its old value, and a list from an earlier read is
              // never modified.
              List<int> _list1 = new List<int>();
              TList _tlist2 = iprot.ReadListBegin();
              // The loop count comes from the list header; a count of 0 yields an empty, non-null
              // list that is still flagged as set.
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              Gear_slot_indices = _list1;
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
      TStruct struc = new TStruct("ServiceRequestStoreGearSlotsUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Character_id);
        oprot.WriteFieldEnd();
      }
      if (Gear_slot_indices != null && __isset.gear_slot_indices) {
        field.Name = "gear_slot_indices";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header declares I32 elements and the current Count, so the list must not change
        // before the foreach finishes; for example, three indices give a header count of 3
        // followed by three I32 values.
        oprot.WriteListBegin(new TList(TType.I32, Gear_slot_indices.Count));
        foreach (int _iter4 in Gear_slot_indices)
        {
          oprot.WriteI32(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
