/*
 * Describes a faction: its id, a localization id, three icon names, a flag prefab and a map from
 * other factions' ids to strength multipliers, all carried over Thrift. The Localization property
 * resolves LocalizationId through PartialHelper on first use and keeps the result.
 * GetDamageModifierAgainstFaction looks up the target's Id in the multiplier map. Read fills every
 * field through its setter, so __isset records what arrived on the wire, while Write emits every
 * field that is non-null regardless of __isset.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Faction : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _localizationId;
    private string _largeIconName;
    private string _mediumIconName;
    private string _smallIconName;
    private string _flagPrefab;
    /// <summary>
    /// Its keys are the faction ids that GetDamageModifierAgainstFaction compares against
    /// target.Id. Its values are stored as double and narrowed to float when they are returned.
    /// </summary>
    private Dictionary<string, double> _factionStrengthModifiers;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool localizationId;
      public bool largeIconName;
      public bool mediumIconName;
      public bool smallIconName;
      public bool flagPrefab;
      public bool factionStrengthModifiers;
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

    public string MediumIconName
    {
      get
      {
        return _mediumIconName;
      }
      set
      {
        __isset.mediumIconName = true;
        this._mediumIconName = value;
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

    public string FlagPrefab
    {
      get
      {
        return _flagPrefab;
      }
      set
      {
        __isset.flagPrefab = true;
        this._flagPrefab = value;
      }
    }

    public Dictionary<string, double> FactionStrengthModifiers
    {
      get
      {
        return _factionStrengthModifiers;
      }
      set
      {
        __isset.factionStrengthModifiers = true;
        this._factionStrengthModifiers = value;
      }
    }

    /// <summary>
    /// Backs the Localization property. Null means either not yet resolved or resolved to nothing.
    /// </summary>
    private LocalizationInfo _localization;

    /// <summary>
    /// Excluded from JSON, so only LocalizationId is serialized. The lookup runs on any access that
    /// finds the cache null, which means a lookup returning null is repeated on every access. Once
    /// a value is resolved, it stays in place even if LocalizationId changes later.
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
    /// The damage multiplier of this faction's attacks against the target's faction, by its id; 1 when none is set.
    /// </summary>
    public float GetDamageModifierAgainstFaction(Faction target)
    {
      // Example: with FactionStrengthModifiers holding {"b": 1.5} and a target whose Id is "b",
      // this returns 1.5f. A null target, a null map or an id missing from the map each give 1f.
      // The map is consulted on every call and nothing is cached.
      double modifier;
      if (target != null && FactionStrengthModifiers != null && FactionStrengthModifiers.TryGetValue(target.Id, out modifier))
      {
        return (float)modifier;
      }
      return 1f;
    }

    /// <summary>
    /// Reads fields 1 to 6 as strings and field 7 as a map from string to double. Any other ID, or
    /// a known ID with another type, is skipped. Read does not clear earlier values, so a field
    /// absent from the stream keeps what the object already held.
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
              LocalizationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              LargeIconName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              MediumIconName = iprot.ReadString();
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
              FlagPrefab = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map)
            {
              // A key repeated inside the map overwrites its earlier value, because the indexer
              // assigns rather than adds. An empty map still produces a non-null dictionary and
              // raises the isset flag.
              Dictionary<string, double> _map1 = new Dictionary<string, double>();
              TMap _m2 = iprot.ReadMapBegin();
              for (int _i3 = 0; _i3 < _m2.Count; ++_i3)
              {
                string _k4 = iprot.ReadString();
                _map1[_k4] = iprot.ReadDouble();
              }
              iprot.ReadMapEnd();
              FactionStrengthModifiers = _map1;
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

    /// <summary>
    /// Writes each non-null field under the same ID that Read expects. A null field is left out
    /// entirely, so a reader sees it as absent and keeps whatever value it already had.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("Faction");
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
      if (LocalizationId != null)
      {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (LargeIconName != null)
      {
        field.Name = "largeIconName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeIconName);
        oprot.WriteFieldEnd();
      }
      if (MediumIconName != null)
      {
        field.Name = "mediumIconName";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MediumIconName);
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
      if (FlagPrefab != null)
      {
        field.Name = "flagPrefab";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FlagPrefab);
        oprot.WriteFieldEnd();
      }
      if (FactionStrengthModifiers != null)
      {
        field.Name = "factionStrengthModifiers";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // The count comes from the dictionary before the loop starts, and the pairs then follow in
        // the dictionary's enumeration order. The map must not change during the write, so that
        // the count matches the pairs written after it.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Double, FactionStrengthModifiers.Count));
        foreach (string _iter5 in FactionStrengthModifiers.Keys)
        {
          oprot.WriteString(_iter5);
          oprot.WriteDouble(FactionStrengthModifiers[_iter5]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
