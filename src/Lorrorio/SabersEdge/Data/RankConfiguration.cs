/*
 * Settings for one rank: the rank number, a character level cap, an encounter level cap, a maximum
 * energy value, and the ids of a localization and a reward. Those two ids are resolved lazily
 * through PartialHelper and cached. Serialization uses Thrift fields 1 to 7. Read assigns through
 * the setters, so __isset records which fields arrived. Write always sends the four ints but sends
 * string ids only when they are non-null.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class RankConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _rank;
    private string _localizationId;
    private string _rewardId;
    private int _characterLevelCap;
    private int _encounterLevelCap;
    private int _maxEnergyValue;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rank;
      public bool localizationId;
      public bool rewardId;
      public bool characterLevelCap;
      public bool encounterLevelCap;
      public bool maxEnergyValue;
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

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public string RewardId
    {
      get
      {
        return _rewardId;
      }
      set
      {
        __isset.rewardId = true;
        this._rewardId = value;
      }
    }

    public int CharacterLevelCap
    {
      get
      {
        return _characterLevelCap;
      }
      set
      {
        __isset.characterLevelCap = true;
        this._characterLevelCap = value;
      }
    }

    public int EncounterLevelCap
    {
      get
      {
        return _encounterLevelCap;
      }
      set
      {
        __isset.encounterLevelCap = true;
        this._encounterLevelCap = value;
      }
    }

    public int MaxEnergyValue
    {
      get
      {
        return _maxEnergyValue;
      }
      set
      {
        __isset.maxEnergyValue = true;
        this._maxEnergyValue = value;
      }
    }

    /// <summary>
    /// Cache for Localization, filled on the first non-null lookup of LocalizationId; it is not
    /// cleared when LocalizationId changes, so a new id has no effect after the first successful
    /// access.
    /// </summary>
    private LocalizationInfo _localization;

    /// <summary>
    /// Kept out of JSON so that only LocalizationId is serialized; the object is resolved again on
    /// first access.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public LocalizationInfo Localization
    {
      get
      {
        // A null lookup result is not cached, so each access retries until the lookup succeeds.
        if (_localization == null)
        {
          _localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId);
        }
        return _localization;
      }
    }

    /// <summary>
    /// Cache for Reward, with the same behaviour as the localization cache: filled on first
    /// non-null lookup of RewardId and not reset when the id changes.
    /// </summary>
    private Reward _reward;

    [Newtonsoft.Json.JsonIgnore]
    public Reward Reward
    {
      get
      {
        if (_reward == null)
        {
          _reward = PartialHelper.GetComponent<Reward>(RewardId);
        }
        return _reward;
      }
    }

    /// <summary>
    /// Fields 2, 5, 6 and 7 must be I32, and fields 1, 3 and 4 must be strings. A field with the
    /// wrong wire type is skipped, leaving its property at its prior value and its __isset flag
    /// untouched.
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
            if (field.Type == TType.I32)
            {
              Rank = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              LocalizationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              RewardId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              CharacterLevelCap = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              EncounterLevelCap = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              MaxEnergyValue = iprot.ReadI32();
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
    /// The ints are written whether or not their __isset flag is set, so a rank or cap that was
    /// never assigned goes out as 0 and a reader cannot tell it from a real 0.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("RankConfiguration");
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
      field.Name = "rank";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
      // Null ids are omitted, so on reading back they stay null and Localization and Reward
      // resolve from a null id.
      if (LocalizationId != null)
      {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (RewardId != null)
      {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      field.Name = "characterLevelCap";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CharacterLevelCap);
      oprot.WriteFieldEnd();
      field.Name = "encounterLevelCap";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EncounterLevelCap);
      oprot.WriteFieldEnd();
      field.Name = "maxEnergyValue";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxEnergyValue);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
