/*
 * Defines one daily bounty: its id, name and description localization keys, a target Count, a
 * bounty type id, a ShowMe target and a reward id, all moved through Thrift by Read and Write. Two
 * extra properties, DailyBountyType and Reward, turn the stored ids into objects through
 * PartialHelper.GetComponent. They resolve on first access and cache the result. Both carry
 * JsonIgnore, so JSON output holds only the ids. The Isset flags are kept up to date by the
 * setters, but Write here decides on null checks alone and always writes Count and ShowMe.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class DailyBountyData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _nameLocKey;
    private string _descLocKey;
    private int _count;
    private string _dailyBountyTypeId;
    private DailyBountyShowMe _showMe;
    private string _rewardId;

    /// <summary>
    /// Read sets these flags through the setters, but Write in this class never consults them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool nameLocKey;
      public bool descLocKey;
      public bool count;
      public bool dailyBountyTypeId;
      public bool showMe;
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

    public string NameLocKey
    {
      get
      {
        return _nameLocKey;
      }
      set
      {
        __isset.nameLocKey = true;
        this._nameLocKey = value;
      }
    }

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public string DailyBountyTypeId
    {
      get
      {
        return _dailyBountyTypeId;
      }
      set
      {
        __isset.dailyBountyTypeId = true;
        this._dailyBountyTypeId = value;
      }
    }

    public DailyBountyShowMe ShowMe
    {
      get
      {
        return _showMe;
      }
      set
      {
        __isset.showMe = true;
        this._showMe = value;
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

    /// <summary>
    /// Cache for DailyBountyType. It stays null until the first get.
    /// </summary>
    private IDailyBountyTypeData _dailyBountyType;

    [Newtonsoft.Json.JsonIgnore]
    public IDailyBountyTypeData DailyBountyType
    {
      get
      {
        // The lookup runs again on every get for as long as it returns null. Once it returns an
        // object, later changes to DailyBountyTypeId do not refresh the cached value.
        if (_dailyBountyType == null)
        {
          _dailyBountyType = PartialHelper.GetComponent<IDailyBountyTypeData>(DailyBountyTypeId);
        }
        return _dailyBountyType;
      }
    }

    private Reward _reward;

    [Newtonsoft.Json.JsonIgnore]
    public Reward Reward
    {
      get
      {
        // Same caching rule as DailyBountyType. A non-null result is kept even if RewardId changes
        // later.
        if (_reward == null)
        {
          _reward = PartialHelper.GetComponent<Reward>(RewardId);
        }
        return _reward;
      }
    }

    /// <summary>
    /// Same loop as the other structs: fields are read until Stop. Count and ShowMe are accepted
    /// only as I32 and the string fields only as String. Any mismatch or unknown ID is skipped, and
    /// the property keeps its current value.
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
              NameLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              DescLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              Count = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              DailyBountyTypeId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              // The cast accepts any int, including values that no DailyBountyShowMe member names.
              // Write then sends the same int back unchanged.
              ShowMe = (DailyBountyShowMe)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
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

    /// <summary>
    /// String fields are written whenever they are non-null, regardless of their Isset flags. Count
    /// and ShowMe have no condition, so a fresh instance writes Count 0 and ShowMe 0 (None).
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("DailyBountyData");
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
      if (NameLocKey != null)
      {
        field.Name = "nameLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLocKey);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null)
      {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      // Written unconditionally, so a reader of this output always finds field 4. Its own
      // __isset.count becomes true even when this side never assigned Count.
      field.Name = "count";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Count);
      oprot.WriteFieldEnd();
      if (DailyBountyTypeId != null)
      {
        field.Name = "dailyBountyTypeId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DailyBountyTypeId);
        oprot.WriteFieldEnd();
      }
      // Sent as the underlying int of the enum. A default instance sends 0, which is None.
      field.Name = "showMe";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ShowMe);
      oprot.WriteFieldEnd();
      if (RewardId != null)
      {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
