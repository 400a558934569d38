/*
 * Describes an announcement event and its banner, all carried over Thrift: identifiers, an
 * announcement type, a background color string, localization IDs for the title and call to action,
 * the banner's asset IDs, a display flag, a template and an action type. BannerAssets turns the
 * asset ID list into BannerAsset objects through PartialHelper.GetList on first use and caches the
 * result. It is excluded from Newtonsoft JSON and has no setter. Write skips null reference fields
 * but always sends the three enums and the display flag, so those are present on the wire even for
 * a fresh instance.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Event : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _valueId;
    private AnnouncementType _announcementType;
    private string _backgroundColor;
    private string _titleLocId;
    private string _callToActionLocId;
    private List<string> _bannerAssetIds;
    private bool _displayBanner;
    private BannerTemplate _template;
    private BannerActionType _actionType;

    /// <summary>
    /// Set by each setter, and by Read through them; Write does not consult these flags and tests
    /// references for null instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool valueId;
      public bool announcementType;
      public bool backgroundColor;
      public bool titleLocId;
      public bool callToActionLocId;
      public bool bannerAssetIds;
      public bool displayBanner;
      public bool template;
      public bool actionType;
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

    public AnnouncementType AnnouncementType
    {
      get
      {
        return _announcementType;
      }
      set
      {
        __isset.announcementType = true;
        this._announcementType = value;
      }
    }

    public string BackgroundColor
    {
      get
      {
        return _backgroundColor;
      }
      set
      {
        __isset.backgroundColor = true;
        this._backgroundColor = value;
      }
    }

    public string TitleLocId
    {
      get
      {
        return _titleLocId;
      }
      set
      {
        __isset.titleLocId = true;
        this._titleLocId = value;
      }
    }

    public string CallToActionLocId
    {
      get
      {
        return _callToActionLocId;
      }
      set
      {
        __isset.callToActionLocId = true;
        this._callToActionLocId = value;
      }
    }

    /// <summary>
    /// Assigning a new list marks the field set but does not clear BannerAssets if it was already
    /// resolved.
    /// </summary>
    public List<string> BannerAssetIds
    {
      get
      {
        return _bannerAssetIds;
      }
      set
      {
        __isset.bannerAssetIds = true;
        this._bannerAssetIds = value;
      }
    }

    public bool DisplayBanner
    {
      get
      {
        return _displayBanner;
      }
      set
      {
        __isset.displayBanner = true;
        this._displayBanner = value;
      }
    }

    public BannerTemplate Template
    {
      get
      {
        return _template;
      }
      set
      {
        __isset.template = true;
        this._template = value;
      }
    }

    public BannerActionType ActionType
    {
      get
      {
        return _actionType;
      }
      set
      {
        __isset.actionType = true;
        this._actionType = value;
      }
    }

    /// <summary>
    /// Cache for the resolved banner assets; it is never serialized.
    /// </summary>
    private List<BannerAsset> _bannerAssets;

    [Newtonsoft.Json.JsonIgnore]
    public List<BannerAsset> BannerAssets
    {
      get
      {
        // Resolved only while the cache is null, so once a list is stored it stays in place even
        // if BannerAssetIds changes. With no setter, there is no way to refresh it from this
        // class.
        if (_bannerAssets == null)
        {
          _bannerAssets = PartialHelper.GetList<BannerAsset>(BannerAssetIds);
        }
        return _bannerAssets;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker. Each known ID is accepted only with its expected wire
    /// type and is otherwise skipped, as are unknown IDs. Fields not present keep their prior
    /// values.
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
              ValueId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              // The integer is cast to the enum without checking that it names a member, so an
              // out-of-range value is kept as a number; Template and ActionType below work the
              // same way.
              AnnouncementType = (AnnouncementType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              BackgroundColor = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              TitleLocId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              CallToActionLocId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List)
            {
              // Strings are gathered into a new list and assigned once at the end, so
              // BannerAssetIds is replaced, not appended to. An empty list on the wire gives an
              // empty, non-null list.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              BannerAssetIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            // A missing displayBanner leaves the current value, which is false on a new instance.
            if (field.Type == TType.Bool)
            {
              DisplayBanner = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32)
            {
              Template = (BannerTemplate)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32)
            {
              ActionType = (BannerActionType)iprot.ReadI32();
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
      TStruct struc = new TStruct("Event");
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
      // ValueId and the string fields after it follow the same rule as Id: they are left out when
      // null, so the reader keeps its own value.
      if (ValueId != null)
      {
        field.Name = "valueId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ValueId);
        oprot.WriteFieldEnd();
      }
      field.Name = "announcementType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)AnnouncementType);
      oprot.WriteFieldEnd();
      if (BackgroundColor != null)
      {
        field.Name = "backgroundColor";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BackgroundColor);
        oprot.WriteFieldEnd();
      }
      if (TitleLocId != null)
      {
        field.Name = "titleLocId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleLocId);
        oprot.WriteFieldEnd();
      }
      if (CallToActionLocId != null)
      {
        field.Name = "callToActionLocId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CallToActionLocId);
        oprot.WriteFieldEnd();
      }
      // A null list is omitted entirely, while an empty list is written with a count of 0; reading
      // that back gives an empty list rather than null.
      if (BannerAssetIds != null)
      {
        field.Name = "bannerAssetIds";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // Elements are declared as strings with their count first, matching the loop in Read.
        oprot.WriteListBegin(new TList(TType.String, BannerAssetIds.Count));
        foreach (string _iter4 in BannerAssetIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // From here on the fields are value types and are written every time; a never-set Template
      // or ActionType goes out as the numeric value 0.
      field.Name = "displayBanner";
      field.Type = TType.Bool;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(DisplayBanner);
      oprot.WriteFieldEnd();
      field.Name = "template";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Template);
      oprot.WriteFieldEnd();
      field.Name = "actionType";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ActionType);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
