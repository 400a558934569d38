/*
 * Describes a purchasable store item as a Thrift struct of fifteen fields. They cover identity,
 * store SKU, item type, an in-game Currency cost, ids of a linked reward, visual and subscription,
 * tracking and display prices, and two purchase flags. Setters raise per-field __isset flags, Read
 * fills fields through those setters, and Write emits them in field-id order. The nested Currency
 * uses its own Read and Write. The Reward, IAPVisual and Subscription properties turn the stored
 * ids into objects through PartialHelper on first access and cache them. Prices are kept as
 * strings, so no parsing or arithmetic happens here.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class IAPItem : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// This class touches the backing fields only through its properties, which keeps the __isset
    /// flags in step with the values.
    /// </summary>
    private string _id;
    private string _name;
    private string _sKU;
    private IAPType _type;
    private Currency _currencyCost;
    private string _rewardId;
    private string _iAPVisualId;
    private string _subscriptionId;
    private string _trackingPrice;
    private string _trackingCurrencyCode;
    private bool _canOnlyBePurchasedOnce;
    private bool _visibleInPromotion;
    private string _cost;
    private string _currencyCode;
    private string _formattedPrice;

    /// <summary>
    /// One flag per field, raised by the setters and therefore by Read. Write here ignores them: it
    /// omits null references and always writes Type and the two bools.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool sKU;
      public bool type;
      public bool currencyCost;
      public bool rewardId;
      public bool iAPVisualId;
      public bool subscriptionId;
      public bool trackingPrice;
      public bool trackingCurrencyCode;
      public bool canOnlyBePurchasedOnce;
      public bool visibleInPromotion;
      public bool cost;
      public bool currencyCode;
      public bool formattedPrice;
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    /// <summary>
    /// Read matches fields by id, not by name, so the wire name sKU is informative only.
    /// </summary>
    public string SKU
    {
      get
      {
        return _sKU;
      }
      set
      {
        __isset.sKU = true;
        this._sKU = value;
      }
    }

    /// <summary>
    /// Stored as an int on the wire. Read casts whatever number arrives, so a value outside the
    /// declared IAPType members is kept as is rather than rejected.
    /// </summary>
    public IAPType Type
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

    /// <summary>
    /// Nested struct; when it is null, field 5 is left out of Write entirely.
    /// </summary>
    public Currency CurrencyCost
    {
      get
      {
        return _currencyCost;
      }
      set
      {
        __isset.currencyCost = true;
        this._currencyCost = value;
      }
    }

    /// <summary>
    /// RewardId, IAPVisualId and SubscriptionId are the keys the cached properties below resolve.
    /// Each may be null, and a null one is omitted on write.
    /// </summary>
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

    public string IAPVisualId
    {
      get
      {
        return _iAPVisualId;
      }
      set
      {
        __isset.iAPVisualId = true;
        this._iAPVisualId = value;
      }
    }

    public string SubscriptionId
    {
      get
      {
        return _subscriptionId;
      }
      set
      {
        __isset.subscriptionId = true;
        this._subscriptionId = value;
      }
    }

    /// <summary>
    /// The tracking price and currency code are separate from Cost and CurrencyCode; both pairs are
    /// carried exactly as given.
    /// </summary>
    public string TrackingPrice
    {
      get
      {
        return _trackingPrice;
      }
      set
      {
        __isset.trackingPrice = true;
        this._trackingPrice = value;
      }
    }

    public string TrackingCurrencyCode
    {
      get
      {
        return _trackingCurrencyCode;
      }
      set
      {
        __isset.trackingCurrencyCode = true;
        this._trackingCurrencyCode = value;
      }
    }

    /// <summary>
    /// Always written by Write, so a flag that was never set goes out as false.
    /// </summary>
    public bool CanOnlyBePurchasedOnce
    {
      get
      {
        return _canOnlyBePurchasedOnce;
      }
      set
      {
        __isset.canOnlyBePurchasedOnce = true;
        this._canOnlyBePurchasedOnce = value;
      }
    }

    public bool VisibleInPromotion
    {
      get
      {
        return _visibleInPromotion;
      }
      set
      {
        __isset.visibleInPromotion = true;
        this._visibleInPromotion = value;
      }
    }

    /// <summary>
    /// Cost, CurrencyCode and FormattedPrice are opaque strings here. Nothing in this class
    /// converts them or checks them against TrackingPrice.
    /// </summary>
    public string Cost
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

    public string CurrencyCode
    {
      get
      {
        return _currencyCode;
      }
      set
      {
        __isset.currencyCode = true;
        this._currencyCode = value;
      }
    }

    /// <summary>
    /// FormattedPrice is stored verbatim; this class never builds it from Cost and CurrencyCode.
    /// </summary>
    public string FormattedPrice
    {
      get
      {
        return _formattedPrice;
      }
      set
      {
        __isset.formattedPrice = true;
        this._formattedPrice = value;
      }
    }

    /// <summary>
    /// Cache for Reward. It stays null until first access, and if the lookup returns null it is
    /// tried again on the next access.
    /// </summary>
    private Reward _reward;

    /// <summary>
    /// JsonIgnore keeps the resolved object out of JSON, so only RewardId is serialized. This
    /// property has no setter.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public Reward Reward
    {
      get
      {
        // The lookup uses RewardId as it stands at first successful access. Changing RewardId
        // later does not refresh the cached object.
        if (_reward == null)
        {
          _reward = PartialHelper.GetComponent<Reward>(RewardId);
        }
        return _reward;
      }
    }

    /// <summary>
    /// Follows the same caching rule as Reward, keyed by IAPVisualId.
    /// </summary>
    private IAPVisual _iAPVisual;

    [Newtonsoft.Json.JsonIgnore]
    public IAPVisual IAPVisual
    {
      get
      {
        if (_iAPVisual == null)
        {
          _iAPVisual = PartialHelper.GetComponent<IAPVisual>(IAPVisualId);
        }
        return _iAPVisual;
      }
    }

    /// <summary>
    /// Follows the same caching rule as Reward, keyed by SubscriptionId.
    /// </summary>
    private Subscription _subscription;

    [Newtonsoft.Json.JsonIgnore]
    public Subscription Subscription
    {
      get
      {
        if (_subscription == null)
        {
          _subscription = PartialHelper.GetComponent<Subscription>(SubscriptionId);
        }
        return _subscription;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Reads field headers until Stop. Ids 1 to 15 are accepted only with their expected wire
        // type; everything else is skipped so the stream stays aligned.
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
              Name = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              SKU = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              // An I32 in field 4 becomes the enum through a plain cast. Any other wire type under
              // id 4 is skipped, and Type keeps its default, StonePack.
              Type = (IAPType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct)
            {
              // A new Currency reads itself from the same protocol, consuming the nested struct up
              // to its own Stop before control returns here.
              Currency _s1 = new Currency();
              _s1.Read(iprot);
              CurrencyCost = _s1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              RewardId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String)
            {
              IAPVisualId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String)
            {
              SubscriptionId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String)
            {
              TrackingPrice = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String)
            {
              TrackingCurrencyCode = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Bool)
            {
              // If fields 11 and 12 are missing from the stream, both flags stay false and their
              // __isset flags stay unset.
              CanOnlyBePurchasedOnce = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Bool)
            {
              VisibleInPromotion = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String)
            {
              Cost = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String)
            {
              CurrencyCode = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String)
            {
              FormattedPrice = iprot.ReadString();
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
        // Closes every field, whether it was read or skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      // Fields go out in id order. Null references are omitted, while Type, CanOnlyBePurchasedOnce
      // and VisibleInPromotion are always written.
      TStruct struc = new TStruct("IAPItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id is omitted when null, and a reader then leaves its own Id null too.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null)
      {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (SKU != null)
      {
        field.Name = "sKU";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SKU);
        oprot.WriteFieldEnd();
      }
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // The enum is sent as its int value, for example Subscription as 1, which matches the cast
      // in Read.
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (CurrencyCost != null)
      {
        field.Name = "currencyCost";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // Currency writes its own begin, fields and end inside this field.
        CurrencyCost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RewardId != null)
      {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      if (IAPVisualId != null)
      {
        field.Name = "iAPVisualId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IAPVisualId);
        oprot.WriteFieldEnd();
      }
      if (SubscriptionId != null)
      {
        field.Name = "subscriptionId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SubscriptionId);
        oprot.WriteFieldEnd();
      }
      if (TrackingPrice != null)
      {
        field.Name = "trackingPrice";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TrackingPrice);
        oprot.WriteFieldEnd();
      }
      if (TrackingCurrencyCode != null)
      {
        field.Name = "trackingCurrencyCode";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TrackingCurrencyCode);
        oprot.WriteFieldEnd();
      }
      // Written even when never assigned, so a reader always gets __isset.canOnlyBePurchasedOnce
      // raised.
      field.Name = "canOnlyBePurchasedOnce";
      field.Type = TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(CanOnlyBePurchasedOnce);
      oprot.WriteFieldEnd();
      field.Name = "visibleInPromotion";
      field.Type = TType.Bool;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(VisibleInPromotion);
      oprot.WriteFieldEnd();
      if (Cost != null)
      {
        field.Name = "cost";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Cost);
        oprot.WriteFieldEnd();
      }
      if (CurrencyCode != null)
      {
        field.Name = "currencyCode";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CurrencyCode);
        oprot.WriteFieldEnd();
      }
      if (FormattedPrice != null)
      {
        field.Name = "formattedPrice";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FormattedPrice);
        oprot.WriteFieldEnd();
      }
      // Stop marks the end of fields for the reader's loop and must come before WriteStructEnd.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
