/*
 * Defines one custom currency: an id, a name used for tracking and the id of its CurrencyVisual.
 * Equality and hash code depend only on Id, which lets instances serve as dictionary keys in
 * Currency wallets. The CurrencyVisual property turns CurrencyVisualId into the record through
 * PartialHelper and keeps it after the first successful lookup. Read and Write move the three
 * strings over a Thrift stream under ids 1 to 3.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class CustomCurrency : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _trackingName;
    private string _currencyVisualId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool trackingName;
      public bool currencyVisualId;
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

    public string TrackingName
    {
      get
      {
        return _trackingName;
      }
      set
      {
        __isset.trackingName = true;
        this._trackingName = value;
      }
    }

    public string CurrencyVisualId
    {
      get
      {
        return _currencyVisualId;
      }
      set
      {
        __isset.currencyVisualId = true;
        this._currencyVisualId = value;
      }
    }

    /// <summary>
    /// This cache is not cleared when CurrencyVisualId changes, so once it is filled, a later id
    /// assignment does not change what the property returns.
    /// </summary>
    private CurrencyVisual _currencyVisual;

    [Newtonsoft.Json.JsonIgnore]
    public CurrencyVisual CurrencyVisual
    {
      get
      {
        // A null lookup result is not remembered, so the lookup runs again on each get until it
        // returns a record.
        if (_currencyVisual == null)
        {
          _currencyVisual = PartialHelper.GetComponent<CurrencyVisual>(CurrencyVisualId);
        }
        return _currencyVisual;
      }
    }

    /// <summary>
    /// Wallets key their amounts by currency; two instances of the same currency (the table's and one read
    /// with a wallet) are the same key.
    /// </summary>
    public override bool Equals(object obj)
    {
      CustomCurrency other = obj as CustomCurrency;
      // TrackingName and CurrencyVisualId take no part in equality, and two instances with a null
      // Id are equal to each other.
      return other != null && other.Id == Id;
    }

    public override int GetHashCode()
    {
      // This must stay consistent with Equals: a null Id hashes to 0 for every such instance.
      // Changing the Id of an instance already used as a dictionary key changes its hash, and the
      // dictionary would then no longer find that entry.
      return Id == null ? 0 : Id.GetHashCode();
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
            if (field.Type == TType.String)
            {
              TrackingName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              CurrencyVisualId = iprot.ReadString();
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
      TStruct struc = new TStruct("CustomCurrency");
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
      if (TrackingName != null)
      {
        field.Name = "trackingName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TrackingName);
        oprot.WriteFieldEnd();
      }
      if (CurrencyVisualId != null)
      {
        field.Name = "currencyVisualId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
