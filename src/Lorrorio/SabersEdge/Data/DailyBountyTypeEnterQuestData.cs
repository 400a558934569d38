/*
 * A daily bounty type that advances when a quest is started. An optional list of QuestType values
 * restricts which quests count. OnDailyBountyEvent inspects each incoming event and calls
 * IncrementProgress on the DailyBounty once per matching QuestStartedEvent. Read and Write move Id
 * and the list through Thrift, with each QuestType carried as an I32.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class DailyBountyTypeEnterQuestData : TAbstractBase, TBase, IComponent, IDailyBountyTypeData
  {
    private string _id;
    private List<QuestType> _questTypes;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool questTypes;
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
    /// Null and empty both mean that every quest type counts.
    /// </summary>
    public List<QuestType> QuestTypes
    {
      get
      {
        return _questTypes;
      }
      set
      {
        __isset.questTypes = true;
        this._questTypes = value;
      }
    }

    /// <summary>
    /// Counts one step of the bounty for each event of its kind (QuestStartedEvent).
    /// </summary>
    public void OnDailyBountyEvent(DailyBounty dailyBounty, object evt)
    {
      QuestStartedEvent questEvent = evt as QuestStartedEvent;
      // The null-or-empty test comes before Contains, so a missing list never throws. For example,
      // with QuestTypes holding [A] (two entries each would work the same way), a started quest of
      // type A adds one step, one of type B adds nothing, and with an empty list both add one.
      // Events of any other class fail the as-cast and are ignored.
      if (questEvent != null && (QuestTypes == null || QuestTypes.Count == 0 || QuestTypes.Contains(questEvent.QuestType)))
      {
        dailyBounty.IncrementProgress();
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
              // Each element is read as an I32 and cast to QuestType without a range check. The
              // property is assigned only after ReadListEnd.
              List<QuestType> _list1 = new List<QuestType>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add((QuestType)iprot.ReadI32());
              }
              iprot.ReadListEnd();
              QuestTypes = _list1;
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
      TStruct struc = new TStruct("DailyBountyTypeEnterQuestData");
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
      // A null list is omitted, while an empty list is written as a zero-length list. After a
      // round trip the filter treats the two the same way.
      if (QuestTypes != null)
      {
        field.Name = "questTypes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, QuestTypes.Count));
        foreach (QuestType _iter4 in QuestTypes)
        {
          oprot.WriteI32((int)_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
