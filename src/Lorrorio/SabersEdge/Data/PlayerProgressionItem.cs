/*
 * Holds a player's progression state and moves it to and from a Thrift protocol. Each property
 * setter raises the matching flag in __isset. Write emits only fields whose flag is up, and for
 * reference fields only when the value is also non-null, so an object from the empty constructor
 * writes an empty struct while one from Default writes all twelve fields. Read walks the incoming
 * fields by ID and assigns through the same setters, so after a read the flags mark exactly the
 * fields that arrived. Nested quest and daily-bounty structs are read and written by their own
 * Read and Write.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// The player's progression, saved with PUT /player/progression: rank and reputation, region,
  /// unlocks, tutorials, tracked events and daily bounties.
  /// </summary>
  [Serializable]
  public class PlayerProgressionItem : ServiceRequestBase, TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields stay at their type defaults (0 or null) until a setter or Read assigns them;
    /// the getters never check __isset.
    /// </summary>
    private int _reputation;
    private int _rank;
    private RegionType _currentRegion;
    private Dictionary<string, QuestStateItem> _questProgression;
    private List<string> _unlockedCharacterNames;
    private List<string> _lastUnlockedCharacterNames;
    private List<int> _tutorialsCompleted;
    private List<RegionType> _unlockedRegionsToShow;
    private List<string> _trackedEventIds;
    private Dictionary<string, string> _trackedSideQuestEventIds;
    private List<string> _unlockedAchievementIds;
    private DailyBountiesProgressItem _dailyBountiesProgression;

    /// <summary>
    /// One flag per field, true once that field's setter has run, even when the value set is null
    /// or equal to the default; Write consults these flags, never the values alone.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool reputation;
      public bool rank;
      public bool currentRegion;
      public bool questProgression;
      public bool unlockedCharacterNames;
      public bool lastUnlockedCharacterNames;
      public bool tutorialsCompleted;
      public bool unlockedRegionsToShow;
      public bool trackedEventIds;
      public bool trackedSideQuestEventIds;
      public bool unlockedAchievementIds;
      public bool dailyBountiesProgression;
    }

    /// <summary>
    /// Public and mutable: clearing a flag directly keeps the value in memory but drops that field
    /// from the next Write.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Leaves every flag false and every collection null; Default gives a progression whose
    /// collections are ready to fill.
    /// </summary>
    public PlayerProgressionItem() {
    }

    /// <summary>
    /// Every setter marks its flag, then stores, so setting Reputation to 0 still marks it and
    /// Write then emits a reputation field holding 0.
    /// </summary>
    public int Reputation {
      get {
        return _reputation;
      }
      set {
        __isset.reputation = true;
        this._reputation = value;
      }
    }

    public int Rank {
      get {
        return _rank;
      }
      set {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public RegionType CurrentRegion {
      get {
        return _currentRegion;
      }
      set {
        __isset.currentRegion = true;
        this._currentRegion = value;
      }
    }

    /// <summary>
    /// Collection getters hand out the stored instance itself, so callers adding to it change what
    /// Write later sends without touching __isset.
    /// </summary>
    public Dictionary<string, QuestStateItem> QuestProgression {
      get {
        return _questProgression;
      }
      set {
        __isset.questProgression = true;
        this._questProgression = value;
      }
    }

    public List<string> UnlockedCharacterNames {
      get {
        return _unlockedCharacterNames;
      }
      set {
        __isset.unlockedCharacterNames = true;
        this._unlockedCharacterNames = value;
      }
    }

    public List<string> LastUnlockedCharacterNames {
      get {
        return _lastUnlockedCharacterNames;
      }
      set {
        __isset.lastUnlockedCharacterNames = true;
        this._lastUnlockedCharacterNames = value;
      }
    }

    public List<int> TutorialsCompleted {
      get {
        return _tutorialsCompleted;
      }
      set {
        __isset.tutorialsCompleted = true;
        this._tutorialsCompleted = value;
      }
    }

    public List<RegionType> UnlockedRegionsToShow {
      get {
        return _unlockedRegionsToShow;
      }
      set {
        __isset.unlockedRegionsToShow = true;
        this._unlockedRegionsToShow = value;
      }
    }

    public List<string> TrackedEventIds {
      get {
        return _trackedEventIds;
      }
      set {
        __isset.trackedEventIds = true;
        this._trackedEventIds = value;
      }
    }

    public Dictionary<string, string> TrackedSideQuestEventIds {
      get {
        return _trackedSideQuestEventIds;
      }
      set {
        __isset.trackedSideQuestEventIds = true;
        this._trackedSideQuestEventIds = value;
      }
    }

    public List<string> UnlockedAchievementIds {
      get {
        return _unlockedAchievementIds;
      }
      set {
        __isset.unlockedAchievementIds = true;
        this._unlockedAchievementIds = value;
      }
    }

    public DailyBountiesProgressItem DailyBountiesProgression {
      get {
        return _dailyBountiesProgression;
      }
      set {
        __isset.dailyBountiesProgression = true;
        this._dailyBountiesProgression = value;
      }
    }

    /// <summary>
    /// The progression of a new player: rank 1 with no reputation, in the first region, nothing
    /// unlocked, no tutorial done and no daily bounty set yet (empty data id). Each get builds a new
    /// instance.
    /// </summary>
    public static PlayerProgressionItem Default {
      // Every value goes through a setter, so all twelve __isset flags are true and Write emits
      // every field, including the empty collections.
      get {
        return new PlayerProgressionItem() {
          Reputation = 0,
          Rank = 1,
          CurrentRegion = RegionType.Caribbean,
          QuestProgression = new Dictionary<string, QuestStateItem>(),
          UnlockedCharacterNames = new List<string>(),
          LastUnlockedCharacterNames = new List<string>(),
          TutorialsCompleted = new List<int>(),
          UnlockedRegionsToShow = new List<RegionType>(),
          TrackedEventIds = new List<string>(),
          TrackedSideQuestEventIds = new Dictionary<string, string>(),
          UnlockedAchievementIds = new List<string>(),
          DailyBountiesProgression = new DailyBountiesProgressItem() {
            DailyBountiesDataId = string.Empty,
            DailyBountyProgressions = new Dictionary<string, DailyBountyStateItem>()
          }
        };
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker. Each known ID is accepted only with its expected wire
    /// type; a mismatch or an unknown ID is skipped with TProtocolUtil.Skip, so the rest of the
    /// struct still parses. Fields that do not arrive keep whatever this object already held, since
    /// nothing is reset first.
    /// </summary>
    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Reputation = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The integer is cast without a range check, so a value with no named RegionType
              // member is kept as that number.
              CurrentRegion = (RegionType)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              // The map is built in a local and assigned only once complete, so the property is
              // unchanged if reading fails partway. A repeated key overwrites: keys a, b, a read
              // in that order leave two entries, with the second a's value.
              Dictionary<string, QuestStateItem> _map1 = new Dictionary<string, QuestStateItem>();
              TMap _tmap2 = iprot.ReadMapBegin();
              for (int _i3 = 0; _i3 < _tmap2.Count; ++_i3)
              {
                string _key4 = iprot.ReadString();
                // Each value is a nested struct that consumes its own fields, up to its Stop
                // marker, from the same protocol before the next key is read.
                QuestStateItem _elem5 = new QuestStateItem();
                _elem5.Read(iprot);
                _map1[_key4] = _elem5;
              }
              iprot.ReadMapEnd();
              QuestProgression = _map1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              // Lists are read the same way: Count items into a fresh list that then replaces the
              // previous one instead of being appended to it.
              List<string> _list6 = new List<string>();
              TList _tlist7 = iprot.ReadListBegin();
              for (int _i8 = 0; _i8 < _tlist7.Count; ++_i8)
              {
                _list6.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              UnlockedCharacterNames = _list6;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              List<string> _list9 = new List<string>();
              TList _tlist10 = iprot.ReadListBegin();
              for (int _i11 = 0; _i11 < _tlist10.Count; ++_i11)
              {
                _list9.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              LastUnlockedCharacterNames = _list9;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              List<int> _list12 = new List<int>();
              TList _tlist13 = iprot.ReadListBegin();
              for (int _i14 = 0; _i14 < _tlist13.Count; ++_i14)
              {
                _list12.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              TutorialsCompleted = _list12;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              List<RegionType> _list15 = new List<RegionType>();
              TList _tlist16 = iprot.ReadListBegin();
              for (int _i17 = 0; _i17 < _tlist16.Count; ++_i17)
              {
                // Region entries are cast from I32 unchecked, as in the current-region field.
                _list15.Add((RegionType)iprot.ReadI32());
              }
              iprot.ReadListEnd();
              UnlockedRegionsToShow = _list15;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              List<string> _list18 = new List<string>();
              TList _tlist19 = iprot.ReadListBegin();
              for (int _i20 = 0; _i20 < _tlist19.Count; ++_i20)
              {
                _list18.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              TrackedEventIds = _list18;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Map) {
              Dictionary<string, string> _map21 = new Dictionary<string, string>();
              TMap _tmap22 = iprot.ReadMapBegin();
              for (int _i23 = 0; _i23 < _tmap22.Count; ++_i23)
              {
                string _key24 = iprot.ReadString();
                // Key and value are read back to back; with a repeated key the later value wins.
                _map21[_key24] = iprot.ReadString();
              }
              iprot.ReadMapEnd();
              TrackedSideQuestEventIds = _map21;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              List<string> _list25 = new List<string>();
              TList _tlist26 = iprot.ReadListBegin();
              for (int _i27 = 0; _i27 < _tlist26.Count; ++_i27)
              {
                _list25.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              UnlockedAchievementIds = _list25;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              // A fresh DailyBountiesProgressItem is filled by its own Read and replaces any
              // earlier one.
              DailyBountiesProgressItem _elem28 = new DailyBountiesProgressItem();
              _elem28.Read(iprot);
              DailyBountiesProgression = _elem28;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, skipped ones included, pairing each ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ID order 1 to 12, each only when its flag is set; reference fields also
    /// need a non-null value, so setting a list to null marks it but still leaves it out. Ends with
    /// the Stop field that Read loops on.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerProgressionItem");
      oprot.WriteStructBegin(struc);
      // One TField is reused; name, type and ID are overwritten before each WriteFieldBegin.
      TField field = new TField();
      // Int and enum fields have no null state, so the flag alone decides whether they go out.
      if (__isset.reputation) {
        field.Name = "reputation";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Reputation);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentRegion) {
        field.Name = "currentRegion";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The cast writes the enum's underlying integer, the same number Read casts back.
        oprot.WriteI32((int)CurrentRegion);
        oprot.WriteFieldEnd();
      }
      if (QuestProgression != null && __isset.questProgression) {
        field.Name = "questProgression";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The header declares String keys, Struct values and the current Count, which must match
        // the entries written next; every value must be non-null, since its Write is called on it.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, QuestProgression.Count));
        foreach (KeyValuePair<string, QuestStateItem> _kv29 in QuestProgression)
        {
          oprot.WriteString(_kv29.Key);
          _kv29.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (UnlockedCharacterNames != null && __isset.unlockedCharacterNames) {
        field.Name = "unlockedCharacterNames";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, UnlockedCharacterNames.Count));
        foreach (string _iter30 in UnlockedCharacterNames)
        {
          oprot.WriteString(_iter30);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (LastUnlockedCharacterNames != null && __isset.lastUnlockedCharacterNames) {
        field.Name = "lastUnlockedCharacterNames";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, LastUnlockedCharacterNames.Count));
        foreach (string _iter31 in LastUnlockedCharacterNames)
        {
          oprot.WriteString(_iter31);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (TutorialsCompleted != null && __isset.tutorialsCompleted) {
        field.Name = "tutorialsCompleted";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // Entries go out as plain I32s; regions below are written as their enum integers,
        // mirroring the cast in Read.
        oprot.WriteListBegin(new TList(TType.I32, TutorialsCompleted.Count));
        foreach (int _iter32 in TutorialsCompleted)
        {
          oprot.WriteI32(_iter32);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (UnlockedRegionsToShow != null && __isset.unlockedRegionsToShow) {
        field.Name = "unlockedRegionsToShow";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, UnlockedRegionsToShow.Count));
        foreach (RegionType _iter33 in UnlockedRegionsToShow)
        {
          oprot.WriteI32((int)_iter33);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (TrackedEventIds != null && __isset.trackedEventIds) {
        field.Name = "trackedEventIds";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, TrackedEventIds.Count));
        foreach (string _iter34 in TrackedEventIds)
        {
          oprot.WriteString(_iter34);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (TrackedSideQuestEventIds != null && __isset.trackedSideQuestEventIds) {
        field.Name = "trackedSideQuestEventIds";
        field.Type = TType.Map;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        // Keys and values both go out as strings, in the dictionary's enumeration order; Read does
        // not rely on that order.
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, TrackedSideQuestEventIds.Count));
        foreach (KeyValuePair<string, string> _kv35 in TrackedSideQuestEventIds)
        {
          oprot.WriteString(_kv35.Key);
          oprot.WriteString(_kv35.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (UnlockedAchievementIds != null && __isset.unlockedAchievementIds) {
        field.Name = "unlockedAchievementIds";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, UnlockedAchievementIds.Count));
        foreach (string _iter36 in UnlockedAchievementIds)
        {
          oprot.WriteString(_iter36);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (DailyBountiesProgression != null && __isset.dailyBountiesProgression) {
        field.Name = "dailyBountiesProgression";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own fields and Stop marker inside this field.
        DailyBountiesProgression.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
