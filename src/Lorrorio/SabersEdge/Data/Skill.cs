using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Skill : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _nameLocKey;
    private string _descLocKey;
    private string _skillIcon;
    private string _skillLevelsInfoId;
    private List<string> _skillEffectIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool nameLocKey;
      public bool descLocKey;
      public bool skillIcon;
      public bool skillLevelsInfoId;
      public bool skillEffectIds;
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

    public string NameLocKey
    {
      get
      {
        return _nameLocKey;
      }
      set
      {
        __isset.nameLocKey = true;
        this._nameLocKey = value;
      }
    }

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public string SkillIcon
    {
      get
      {
        return _skillIcon;
      }
      set
      {
        __isset.skillIcon = true;
        this._skillIcon = value;
      }
    }

    public string SkillLevelsInfoId
    {
      get
      {
        return _skillLevelsInfoId;
      }
      set
      {
        __isset.skillLevelsInfoId = true;
        this._skillLevelsInfoId = value;
      }
    }

    public List<string> SkillEffectIds
    {
      get
      {
        return _skillEffectIds;
      }
      set
      {
        __isset.skillEffectIds = true;
        this._skillEffectIds = value;
      }
    }

    private SkillLevelsInfo _skillLevelsInfo;

    public SkillLevelsInfo SkillLevelsInfo
    {
      get
      {
        if (_skillLevelsInfo == null)
        {
          _skillLevelsInfo = PartialHelper.GetComponent<SkillLevelsInfo>(SkillLevelsInfoId);
        }
        return _skillLevelsInfo;
      }
    }

    private List<SkillEffect> _skillEffects;

    public List<SkillEffect> SkillEffects
    {
      get
      {
        if (_skillEffects == null)
        {
          _skillEffects = PartialHelper.GetList<SkillEffect>(SkillEffectIds);
        }
        return _skillEffects;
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
              NameLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              DescLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              SkillIcon = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              SkillLevelsInfoId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              SkillEffectIds = _list1;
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
      TStruct struc = new TStruct("Skill");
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
      if (NameLocKey != null)
      {
        field.Name = "nameLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLocKey);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null)
      {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      if (SkillIcon != null)
      {
        field.Name = "skillIcon";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillIcon);
        oprot.WriteFieldEnd();
      }
      if (SkillLevelsInfoId != null)
      {
        field.Name = "skillLevelsInfoId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillLevelsInfoId);
        oprot.WriteFieldEnd();
      }
      if (SkillEffectIds != null)
      {
        field.Name = "skillEffectIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, SkillEffectIds.Count));
        foreach (string _iter4 in SkillEffectIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
