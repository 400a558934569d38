/*
 * Describes one purchase option for a loot pack: the option id, an optional custom currency id
 * with its cost, and a TimeForNextFree value, all read from and written to a Thrift struct. The
 * two ids are resolved to their LootPackOption and CustomCurrency objects through
 * PartialHelper.GetComponent on first access, and the results are kept. Write sends a field only
 * when its __isset flag is set, and the two strings only when they are also not null. A read
 * followed by a write therefore reproduces exactly the fields that arrived.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// One way to buy a loot pack: the option, its price in a custom currency if any, and when it is
  /// next free (server milliseconds).
  /// </summary>
  [Serializable]
  public class LootpackPurchaseOption : TBase
  {
    private string _lootPackOptionId;
    private string _customCurrencyTypeId;
    /// <summary>
    /// The cost is a signed 32-bit value. A 0 here can be told apart from an absent cost only
    /// through __isset.customCurrencyCost.
    /// </summary>
    private int _customCurrencyCost;
    private double _timeForNextFree;

    [Serializable]
    public struct Isset {
      public bool lootPackOptionId;
      public bool customCurrencyTypeId;
      public bool customCurrencyCost;
      public bool timeForNextFree;
    }

    /// <summary>
    /// Raised by each setter, Read included; Write uses these flags to tell a real 0 from an unset
    /// one.
    /// </summary>
    public Isset __isset;

    public LootpackPurchaseOption() {
    }

    public string LootPackOptionId {
      get {
        return _lootPackOptionId;
      }
      set {
        __isset.lootPackOptionId = true;
        this._lootPackOptionId = value;
      }
    }

    public string CustomCurrencyTypeId {
      get {
        return _customCurrencyTypeId;
      }
      set {
        __isset.customCurrencyTypeId = true;
        this._customCurrencyTypeId = value;
      }
    }

    public int CustomCurrencyCost {
      get {
        return _customCurrencyCost;
      }
      set {
        __isset.customCurrencyCost = true;
        this._customCurrencyCost = value;
      }
    }

    public double TimeForNextFree {
      get {
        return _timeForNextFree;
      }
      set {
        __isset.timeForNextFree = true;
        this._timeForNextFree = value;
      }
    }

    private LootPackOption _lootPackOption;

    public LootPackOption LootPackOption {
      get {
        // The component is looked up once and kept, so a later change to LootPackOptionId does not
        // reset it. A null result is not kept, and the lookup runs again on the next read.
        if (_lootPackOption == null) {
          _lootPackOption = PartialHelper.GetComponent<LootPackOption>(LootPackOptionId);
        }
        return _lootPackOption;
      }
    }

    private CustomCurrency _customCurrencyType;

    public CustomCurrency CustomCurrencyType {
      get {
        // This uses the same one-time lookup and caching as LootPackOption, keyed by
        // CustomCurrencyTypeId.
        if (_customCurrencyType == null) {
          _customCurrencyType = PartialHelper.GetComponent<CustomCurrency>(CustomCurrencyTypeId);
        }
        return _customCurrencyType;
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
              LootPackOptionId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              CustomCurrencyTypeId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CustomCurrencyCost = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              TimeForNextFree = iprot.ReadDouble();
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
      TStruct struc = new TStruct("LootpackPurchaseOption");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A string field needs both a value and its flag. Assigning null through the setter raises
      // the flag but still keeps the field out of the output.
      if (LootPackOptionId != null && __isset.lootPackOptionId) {
        field.Name = "lootPackOptionId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootPackOptionId);
        oprot.WriteFieldEnd();
      }
      if (CustomCurrencyTypeId != null && __isset.customCurrencyTypeId) {
        field.Name = "customCurrencyTypeId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CustomCurrencyTypeId);
        oprot.WriteFieldEnd();
      }
      // Value fields rely on the flag alone, so a cost explicitly set to 0 is written while one
      // never set is not.
      if (__isset.customCurrencyCost) {
        field.Name = "customCurrencyCost";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CustomCurrencyCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeForNextFree) {
        field.Name = "timeForNextFree";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TimeForNextFree);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
