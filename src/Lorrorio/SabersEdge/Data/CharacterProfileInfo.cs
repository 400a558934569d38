/*
 * Describes a character profile by faction, class, two type IDs and gender. It serves both as data
 * sent through Thrift and as a filter through Matches. The four ID strings also resolve lazily to
 * Faction, CharacterClass and CharacterType objects, each cached after its first non-null lookup.
 * Write sends each string only when it is not null and always sends gender. Matches compares only
 * the ID strings, never the resolved objects or the gender.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class CharacterProfileInfo : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _factionId;
    private string _classId;
    private string _typeMainId;
    private string _typeSecondaryId;
    /// <summary>
    /// Always written, so an unset gender goes out as 0.
    /// </summary>
    private Gender _gender;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool factionId;
      public bool classId;
      public bool typeMainId;
      public bool typeSecondaryId;
      public bool gender;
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

    public string FactionId
    {
      get
      {
        return _factionId;
      }
      set
      {
        __isset.factionId = true;
        this._factionId = value;
      }
    }

    public string ClassId
    {
      get
      {
        return _classId;
      }
      set
      {
        __isset.classId = true;
        this._classId = value;
      }
    }

    public string TypeMainId
    {
      get
      {
        return _typeMainId;
      }
      set
      {
        __isset.typeMainId = true;
        this._typeMainId = value;
      }
    }

    public string TypeSecondaryId
    {
      get
      {
        return _typeSecondaryId;
      }
      set
      {
        __isset.typeSecondaryId = true;
        this._typeSecondaryId = value;
      }
    }

    public Gender Gender
    {
      get
      {
        return _gender;
      }
      set
      {
        __isset.gender = true;
        this._gender = value;
      }
    }

    private Faction _faction;

    /// <summary>
    /// Kept out of JSON and cached on first get; a null lookup is retried on the next get. Changing
    /// FactionId afterwards does not refresh a cached value.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public Faction Faction
    {
      get
      {
        if (_faction == null)
        {
          _faction = PartialHelper.GetComponent<Faction>(FactionId);
        }
        return _faction;
      }
    }

    private CharacterClass _class;

    [Newtonsoft.Json.JsonIgnore]
    public CharacterClass Class
    {
      get
      {
        if (_class == null)
        {
          _class = PartialHelper.GetComponent<CharacterClass>(ClassId);
        }
        return _class;
      }
    }

    private CharacterType _typeMain;

    /// <summary>
    /// Both type IDs resolve to CharacterType through the same lookup; each has its own cache
    /// field.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public CharacterType TypeMain
    {
      get
      {
        if (_typeMain == null)
        {
          _typeMain = PartialHelper.GetComponent<CharacterType>(TypeMainId);
        }
        return _typeMain;
      }
    }

    private CharacterType _typeSecondary;

    [Newtonsoft.Json.JsonIgnore]
    public CharacterType TypeSecondary
    {
      get
      {
        if (_typeSecondary == null)
        {
          _typeSecondary = PartialHelper.GetComponent<CharacterType>(TypeSecondaryId);
        }
        return _typeSecondary;
      }
    }

    /// <summary>
    /// True when the given character profile fits this one (used as a filter by buffs and fight conditions).
    /// </summary>
    public bool Matches(CharacterProfileInfo profile)
    {
      // A null profile never matches, even when this profile names nothing. The test is not
      // symmetric: only this profile's nulls act as wildcards. A type ID may match either slot of
      // the other profile. For example, this TypeMainId "a" against the other's TypeMainId "b" and
      // TypeSecondaryId "a" passes. Both of this profile's type IDs may also match the same slot.
      if (profile == null)
      {
        return false;
      }
      // Each part this profile names must be the same in the other; a part left empty matches any.
      return (FactionId == null || FactionId == profile.FactionId)
        && (ClassId == null || ClassId == profile.ClassId)
        && (TypeMainId == null || TypeMainId == profile.TypeMainId || TypeMainId == profile.TypeSecondaryId)
        && (TypeSecondaryId == null || TypeSecondaryId == profile.TypeMainId || TypeSecondaryId == profile.TypeSecondaryId);
    }

    /// <summary>
    /// Reads fields by ID and wire type until Stop; anything mismatched or unknown is skipped.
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
              FactionId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              ClassId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              TypeMainId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              TypeSecondaryId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              // Any integer is cast to Gender as it is, with no range check.
              Gender = (Gender)iprot.ReadI32();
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
    /// Strings are gated on null rather than on the __isset flags, so a string set to null is left
    /// out.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("CharacterProfileInfo");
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
      if (FactionId != null)
      {
        field.Name = "factionId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FactionId);
        oprot.WriteFieldEnd();
      }
      if (ClassId != null)
      {
        field.Name = "classId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ClassId);
        oprot.WriteFieldEnd();
      }
      if (TypeMainId != null)
      {
        field.Name = "typeMainId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TypeMainId);
        oprot.WriteFieldEnd();
      }
      if (TypeSecondaryId != null)
      {
        field.Name = "typeSecondaryId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TypeSecondaryId);
        oprot.WriteFieldEnd();
      }
      field.Name = "gender";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Gender);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
