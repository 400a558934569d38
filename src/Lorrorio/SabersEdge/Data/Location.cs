/*
 * Describes a location, with its name, region, environment, a random-encounter exclusion flag and
 * a reference to localization text, and converts it to and from a Thrift protocol. Read fills the
 * properties by field id and skips anything it does not recognise. Write leaves out null strings
 * but always emits Region and ExcludeFromRandomEncounter, because they are value types with no
 * null state. Localization turns LocalizationId into a LocalizationInfo through PartialHelper on
 * first access and keeps the result.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Location : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private RegionType _region;
    private string _environment;
    private bool _excludeFromRandomEncounter;
    private string _localizationId;

    /// <summary>
    /// Read sets these flags through the setters. Write never consults them, so they tell callers
    /// only which properties have been assigned at some point.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool region;
      public bool environment;
      public bool excludeFromRandomEncounter;
      public bool localizationId;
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

    public RegionType Region
    {
      get
      {
        return _region;
      }
      set
      {
        __isset.region = true;
        this._region = value;
      }
    }

    public string Environment
    {
      get
      {
        return _environment;
      }
      set
      {
        __isset.environment = true;
        this._environment = value;
      }
    }

    public bool ExcludeFromRandomEncounter
    {
      get
      {
        return _excludeFromRandomEncounter;
      }
      set
      {
        __isset.excludeFromRandomEncounter = true;
        this._excludeFromRandomEncounter = value;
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

    /// <summary>
    /// Backing cache for Localization. It stays null until a lookup returns an object.
    /// </summary>
    private LocalizationInfo _localization;

    /// <summary>
    /// JsonIgnore keeps the resolved object out of JSON output, so only LocalizationId is stored.
    /// While the lookup returns null it runs again on every get. Once an object is found it is
    /// kept, even if LocalizationId is changed later.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public LocalizationInfo Localization
    {
      get
      {
        if (_localization == null)
        {
          _localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId);
        }
        return _localization;
      }
    }

    /// <summary>
    /// Fields are matched by numeric id and expected wire type. Mismatches and unknown ids are
    /// skipped, so newer writers can add fields without breaking this reader.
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
              Name = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The integer is cast to RegionType with no range check. An unknown number such as 99
            // becomes an unnamed enum value instead of an error.
            if (field.Type == TType.I32)
            {
              Region = (RegionType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              Environment = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool)
            {
              ExcludeFromRandomEncounter = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              LocalizationId = iprot.ReadString();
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
      TStruct struc = new TStruct("Location");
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
      if (Name != null)
      {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Region is written even when it was never set, in which case it goes out as 0. A reader
      // then marks it as set.
      field.Name = "region";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Region);
      oprot.WriteFieldEnd();
      if (Environment != null)
      {
        field.Name = "environment";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Environment);
        oprot.WriteFieldEnd();
      }
      // The flag is always written, as false if never assigned. After a round trip, an unset flag
      // cannot be told apart from an explicit false.
      field.Name = "excludeFromRandomEncounter";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ExcludeFromRandomEncounter);
      oprot.WriteFieldEnd();
      if (LocalizationId != null)
      {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
