/*
 * Holds one owned gear stack as three wire fields: weapon type id, rarity and quantity. Read and
 * Write move these fields over a Thrift protocol. Each setter raises its __isset flag, and Write
 * sends only fields whose flag is up, so a freshly constructed item writes an empty struct.
 * WeaponType turns the stored id into game data on first use, and GetGear joins that with rarity,
 * quantity and the attached server record.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A stack of gear the player owns: a weapon type at a rarity, and how many.
  /// </summary>
  [Serializable]
  public class GearItem : TAbstractBase, TBase, IServerSyncable
  {
    private string _weaponTypeId;
    private RarityLevel _rarity;
    private int _quantity;

    /// <summary>
    /// One flag per wire field, raised by the matching setter and never cleared here. Read raises a
    /// flag only for a field that arrived with the expected type.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool weaponTypeId;
      public bool rarity;
      public bool quantity;
    }

    public Isset __isset;

    public GearItem() {
    }

    public string WeaponTypeId {
      get {
        return _weaponTypeId;
      }
      set {
        __isset.weaponTypeId = true;
        this._weaponTypeId = value;
      }
    }

    public RarityLevel Rarity {
      get {
        return _rarity;
      }
      set {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public int Quantity {
      get {
        return _quantity;
      }
      set {
        __isset.quantity = true;
        this._quantity = value;
      }
    }

    private WeaponType _weaponType;

    /// <summary>
    /// The WeaponType that WeaponTypeId names, found once in the game data; not part of the item's own fields.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public WeaponType WeaponType {
      get {
        // A null lookup result is not kept, so the lookup runs again on the next get. A non-null
        // result stays even if WeaponTypeId is later set to another id.
        if (_weaponType == null) {
          _weaponType = PartialHelper.GetComponent<WeaponType>(WeaponTypeId);
        }
        return _weaponType;
      }
    }

    /// <summary>
    /// The gear of this stack, carrying the same server record.
    /// </summary>
    public Gear GetGear() {
      // Reading WeaponType here runs the id lookup if it has not run yet. The new Gear then gets
      // this item's server record, which is null if none was attached.
      Gear gear = new Gear(WeaponType, Rarity, Quantity);
      ((IServerSyncable)gear).ServerItem = _serverItem;
      return gear;
    }

    private ServerItem _serverItem;

    /// <summary>
    /// The server record of this item; not part of the item's own fields.
    /// </summary>
    ServerItem IServerSyncable.ServerItem {
      get {
        return _serverItem;
      }
      set {
        _serverItem = value;
      }
    }

    /// <summary>
    /// Fields may come in any order until the Stop marker. Id 1 must be a string, and ids 2 and 3
    /// must be 32-bit integers. Any other type or unknown id is skipped, leaving that property and
    /// its flag as they were.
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
              WeaponTypeId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rarity = (RarityLevel)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Quantity = iprot.ReadI32();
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
      TStruct struc = new TStruct("GearItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Written only when assigned and non-null, so assigning null raises the flag but still
      // leaves the field out.
      if (WeaponTypeId != null && __isset.weaponTypeId) {
        field.Name = "weaponTypeId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WeaponTypeId);
        oprot.WriteFieldEnd();
      }
      // Rarity and quantity depend on the flag alone: an assigned zero is written, while a zero
      // that was never assigned is not.
      if (__isset.rarity) {
        field.Name = "rarity";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Rarity);
        oprot.WriteFieldEnd();
      }
      if (__isset.quantity) {
        field.Name = "quantity";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Quantity);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
