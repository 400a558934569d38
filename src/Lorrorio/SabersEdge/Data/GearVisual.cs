/*
 * Holds the display data for a piece of gear: id, name, rarity level, a localization id, and icon
 * and prefab strings. Read and Write move these fields over a Thrift protocol one by one. The
 * Localization property turns the localization id into a LocalizationInfo from game data on first
 * get and keeps any non-null result. Setters raise __isset flags, but Write decides by value
 * instead: each string is sent only when non-null, and the rarity level is always written.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class GearVisual : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private RarityLevel _rarityLevel;
    private string _localizationId;
    private string _icon;
    private string _prefab;

    /// <summary>
    /// Assignment flags for each field. Write here does not read them, so they only report which
    /// setters have run.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool rarityLevel;
      public bool localizationId;
      public bool icon;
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

    public RarityLevel RarityLevel
    {
      get
      {
        return _rarityLevel;
      }
      set
      {
        __isset.rarityLevel = true;
        this._rarityLevel = value;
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

    public string Icon
    {
      get
      {
        return _icon;
      }
      set
      {
        __isset.icon = true;
        this._icon = value;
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

    private LocalizationInfo _localization;

    [Newtonsoft.Json.JsonIgnore]
    public LocalizationInfo Localization
    {
      get
      {
        // A null lookup result is not kept, so the lookup repeats on later gets. Once found, the
        // value stays even if LocalizationId is set to another id.
        if (_localization == null)
        {
          _localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId);
        }
        return _localization;
      }
    }

    /// <summary>
    /// Ids 1, 2, 4, 5 and 6 must be strings and id 3 a 32-bit integer. A field with another type,
    /// or an id outside these, is skipped and its property keeps its earlier value and flag. Fields
    /// may arrive in any order, and a later duplicate id overwrites the earlier value.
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
            if (field.Type == TType.I32)
            {
              // Any integer becomes a RarityLevel by cast, whether or not a member has that value.
              RarityLevel = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              LocalizationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              Icon = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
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
      TStruct struc = new TStruct("GearVisual");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An empty string is not null and is written. Only null strings are left out, so a fresh
      // reader leaves that property null with its flag down.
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
      // Written on every call, so an unassigned rarity level is sent as 0, and reading it back
      // raises the flag on the reading side.
      field.Name = "rarityLevel";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RarityLevel);
      oprot.WriteFieldEnd();
      if (LocalizationId != null)
      {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (Icon != null)
      {
        field.Name = "icon";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Icon);
        oprot.WriteFieldEnd();
      }
      if (Prefab != null)
      {
        field.Name = "prefab";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Prefab);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
