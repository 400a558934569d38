/*
 * Holds a subscription id and the ids of its rewards, writes both as Thrift fields 1 and 2, and
 * resolves the reward ids into Reward objects on demand. Read fills RewardIds from a list of
 * strings. Rewards then turns those ids into objects through PartialHelper.GetList and keeps the
 * result.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Subscription : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private List<string> _rewardIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rewardIds;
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

    public List<string> RewardIds
    {
      get
      {
        return _rewardIds;
      }
      set
      {
        __isset.rewardIds = true;
        this._rewardIds = value;
      }
    }

    /// <summary>
    /// Cache for Rewards that is never cleared. Once it holds a non-null list, later assignments to
    /// RewardIds do not change what Rewards returns.
    /// </summary>
    private List<Reward> _rewards;

    /// <summary>
    /// Excluded from Newtonsoft.Json serialisation, so JSON carries the ids but not the resolved
    /// reward objects.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<Reward> Rewards
    {
      get
      {
        // The lookup runs on first access; if it gives null, the next access tries again.
        if (_rewards == null)
        {
          _rewards = PartialHelper.GetList<Reward>(RewardIds);
        }
        return _rewards;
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
            if (field.Type == TType.List)
            {
              // Strings are read one by one up to the header count, and the list is assigned after
              // ReadListEnd, replacing any earlier list.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RewardIds = _list1;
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
      TStruct struc = new TStruct("Subscription");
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
      // Write checks only for null, not the __isset flags. An empty list is still written, with a
      // zero count.
      if (RewardIds != null)
      {
        field.Name = "rewardIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RewardIds.Count));
        foreach (string _iter4 in RewardIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
