using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Encounter : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private string _titleId;
    private QuestType _type;
    private List<string> _enemyIds;
    private string _dialogueId;
    private int _energyCost;
    private int _simulationCost;
    private int _levelRating;
    private string _rewardId;
    private string _scenarioTypeId;
    private List<string> _forcedCharacterIds;
    private bool _isBossBattle;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool titleId;
      public bool type;
      public bool enemyIds;
      public bool dialogueId;
      public bool energyCost;
      public bool simulationCost;
      public bool levelRating;
      public bool rewardId;
      public bool scenarioTypeId;
      public bool forcedCharacterIds;
      public bool isBossBattle;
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

    public string TitleId
    {
      get
      {
        return _titleId;
      }
      set
      {
        __isset.titleId = true;
        this._titleId = value;
      }
    }

    public QuestType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public List<string> EnemyIds
    {
      get
      {
        return _enemyIds;
      }
      set
      {
        __isset.enemyIds = true;
        this._enemyIds = value;
      }
    }

    public string DialogueId
    {
      get
      {
        return _dialogueId;
      }
      set
      {
        __isset.dialogueId = true;
        this._dialogueId = value;
      }
    }

    public int EnergyCost
    {
      get
      {
        return _energyCost;
      }
      set
      {
        __isset.energyCost = true;
        this._energyCost = value;
      }
    }

    public int SimulationCost
    {
      get
      {
        return _simulationCost;
      }
      set
      {
        __isset.simulationCost = true;
        this._simulationCost = value;
      }
    }

    public int LevelRating
    {
      get
      {
        return _levelRating;
      }
      set
      {
        __isset.levelRating = true;
        this._levelRating = value;
      }
    }

    public string RewardId
    {
      get
      {
        return _rewardId;
      }
      set
      {
        __isset.rewardId = true;
        this._rewardId = value;
      }
    }

    public string ScenarioTypeId
    {
      get
      {
        return _scenarioTypeId;
      }
      set
      {
        __isset.scenarioTypeId = true;
        this._scenarioTypeId = value;
      }
    }

    public List<string> ForcedCharacterIds
    {
      get
      {
        return _forcedCharacterIds;
      }
      set
      {
        __isset.forcedCharacterIds = true;
        this._forcedCharacterIds = value;
      }
    }

    public bool IsBossBattle
    {
      get
      {
        return _isBossBattle;
      }
      set
      {
        __isset.isBossBattle = true;
        this._isBossBattle = value;
      }
    }

    private List<Enemy> _enemies;

    public List<Enemy> Enemies
    {
      get
      {
        if (_enemies == null)
        {
          _enemies = PartialHelper.GetList<Enemy>(EnemyIds);
        }
        return _enemies;
      }
    }

    private Dialogue _dialogue;

    public Dialogue Dialogue
    {
      get
      {
        if (_dialogue == null)
        {
          _dialogue = PartialHelper.GetComponent<Dialogue>(DialogueId);
        }
        return _dialogue;
      }
    }

    private Reward _reward;

    public Reward Reward
    {
      get
      {
        if (_reward == null)
        {
          _reward = PartialHelper.GetComponent<Reward>(RewardId);
        }
        return _reward;
      }
    }

    private List<Character> _forcedCharacters;

    public List<Character> ForcedCharacters
    {
      get
      {
        if (_forcedCharacters == null)
        {
          _forcedCharacters = PartialHelper.GetList<Character>(ForcedCharacterIds);
        }
        return _forcedCharacters;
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
            if (field.Type == TType.String)
            {
              TitleId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              Type = (QuestType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              EnemyIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              DialogueId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              EnergyCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32)
            {
              SimulationCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32)
            {
              LevelRating = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String)
            {
              RewardId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String)
            {
              ScenarioTypeId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              ForcedCharacterIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool)
            {
              IsBossBattle = iprot.ReadBool();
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
      TStruct struc = new TStruct("Encounter");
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
      if (TitleId != null)
      {
        field.Name = "titleId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleId);
        oprot.WriteFieldEnd();
      }
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (EnemyIds != null)
      {
        field.Name = "enemyIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, EnemyIds.Count));
        foreach (string _iter7 in EnemyIds)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (DialogueId != null)
      {
        field.Name = "dialogueId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DialogueId);
        oprot.WriteFieldEnd();
      }
      field.Name = "energyCost";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyCost);
      oprot.WriteFieldEnd();
      field.Name = "simulationCost";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SimulationCost);
      oprot.WriteFieldEnd();
      field.Name = "levelRating";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LevelRating);
      oprot.WriteFieldEnd();
      if (RewardId != null)
      {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      if (ScenarioTypeId != null)
      {
        field.Name = "scenarioTypeId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ScenarioTypeId);
        oprot.WriteFieldEnd();
      }
      if (ForcedCharacterIds != null)
      {
        field.Name = "forcedCharacterIds";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, ForcedCharacterIds.Count));
        foreach (string _iter8 in ForcedCharacterIds)
        {
          oprot.WriteString(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      field.Name = "isBossBattle";
      field.Type = TType.Bool;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsBossBattle);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
