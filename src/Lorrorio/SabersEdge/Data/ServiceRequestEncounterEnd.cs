/*
 * Serializes the end-of-fight request as three fields: a nested Currency struct, an I32 rating and
 * a nested PlayerProgressionItem struct. Setters flag each field in __isset. Write emits each
 * nested struct by calling its own Write between the field markers. Read builds fresh nested
 * objects, lets each one read itself from the same protocol, and only then assigns it.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /encounters/end: the currency looted in the fight, the rating and the progression.
  /// </summary>
  [Serializable]
  public class ServiceRequestEncounterEnd : ServiceRequestBase, TBase
  {
    private Currency _bonus;
    private int _rating;
    private PlayerProgressionItem _progressionItem;

    [Serializable]
    public struct Isset {
      public bool bonus;
      public bool rating;
      public bool progressionItem;
    }

    public Isset __isset;

    public ServiceRequestEncounterEnd() {
    }

    public Currency Bonus {
      get {
        return _bonus;
      }
      set {
        __isset.bonus = true;
        this._bonus = value;
      }
    }

    /// <summary>
    /// Rating is sent whenever its flag is set, so an explicit 0 goes out as field 2, while an
    /// unset rating is left off.
    /// </summary>
    public int Rating {
      get {
        return _rating;
      }
      set {
        __isset.rating = true;
        this._rating = value;
      }
    }

    public PlayerProgressionItem ProgressionItem {
      get {
        return _progressionItem;
      }
      set {
        __isset.progressionItem = true;
        this._progressionItem = value;
      }
    }

    /// <summary>
    /// Each nested field gets a new object instead of reusing Bonus or ProgressionItem, so
    /// references taken before Read still point at the old objects. A struct field that arrives
    /// with another wire type is skipped and leaves the old value and flag in place.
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
            if (field.Type == TType.Struct) {
              Currency _elem1 = new Currency();
              _elem1.Read(iprot);
              Bonus = _elem1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rating = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              PlayerProgressionItem _elem2 = new PlayerProgressionItem();
              _elem2.Read(iprot);
              ProgressionItem = _elem2;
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

    /// <summary>
    /// Nested objects are written inside their field markers by their own Write. A Bonus or
    /// ProgressionItem that is flagged but null is left out rather than written empty.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestEncounterEnd");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Bonus != null && __isset.bonus) {
        field.Name = "bonus";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Bonus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.rating) {
        field.Name = "rating";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rating);
        oprot.WriteFieldEnd();
      }
      if (ProgressionItem != null && __isset.progressionItem) {
        field.Name = "progressionItem";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ProgressionItem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
