/*
 * Pairs a character ID with a weight, moves both through a Thrift protocol, and finds the named
 * Character on first use. Setters raise __isset flags, but Write does not consult them. It writes
 * the two strings whenever they are not null and always writes the weight, so a weight never set
 * goes out as 0.0.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class CharacterLootWeight : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _characterId;
    private double _weight;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool characterId;
      public bool weight;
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

    public string CharacterId
    {
      get
      {
        return _characterId;
      }
      set
      {
        __isset.characterId = true;
        this._characterId = value;
      }
    }

    public double Weight
    {
      get
      {
        return _weight;
      }
      set
      {
        __isset.weight = true;
        this._weight = value;
      }
    }

    private Character _character;

    /// <summary>
    /// Kept out of JSON. The Character is looked up by CharacterId on the first get and cached; if
    /// the lookup gives null, it runs again on the next get. Changing CharacterId later does not
    /// refresh a cached value.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public Character Character
    {
      get
      {
        if (_character == null)
        {
          _character = PartialHelper.GetComponent<Character>(CharacterId);
        }
        return _character;
      }
    }

    /// <summary>
    /// Reads fields by ID and wire type until Stop; a mismatched or unknown field is skipped and
    /// leaves the old value.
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
              CharacterId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double)
            {
              Weight = iprot.ReadDouble();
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
      TStruct struc = new TStruct("CharacterLootWeight");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Gated on null only, not on the flag.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (CharacterId != null)
      {
        field.Name = "characterId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterId);
        oprot.WriteFieldEnd();
      }
      // Written with no test, so the output always carries field 3.
      field.Name = "weight";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Weight);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
