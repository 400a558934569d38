/*
 * Describes a character reward: a character id with a shard quantity, a gear set level and an
 * unlock flag, serialized with a Thrift protocol. The character id is looked up as a Character
 * through PartialHelper on first access and cached, and Reward.YieldsCharacter compares that
 * Character's Id. Setters record assignment in __isset. Write emits the two strings only when
 * non-null and always emits the three value fields, so unset numbers go out as 0 and an unset flag
 * as false.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class RewardCharacter : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _characterId;
    private int _shardsQuantity;
    private int _gearSetLevel;
    private bool _unlock;

    /// <summary>
    /// Flags turn true on assignment, including assignment from Read, and this class never clears
    /// them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool characterId;
      public bool shardsQuantity;
      public bool gearSetLevel;
      public bool unlock;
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

    public int ShardsQuantity
    {
      get
      {
        return _shardsQuantity;
      }
      set
      {
        __isset.shardsQuantity = true;
        this._shardsQuantity = value;
      }
    }

    public int GearSetLevel
    {
      get
      {
        return _gearSetLevel;
      }
      set
      {
        __isset.gearSetLevel = true;
        this._gearSetLevel = value;
      }
    }

    public bool Unlock
    {
      get
      {
        return _unlock;
      }
      set
      {
        __isset.unlock = true;
        this._unlock = value;
      }
    }

    /// <summary>
    /// Cache for the Character getter. Read and Write never touch it, so reading a new CharacterId
    /// into an instance already used keeps the old character.
    /// </summary>
    private Character _character;

    [Newtonsoft.Json.JsonIgnore]
    public Character Character
    {
      get
      {
        // A null lookup result is not cached, so the lookup is retried on each access;
        // Reward.YieldsCharacter treats such an entry as not matching.
        if (_character == null)
        {
          _character = PartialHelper.GetComponent<Character>(CharacterId);
        }
        return _character;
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
        // Each known id is read only with its expected type. A field of the wrong type is skipped,
        // and the property and its flag keep their earlier values.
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
            if (field.Type == TType.I32)
            {
              // Any int is taken as it is; negative quantities are not rejected here.
              ShardsQuantity = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              GearSetLevel = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool)
            {
              Unlock = iprot.ReadBool();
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
      TStruct struc = new TStruct("RewardCharacter");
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
      if (CharacterId != null)
      {
        field.Name = "characterId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterId);
        oprot.WriteFieldEnd();
      }
      // The three value fields have no null state, so they are written even when they were never
      // set.
      field.Name = "shardsQuantity";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ShardsQuantity);
      oprot.WriteFieldEnd();
      field.Name = "gearSetLevel";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GearSetLevel);
      oprot.WriteFieldEnd();
      field.Name = "unlock";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Unlock);
      oprot.WriteFieldEnd();
      // Stop marks the end of the fields so that Read leaves its loop; WriteStructEnd then closes
      // the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
