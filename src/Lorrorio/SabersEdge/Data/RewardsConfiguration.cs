/*
 * Holds the reward settings as a Thrift struct of ID strings, ID lists and one integer. Setters
 * flag fields in __isset, Read fills them from a Thrift protocol, and Write sends back every
 * non-null field plus the integer. Lazily resolved properties turn those IDs, through
 * PartialHelper, into rank entries, refresh cost entries, exotic currency settings and daily
 * rewards. The rank helpers then pick caps for a player rank from the resolved rank entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class RewardsConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private List<string> _rankIds;
    private List<string> _refreshCostInfoIds;
    private string _exoticDoubloonConfigurationId;
    private string _exoticStoneConfigurationId;
    private List<string> _dailyRewardIds;
    private int _lootIncentivePopupMaxAliveChar;

    /// <summary>
    /// Each setter sets its flag, including when Read assigns a value. Write here ignores these
    /// flags and checks only for null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rankIds;
      public bool refreshCostInfoIds;
      public bool exoticDoubloonConfigurationId;
      public bool exoticStoneConfigurationId;
      public bool dailyRewardIds;
      public bool lootIncentivePopupMaxAliveChar;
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

    public List<string> RankIds
    {
      get
      {
        return _rankIds;
      }
      set
      {
        __isset.rankIds = true;
        this._rankIds = value;
      }
    }

    public List<string> RefreshCostInfoIds
    {
      get
      {
        return _refreshCostInfoIds;
      }
      set
      {
        __isset.refreshCostInfoIds = true;
        this._refreshCostInfoIds = value;
      }
    }

    public string ExoticDoubloonConfigurationId
    {
      get
      {
        return _exoticDoubloonConfigurationId;
      }
      set
      {
        __isset.exoticDoubloonConfigurationId = true;
        this._exoticDoubloonConfigurationId = value;
      }
    }

    public string ExoticStoneConfigurationId
    {
      get
      {
        return _exoticStoneConfigurationId;
      }
      set
      {
        __isset.exoticStoneConfigurationId = true;
        this._exoticStoneConfigurationId = value;
      }
    }

    public List<string> DailyRewardIds
    {
      get
      {
        return _dailyRewardIds;
      }
      set
      {
        __isset.dailyRewardIds = true;
        this._dailyRewardIds = value;
      }
    }

    public int LootIncentivePopupMaxAliveChar
    {
      get
      {
        return _lootIncentivePopupMaxAliveChar;
      }
      set
      {
        __isset.lootIncentivePopupMaxAliveChar = true;
        this._lootIncentivePopupMaxAliveChar = value;
      }
    }

    private List<RankConfiguration> _ranks;

    /// <summary>
    /// Resolved from RankIds on first access and kept afterwards, so replacing RankIds later leaves
    /// the old list here, and a null lookup result is tried again next time. The other resolved
    /// properties below cache the same way, and JsonIgnore keeps all of them out of JSON so only
    /// the IDs are saved.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<RankConfiguration> Ranks
    {
      get
      {
        if (_ranks == null)
        {
          _ranks = PartialHelper.GetList<RankConfiguration>(RankIds);
        }
        return _ranks;
      }
    }

    private List<RefreshCostInfo> _refreshCostInfos;

    [Newtonsoft.Json.JsonIgnore]
    public List<RefreshCostInfo> RefreshCostInfos
    {
      get
      {
        if (_refreshCostInfos == null)
        {
          _refreshCostInfos = PartialHelper.GetList<RefreshCostInfo>(RefreshCostInfoIds);
        }
        return _refreshCostInfos;
      }
    }

    private ExoticCurrencyConfiguration _exoticDoubloonConfiguration;

    /// <summary>
    /// Doubloon and stone settings share one type but come from separate IDs and separate caches,
    /// so each resolves on its own.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public ExoticCurrencyConfiguration ExoticDoubloonConfiguration
    {
      get
      {
        if (_exoticDoubloonConfiguration == null)
        {
          _exoticDoubloonConfiguration = PartialHelper.GetComponent<ExoticCurrencyConfiguration>(ExoticDoubloonConfigurationId);
        }
        return _exoticDoubloonConfiguration;
      }
    }

    private ExoticCurrencyConfiguration _exoticStoneConfiguration;

    [Newtonsoft.Json.JsonIgnore]
    public ExoticCurrencyConfiguration ExoticStoneConfiguration
    {
      get
      {
        if (_exoticStoneConfiguration == null)
        {
          _exoticStoneConfiguration = PartialHelper.GetComponent<ExoticCurrencyConfiguration>(ExoticStoneConfigurationId);
        }
        return _exoticStoneConfiguration;
      }
    }

    private List<Reward> _dailyRewards;

    [Newtonsoft.Json.JsonIgnore]
    public List<Reward> DailyRewards
    {
      get
      {
        if (_dailyRewards == null)
        {
          _dailyRewards = PartialHelper.GetList<Reward>(DailyRewardIds);
        }
        return _dailyRewards;
      }
    }

    /// <summary>
    /// Returns the largest Rank value among the resolved entries, not their count, and 0 for a null
    /// or empty list. With ranks 1, 5 and 10 this returns 10.
    /// </summary>
    public int MaxRank
    {
      get
      {
        return Ranks == null || Ranks.Count == 0 ? 0 : Ranks.Max(r => r.Rank);
      }
    }

    /// <summary>
    /// The highest level a character may reach at the given player rank.
    /// </summary>
    public int GetCharacterLevelCapForRank(int rank)
    {
      // Returns 0 when no entry is at or below the given rank. With ranks 1, 5 and 10, rank 7 uses
      // the entry for 5, rank 12 uses 10, and rank 0 gives 0.
      RankConfiguration configuration = GetRankConfiguration(rank);
      return configuration == null ? 0 : configuration.CharacterLevelCap;
    }

    /// <summary>
    /// The highest encounter level rating a player of the given rank may play.
    /// </summary>
    public int GetEncouterLevelCapForRank(int rank)
    {
      // Uses the same lookup as the character cap, so both caps always come from the same rank
      // entry.
      RankConfiguration configuration = GetRankConfiguration(rank);
      return configuration == null ? 0 : configuration.EncounterLevelCap;
    }

    /// <summary>
    /// The rank list does not need to be sorted: this keeps entries whose Rank is at or below the
    /// argument and takes the largest. If two entries share that Rank, OrderByDescending keeps list
    /// order, so the one listed first wins.
    /// </summary>
    private RankConfiguration GetRankConfiguration(int rank)
    {
      // A rank past the table uses the highest rank at or below it.
      return Ranks == null ? null : Ranks.Where(r => r.Rank <= rank).OrderByDescending(r => r.Rank).FirstOrDefault();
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
        // Each case checks the wire type before reading. Unknown IDs and mismatched types are
        // skipped, so those fields keep null or 0 and stay unflagged.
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
            // Reads the count from the list header, then that many strings. The new list replaces
            // any earlier RankIds but does not clear an already cached Ranks.
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RankIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              // As with rank IDs, replacing this list does not clear RefreshCostInfos once that
              // has been resolved.
              RefreshCostInfoIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              ExoticDoubloonConfigurationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              ExoticStoneConfigurationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List)
            {
              List<string> _list7 = new List<string>();
              TList _l8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _l8.Count; ++_i9)
              {
                _list7.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              DailyRewardIds = _list7;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              LootIncentivePopupMaxAliveChar = iprot.ReadI32();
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
      TStruct struc = new TStruct("RewardsConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField is reused for each field, with its name, type and ID overwritten before every
      // WriteFieldBegin. IDs 1 to 7 and their types must match the cases in Read.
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
      if (RankIds != null)
      {
        field.Name = "rankIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Writes the element count first, then each ID in list order, as strings to match what
        // Read expects for field 2.
        oprot.WriteListBegin(new TList(TType.String, RankIds.Count));
        foreach (string _iter10 in RankIds)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RefreshCostInfoIds != null)
      {
        field.Name = "refreshCostInfoIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RefreshCostInfoIds.Count));
        foreach (string _iter11 in RefreshCostInfoIds)
        {
          oprot.WriteString(_iter11);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ExoticDoubloonConfigurationId != null)
      {
        field.Name = "exoticDoubloonConfigurationId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExoticDoubloonConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (ExoticStoneConfigurationId != null)
      {
        field.Name = "exoticStoneConfigurationId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExoticStoneConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (DailyRewardIds != null)
      {
        field.Name = "dailyRewardIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, DailyRewardIds.Count));
        foreach (string _iter12 in DailyRewardIds)
        {
          oprot.WriteString(_iter12);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The integer has no null check and is always written, as 0 if never set, while every other
      // field is left off when null.
      field.Name = "lootIncentivePopupMaxAliveChar";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LootIncentivePopupMaxAliveChar);
      oprot.WriteFieldEnd();
      // The Stop marker ends the struct and is what ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
