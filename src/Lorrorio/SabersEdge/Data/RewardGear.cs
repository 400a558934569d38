/*
 * Describes a gear reward as a weapon type id plus a rarity, serialized with a Thrift protocol.
 * The weapon type id is looked up as a WeaponType through PartialHelper on first access and
 * cached. Reward.YieldsItem compares that WeaponType's Id and the Rarity against its arguments.
 * Write emits Id and WeaponTypeId only when non-null and always emits Rarity, so an unset rarity
 * goes out as 0.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class RewardGear : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _weaponTypeId;
    private RarityLevel _rarity;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool weaponTypeId;
      public bool rarity;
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

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    /// <summary>
    /// Cache for the WeaponType getter, which Read and Write do not touch. Once it is filled,
    /// changing WeaponTypeId does not refresh it.
    /// </summary>
    private WeaponType _weaponType;

    [Newtonsoft.Json.JsonIgnore]
    public WeaponType WeaponType
    {
      get
      {
        // Only a non-null result is cached. A failed lookup repeats on every access, and
        // Reward.YieldsItem skips the entry.
        if (_weaponType == null)
        {
          _weaponType = PartialHelper.GetComponent<WeaponType>(WeaponTypeId);
        }
        return _weaponType;
      }
    }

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
              // The int is cast without a range check, so a rarity unknown to RarityLevel is kept
              // and matches a YieldsItem query only for that same value.
              Rarity = (RarityLevel)iprot.ReadI32();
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
      TStruct struc = new TStruct("RewardGear");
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
      // Rarity has no null state, so it is written whether or not its flag is set.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
