/*
 * Records shards of one character won from a reward, moves them through a Thrift protocol, and
 * resolves the character on demand. As in CharacterItem, setters raise __isset flags and Write
 * sends only flagged fields; StaticId must also be non-null. Read sets fields through the
 * properties, so the flags follow what was read.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Shards of a character won in a reward; Unlock tells that they unlocked the character.
  /// </summary>
  [Serializable]
  public class CharacterShardItem : TBase
  {
    private string _staticId;
    private int _shards;
    private bool _unlock;

    [Serializable]
    public struct Isset {
      public bool staticId;
      public bool shards;
      public bool unlock;
    }

    /// <summary>
    /// Flags raised by the setters and tested by Write; lowering one drops that field from the
    /// output.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// All flags start down, so a new item writes only the Stop marker.
    /// </summary>
    public CharacterShardItem() {
    }

    public string StaticId {
      get {
        return _staticId;
      }
      set {
        __isset.staticId = true;
        this._staticId = value;
      }
    }

    public int Shards {
      get {
        return _shards;
      }
      set {
        __isset.shards = true;
        this._shards = value;
      }
    }

    public bool Unlock {
      get {
        return _unlock;
      }
      set {
        __isset.unlock = true;
        this._unlock = value;
      }
    }

    private Character _character;

    /// <summary>
    /// The Character that StaticId names, found once in the game data; not part of the item's own fields.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public Character Character {
      get {
        // Cached only once the lookup gives a non-null result. A later change to StaticId does not
        // refresh the cached Character.
        if (_character == null) {
          _character = PartialHelper.GetComponent<Character>(StaticId);
        }
        return _character;
      }
    }

    /// <summary>
    /// Reads fields by ID and wire type until Stop; mismatched or unknown fields are skipped and
    /// leave old values.
    /// </summary>
    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              StaticId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Shards = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Unlock = iprot.ReadBool();
            } else {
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CharacterShardItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (StaticId != null && __isset.staticId) {
        field.Name = "staticId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StaticId);
        oprot.WriteFieldEnd();
      }
      if (__isset.shards) {
        field.Name = "shards";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Shards);
        oprot.WriteFieldEnd();
      }
      // Once set, even false is written, so the reader's unlock flag is raised too.
      if (__isset.unlock) {
        field.Name = "unlock";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Unlock);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
