/*
 * Holds the rank thresholds and encounter bindings that gate features, and moves them to and from
 * a Thrift protocol. Only string ids, id-keyed maps, an id list and integer ranks are read and
 * written. The Encounter, dictionary and list properties are built from those ids on first access
 * through PartialHelper and cached in private fields. Every id and rank setter also raises a
 * matching flag in __isset. Read assigns through those setters, so each field it finds gets
 * flagged, and ToString uses the flags to choose what to print. Write ignores the flags: reference
 * fields go out when non-null, and every rank goes out every time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// UnlockBinder for all features and encounters. Encounters are typically components
  /// that are reused for a variety of things like tutorials, system messages, and level
  /// unlock bindings.
  /// </summary>
  [Serializable]
  public class UnlockConfiguration : TAbstractBase, TBase, IComponent
  {
    private Encounter _randomEncounters;
    private Encounter _randomEncountersReinforcements;
    private Encounter _multiplayer;
    private Encounter _events;
    private Encounter _exoticTiles;
    private Encounter _focusTiles;
    private Encounter _lootIncentivePopup;
    private Encounter _forceLootMenuAfterWinningKey;
    /// <summary>
    /// Unlock Binding on Encounter Id to Region Type
    /// </summary>
    private Dictionary<Encounter, RegionType> _regions;
    /// <summary>
    /// Unlock Binding on Encounter Id to Character
    /// </summary>
    private Dictionary<Encounter, Character> _characters;
    /// <summary>
    /// Unlock Binding on Encounter Id to Faction
    /// </summary>
    private Dictionary<Encounter, Faction> _factions;
    /// <summary>
    /// Unlock Binding on Encounter Id to Character
    /// </summary>
    private Dictionary<Encounter, Character> _forcedPremiumLootCharacters;
    /// <summary>
    /// Cache filled by DefaultAIDifficulties from DefaultAIDifficultyIds; like the other resolved
    /// members it is never passed to Read or Write.
    /// </summary>
    private List<UnlockRequirementAIDifficulty> _defaultAIDifficulties;
    private Encounter _dailyBounties;
    
    /// <summary>
    /// UnlockConfiguration Id
    /// </summary>
    private string _id;
    /// <summary>
    /// Wire field 3; RandomEncountersReinforcements resolves it into an Encounter on first access.
    /// </summary>
    private string _randomEncountersReinforcementsId;
    /// <summary>
    /// Unlock Binding Of Encounter Id to Region Types
    /// </summary>
    private Dictionary<string, RegionType> _regionIds;
    /// <summary>
    /// Wire field 6; a string-to-string map from which Characters is built.
    /// </summary>
    private Dictionary<string, string> _characterIds;
    /// <summary>
    /// Wire field 27; a string-to-string map from which Factions is built.
    /// </summary>
    private Dictionary<string, string> _factionIds;
    /// <summary>
    /// Wire field 13; LootIncentivePopup resolves it into an Encounter.
    /// </summary>
    private string _lootIncentivePopupId;
    /// <summary>
    /// Wire field 14; kept in stream order, and DefaultAIDifficulties builds its list from it.
    /// </summary>
    private List<string> _defaultAIDifficultyIds;
    /// <summary>
    /// The rank when random encounters can appear on the player's map
    /// </summary>
    private int _randomEncounterRank = 0;
    /// <summary>
    /// The rank when the player can participate in pvp multiplayer battles
    /// </summary>
    private int _multiplayerRank = 0;
    /// <summary>
    /// The rank when the player has access to event tiles
    /// </summary>
    private int _eventsRank = 0;
    /// <summary>
    /// The rank when the player has access to exotic tiles
    /// </summary>
    private int _exoticRank = 0;
    /// <summary>
    /// The rank when the player has access to focus tiles
    /// </summary>
    private int _focusRank = 0;
    /// <summary>
    /// The rank when the player has access to receive and complete daily bounties
    /// </summary>
    private int _dailyBountiesRank = 0;
    /// <summary>
    /// The rank when the player can access the loot forge
    /// </summary>
    private int _forgeRank = 0;
    /// <summary>
    /// The rank when the player can travel from region to region to encounter dynamic regions
    /// </summary>
    private int _worldTravelRank = 0;
    /// <summary>
    /// The rank when the player will see popups
    /// </summary>
    private int _messageBoxRank = 0;
    /// <summary>
    /// Wire field 25. Like every rank it starts at 0, and Write sends it even if it was never set.
    /// </summary>
    private int _sideQuestRank = 0;
    /// <summary>
    /// Wire field 26.
    /// </summary>
    private int _dailyQuestRank = 0;
    /// <summary>
    /// Wire field 28, the highest id this class reads or writes.
    /// </summary>
    private int _promotionRank = 0;

    /// <summary>
    /// Resolves lazily: the first get passes RandomEncountersReinforcementsId to
    /// PartialHelper.GetComponent and keeps the result. The lookup repeats on every get while the
    /// cached value is null. Nothing in this class resets a non-null cache, so the first object
    /// found is the one returned from then on.
    /// </summary>
    public Encounter RandomEncountersReinforcements
    {
      get
      {
        if (_randomEncountersReinforcements == null)
        {
          _randomEncountersReinforcements = PartialHelper.GetComponent<Encounter>(RandomEncountersReinforcementsId);
        }
        return _randomEncountersReinforcements;
      }
    }

    /// <summary>
    /// Built on first get by handing the string-keyed RegionIds to PartialHelper.GetDictionary,
    /// which returns an Encounter-keyed map. Caching follows the same rule as
    /// RandomEncountersReinforcements.
    /// </summary>
    public Dictionary<Encounter, RegionType> Regions
    {
      get
      {
        if (_regions == null)
        {
          _regions = PartialHelper.GetDictionary<Encounter, RegionType>(RegionIds);
        }
        return _regions;
      }
    }

    /// <summary>
    /// Built on first get from CharacterIds through PartialHelper.GetDictionary. The result is
    /// cached until the instance is discarded.
    /// </summary>
    public Dictionary<Encounter, Character> Characters
    {
      get
      {
        if (_characters == null)
        {
          _characters = PartialHelper.GetDictionary<Encounter, Character>(CharacterIds);
        }
        return _characters;
      }
    }

    /// <summary>
    /// Built on first get from FactionIds, the map read from wire field 27, and then cached.
    /// </summary>
    public Dictionary<Encounter, Faction> Factions
    {
      get
      {
        if (_factions == null)
        {
          _factions = PartialHelper.GetDictionary<Encounter, Faction>(FactionIds);
        }
        return _factions;
      }
    }

    /// <summary>
    /// Resolved on first get from LootIncentivePopupId and then cached, as with
    /// RandomEncountersReinforcements.
    /// </summary>
    public Encounter LootIncentivePopup
    {
      get
      {
        if (_lootIncentivePopup == null)
        {
          _lootIncentivePopup = PartialHelper.GetComponent<Encounter>(LootIncentivePopupId);
        }
        return _lootIncentivePopup;
      }
    }

    /// <summary>
    /// Built on first get by passing DefaultAIDifficultyIds to PartialHelper.GetList, then cached
    /// in _defaultAIDifficulties.
    /// </summary>
    public List<UnlockRequirementAIDifficulty> DefaultAIDifficulties
    {
      get
      {
        if (_defaultAIDifficulties == null)
        {
          _defaultAIDifficulties = PartialHelper.GetList<UnlockRequirementAIDifficulty>(DefaultAIDifficultyIds);
        }
        return _defaultAIDifficulties;
      }
    }

    /// <summary>
    /// UnlockConfiguration Id
    /// </summary>
    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // The flag is raised before the value is stored and stays true even when null is assigned,
        // which is why ToString also checks for null.
        __isset.id = true;
        _id = value;
      }
    }
    public string RandomEncountersReinforcementsId
    {
      get
      {
        return _randomEncountersReinforcementsId;
      }
      set
      {
        __isset.randomEncountersReinforcementsId = true;
        _randomEncountersReinforcementsId = value;
      }
    }
    /// <summary>
    /// Unlock Binding Of Encounter Id to Region Types
    /// </summary>
    public Dictionary<string, RegionType> RegionIds
    {
      get
      {
        return _regionIds;
      }
      set
      {
        __isset.regionIds = true;
        _regionIds = value;
      }
    }
    public Dictionary<string, string> CharacterIds
    {
      get
      {
        return _characterIds;
      }
      set
      {
        __isset.characterIds = true;
        _characterIds = value;
      }
    }
    public Dictionary<string, string> FactionIds
    {
      get
      {
        return _factionIds;
      }
      set
      {
        __isset.factionIds = true;
        _factionIds = value;
      }
    }
    public string LootIncentivePopupId
    {
      get
      {
        return _lootIncentivePopupId;
      }
      set
      {
        __isset.lootIncentivePopupId = true;
        _lootIncentivePopupId = value;
      }
    }
    public List<string> DefaultAIDifficultyIds
    {
      get
      {
        return _defaultAIDifficultyIds;
      }
      set
      {
        __isset.defaultAIDifficultyIds = true;
        _defaultAIDifficultyIds = value;
      }
    }
    /// <summary>
    /// The rank when random encounters can appear on the player's map
    /// </summary>
    public int RandomEncounterRank
    {
      get
      {
        return _randomEncounterRank;
      }
      set
      {
        // Raising the flag is what lets ToString print this rank. Write sends the rank whether or
        // not the flag is set.
        __isset.randomEncounterRank = true;
        _randomEncounterRank = value;
      }
    }
    /// <summary>
    /// The rank when the player can participate in pvp multiplayer battles
    /// </summary>
    public int MultiplayerRank
    {
      get
      {
        return _multiplayerRank;
      }
      set
      {
        __isset.multiplayerRank = true;
        _multiplayerRank = value;
      }
    }
    /// <summary>
    /// The rank when the player has access to event tiles
    /// </summary>
    public int EventsRank
    {
      get
      {
        return _eventsRank;
      }
      set
      {
        __isset.eventsRank = true;
        _eventsRank = value;
      }
    }
    /// <summary>
    /// The rank when the player has access to exotic tiles
    /// </summary>
    public int ExoticRank
    {
      get
      {
        return _exoticRank;
      }
      set
      {
        __isset.exoticRank = true;
        _exoticRank = value;
      }
    }
    /// <summary>
    /// The rank when the player has access to focus tiles
    /// </summary>
    public int FocusRank
    {
      get
      {
        return _focusRank;
      }
      set
      {
        __isset.focusRank = true;
        _focusRank = value;
      }
    }
    /// <summary>
    /// The rank when the player has access to receive and complete daily bounties
    /// </summary>
    public int DailyBountiesRank
    {
      get
      {
        return _dailyBountiesRank;
      }
      set
      {
        __isset.dailyBountiesRank = true;
        _dailyBountiesRank = value;
      }
    }
    /// <summary>
    /// The rank when the player can access the loot forge
    /// </summary>
    public int ForgeRank
    {
      get
      {
        return _forgeRank;
      }
      set
      {
        __isset.forgeRank = true;
        _forgeRank = value;
      }
    }
    /// <summary>
    /// The rank when the player can travel from region to region to encounter dynamic regions
    /// </summary>
    public int WorldTravelRank
    {
      get
      {
        return _worldTravelRank;
      }
      set
      {
        __isset.worldTravelRank = true;
        _worldTravelRank = value;
      }
    }
    /// <summary>
    /// The rank when the player will see popups
    /// </summary>
    public int MessageBoxRank
    {
      get
      {
        return _messageBoxRank;
      }
      set
      {
        __isset.messageBoxRank = true;
        _messageBoxRank = value;
      }
    }
    public int SideQuestRank
    {
      get
      {
        return _sideQuestRank;
      }
      set
      {
        __isset.sideQuestRank = true;
        _sideQuestRank = value;
      }
    }
    public int DailyQuestRank
    {
      get
      {
        return _dailyQuestRank;
      }
      set
      {
        __isset.dailyQuestRank = true;
        _dailyQuestRank = value;
      }
    }
    public int PromotionRank
    {
      get
      {
        return _promotionRank;
      }
      set
      {
        __isset.promotionRank = true;
        _promotionRank = value;
      }
    }

    /// <summary>
    /// Public and mutable presence flags. Within this class only the setters write them, and only
    /// ever to true; nothing here clears them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool randomEncountersReinforcementsId;
      public bool regionIds;
      public bool characterIds;
      public bool factionIds;
      public bool lootIncentivePopupId;
      public bool defaultAIDifficultyIds;
      public bool randomEncounterRank;
      public bool multiplayerRank;
      public bool eventsRank;
      public bool exoticRank;
      public bool focusRank;
      public bool dailyBountiesRank;
      public bool forgeRank;
      public bool worldTravelRank;
      public bool messageBoxRank;
      public bool sideQuestRank;
      public bool dailyQuestRank;
      public bool promotionRank;
    }

    /// <summary>
    /// Reads field headers until the Stop marker and dispatches on the field id. A field whose wire
    /// type does not match its id is skipped with TProtocolUtil.Skip. So is any id with no case,
    /// such as 2, 4, 7 to 12, 15, or anything above 28. Fields missing from the stream keep their
    /// current values and flags, and caches that are already resolved are left untouched.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // The loop has no count and ends only on the Stop field, so a stream that lacks it cannot
      // finish normally.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              RandomEncountersReinforcementsId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary is made for each occurrence of field 5, so a repeated field
                // replaces the map instead of merging into it. Within one map, a repeated key
                // keeps its last value because the indexer overwrites.
                RegionIds = new Dictionary<string, RegionType>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  string _key2;
                  RegionType _val3;
                  _key2 = iprot.ReadString();
                  // The I32 is cast to RegionType with no range check; C# keeps any value, for
                  // example 42, even when no named member matches it.
                  _val3 = (RegionType)iprot.ReadI32();
                  RegionIds[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                // As with regions, a new map per occurrence: last occurrence wins, and within a
                // map the last value for a key wins.
                CharacterIds = new Dictionary<string, string>();
                TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  string _key6;
                  string _val7;
                  _key6 = iprot.ReadString();
                  _val7 = iprot.ReadString();
                  CharacterIds[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Factions use id 27 although this case sits between 6 and 13; dispatch is by id, so the
          // order of cases has no effect.
          case 27:
            if (field.Type == TType.Map) {
              {
                FactionIds = new Dictionary<string, string>();
                TMap _map8 = iprot.ReadMapBegin();
                for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
                {
                  string _key10;
                  string _val11;
                  _key10 = iprot.ReadString();
                  _val11 = iprot.ReadString();
                  FactionIds[_key10] = _val11;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              LootIncentivePopupId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, and duplicates and order from the stream
                // are kept.
                DefaultAIDifficultyIds = new List<string>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  string _elem14;
                  _elem14 = iprot.ReadString();
                  DefaultAIDifficultyIds.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            // Every rank case accepts only I32. A rank sent with another wire type is skipped and
            // keeps its previous value.
            if (field.Type == TType.I32) {
              RandomEncounterRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              MultiplayerRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              EventsRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              ExoticRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              FocusRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              DailyBountiesRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              ForgeRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              WorldTravelRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              MessageBoxRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              SideQuestRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              DailyQuestRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.I32) {
              PromotionRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are consumed whole by Skip, so the next ReadFieldBegin starts at a field
          // boundary.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ascending id order, reusing one TField for every header. Reference fields
    /// are written only when non-null. The resolved Encounter, dictionary and list properties are
    /// never written, so only the ids cross the wire.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UnlockConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (RandomEncountersReinforcementsId != null) {
        field.Name = "randomEncountersReinforcementsId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RandomEncountersReinforcementsId);
        oprot.WriteFieldEnd();
      }
      if (RegionIds != null) {
        field.Name = "regionIds";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header declares string keys, I32 values and the count in advance, so the loop must
          // emit exactly Count key/value pairs. Each RegionType goes out as its int value.
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, RegionIds.Count));
          foreach (string _iter15 in RegionIds.Keys)
          {
            oprot.WriteString(_iter15);
            oprot.WriteI32((int)RegionIds[_iter15]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CharacterIds != null) {
        field.Name = "characterIds";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // Both keys and values are strings here. Changing the map while this loop runs would
          // throw from the enumerator.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, CharacterIds.Count));
          foreach (string _iter16 in CharacterIds.Keys)
          {
            oprot.WriteString(_iter16);
            oprot.WriteString(CharacterIds[_iter16]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LootIncentivePopupId != null) {
        field.Name = "lootIncentivePopupId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootIncentivePopupId);
        oprot.WriteFieldEnd();
      }
      if (DefaultAIDifficultyIds != null) {
        field.Name = "defaultAIDifficultyIds";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          // The element count is declared in advance; every element is written with WriteString.
          oprot.WriteListBegin(new TList(TType.String, DefaultAIDifficultyIds.Count));
          foreach (string _iter17 in DefaultAIDifficultyIds)
          {
            oprot.WriteString(_iter17);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Ranks have no null state, so all eleven are always written. A reader then gets 0 for a
      // rank that was never set, instead of finding the field absent.
      field.Name = "randomEncounterRank";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RandomEncounterRank);
      oprot.WriteFieldEnd();
      field.Name = "multiplayerRank";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MultiplayerRank);
      oprot.WriteFieldEnd();
      field.Name = "eventsRank";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventsRank);
      oprot.WriteFieldEnd();
      field.Name = "exoticRank";
      field.Type = TType.I32;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExoticRank);
      oprot.WriteFieldEnd();
      field.Name = "focusRank";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(FocusRank);
      oprot.WriteFieldEnd();
      field.Name = "dailyBountiesRank";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyBountiesRank);
      oprot.WriteFieldEnd();
      field.Name = "forgeRank";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ForgeRank);
      oprot.WriteFieldEnd();
      field.Name = "worldTravelRank";
      field.Type = TType.I32;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WorldTravelRank);
      oprot.WriteFieldEnd();
      field.Name = "messageBoxRank";
      field.Type = TType.I32;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MessageBoxRank);
      oprot.WriteFieldEnd();
      field.Name = "sideQuestRank";
      field.Type = TType.I32;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SideQuestRank);
      oprot.WriteFieldEnd();
      field.Name = "dailyQuestRank";
      field.Type = TType.I32;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyQuestRank);
      oprot.WriteFieldEnd();
      // Field 27 is written here to keep ids ascending between 26 and 28.
      if (FactionIds != null) {
        field.Name = "factionIds";
        field.Type = TType.Map;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, FactionIds.Count));
          foreach (string _iter18 in FactionIds.Keys)
          {
            oprot.WriteString(_iter18);
            oprot.WriteString(FactionIds[_iter18]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "promotionRank";
      field.Type = TType.I32;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PromotionRank);
      oprot.WriteFieldEnd();
      // The Stop marker ends the struct; Read's loop relies on it to exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists only fields whose flag is set, and reference fields only when they are also non-null.
    /// __first keeps a comma off the first entry. Example: after setting only Id = "a" and
    /// ForgeRank = 3, the result is UnlockConfiguration(Id: a, ForgeRank: 3).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UnlockConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (RandomEncountersReinforcementsId != null && __isset.randomEncountersReinforcementsId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncountersReinforcementsId: ");
        __sb.Append(RandomEncountersReinforcementsId);
      }
      if (RegionIds != null && __isset.regionIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RegionIds: ");
        // Collections are appended through their own ToString, not element by element.
        __sb.Append(RegionIds);
      }
      if (CharacterIds != null && __isset.characterIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterIds: ");
        __sb.Append(CharacterIds);
      }
      if (FactionIds != null && __isset.factionIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionIds: ");
        __sb.Append(FactionIds);
      }
      if (LootIncentivePopupId != null && __isset.lootIncentivePopupId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootIncentivePopupId: ");
        __sb.Append(LootIncentivePopupId);
      }
      if (DefaultAIDifficultyIds != null && __isset.defaultAIDifficultyIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultAIDifficultyIds: ");
        __sb.Append(DefaultAIDifficultyIds);
      }
      // A rank is shown whenever its flag is set, including a value of 0. A rank that was never
      // set is hidden even though Write still sends it.
      if (__isset.randomEncounterRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterRank: ");
        __sb.Append(RandomEncounterRank);
      }
      if (__isset.multiplayerRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerRank: ");
        __sb.Append(MultiplayerRank);
      }
      if (__isset.eventsRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventsRank: ");
        __sb.Append(EventsRank);
      }
      if (__isset.exoticRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExoticRank: ");
        __sb.Append(ExoticRank);
      }
      if (__isset.focusRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FocusRank: ");
        __sb.Append(FocusRank);
      }
      if (__isset.dailyBountiesRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountiesRank: ");
        __sb.Append(DailyBountiesRank);
      }
      if (__isset.forgeRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForgeRank: ");
        __sb.Append(ForgeRank);
      }
      if (__isset.worldTravelRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorldTravelRank: ");
        __sb.Append(WorldTravelRank);
      }
      if (__isset.messageBoxRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageBoxRank: ");
        __sb.Append(MessageBoxRank);
      }
      if (__isset.sideQuestRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SideQuestRank: ");
        __sb.Append(SideQuestRank);
      }
      if (__isset.dailyQuestRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyQuestRank: ");
        __sb.Append(DailyQuestRank);
      }
      if (__isset.promotionRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionRank: ");
        __sb.Append(PromotionRank);
      }
      // With no flagged fields the result is just UnlockConfiguration().
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
