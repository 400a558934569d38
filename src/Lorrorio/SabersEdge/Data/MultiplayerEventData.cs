/*
 * Holds the definition of a multiplayer event as string ids: its own id, a quest entity id, cost
 * ids and reward ids. Read and Write move these over a Thrift protocol. Read fills the id
 * properties, whose setters mark the matching __isset flags, and Write emits only the ids that are
 * non-null. The three JsonIgnore properties turn the ids into objects through PartialHelper on
 * first access and keep the result, so they should be read after the ids are set. The resolved
 * objects are never written, only their ids.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class MultiplayerEventData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _questEntityDataId;
    private List<string> _costIds;
    private List<string> _multiplayerEventRewardDataIds;

    /// <summary>
    /// Every setter sets its flag to true, even when given null, and no code here clears it; Write
    /// in this class checks for null instead of reading these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool questEntityDataId;
      public bool costIds;
      public bool multiplayerEventRewardDataIds;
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

    public string QuestEntityDataId
    {
      get
      {
        return _questEntityDataId;
      }
      set
      {
        __isset.questEntityDataId = true;
        this._questEntityDataId = value;
      }
    }

    public List<string> CostIds
    {
      get
      {
        return _costIds;
      }
      set
      {
        __isset.costIds = true;
        this._costIds = value;
      }
    }

    public List<string> MultiplayerEventRewardDataIds
    {
      get
      {
        return _multiplayerEventRewardDataIds;
      }
      set
      {
        __isset.multiplayerEventRewardDataIds = true;
        this._multiplayerEventRewardDataIds = value;
      }
    }

    private QuestEntityData _questEntityData;

    /// <summary>
    /// Looked up on first get and cached; if PartialHelper returns null, the lookup runs again on
    /// the next get. Once an object is cached it is returned even if QuestEntityDataId is later
    /// reassigned.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public QuestEntityData QuestEntityData
    {
      get
      {
        if (_questEntityData == null)
        {
          _questEntityData = PartialHelper.GetComponent<QuestEntityData>(QuestEntityDataId);
        }
        return _questEntityData;
      }
    }

    private List<MultiplayerEventCostData> _costs;

    [Newtonsoft.Json.JsonIgnore]
    public List<MultiplayerEventCostData> Costs
    {
      get
      {
        // Resolves the whole CostIds list in one GetList call and caches the returned list, so a
        // later Read that replaces CostIds does not change what this returns.
        if (_costs == null)
        {
          _costs = PartialHelper.GetList<MultiplayerEventCostData>(CostIds);
        }
        return _costs;
      }
    }

    private List<MultiplayerEventRewardData> _multiplayerEventRewardDatas;

    [Newtonsoft.Json.JsonIgnore]
    public List<MultiplayerEventRewardData> MultiplayerEventRewardDatas
    {
      get
      {
        if (_multiplayerEventRewardDatas == null)
        {
          _multiplayerEventRewardDatas = PartialHelper.GetList<MultiplayerEventRewardData>(MultiplayerEventRewardDataIds);
        }
        return _multiplayerEventRewardDatas;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker and matches them by field id, so their order on the wire
    /// does not matter. A known id with an unexpected wire type, and any unknown id, is skipped and
    /// leaves that property as it was. Fields missing from the input keep their earlier values and
    /// flags.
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
              QuestEntityDataId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              // Builds a fresh list and assigns it only after ReadListEnd, so any existing CostIds
              // is replaced, not appended to. A count of 0 gives an empty list, not null, and
              // Write sends that back as an empty list.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              CostIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              MultiplayerEventRewardDataIds = _list4;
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
      // Field ids 1 to 4 here must match the cases Read switches on, or the fields will not
      // survive a round trip.
      TStruct struc = new TStruct("MultiplayerEventData");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, so each block sets Name, Type and ID before
      // WriteFieldBegin.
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
      if (QuestEntityDataId != null)
      {
        field.Name = "questEntityDataId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(QuestEntityDataId);
        oprot.WriteFieldEnd();
      }
      if (CostIds != null)
      {
        field.Name = "costIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The element count is written before the strings and is taken from CostIds.Count, so the
        // list must not change while it is being written.
        oprot.WriteListBegin(new TList(TType.String, CostIds.Count));
        foreach (string _iter7 in CostIds)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (MultiplayerEventRewardDataIds != null)
      {
        field.Name = "multiplayerEventRewardDataIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, MultiplayerEventRewardDataIds.Count));
        foreach (string _iter8 in MultiplayerEventRewardDataIds)
        {
          oprot.WriteString(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Read leaves its loop only on this Stop marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
