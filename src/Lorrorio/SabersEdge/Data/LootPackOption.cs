/*
 * Describes one purchase option for a loot pack: a Currency cost, a reward reference and a
 * localization reference. Read and Write convert it to and from a Thrift protocol, with Cost
 * nested as a struct on the wire. The Reward and LocalizationInfo properties resolve their ids
 * through PartialHelper on first access and cache the result.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class LootPackOption : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private Currency _cost;
    private string _rewardId;
    private string _localizationInfoId;

    /// <summary>
    /// Flags set by the property setters, including during Read. Write ignores them and checks for
    /// null instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool cost;
      public bool rewardId;
      public bool localizationInfoId;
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

    public Currency Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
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

    public string LocalizationInfoId
    {
      get
      {
        return _localizationInfoId;
      }
      set
      {
        __isset.localizationInfoId = true;
        this._localizationInfoId = value;
      }
    }

    /// <summary>
    /// Cache behind Reward. It is filled only when the lookup returns an object, and it is kept if
    /// RewardId changes afterwards.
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
    /// Cache behind LocalizationInfo, resolved from LocalizationInfoId in the same way as Reward.
    /// </summary>
    private LocalizationInfo _localizationInfo;

    [Newtonsoft.Json.JsonIgnore]
    public LocalizationInfo LocalizationInfo
    {
      get
      {
        if (_localizationInfo == null)
        {
          _localizationInfo = PartialHelper.GetComponent<LocalizationInfo>(LocalizationInfoId);
        }
        return _localizationInfo;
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
            if (field.Type == TType.Struct)
            {
              // A new Currency reads its own fields from the same protocol. Cost is assigned only
              // once that nested read has finished, so the previous Cost remains if the read
              // throws.
              Currency _s1 = new Currency();
              _s1.Read(iprot);
              Cost = _s1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              RewardId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              LocalizationInfoId = iprot.ReadString();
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
      TStruct struc = new TStruct("LootPackOption");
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
      // A null Cost is left out entirely. Otherwise the field header is written first, then the
      // Currency writes its own fields, then the field is closed.
      if (Cost != null)
      {
        field.Name = "cost";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Cost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RewardId != null)
      {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      if (LocalizationInfoId != null)
      {
        field.Name = "localizationInfoId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationInfoId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
