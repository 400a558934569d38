/*
 * Holds how a currency is presented: an id, a localization key for its name, a rarity level and
 * the names of tiny, small and large icons. Read maps Thrift field ids 1 to 6 onto these
 * properties and converts field 3 from an integer to RarityLevel. Write emits the non-null strings
 * plus the rarity, which is always sent. CustomCurrency reaches an instance of this record through
 * its CurrencyVisualId.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class CurrencyVisual : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _nameLoc;
    /// <summary>
    /// When the stream has no field 3, this holds the enum value 0.
    /// </summary>
    private RarityLevel _rarity;
    private string _tinyIconName;
    private string _smallIconName;
    private string _largeIconName;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool nameLoc;
      public bool rarity;
      public bool tinyIconName;
      public bool smallIconName;
      public bool largeIconName;
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Like every setter here, this raises the flag whatever the value, null included.
        __isset.id = true;
        this._id = value;
      }
    }

    public string NameLoc
    {
      get
      {
        return _nameLoc;
      }
      set
      {
        __isset.nameLoc = true;
        this._nameLoc = value;
      }
    }

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public string TinyIconName
    {
      get
      {
        return _tinyIconName;
      }
      set
      {
        __isset.tinyIconName = true;
        this._tinyIconName = value;
      }
    }

    public string SmallIconName
    {
      get
      {
        return _smallIconName;
      }
      set
      {
        __isset.smallIconName = true;
        this._smallIconName = value;
      }
    }

    public string LargeIconName
    {
      get
      {
        return _largeIconName;
      }
      set
      {
        __isset.largeIconName = true;
        this._largeIconName = value;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Ids outside 1 to 6, and known ids sent with an unexpected wire type, are skipped, and
        // the matching property keeps its earlier value.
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
              NameLoc = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              // The cast accepts any integer, including one that matches no named RarityLevel
              // member; no range check happens here.
              Rarity = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              TinyIconName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              SmallIconName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              LargeIconName = iprot.ReadString();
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
      TStruct struc = new TStruct("CurrencyVisual");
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
      if (NameLoc != null)
      {
        field.Name = "nameLoc";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLoc);
        oprot.WriteFieldEnd();
      }
      // Rarity is written even when never set, as its integer value, so an unread record sends 0.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      // Each icon name is written only when non-null, so an unset icon stays absent after a round
      // trip rather than becoming an empty string.
      if (TinyIconName != null)
      {
        field.Name = "tinyIconName";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TinyIconName);
        oprot.WriteFieldEnd();
      }
      if (SmallIconName != null)
      {
        field.Name = "smallIconName";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SmallIconName);
        oprot.WriteFieldEnd();
      }
      if (LargeIconName != null)
      {
        field.Name = "largeIconName";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeIconName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
