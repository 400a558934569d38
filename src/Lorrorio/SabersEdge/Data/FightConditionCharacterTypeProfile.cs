/*
 * A character-type rule that matches characters by profile. ProfileId names a
 * CharacterProfileInfo, which PartialHelper resolves on first use and which is then cached in
 * _profile. Matches passes the character's own profile to that resolved profile's Matches. Read
 * and Write carry the two string fields over Thrift.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightConditionCharacterTypeProfile : TAbstractBase, TBase, IComponent, IFightConditionCharacterType
  {
    private string _id;
    private string _profileId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool profileId;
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

    public string ProfileId
    {
      get
      {
        return _profileId;
      }
      set
      {
        __isset.profileId = true;
        this._profileId = value;
      }
    }

    /// <summary>
    /// Backs the Profile property. It is resolved again on every access for as long as the lookup
    /// keeps returning null.
    /// </summary>
    private CharacterProfileInfo _profile;

    [Newtonsoft.Json.JsonIgnore]
    public CharacterProfileInfo Profile
    {
      get
      {
        if (_profile == null)
        {
          _profile = PartialHelper.GetComponent<CharacterProfileInfo>(ProfileId);
        }
        return _profile;
      }
    }

    /// <summary>
    /// Returns false when ProfileId resolves to nothing, so an unknown profile never matches.
    /// Otherwise CharacterProfileInfo.Matches decides. The Profile getter is read twice here, but a
    /// lookup that succeeds runs only once.
    /// </summary>
    public bool Matches(Character character)
    {
      return Profile != null && Profile.Matches(character.Profile);
    }

    /// <summary>
    /// Reads string fields under IDs 1 and 2 and skips everything else, including known IDs that
    /// carry another type.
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
              ProfileId = iprot.ReadString();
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
    /// A field is written only when it is non-null, so a reader keeps its own value for any field
    /// that is left out.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FightConditionCharacterTypeProfile");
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
      if (ProfileId != null)
      {
        field.Name = "profileId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProfileId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
