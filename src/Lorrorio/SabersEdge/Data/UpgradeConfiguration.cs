/*
 * Holds the batch upgrade delays and the upgrade cost for each gear rarity, filled from and
 * written to a Thrift protocol. Read assigns each field through its setter, which also raises the
 * matching __isset flag. Write sends every numeric value back under field ids 2 to 8.
 * GetXpRequiredForUpgradingGear maps a RarityLevel onto one of the five cost properties, so
 * callers do not depend on the field layout. The two delays are floats in memory but travel as
 * doubles.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class UpgradeConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private float _delayBeforeBatchUpgrades;
    private float _delayBetweenBatchUpgrades;
    private int _commonUpgradeCost;
    private int _uncommonUpgradeCost;
    private int _rareUpgradeCost;
    private int _epicUpgradeCost;
    private int _legendaryUpgradeCost;

    /// <summary>
    /// One flag per property. A flag is raised by any assignment through the setter, including the
    /// assignments made during Read, and is never cleared here. Write in this class does not
    /// consult these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool delayBeforeBatchUpgrades;
      public bool delayBetweenBatchUpgrades;
      public bool commonUpgradeCost;
      public bool uncommonUpgradeCost;
      public bool rareUpgradeCost;
      public bool epicUpgradeCost;
      public bool legendaryUpgradeCost;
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

    public float DelayBeforeBatchUpgrades
    {
      get
      {
        return _delayBeforeBatchUpgrades;
      }
      set
      {
        __isset.delayBeforeBatchUpgrades = true;
        this._delayBeforeBatchUpgrades = value;
      }
    }

    public float DelayBetweenBatchUpgrades
    {
      get
      {
        return _delayBetweenBatchUpgrades;
      }
      set
      {
        __isset.delayBetweenBatchUpgrades = true;
        this._delayBetweenBatchUpgrades = value;
      }
    }

    public int CommonUpgradeCost
    {
      get
      {
        return _commonUpgradeCost;
      }
      set
      {
        __isset.commonUpgradeCost = true;
        this._commonUpgradeCost = value;
      }
    }

    public int UncommonUpgradeCost
    {
      get
      {
        return _uncommonUpgradeCost;
      }
      set
      {
        __isset.uncommonUpgradeCost = true;
        this._uncommonUpgradeCost = value;
      }
    }

    public int RareUpgradeCost
    {
      get
      {
        return _rareUpgradeCost;
      }
      set
      {
        __isset.rareUpgradeCost = true;
        this._rareUpgradeCost = value;
      }
    }

    public int EpicUpgradeCost
    {
      get
      {
        return _epicUpgradeCost;
      }
      set
      {
        __isset.epicUpgradeCost = true;
        this._epicUpgradeCost = value;
      }
    }

    public int LegendaryUpgradeCost
    {
      get
      {
        return _legendaryUpgradeCost;
      }
      set
      {
        __isset.legendaryUpgradeCost = true;
        this._legendaryUpgradeCost = value;
      }
    }

    /// <summary>
    /// The upgrade cost of gear of the given rarity; 0 for a rarity that cannot be upgraded.
    /// </summary>
    public int GetXpRequiredForUpgradingGear(RarityLevel rarityLevel)
    {
      // Each named rarity maps to exactly one cost property; for example, Epic returns
      // EpicUpgradeCost as last read or set. A cost that was never assigned is the int default 0,
      // which is also what the default branch returns. So a result of 0 alone cannot tell an
      // unmapped rarity apart from an unset cost.
      switch (rarityLevel)
      {
        case RarityLevel.Common:
          return CommonUpgradeCost;
        case RarityLevel.Uncommon:
          return UncommonUpgradeCost;
        case RarityLevel.Rare:
          return RareUpgradeCost;
        case RarityLevel.Epic:
          return EpicUpgradeCost;
        case RarityLevel.Legendary:
          return LegendaryUpgradeCost;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Reads fields in whatever order they arrive until Stop. A field with the right id but an
    /// unexpected wire type is skipped, so its property keeps its previous value and its flag stays
    /// as it was. Unrecognised ids are skipped too.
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
            if (field.Type == TType.Double)
            {
              // Narrows the wire double to float, so precision beyond float is lost on read.
              DelayBeforeBatchUpgrades = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double)
            {
              // Same narrowing as the delay before batch upgrades.
              DelayBetweenBatchUpgrades = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              CommonUpgradeCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              UncommonUpgradeCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              RareUpgradeCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              EpicUpgradeCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32)
            {
              LegendaryUpgradeCost = iprot.ReadI32();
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

    /// <summary>
    /// Only Id has a null check. The two delays and all five costs are written on every call, so an
    /// instance that was never filled still sends zeros for ids 2 to 8. Fields are written in id
    /// order, although Read accepts them in any order.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("UpgradeConfiguration");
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
      field.Name = "delayBeforeBatchUpgrades";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The float is widened to double, which is the wire type Read checks for.
      oprot.WriteDouble(DelayBeforeBatchUpgrades);
      oprot.WriteFieldEnd();
      field.Name = "delayBetweenBatchUpgrades";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DelayBetweenBatchUpgrades);
      oprot.WriteFieldEnd();
      field.Name = "commonUpgradeCost";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CommonUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "uncommonUpgradeCost";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(UncommonUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "rareUpgradeCost";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RareUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "epicUpgradeCost";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EpicUpgradeCost);
      oprot.WriteFieldEnd();
      field.Name = "legendaryUpgradeCost";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LegendaryUpgradeCost);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
