/*
 * Describes a region by its kind, localization id and prefab name, serializes it with a Thrift
 * protocol, and looks up its localization record lazily. Setters flag assigned fields in __isset.
 * Read fills fields 1 to 4 from the stream and skips anything unknown or of the wrong type. Write
 * emits the three strings only when non-null but always emits Type, so an unset region kind goes
 * out as 0.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Region : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private RegionType _type;
    private string _localizationId;
    private string _prefab;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool type;
      public bool localizationId;
      public bool prefab;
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

    public RegionType Type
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

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public string Prefab
    {
      get
      {
        return _prefab;
      }
      set
      {
        __isset.prefab = true;
        this._prefab = value;
      }
    }

    /// <summary>
    /// Cache for Localization; neither Read nor Write touches it.
    /// </summary>
    private LocalizationInfo _localization;

    /// <summary>
    /// Excluded from Newtonsoft.Json output, so only LocalizationId is part of the JSON form.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public LocalizationInfo Localization
    {
      get
      {
        // The lookup runs on first access and is cached once it returns non-null; if it returns
        // null, the lookup is repeated on every access. Changing LocalizationId after a successful
        // lookup does not refresh the cache.
        if (_localization == null)
        {
          _localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId);
        }
        return _localization;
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
              // Any int is cast without validation, so a value outside the RegionType members is
              // kept.
              Type = (RegionType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              LocalizationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              Prefab = iprot.ReadString();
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
      TStruct struc = new TStruct("Region");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each block sets the name, type and id before calling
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
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (LocalizationId != null)
      {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (Prefab != null)
      {
        field.Name = "prefab";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Prefab);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field list; Read depends on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
