/*
 * Describes one part of a gear set: which weapon type, at what rarity level and in what quantity,
 * plus an optional bonus combat stats id. Read and Write exchange these fields over a Thrift
 * protocol. WeaponType and BonusCombatStats resolve their ids into game data on first get and keep
 * any non-null result. GearSet's melee and ranged lookups rely on WeaponType resolving. Write
 * sends the id, weapon type id and bonus id only when non-null, and always sends rarity level and
 * quantity, whatever the __isset flags say.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class GearSetRequirement : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _weaponTypeId;
    private RarityLevel _rarityLevel;
    private int _quantity;
    private string _bonusCombatStatsId;

    /// <summary>
    /// Flags raised by each setter, including during Read. Write here does not consult them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool weaponTypeId;
      public bool rarityLevel;
      public bool quantity;
      public bool bonusCombatStatsId;
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string WeaponTypeId
    {
      get
      {
        return _weaponTypeId;
      }
      set
      {
        __isset.weaponTypeId = true;
        this._weaponTypeId = value;
      }
    }

    public RarityLevel RarityLevel
    {
      get
      {
        return _rarityLevel;
      }
      set
      {
        __isset.rarityLevel = true;
        this._rarityLevel = value;
      }
    }

    public int Quantity
    {
      get
      {
        return _quantity;
      }
      set
      {
        __isset.quantity = true;
        this._quantity = value;
      }
    }

    public string BonusCombatStatsId
    {
      get
      {
        return _bonusCombatStatsId;
      }
      set
      {
        __isset.bonusCombatStatsId = true;
        this._bonusCombatStatsId = value;
      }
    }

    private WeaponType _weaponType;

    [Newtonsoft.Json.JsonIgnore]
    public WeaponType WeaponType
    {
      get
      {
        // GearSet reads this when choosing melee or ranged. If the id does not resolve, those
        // lookups never return this requirement, and the lookup repeats on every get.
        if (_weaponType == null)
        {
          _weaponType = PartialHelper.GetComponent<WeaponType>(WeaponTypeId);
        }
        return _weaponType;
      }
    }

    private CombatStats _bonusCombatStats;

    [Newtonsoft.Json.JsonIgnore]
    public CombatStats BonusCombatStats
    {
      get
      {
        if (_bonusCombatStats == null)
        {
          _bonusCombatStats = PartialHelper.GetComponent<CombatStats>(BonusCombatStatsId);
        }
        return _bonusCombatStats;
      }
    }

    /// <summary>
    /// Field ids differ from GearItem's: the weapon type id is field 2, rarity level 3 and quantity
    /// 4. Fields with the wrong type or an unknown id are skipped, leaving the property and its
    /// flag as they were.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String)
            {
              Id = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String)
            {
              WeaponTypeId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              // The integer is cast without checking that RarityLevel has a member with that
              // value.
              RarityLevel = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              Quantity = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              BonusCombatStatsId = iprot.ReadString();
            }
            else
            {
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

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("GearSetRequirement");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (WeaponTypeId != null)
      {
        field.Name = "weaponTypeId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WeaponTypeId);
        oprot.WriteFieldEnd();
      }
      // Rarity level and quantity are written without condition, so a requirement built without
      // them still sends 0 for each.
      field.Name = "rarityLevel";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RarityLevel);
      oprot.WriteFieldEnd();
      field.Name = "quantity";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Quantity);
      oprot.WriteFieldEnd();
      if (BonusCombatStatsId != null)
      {
        field.Name = "bonusCombatStatsId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BonusCombatStatsId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
