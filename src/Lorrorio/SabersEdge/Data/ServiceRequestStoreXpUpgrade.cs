/*
 * Carries a character id and a map from XP pack id to quantity, and moves them to and from a
 * Thrift protocol stream. Read walks the incoming fields by numeric id until the stop marker and
 * fills each property through its setter, which turns on the matching __isset flag. Write emits
 * only the fields whose flags are on, so a value the caller never assigned is left out of the
 * stream.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/xp/upgrade: how many of each XP pack to give the character.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreXpUpgrade : ServiceRequestBase, TBase
  {
    private int _character_id;
    private Dictionary<string, int> _xp_pack_quantities_by_id;

    /// <summary>
    /// Records which fields have been assigned. As a struct, its flags all start false, and
    /// clearing one by hand keeps Write from emitting that field.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool character_id;
      public bool xp_pack_quantities_by_id;
    }

    public Isset __isset;

    public ServiceRequestStoreXpUpgrade() {
    }

    public int Character_id {
      get {
        return _character_id;
      }
      set {
        __isset.character_id = true;
        this._character_id = value;
      }
    }

    public Dictionary<string, int> Xp_pack_quantities_by_id {
      get {
        return _xp_pack_quantities_by_id;
      }
      set {
        __isset.xp_pack_quantities_by_id = true;
        this._xp_pack_quantities_by_id = value;
      }
    }

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // Field 1 must be I32 and field 2 a string-to-I32 map. A field with the expected id but
        // another type, or any unknown id, is skipped, and the property and its flag stay as they
        // were.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Character_id = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              Dictionary<string, int> _map1 = new Dictionary<string, int>();
              TMap _tmap2 = iprot.ReadMapBegin();
              for (int _i3 = 0; _i3 < _tmap2.Count; ++_i3)
              {
                string _key4 = iprot.ReadString();
                // The indexer assignment means a key sent twice keeps its last quantity, e.g.
                // ("p", 2) then ("p", 5) gives p = 5, where Add would throw.
                _map1[_key4] = iprot.ReadI32();
              }
              iprot.ReadMapEnd();
              Xp_pack_quantities_by_id = _map1;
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
      TStruct struc = new TStruct("ServiceRequestStoreXpUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Character_id is an int, so it is written whenever its flag is set, even when it is 0; only
      // the map needs a null check.
      if (__isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Character_id);
        oprot.WriteFieldEnd();
      }
      if (Xp_pack_quantities_by_id != null && __isset.xp_pack_quantities_by_id) {
        field.Name = "xp_pack_quantities_by_id";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header states string keys, I32 values and the entry count, e.g. two packs give a
        // count of 2 followed by two key/value pairs.
        oprot.WriteMapBegin(new TMap(TType.String, TType.I32, Xp_pack_quantities_by_id.Count));
        foreach (KeyValuePair<string, int> _kv5 in Xp_pack_quantities_by_id)
        {
          oprot.WriteString(_kv5.Key);
          oprot.WriteI32(_kv5.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
