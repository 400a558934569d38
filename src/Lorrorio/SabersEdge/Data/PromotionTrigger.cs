/*
 * A configured condition that decides whether a promotion applies to the current player,
 * serialized as Thrift fields 1 (id), 2 (type as int32) and 3 (valueId). Test takes the current
 * player from DataManager and switches on Type. ValueId is read either as a character id or,
 * through Threshold, as an integer rank, purchase count or amount. The purchase-based cases all
 * draw on PurchasedItems, which lists validated purchases resolved to their IAPItem definitions.
 * MoneySpent adds up those items' parsed prices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Lorrorio.SabersEdge;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class PromotionTrigger : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private PromotionTriggerType _type;
    private string _valueId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool type;
      public bool valueId;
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

    public PromotionTriggerType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public string ValueId
    {
      get
      {
        return _valueId;
      }
      set
      {
        __isset.valueId = true;
        this._valueId = value;
      }
    }

    /// <summary>
    /// True when the current player meets this trigger: the rank reached, the character unlocked, or the number of
    /// currency purchases (or money spent) at least ValueId.
    /// </summary>
    public bool Test(PromotionData data)
    {
      Player player = DataManager.Instance.CurrentPlayer;
      if (player == null)
      {
        return false;
      }
      switch (Type)
      {
        case PromotionTriggerType.Rank:
          return player.Progression.Rank >= Threshold();
        case PromotionTriggerType.UnlockCharacter:
          return player.Crew.GetCharacterById(ValueId) != null;
        case PromotionTriggerType.HardCurrencyPurchased:
          // Math.Max(1, ...) means at least one qualifying purchase is needed even when the
          // threshold is 0 or unparsable; with ValueId "3", three purchases whose reward grants
          // Stones are required.
          return PurchasedItems(player).Count(i => i.Reward != null && i.Reward.Currency != null && i.Reward.Currency.Stones > 0) >= Math.Max(1, Threshold());
        case PromotionTriggerType.SoftCurrencyPurchased:
          return PurchasedItems(player).Count(i => i.Reward != null && i.Reward.Currency != null && i.Reward.Currency.Doubloons > 0) >= Math.Max(1, Threshold());
        case PromotionTriggerType.MoneySpent:
          // The threshold is compared against the summed prices; with ValueId "10" and purchases
          // priced "4.99" and "5.99", the sum is 10.98 and the trigger passes. A threshold of 0
          // passes with no purchases at all.
          return PurchasedItems(player).Sum(i => Price(i)) >= Threshold();
        default:
          return false;
      }
    }

    /// <summary>
    /// Parses ValueId with int.TryParse in the current culture: "5" gives 5, while null, empty or
    /// non-numeric text gives 0, which makes a Rank trigger pass at any rank of 0 or more.
    /// </summary>
    private int Threshold()
    {
      int value;
      return int.TryParse(ValueId, out value) ? value : 0;
    }

    /// <summary>
    /// Without a purchase list the result is empty, so the count cases fail and MoneySpent passes
    /// only for a threshold of 0 or less. Unvalidated purchases are dropped, as are ids that do not
    /// resolve to an IAPItem. Repeated purchases of the same IAP each count. ToList builds the list
    /// once per call.
    /// </summary>
    private static IEnumerable<IAPItem> PurchasedItems(Player player)
    {
      if (player.Tracking.Item.PurchasedIAPs == null)
      {
        return Enumerable.Empty<IAPItem>();
      }
      return player.Tracking.Item.PurchasedIAPs.Where(p => p.Validated)
        .Select(p => PartialHelper.GetComponent<IAPItem>(p.IapId)).Where(i => i != null).ToList();
    }

    /// <summary>
    /// Parses TrackingPrice with the invariant culture, so "4.99" reads as 4.99 whatever the device
    /// locale; a missing or unparsable price counts as 0.
    /// </summary>
    private static double Price(IAPItem item)
    {
      double price;
      return double.TryParse(item.TrackingPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out price) ? price : 0;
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
              // The int32 is cast without a range check; a value outside the enum reaches the
              // default branch of Test, which returns false.
              Type = (PromotionTriggerType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              ValueId = iprot.ReadString();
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
      TStruct struc = new TStruct("PromotionTrigger");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id and ValueId are left out when null, but the type is always written, so a trigger whose
      // type was never set goes out as 0 (Rank).
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (ValueId != null)
      {
        field.Name = "valueId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ValueId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
