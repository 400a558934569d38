/*
 * Defines one fight as Thrift-serializable data: enemies and their cells, difficulty and
 * reinforcement ids, costs, level rating, reward, dialogue, forced characters and a quest type.
 * Read and Write move these fields through a protocol under ids 1 to 16. Getters marked JsonIgnore
 * resolve the ids into Enemy, AIDifficulty, Dialogue, Reward and Character objects through
 * PartialHelper on first use. State asks DataManager's current player and quest database on every
 * read. Before a fight, Initialize clears run-time state and InitCurrentEnemyPositions fills the
 * board cells that CurrentEnemyPositions exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Encounter : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private string _titleId;
    /// <summary>
    /// Stored as the enum but carried on the wire as a 32-bit int.
    /// </summary>
    private QuestType _type;
    private List<string> _enemyIds;
    private List<Point> _enemyPositions;
    private List<string> _enemyDifficultyIds;
    private List<string> _reinforcementIds;
    private string _dialogueId;
    /// <summary>
    /// The value-typed fields default to 0 or false. Unlike the reference fields, Write sends them
    /// whether or not they were ever set.
    /// </summary>
    private int _energyCost;
    private int _simulationCost;
    private int _levelRating;
    private string _rewardId;
    private string _scenarioTypeId;
    private List<string> _forcedCharacterIds;
    private bool _isBossBattle;

    /// <summary>
    /// Raised by each setter, including during Read. Write never consults these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool titleId;
      public bool type;
      public bool enemyIds;
      public bool enemyPositions;
      public bool enemyDifficultyIds;
      public bool reinforcementIds;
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

    /// <summary>
    /// Matched to Enemies by index in InitCurrentEnemyPositions. Enemies beyond this list's length
    /// get computed cells, and extra entries here are ignored.
    /// </summary>
    public List<Point> EnemyPositions
    {
      get
      {
        return _enemyPositions;
      }
      set
      {
        __isset.enemyPositions = true;
        this._enemyPositions = value;
      }
    }

    public List<string> EnemyDifficultyIds
    {
      get
      {
        return _enemyDifficultyIds;
      }
      set
      {
        __isset.enemyDifficultyIds = true;
        this._enemyDifficultyIds = value;
      }
    }

    public List<string> ReinforcementIds
    {
      get
      {
        return _reinforcementIds;
      }
      set
      {
        __isset.reinforcementIds = true;
        this._reinforcementIds = value;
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

    /// <summary>
    /// Cache for Enemies, filled on first access. InitCurrentEnemyPositions and
    /// GetBattleDifficultyAgainstCrew both go through the getter, so either may trigger the lookup.
    /// A null result is not kept and is retried on the next access.
    /// </summary>
    private List<Enemy> _enemies;

    [Newtonsoft.Json.JsonIgnore]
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

    /// <summary>
    /// Cache for EnemyDifficulties. Initialize resets it to null so the next access resolves
    /// EnemyDifficultyIds again, while the other caches here keep their first result.
    /// </summary>
    private List<AIDifficulty> _enemyDifficulties;

    [Newtonsoft.Json.JsonIgnore]
    public List<AIDifficulty> EnemyDifficulties
    {
      get
      {
        if (_enemyDifficulties == null)
        {
          _enemyDifficulties = PartialHelper.GetList<AIDifficulty>(EnemyDifficultyIds);
        }
        return _enemyDifficulties;
      }
    }

    private List<Enemy> _reinforcements;

    [Newtonsoft.Json.JsonIgnore]
    public List<Enemy> Reinforcements
    {
      get
      {
        if (_reinforcements == null)
        {
          _reinforcements = PartialHelper.GetList<Enemy>(ReinforcementIds);
        }
        return _reinforcements;
      }
    }

    private Dialogue _dialogue;

    [Newtonsoft.Json.JsonIgnore]
    public Dialogue Dialogue
    {
      get
      {
        // As with the list getters, a null result is not cached, so a missing component is looked
        // up again on each access.
        if (_dialogue == null)
        {
          _dialogue = PartialHelper.GetComponent<Dialogue>(DialogueId);
        }
        return _dialogue;
      }
    }

    private Reward _reward;

    [Newtonsoft.Json.JsonIgnore]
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

    [Newtonsoft.Json.JsonIgnore]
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

    /// <summary>
    /// Run-time cells for the current fight, separate from the authored EnemyPositions. It starts
    /// empty and is filled only by InitCurrentEnemyPositions.
    /// </summary>
    private List<Point> _currentEnemyPositions = new List<Point>();

    /// <summary>
    /// EventInfo and MultiplayerOpponent are plain run-time properties, and Read and Write never
    /// touch them.
    /// </summary>
    public EventInfo EventInfo { get; set; }

    public MatchmakingOpponent MultiplayerOpponent { get; set; }

    /// <summary>
    /// Where the encounter stands for the current player: won, a main or side encounter can be replayed and any other
    /// is done; not won, a random encounter is playable, and any other is available only as its quest's next
    /// encounter, a main quest's only while that quest is unlocked.
    /// </summary>
    public EncounterState State
    {
      get
      {
        // Fetched on every read of State and nothing here is cached, so the answer follows the
        // player's progress as it changes.
        QuestDatabase quests = DataManager.Instance.QuestDatabase;
        // Completion is checked first, so a completed random encounter reports
        // CompletedUnavailable rather than Playable.
        if (DataManager.Instance.CurrentPlayer.Progression.IsEncounterCompleted(this))
        {
          // Only Main and Side can be replayed after a win. Random and any other type become
          // CompletedUnavailable.
          return Type == QuestType.Main || Type == QuestType.Side ? EncounterState.CompletedReplayable : EncounterState.CompletedUnavailable;
        }
        if (Type == QuestType.Random)
        {
          return EncounterState.Playable;
        }
        // Example for a side encounter not yet won: if its quest is found and that quest's current
        // encounter has the same Id, the result is CurrentAvailable.
        Quest quest = quests.GetQuestForEncounter(this);
        // With no quest found, next stays null and the encounter falls through to Unavailable.
        Encounter next = quest != null ? quests.GetCurrentEncounterForQuest(quest) : null;
        // Encounters are compared by Id, not by reference. The unlock check applies only to Main,
        // so other non-random types need only be their quest's current encounter.
        bool open = next != null && next.Id == Id && (Type != QuestType.Main || quests.IsMainQuestUnlocked(quest));
        return open ? EncounterState.CurrentAvailable : EncounterState.Unavailable;
      }
    }

    public List<Point> CurrentEnemyPositions
    {
      get
      {
        // Returns the live list. InitCurrentEnemyPositions clears and refills this same instance,
        // but Initialize swaps in a new one, so a reference taken before Initialize no longer sees
        // later changes.
        return _currentEnemyPositions;
      }
    }

    /// <summary>
    /// Forgets the run-time state of a previous fight (enemy positions, difficulties) before the encounter is set up again.
    /// </summary>
    public void Initialize()
    {
      _currentEnemyPositions = new List<Point>();
      // Only the difficulty cache is dropped. Enemies, Reinforcements, Dialogue, Reward and
      // ForcedCharacters stay as first resolved.
      _enemyDifficulties = null;
    }

    /// <summary>
    /// The board positions of this fight's enemies, one per enemy.
    /// </summary>
    public void InitCurrentEnemyPositions()
    {
      // Clearing first means repeated calls end with exactly one entry per enemy rather than
      // piling up.
      _currentEnemyPositions.Clear();
      // A null Enemies list yields no cells rather than an error.
      int count = Enemies == null ? 0 : Enemies.Count;
      // Computed cells are indexed by the enemy's place in the list, not by how many computed
      // cells came before. With no authored cells, enemies 0 to 4 get Point(2,0), (2,1), (3,0),
      // (3,1) and (4,0). With two authored cells, a third enemy gets (3,0).
      for (int i = 0; i < count; ++i)
      {
        // The authored position of each enemy, or the next cell of the enemy's zone (columns 2-3 of the board) when none is authored.
        _currentEnemyPositions.Add(EnemyPositions != null && i < EnemyPositions.Count ? EnemyPositions[i] : new Point(2 + i / 2, i % 2));
      }
    }

    /// <summary>
    /// How strong the enemies are against the crew's active characters: their total power at the encounter's level
    /// rating over the crew's (1 is even, more is harder).
    /// </summary>
    public float GetBattleDifficultyAgainstCrew(PlayerCrew crew)
    {
      // Crew power is the plain sum of TotalPOW over ActiveCharacters, and a null crew throws
      // here.
      float crewPower = crew.ActiveCharacters.Sum(c => (float)c.TotalPOW);
      // Enemies without a Character add nothing. The rest are measured at this encounter's
      // LevelRating.
      float enemyPower = Enemies == null ? 0f : Enemies.Where(e => e.Character != null).Sum(e => (float)e.Character.GetTotalPowerForLevel(LevelRating));
      // A crew with no power gets float.MaxValue instead of a division by zero, so it reads as the
      // hardest possible match. Example: a crew of 500 against enemies of 300 and 450 gives 750 /
      // 500 = 1.5.
      if (crewPower <= 0f)
      {
        return float.MaxValue;
      }
      return enemyPower / crewPower;
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until Stop. Unknown ids and mismatched wire types are skipped so later fields
      // still line up.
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
              // Any int is cast to QuestType without a range check, so an unknown number is kept
              // as an undefined enum value.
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
            if (field.Type == TType.List)
            {
              List<Point> _list4 = new List<Point>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                // Each cell is a nested struct that reads itself from the same protocol.
                Point _s7 = new Point();
                _s7.Read(iprot);
                _list4.Add(_s7);
              }
              iprot.ReadListEnd();
              EnemyPositions = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List)
            {
              List<string> _list8 = new List<string>();
              TList _l9 = iprot.ReadListBegin();
              for (int _i10 = 0; _i10 < _l9.Count; ++_i10)
              {
                _list8.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              EnemyDifficultyIds = _list8;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List)
            {
              List<string> _list11 = new List<string>();
              TList _l12 = iprot.ReadListBegin();
              for (int _i13 = 0; _i13 < _l12.Count; ++_i13)
              {
                _list11.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              ReinforcementIds = _list11;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String)
            {
              DialogueId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32)
            {
              EnergyCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32)
            {
              SimulationCost = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32)
            {
              LevelRating = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String)
            {
              RewardId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String)
            {
              ScenarioTypeId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List)
            {
              List<string> _list14 = new List<string>();
              TList _l15 = iprot.ReadListBegin();
              for (int _i16 = 0; _i16 < _l15.Count; ++_i16)
              {
                _list14.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              ForcedCharacterIds = _list14;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            // A bool on the wire sets IsBossBattle and its flag. Without the field, the value
            // stays false and unflagged.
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
      // One TField is reused for all sixteen fields.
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
      // Type is always written. When it was never set, the default enum value goes out as 0.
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
        foreach (string _iter17 in EnemyIds)
        {
          oprot.WriteString(_iter17);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (EnemyPositions != null)
      {
        field.Name = "enemyPositions";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The list header declares Struct elements, and each Point writes its own struct body,
        // which Read on the other side expects.
        oprot.WriteListBegin(new TList(TType.Struct, EnemyPositions.Count));
        foreach (Point _iter18 in EnemyPositions)
        {
          _iter18.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (EnemyDifficultyIds != null)
      {
        field.Name = "enemyDifficultyIds";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, EnemyDifficultyIds.Count));
        foreach (string _iter19 in EnemyDifficultyIds)
        {
          oprot.WriteString(_iter19);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ReinforcementIds != null)
      {
        field.Name = "reinforcementIds";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, ReinforcementIds.Count));
        foreach (string _iter20 in ReinforcementIds)
        {
          oprot.WriteString(_iter20);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (DialogueId != null)
      {
        field.Name = "dialogueId";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DialogueId);
        oprot.WriteFieldEnd();
      }
      // EnergyCost, SimulationCost and LevelRating are written unconditionally. An unset one is
      // sent as 0 and, when read back, is marked as set.
      field.Name = "energyCost";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyCost);
      oprot.WriteFieldEnd();
      field.Name = "simulationCost";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SimulationCost);
      oprot.WriteFieldEnd();
      field.Name = "levelRating";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LevelRating);
      oprot.WriteFieldEnd();
      if (RewardId != null)
      {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      if (ScenarioTypeId != null)
      {
        field.Name = "scenarioTypeId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ScenarioTypeId);
        oprot.WriteFieldEnd();
      }
      if (ForcedCharacterIds != null)
      {
        field.Name = "forcedCharacterIds";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, ForcedCharacterIds.Count));
        foreach (string _iter21 in ForcedCharacterIds)
        {
          oprot.WriteString(_iter21);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // IsBossBattle likewise always goes out, as false when never set.
      field.Name = "isBossBattle";
      field.Type = TType.Bool;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsBossBattle);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
