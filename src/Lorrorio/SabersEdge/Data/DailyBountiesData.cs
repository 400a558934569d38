/*
 * Describes a set of daily bounties: an id, a rank requirement, the id of a final bounty and a
 * list of bounty ids. FinalDailyBounty and DailyBountiesDatas resolve these ids into
 * DailyBountyData records through PartialHelper on first access and keep the result. Read and
 * Write carry only the ids and the rank over a Thrift stream under field ids 1 to 4.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class DailyBountiesData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// The rank defaults to 0 and is always written, so after a round trip an unset requirement
    /// cannot be told apart from 0.
    /// </summary>
    private int _rankRequirement;
    private string _finalDailyBountyId;
    private List<string> _dailyBountyDataIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rankRequirement;
      public bool finalDailyBountyId;
      public bool dailyBountyDataIds;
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

    public int RankRequirement
    {
      get
      {
        return _rankRequirement;
      }
      set
      {
        __isset.rankRequirement = true;
        this._rankRequirement = value;
      }
    }

    public string FinalDailyBountyId
    {
      get
      {
        return _finalDailyBountyId;
      }
      set
      {
        __isset.finalDailyBountyId = true;
        this._finalDailyBountyId = value;
      }
    }

    public List<string> DailyBountyDataIds
    {
      get
      {
        return _dailyBountyDataIds;
      }
      set
      {
        __isset.dailyBountyDataIds = true;
        this._dailyBountyDataIds = value;
      }
    }

    /// <summary>
    /// This cache is not refreshed when FinalDailyBountyId changes, so once filled it keeps the
    /// first record found.
    /// </summary>
    private DailyBountyData _finalDailyBounty;

    [Newtonsoft.Json.JsonIgnore]
    public DailyBountyData FinalDailyBounty
    {
      get
      {
        // Only a non-null result is kept, so a failed lookup is repeated on every get.
        if (_finalDailyBounty == null)
        {
          _finalDailyBounty = PartialHelper.GetComponent<DailyBountyData>(FinalDailyBountyId);
        }
        return _finalDailyBounty;
      }
    }

    /// <summary>
    /// This list is filled once and kept, so later changes to the id list are not reflected here,
    /// including edits made through the instance that DailyBountyDataIds returns.
    /// </summary>
    private List<DailyBountyData> _dailyBountiesDatas;

    [Newtonsoft.Json.JsonIgnore]
    public List<DailyBountyData> DailyBountiesDatas
    {
      get
      {
        if (_dailyBountiesDatas == null)
        {
          // The stored ids are handed over as they are and in their stored order, and any null
          // result is looked up again on the next get.
          _dailyBountiesDatas = PartialHelper.GetList<DailyBountyData>(DailyBountyDataIds);
        }
        return _dailyBountiesDatas;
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
            if (field.Type == TType.I32)
            {
              RankRequirement = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              FinalDailyBountyId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              // The list is built fully before being assigned, so a read that throws partway never
              // leaves a partial id list on the property.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              // The header count decides how many strings are read; for example, a count of 2
              // reads exactly two ids.
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              DailyBountyDataIds = _list1;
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
      TStruct struc = new TStruct("DailyBountiesData");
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
      // RankRequirement is written unconditionally, while the id strings and the list go out only
      // when non-null.
      field.Name = "rankRequirement";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RankRequirement);
      oprot.WriteFieldEnd();
      if (FinalDailyBountyId != null)
      {
        field.Name = "finalDailyBountyId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FinalDailyBountyId);
        oprot.WriteFieldEnd();
      }
      if (DailyBountyDataIds != null)
      {
        field.Name = "dailyBountyDataIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The header carries element type String and the current count, which Read uses to know
        // how many ids follow.
        oprot.WriteListBegin(new TList(TType.String, DailyBountyDataIds.Count));
        foreach (string _iter4 in DailyBountyDataIds)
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
