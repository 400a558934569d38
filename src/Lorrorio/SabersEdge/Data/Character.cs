using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Character : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private RarityLevel _rarity;
    private string _profileId;
    private string _localizationId;
    private string _offensiveSkillsId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool rarity;
      public bool profileId;
      public bool localizationId;
      public bool offensiveSkillsId;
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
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

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public string OffensiveSkillsId
    {
      get
      {
        return _offensiveSkillsId;
      }
      set
      {
        __isset.offensiveSkillsId = true;
        this._offensiveSkillsId = value;
      }
    }

    private CharacterProfileInfo _profile;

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

    private LocalizationInfo _localization;

    public LocalizationInfo Localization
    {
      get
      {
        if (_localization == null)
        {
          _localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId);
        }
        return _localization;
      }
    }

    private OffensiveSkills _offensiveSkills;

    public OffensiveSkills OffensiveSkills
    {
      get
      {
        if (_offensiveSkills == null)
        {
          _offensiveSkills = PartialHelper.GetComponent<OffensiveSkills>(OffensiveSkillsId);
        }
        return _offensiveSkills;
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
            if (field.Type == TType.String)
            {
              Name = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Rarity = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              ProfileId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              LocalizationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              OffensiveSkillsId = iprot.ReadString();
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
      TStruct struc = new TStruct("Character");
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
      if (Name != null)
      {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      if (ProfileId != null)
      {
        field.Name = "profileId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProfileId);
        oprot.WriteFieldEnd();
      }
      if (LocalizationId != null)
      {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (OffensiveSkillsId != null)
      {
        field.Name = "offensiveSkillsId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OffensiveSkillsId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
