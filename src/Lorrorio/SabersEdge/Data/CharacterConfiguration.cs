/*
 * Holds a character configuration (an id, a maximum speed, a minimum speed ratio and the ids of
 * its rarity levels), with Thrift read and write routines that use field IDs 1 to 4. Read walks
 * the incoming fields and assigns each one through its property setter, which also marks the
 * matching isset flag. Write emits the fields in ID order. RarityLevels turns the stored id list
 * into configuration objects on first use.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class CharacterConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _characterSpeedMax;
    private float _characterMinSpeedRatio;
    private List<string> _rarityLevelIds;

    /// <summary>
    /// Set by each property setter. Write does not consult these flags: it writes the two numeric
    /// fields every time and the reference fields only when they are non-null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool characterSpeedMax;
      public bool characterMinSpeedRatio;
      public bool rarityLevelIds;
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

    public int CharacterSpeedMax
    {
      get
      {
        return _characterSpeedMax;
      }
      set
      {
        __isset.characterSpeedMax = true;
        this._characterSpeedMax = value;
      }
    }

    public float CharacterMinSpeedRatio
    {
      get
      {
        return _characterMinSpeedRatio;
      }
      set
      {
        __isset.characterMinSpeedRatio = true;
        this._characterMinSpeedRatio = value;
      }
    }

    public List<string> RarityLevelIds
    {
      get
      {
        return _rarityLevelIds;
      }
      set
      {
        __isset.rarityLevelIds = true;
        this._rarityLevelIds = value;
      }
    }

    /// <summary>
    /// Cache behind RarityLevels. Nothing here clears it, so assigning RarityLevelIds after the
    /// first successful get does not change what RarityLevels returns.
    /// </summary>
    private List<RarityLevelConfiguration> _rarityLevels;

    /// <summary>
    /// Excluded from JSON, so only the id list is serialized and these objects are derived from it.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<RarityLevelConfiguration> RarityLevels
    {
      get
      {
        if (_rarityLevels == null)
        {
          // Runs only while the cache is null, so a non-null result is computed once and reused on
          // every later get.
          _rarityLevels = PartialHelper.GetList<RarityLevelConfiguration>(RarityLevelIds);
        }
        return _rarityLevels;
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
              CharacterSpeedMax = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double)
            {
              // The wire carries a double but the property is a float, so precision narrows on
              // read. For example, 0.1 becomes 0.1f and is written back as 0.100000001490116.
              CharacterMinSpeedRatio = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              // The list is built completely before it is assigned, so RarityLevelIds and its flag
              // change only after every element has been read.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RarityLevelIds = _list1;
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
      TStruct struc = new TStruct("CharacterConfiguration");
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
      // Written even when never set, so an unset value goes out as 0 and a reader cannot tell it
      // apart from an explicit zero.
      field.Name = "characterSpeedMax";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CharacterSpeedMax);
      oprot.WriteFieldEnd();
      field.Name = "characterMinSpeedRatio";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CharacterMinSpeedRatio);
      oprot.WriteFieldEnd();
      if (RarityLevelIds != null)
      {
        field.Name = "rarityLevelIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The element count is written before the strings, so the list must not change while the
        // loop runs. An empty list still writes the field, with a count of 0.
        oprot.WriteListBegin(new TList(TType.String, RarityLevelIds.Count));
        foreach (string _iter4 in RarityLevelIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
