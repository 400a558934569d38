/*
 * Describes a lootpack purchase as a Thrift struct with two optional strings (IDs 1 and 2) and one
 * optional bool (ID 3). The setters record presence in __isset. Write sends the strings only when
 * flagged and non-null, and the bool whenever flagged. Read restores each field from its matching
 * ID and type, skipping everything else.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/lootpack/purchase.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreLootpackPurchase : ServiceRequestBase, TBase
  {
    private string _lootpack_id;
    private string _purchase_option_id;
    /// <summary>
    /// Defaults to false; the __isset flag separates a deliberate false from never assigning it.
    /// </summary>
    private bool _free_expectation;

    [Serializable]
    public struct Isset {
      public bool lootpack_id;
      public bool purchase_option_id;
      public bool free_expectation;
    }

    public Isset __isset;

    public ServiceRequestStoreLootpackPurchase() {
    }

    public string Lootpack_id {
      get {
        return _lootpack_id;
      }
      set {
        __isset.lootpack_id = true;
        this._lootpack_id = value;
      }
    }

    public string Purchase_option_id {
      get {
        return _purchase_option_id;
      }
      set {
        __isset.purchase_option_id = true;
        this._purchase_option_id = value;
      }
    }

    /// <summary>
    /// Assigning false still flags the field, so Write then sends an explicit false rather than
    /// omitting it.
    /// </summary>
    public bool Free_expectation {
      get {
        return _free_expectation;
      }
      set {
        __isset.free_expectation = true;
        this._free_expectation = value;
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
            if (field.Type == TType.String) {
              Lootpack_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Purchase_option_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Only a Bool-typed header is read here; for example, a field 3 sent as I32 1 is
            // skipped and Free_expectation keeps its prior state.
            if (field.Type == TType.Bool) {
              Free_expectation = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServiceRequestStoreLootpackPurchase");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Lootpack_id != null && __isset.lootpack_id) {
        field.Name = "lootpack_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Lootpack_id);
        oprot.WriteFieldEnd();
      }
      // The two string checks are separate, so a Purchase_option_id may be sent without a
      // Lootpack_id and vice versa.
      if (Purchase_option_id != null && __isset.purchase_option_id) {
        field.Name = "purchase_option_id";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Purchase_option_id);
        oprot.WriteFieldEnd();
      }
      // No null test is needed, because a bool cannot be null; the flag alone decides.
      if (__isset.free_expectation) {
        field.Name = "free_expectation";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Free_expectation);
        oprot.WriteFieldEnd();
      }
      // Writes the stop marker that ends the receiving Read loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
