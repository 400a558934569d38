using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class AdvancedFightRules : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _descLocKey;
    private string _prefightTipLocKey;
    private int _minPartySize;
    private int _maxPartySize;
    private List<string> _fightRuleIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool prefightTipLocKey;
      public bool minPartySize;
      public bool maxPartySize;
      public bool fightRuleIds;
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

    public string PrefightTipLocKey
    {
      get
      {
        return _prefightTipLocKey;
      }
      set
      {
        __isset.prefightTipLocKey = true;
        this._prefightTipLocKey = value;
      }
    }

    public int MinPartySize
    {
      get
      {
        return _minPartySize;
      }
      set
      {
        __isset.minPartySize = true;
        this._minPartySize = value;
      }
    }

    public int MaxPartySize
    {
      get
      {
        return _maxPartySize;
      }
      set
      {
        __isset.maxPartySize = true;
        this._maxPartySize = value;
      }
    }

    public List<string> FightRuleIds
    {
      get
      {
        return _fightRuleIds;
      }
      set
      {
        __isset.fightRuleIds = true;
        this._fightRuleIds = value;
      }
    }

    private List<IFightRule> _fightRules;

    public List<IFightRule> FightRules
    {
      get
      {
        if (_fightRules == null)
        {
          _fightRules = PartialHelper.GetList<IFightRule>(FightRuleIds);
        }
        return _fightRules;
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
              DescLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              PrefightTipLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              MinPartySize = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              MaxPartySize = iprot.ReadI32();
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
              FightRuleIds = _list1;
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
      TStruct struc = new TStruct("AdvancedFightRules");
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
      if (DescLocKey != null)
      {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      if (PrefightTipLocKey != null)
      {
        field.Name = "prefightTipLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrefightTipLocKey);
        oprot.WriteFieldEnd();
      }
      field.Name = "minPartySize";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MinPartySize);
      oprot.WriteFieldEnd();
      field.Name = "maxPartySize";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxPartySize);
      oprot.WriteFieldEnd();
      if (FightRuleIds != null)
      {
        field.Name = "fightRuleIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, FightRuleIds.Count));
        foreach (string _iter4 in FightRuleIds)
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
