/*
 * Defines an enemy entry: its own ID, the ID of the character it uses, a behavior type and the ID
 * of a set of action modifiers, serialized with Thrift. The Character and ActionModifiers
 * properties turn those IDs into objects on first access through PartialHelper.GetComponent and
 * cache them. Both are excluded from Newtonsoft JSON, so only the IDs are stored there. Write
 * omits null string fields but always writes the behavior type.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Enemy : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _characterId;
    private BehaviorType _behaviorType;
    private string _actionModifiersId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool characterId;
      public bool behaviorType;
      public bool actionModifiersId;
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

    public BehaviorType BehaviorType
    {
      get
      {
        return _behaviorType;
      }
      set
      {
        __isset.behaviorType = true;
        this._behaviorType = value;
      }
    }

    public string ActionModifiersId
    {
      get
      {
        return _actionModifiersId;
      }
      set
      {
        __isset.actionModifiersId = true;
        this._actionModifiersId = value;
      }
    }

    /// <summary>
    /// Cache for the Character property; it is not serialized.
    /// </summary>
    private Character _character;

    [Newtonsoft.Json.JsonIgnore]
    public Character Character
    {
      get
      {
        // The lookup is repeated on every access while it keeps yielding null. Once a value is
        // cached, later changes to CharacterId are not picked up.
        if (_character == null)
        {
          _character = PartialHelper.GetComponent<Character>(CharacterId);
        }
        return _character;
      }
      set
      {
        // Setting the object replaces the cache without changing CharacterId, so the two can
        // disagree and Write still sends the old ID.
        _character = value;
      }
    }

    private ActionModifiers _actionModifiers;

    [Newtonsoft.Json.JsonIgnore]
    public ActionModifiers ActionModifiers
    {
      get
      {
        if (_actionModifiers == null)
        {
          // Resolved the same way as Character: cached once non-null, and not refreshed if
          // ActionModifiersId changes later.
          _actionModifiers = PartialHelper.GetComponent<ActionModifiers>(ActionModifiersId);
        }
        return _actionModifiers;
      }
      set
      {
        _actionModifiers = value;
      }
    }

    /// <summary>
    /// Unknown IDs and fields with an unexpected wire type are skipped; fields missing from the
    /// input keep whatever this instance already held.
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
            if (field.Type == TType.I32)
            {
              // The raw integer is cast straight to the enum, so a value with no named member is
              // kept as that number.
              BehaviorType = (BehaviorType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              ActionModifiersId = iprot.ReadString();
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
      TStruct struc = new TStruct("Enemy");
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
      // Written even when never assigned, in which case it carries the enum's zero value.
      field.Name = "behaviorType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)BehaviorType);
      oprot.WriteFieldEnd();
      if (ActionModifiersId != null)
      {
        field.Name = "actionModifiersId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ActionModifiersId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
