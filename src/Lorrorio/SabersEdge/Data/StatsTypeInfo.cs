/*
 * Holds the display data for one stats type: its id, a StatsType enum, and localization keys and a
 * sprite name used for the stat and its upgrade text. Read fills each property through a setter
 * that marks its __isset flag, while Write always emits the enum and emits the strings only when
 * non-null. Read and Write share field ids 1 to 6, which must stay in step for data to round-trip.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class StatsTypeInfo : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// An enum value type, so it has no null state and is always written, defaulting until Read or
    /// a caller sets it.
    /// </summary>
    private StatsType _statsType;
    private string _statLocKey;
    private string _spriteName;
    private string _upgradeTitleLocKey;
    private string _upgradeDescLocKey;

    /// <summary>
    /// A setter marks its flag even when assigned null; Write decides by null-ness, not by these
    /// flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool statsType;
      public bool statLocKey;
      public bool spriteName;
      public bool upgradeTitleLocKey;
      public bool upgradeDescLocKey;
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

    public StatsType StatsType
    {
      get
      {
        return _statsType;
      }
      set
      {
        __isset.statsType = true;
        this._statsType = value;
      }
    }

    public string StatLocKey
    {
      get
      {
        return _statLocKey;
      }
      set
      {
        __isset.statLocKey = true;
        this._statLocKey = value;
      }
    }

    public string SpriteName
    {
      get
      {
        return _spriteName;
      }
      set
      {
        __isset.spriteName = true;
        this._spriteName = value;
      }
    }

    public string UpgradeTitleLocKey
    {
      get
      {
        return _upgradeTitleLocKey;
      }
      set
      {
        __isset.upgradeTitleLocKey = true;
        this._upgradeTitleLocKey = value;
      }
    }

    public string UpgradeDescLocKey
    {
      get
      {
        return _upgradeDescLocKey;
      }
      set
      {
        __isset.upgradeDescLocKey = true;
        this._upgradeDescLocKey = value;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // The loop accepts fields in any order and stops at the Stop marker; fields not present in
      // the stream keep the values they had before the call.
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
            if (field.Type == TType.I32)
            {
              // The raw I32 is cast to StatsType without a range check, so a number with no named
              // member is kept as is.
              StatsType = (StatsType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              StatLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              SpriteName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              UpgradeTitleLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              UpgradeDescLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped by their wire type, so streams with extra fields still read.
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
      TStruct struc = new TStruct("StatsTypeInfo");
      oprot.WriteStructBegin(struc);
      // The same TField is refilled for each block, so Name, Type and ID must all be set before
      // every WriteFieldBegin.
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
      // Written with no null check, so a reader always receives a StatsType, the enum default when
      // never assigned.
      field.Name = "statsType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)StatsType);
      oprot.WriteFieldEnd();
      // Null keys are left off the wire; a reader then keeps its own value for that field instead
      // of getting null.
      if (StatLocKey != null)
      {
        field.Name = "statLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StatLocKey);
        oprot.WriteFieldEnd();
      }
      if (SpriteName != null)
      {
        field.Name = "spriteName";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpriteName);
        oprot.WriteFieldEnd();
      }
      if (UpgradeTitleLocKey != null)
      {
        field.Name = "upgradeTitleLocKey";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UpgradeTitleLocKey);
        oprot.WriteFieldEnd();
      }
      // The last optional field; fields are written in ascending id order, though Read does not
      // require it.
      if (UpgradeDescLocKey != null)
      {
        field.Name = "upgradeDescLocKey";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UpgradeDescLocKey);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field list that Read loops over.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
