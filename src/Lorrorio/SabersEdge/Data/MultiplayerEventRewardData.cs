/*
 * Describes one reward tier of a multiplayer event: a ranking threshold as a double plus the id of
 * a reward, carried over Thrift by Read and Write. The Reward property turns RewardId into an
 * object through PartialHelper on first access and caches it. MultiplayerEventData refers to
 * instances of this class by their ids.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class MultiplayerEventRewardData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private double _maxPercentRanking;
    private string _rewardId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool maxPercentRanking;
      public bool rewardId;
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

    public double MaxPercentRanking
    {
      get
      {
        return _maxPercentRanking;
      }
      set
      {
        __isset.maxPercentRanking = true;
        this._maxPercentRanking = value;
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

    private Reward _reward;

    /// <summary>
    /// Cached after the first non-null lookup; a null result is looked up again on the next get,
    /// and a later change to RewardId does not replace a cached Reward.
    /// </summary>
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
            // Only a Double field is accepted here. An I32 sent for field 2 is skipped, so
            // MaxPercentRanking stays 0 and its flag stays false.
            if (field.Type == TType.Double)
            {
              MaxPercentRanking = iprot.ReadDouble();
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
      TStruct struc = new TStruct("MultiplayerEventRewardData");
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
      // MaxPercentRanking is a value type and is written on every call, whether or not it was set.
      // An instance read without field 2 is therefore written back with 0.0 for it.
      field.Name = "maxPercentRanking";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MaxPercentRanking);
      oprot.WriteFieldEnd();
      if (RewardId != null)
      {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
