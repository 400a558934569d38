/*
 * Describes one loot pack by its id, a list of default purchase options and an optional special
 * option, and reads or writes it as a Thrift struct. Nested LootpackPurchaseOption values are
 * handled by their own Read and Write, which are called for each list element and for the single
 * special option. Each setter raises its __isset flag, and Write sends a field only when its value
 * is non-null and its flag is set.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// One loot pack on sale: its usual purchase options and the special (free) one, if any.
  /// </summary>
  [Serializable]
  public class StoreLootpack : TBase
  {
    private string _packId;
    private List<LootpackPurchaseOption> _defaultPurchaseOptions;
    private LootpackPurchaseOption _specialPurchaseOption;

    [Serializable]
    public struct Isset {
      public bool packId;
      public bool defaultPurchaseOptions;
      public bool specialPurchaseOption;
    }

    public Isset __isset;

    public StoreLootpack() {
    }

    public string PackId {
      get {
        return _packId;
      }
      set {
        __isset.packId = true;
        this._packId = value;
      }
    }

    public List<LootpackPurchaseOption> DefaultPurchaseOptions {
      get {
        return _defaultPurchaseOptions;
      }
      set {
        __isset.defaultPurchaseOptions = true;
        this._defaultPurchaseOptions = value;
      }
    }

    public LootpackPurchaseOption SpecialPurchaseOption {
      get {
        return _specialPurchaseOption;
      }
      set {
        __isset.specialPurchaseOption = true;
        this._specialPurchaseOption = value;
      }
    }

    /// <summary>
    /// Dispatches on the field number: field 1 must be a string, field 2 a list and field 3 a
    /// struct. A mismatched type or an unknown number is skipped so later fields are still found.
    /// Fields missing from the stream leave their property null on a new instance.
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
              PackId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // Built from the list header's count and assigned only after ReadListEnd, replacing
              // any earlier list. An empty list on the wire gives an empty, non-null list.
              List<LootpackPurchaseOption> _list1 = new List<LootpackPurchaseOption>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                LootpackPurchaseOption _elem4 = new LootpackPurchaseOption();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              DefaultPurchaseOptions = _list1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A new option object is filled from the nested struct before it is assigned, so a
              // read that throws leaves the previous SpecialPurchaseOption in place.
              LootpackPurchaseOption _elem5 = new LootpackPurchaseOption();
              _elem5.Read(iprot);
              SpecialPurchaseOption = _elem5;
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
      TStruct struc = new TStruct("StoreLootpack");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null or never-assigned PackId leaves field 1 out rather than writing an empty string.
      if (PackId != null && __isset.packId) {
        field.Name = "packId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackId);
        oprot.WriteFieldEnd();
      }
      if (DefaultPurchaseOptions != null && __isset.defaultPurchaseOptions) {
        field.Name = "defaultPurchaseOptions";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header announces DefaultPurchaseOptions.Count structs, which the loop then writes in
        // list order.
        oprot.WriteListBegin(new TList(TType.Struct, DefaultPurchaseOptions.Count));
        foreach (LootpackPurchaseOption _iter6 in DefaultPurchaseOptions)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // When there is no special option the field is omitted, and a reader keeps
      // SpecialPurchaseOption null.
      if (SpecialPurchaseOption != null && __isset.specialPurchaseOption) {
        field.Name = "specialPurchaseOption";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SpecialPurchaseOption.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
