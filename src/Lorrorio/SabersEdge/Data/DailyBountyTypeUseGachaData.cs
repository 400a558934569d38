/*
 * A daily bounty type that advances when a loot pack is bought. An optional list of LootCategory
 * values restricts which purchases count. OnDailyBountyEvent calls IncrementProgress once per
 * matching LootPackPurchasedEvent. Read and Write move Id and the list through Thrift, with each
 * category carried as an I32.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class DailyBountyTypeUseGachaData : TAbstractBase, TBase, IComponent, IDailyBountyTypeData
  {
    private string _id;
    private List<LootCategory> _lootCategories;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool lootCategories;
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
    /// Null and empty both mean that every loot category counts.
    /// </summary>
    public List<LootCategory> LootCategories
    {
      get
      {
        return _lootCategories;
      }
      set
      {
        __isset.lootCategories = true;
        this._lootCategories = value;
      }
    }

    /// <summary>
    /// Counts one step of the bounty for each event of its kind (LootPackPurchasedEvent).
    /// </summary>
    public void OnDailyBountyEvent(DailyBounty dailyBounty, object evt)
    {
      LootPackPurchasedEvent purchase = evt as LootPackPurchasedEvent;
      // The null-or-empty test comes before Contains, so a missing list never throws. For example,
      // with LootCategories holding only category A, buying a pack of category A adds one step, a
      // pack of category B adds nothing, and with an empty list both add one. Events of other
      // classes fail the as-cast.
      if (purchase != null && (LootCategories == null || LootCategories.Count == 0 || LootCategories.Contains(purchase.LootCategory)))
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
              // Each element is read as an I32 and cast to LootCategory without a range check. The
              // property is assigned only after ReadListEnd.
              List<LootCategory> _list1 = new List<LootCategory>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add((LootCategory)iprot.ReadI32());
              }
              iprot.ReadListEnd();
              LootCategories = _list1;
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
      TStruct struc = new TStruct("DailyBountyTypeUseGachaData");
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
      // A null list is omitted, while an empty list is written as a zero-length list. The filter
      // treats the two the same way.
      if (LootCategories != null)
      {
        field.Name = "lootCategories";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, LootCategories.Count));
        foreach (LootCategory _iter4 in LootCategories)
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
