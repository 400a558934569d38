/*
 * Serializes four optional fields to and from Thrift: character id (I32, ID 1), skill id (string,
 * ID 2), skill type (AbilityType carried as I32, ID 3) and quantity (I32, ID 4). Each setter flags
 * its field in __isset. Write emits flagged fields in ID order, dropping a null Skill_id, and Read
 * sets properties from matching IDs and types. The enum travels as its underlying integer, so its
 * numeric values must agree between sender and receiver.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/skill/upgrade.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreSkillUpgrade : ServiceRequestBase, TBase
  {
    private int _character_id;
    private string _skill_id;
    /// <summary>
    /// Starts at the enum default, numeric 0, which Write still omits until Skill_type is assigned.
    /// </summary>
    private AbilityType _skill_type;
    private int _quantity;

    [Serializable]
    public struct Isset {
      public bool character_id;
      public bool skill_id;
      public bool skill_type;
      public bool quantity;
    }

    public Isset __isset;

    public ServiceRequestStoreSkillUpgrade() {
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

    public string Skill_id {
      get {
        return _skill_id;
      }
      set {
        __isset.skill_id = true;
        this._skill_id = value;
      }
    }

    public AbilityType Skill_type {
      get {
        return _skill_type;
      }
      set {
        __isset.skill_type = true;
        this._skill_type = value;
      }
    }

    /// <summary>
    /// No lower bound is checked; Quantity = 0 or a negative number is flagged and sent unchanged.
    /// </summary>
    public int Quantity {
      get {
        return _quantity;
      }
      set {
        __isset.quantity = true;
        this._quantity = value;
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
        // Each case checks the wire type first; for example, an ID 2 arriving as I32 is skipped
        // and Skill_id stays unchanged.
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
            if (field.Type == TType.String) {
              Skill_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast accepts any int, so a number with no matching AbilityType member is
              // stored as-is rather than rejected.
              Skill_type = (AbilityType)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Quantity = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceRequestStoreSkillUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Character_id);
        oprot.WriteFieldEnd();
      }
      if (Skill_id != null && __isset.skill_id) {
        field.Name = "skill_id";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Skill_id);
        oprot.WriteFieldEnd();
      }
      // The enum is written through an int cast, the inverse of the cast in Read, so a value that
      // is read and written again keeps the same number.
      if (__isset.skill_type) {
        field.Name = "skill_type";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Skill_type);
        oprot.WriteFieldEnd();
      }
      if (__isset.quantity) {
        field.Name = "quantity";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Quantity);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
