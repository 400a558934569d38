/*
 * A daily bounty type whose progress comes from other daily bounties being claimed. Its only data
 * is Id, moved through Thrift by Read and Write. OnDailyBountyEvent records each step in two
 * places: the current player's persisted progression and the live DailyBounty.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class DailyBountyTypeCompleteBountiesData : TAbstractBase, TBase, IComponent, IDailyBountyTypeData
  {
    private string _id;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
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

    /// <summary>
    /// Counts one step of the bounty for each other bounty claimed (DailyBountyClaimedEvent). The final bounty tracks
    /// no progress of its own, so the step is stored here, in the player's daily bounty progression.
    /// </summary>
    public void OnDailyBountyEvent(DailyBounty dailyBounty, object evt)
    {
      // Any event other than DailyBountyClaimedEvent is ignored. Once dailyBounty.Completed is
      // true, further claims add nothing. The player progression is incremented by dailyBounty.Id
      // before the in-memory count, and both calls are needed to keep the stored and live counts
      // equal.
      if (evt is DailyBountyClaimedEvent && !dailyBounty.Completed)
      {
        DataManager.Instance.CurrentPlayer.Progression.IncrementDailyBountyProcress(dailyBounty.Id);
        dailyBounty.IncrementProgress();
      }
    }

    /// <summary>
    /// Reads only field 1 as a String. Anything else is skipped until Stop.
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
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Id is written only when non-null. With a null Id the struct holds just the stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("DailyBountyTypeCompleteBountiesData");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
