/*
 * Holds one AI setup as four string ids: its own id, a default difficulty, default action
 * modifiers and a multiplayer difficulty. Each id setter also raises a matching flag in __isset,
 * so on a fresh instance the flags show after Read which fields the stream carried. Three
 * read-only properties turn the ids into AIDifficulty and ActionModifiers objects through
 * PartialHelper.GetComponent on first use and keep the result. Read and Write move the four ids
 * through a Thrift protocol under field ids 1 to 4, and Write leaves out any id that is null.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class AIConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _defaultDifficultyId;
    private string _defaultActionModifiersId;
    private string _multiplayerDifficultyId;

    /// <summary>
    /// Flags are set only by the property setters and nothing here clears them; Write never checks
    /// them and goes by null instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool defaultDifficultyId;
      public bool defaultActionModifiersId;
      public bool multiplayerDifficultyId;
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

    public string DefaultDifficultyId
    {
      get
      {
        return _defaultDifficultyId;
      }
      set
      {
        __isset.defaultDifficultyId = true;
        this._defaultDifficultyId = value;
      }
    }

    public string DefaultActionModifiersId
    {
      get
      {
        return _defaultActionModifiersId;
      }
      set
      {
        __isset.defaultActionModifiersId = true;
        this._defaultActionModifiersId = value;
      }
    }

    public string MultiplayerDifficultyId
    {
      get
      {
        return _multiplayerDifficultyId;
      }
      set
      {
        __isset.multiplayerDifficultyId = true;
        this._multiplayerDifficultyId = value;
      }
    }

    /// <summary>
    /// Cache for DefaultDifficulty; it is not cleared when DefaultDifficultyId changes, so the
    /// first object resolved stays for the life of this instance.
    /// </summary>
    private AIDifficulty _defaultDifficulty;

    [Newtonsoft.Json.JsonIgnore]
    public AIDifficulty DefaultDifficulty
    {
      get
      {
        // A null lookup result is not kept, so every later read tries the lookup again.
        if (_defaultDifficulty == null)
        {
          _defaultDifficulty = PartialHelper.GetComponent<AIDifficulty>(DefaultDifficultyId);
        }
        return _defaultDifficulty;
      }
    }

    private ActionModifiers _defaultActionModifiers;

    [Newtonsoft.Json.JsonIgnore]
    public ActionModifiers DefaultActionModifiers
    {
      get
      {
        if (_defaultActionModifiers == null)
        {
          _defaultActionModifiers = PartialHelper.GetComponent<ActionModifiers>(DefaultActionModifiersId);
        }
        return _defaultActionModifiers;
      }
    }

    private AIDifficulty _multiplayerDifficulty;

    [Newtonsoft.Json.JsonIgnore]
    public AIDifficulty MultiplayerDifficulty
    {
      get
      {
        if (_multiplayerDifficulty == null)
        {
          _multiplayerDifficulty = PartialHelper.GetComponent<AIDifficulty>(MultiplayerDifficultyId);
        }
        return _multiplayerDifficulty;
      }
    }

    /// <summary>
    /// Reads field headers until a Stop header; an id whose wire type does not match, or an id
    /// other than 1 to 4, is skipped rather than rejected, so streams with extra fields still load.
    /// Fields absent from the stream keep whatever value this instance held before.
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
              // Assigning through the property, not the backing field, is what sets __isset.id.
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
              DefaultDifficultyId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              DefaultActionModifiersId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              MultiplayerDifficultyId = iprot.ReadString();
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
        // ReadFieldEnd runs for every field, skipped or not, keeping the protocol in step.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only non-null ids, in ascending field id, then a Stop marker; an empty string is
    /// still written, only null is dropped.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("AIConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block sets Name, Type and ID before WriteFieldBegin, so no
      // block relies on values left by the one before it.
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
      if (DefaultDifficultyId != null)
      {
        field.Name = "defaultDifficultyId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DefaultDifficultyId);
        oprot.WriteFieldEnd();
      }
      if (DefaultActionModifiersId != null)
      {
        field.Name = "defaultActionModifiersId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DefaultActionModifiersId);
        oprot.WriteFieldEnd();
      }
      if (MultiplayerDifficultyId != null)
      {
        field.Name = "multiplayerDifficultyId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MultiplayerDifficultyId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
