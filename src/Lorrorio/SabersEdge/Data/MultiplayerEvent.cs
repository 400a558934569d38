/*
 * Holds the player's state in one multiplayer event and moves it to and from a Thrift protocol,
 * with derived views for the rest of the game. Read assigns each known field through its property,
 * which marks __isset. Write sends only fields whose flag is set and, for strings and lists, whose
 * value is non-null. Event and Data are looked up lazily from game data: Event by EventId, and
 * Data by Event.ValueId, so Data depends on Event resolving first. BattleCost combines Data's cost
 * tiers with BattlesPlayed, and the date and master-id properties turn raw server strings into the
 * values EventInfo expects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A running multiplayer event, as GET /events gives it: whether the player joined it, the room, the
  /// battles played, the player's score and rank (from 0), and the leaderboards.
  /// </summary>
  [Serializable]
  public class MultiplayerEvent : EventInfo, TBase
  {
    /// <summary>
    /// Backing fields hold the raw wire values. Each property below sets the matching __isset flag
    /// on every assignment, so writing a field directly here would skip the flag that Write depends
    /// on.
    /// </summary>
    private int _id;
    private string _eventId;
    /// <summary>
    /// Kept as the server's raw string. EventEndDate and EventActivationDate parse it on every get
    /// rather than caching a DateTime.
    /// </summary>
    private string _eventEndDateISO;
    private string _eventActivationDateISO;
    /// <summary>
    /// May be null or empty, in which case MasterEventId falls back to EventId.
    /// </summary>
    private string _master_event_id;
    private bool _isJoined;
    private int _assignedRoomId;
    private int _battlesPlayed;
    private int _score;
    private int _rank;
    private int _percentileRank;
    private List<LeaderboardRow> _topLeaderboard;
    private List<LeaderboardRow> _personalLeaderboard;

    [Serializable]
    public struct Isset {
      public bool id;
      public bool eventId;
      public bool eventEndDateISO;
      public bool eventActivationDateISO;
      public bool master_event_id;
      public bool isJoined;
      public bool assignedRoomId;
      public bool battlesPlayed;
      public bool score;
      public bool rank;
      public bool percentileRank;
      public bool topLeaderboard;
      public bool personalLeaderboard;
    }

    /// <summary>
    /// Set by every property setter, including the ones Read calls. Write uses it to leave out
    /// fields never assigned, so a zero Score assigned explicitly is written while a never-assigned
    /// one is not.
    /// </summary>
    public Isset __isset;

    public MultiplayerEvent() {
    }

    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// Set this before Event is first read. Event caches its first non-null lookup and does not
    /// look up again when EventId changes.
    /// </summary>
    public override string EventId {
      get {
        return _eventId;
      }
      set {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public string EventEndDateISO {
      get {
        return _eventEndDateISO;
      }
      set {
        __isset.eventEndDateISO = true;
        this._eventEndDateISO = value;
      }
    }

    public string EventActivationDateISO {
      get {
        return _eventActivationDateISO;
      }
      set {
        __isset.eventActivationDateISO = true;
        this._eventActivationDateISO = value;
      }
    }

    public string Master_event_id {
      get {
        return _master_event_id;
      }
      set {
        __isset.master_event_id = true;
        this._master_event_id = value;
      }
    }

    public bool IsJoined {
      get {
        return _isJoined;
      }
      set {
        __isset.isJoined = true;
        this._isJoined = value;
      }
    }

    public int AssignedRoomId {
      get {
        return _assignedRoomId;
      }
      set {
        __isset.assignedRoomId = true;
        this._assignedRoomId = value;
      }
    }

    public int BattlesPlayed {
      get {
        return _battlesPlayed;
      }
      set {
        __isset.battlesPlayed = true;
        this._battlesPlayed = value;
      }
    }

    public int Score {
      get {
        return _score;
      }
      set {
        __isset.score = true;
        this._score = value;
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

    public int PercentileRank {
      get {
        return _percentileRank;
      }
      set {
        __isset.percentileRank = true;
        this._percentileRank = value;
      }
    }

    public List<LeaderboardRow> TopLeaderboard {
      get {
        return _topLeaderboard;
      }
      set {
        __isset.topLeaderboard = true;
        this._topLeaderboard = value;
      }
    }

    public List<LeaderboardRow> PersonalLeaderboard {
      get {
        return _personalLeaderboard;
      }
      set {
        __isset.personalLeaderboard = true;
        this._personalLeaderboard = value;
      }
    }

    /// <summary>
    /// Null means not yet resolved, so a lookup that returns null is tried again on every get of
    /// Event.
    /// </summary>
    private Event _event;

    /// <summary>
    /// The event of the game data this one runs, found by EventId unless set.
    /// </summary>
    public override Event Event {
      // Assigning Event directly skips the lookup. Assigning null makes the next get look up by
      // EventId again.
      get {
        if (_event == null) {
          _event = PartialHelper.GetComponent<Event>(EventId);
        }
        return _event;
      }
      set {
        _event = value;
      }
    }

    /// <summary>
    /// Cache for Data; it follows the same null-means-unresolved rule as _event.
    /// </summary>
    private MultiplayerEventData _data;

    /// <summary>
    /// The multiplayer data (quests, costs, rewards) of the event: the value its Event points to.
    /// </summary>
    public MultiplayerEventData Data {
      get {
        // Event is checked first so the lookup never runs without one. A null result is not cached
        // and is retried next time. A non-null result stays cached even if Event is later
        // replaced.
        if (_data == null && Event != null) {
          _data = PartialHelper.GetComponent<MultiplayerEventData>(Event.ValueId);
        }
        return _data;
      }
    }

    /// <summary>
    /// The price of the next battle. The costs of the event come in tiers: the first Count battles
    /// cost the first tier's Cost, the next ones the second tier's, and so on. Null once every tier
    /// is used up: the player has no battle left.
    /// </summary>
    public Currency BattleCost {
      get {
        // Missing Data or Costs also yields null, the same value as exhausted tiers, so callers
        // cannot tell "no event data" from "no battles left".
        if (Data == null || Data.Costs == null) {
          return null;
        }
        // battles counts down through the tiers. With a Count 3 tier at cost A and a Count 2 tier
        // at cost B, BattlesPlayed 4 skips the first tier (4 >= 3, leaving 1) and stops in the
        // second (1 < 2), giving B. BattlesPlayed 5 leaves 0 after both tiers and returns null.
        int battles = BattlesPlayed;
        foreach (MultiplayerEventCostData tier in Data.Costs) {
          // A tier with Count 0 never matches and subtracts nothing, so it is passed over. An
          // unread BattlesPlayed is 0, which picks the first tier with a positive Count.
          if (battles < tier.Count) {
            return tier.Cost;
          }
          battles -= tier.Count;
        }
        return null;
      }
    }

    /// <summary>
    /// An event without an end date never ends.
    /// </summary>
    public override DateTime EventEndDate {
      get {
        // DateTime.MaxValue compares as later than any real date, so an event with no end date is
        // never past its end.
        return ParseServerDate(EventEndDateISO, DateTime.MaxValue);
      }
    }

    public override DateTime EventActivationDate {
      get {
        // A missing activation date gives DateTime.MinValue, which compares as earlier than any
        // real date.
        return ParseServerDate(EventActivationDateISO, DateTime.MinValue);
      }
    }

    /// <summary>
    /// The event this one is an occurrence of; an event sent without one is its own master.
    /// </summary>
    public override string MasterEventId {
      get {
        // Empty is treated like null, so a blank master id from the server also falls back to
        // EventId.
        return string.IsNullOrEmpty(Master_event_id) ? EventId : Master_event_id;
      }
    }

    /// <summary>
    /// A date the server sends as ISO 8601, in UTC; an empty one gives the fallback.
    /// </summary>
    private static DateTime ParseServerDate(string iso, DateTime fallback) {
      // Only null or empty gives the fallback. Whitespace or a malformed string reaches
      // DateTime.Parse, which throws FormatException, and does so on every get of the calling
      // property.
      if (string.IsNullOrEmpty(iso)) {
        return fallback;
      }
      // AssumeUniversal reads a string with no offset as UTC, and AdjustToUniversal converts one
      // with an offset to UTC. So 10:00 at +02:00 comes back as 08:00 with Kind Utc.
      return DateTime.Parse(iso, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
    }

    /// <summary>
    /// Fields may arrive in any order and are matched by ID. Unknown IDs, and known IDs with an
    /// unexpected wire type, are skipped, leaving the earlier value and its __isset flag untouched.
    /// Reading into an instance that already holds data keeps any field the stream does not carry.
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
              Id = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              EventId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              EventEndDateISO = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              EventActivationDateISO = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Master_event_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              IsJoined = iprot.ReadBool();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              AssignedRoomId = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              BattlesPlayed = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Score = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              PercentileRank = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              // The list is built in a local and assigned whole after ReadListEnd, so an exception
              // from a row leaves TopLeaderboard as it was.
              List<LeaderboardRow> _list1 = new List<LeaderboardRow>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                LeaderboardRow _elem4 = new LeaderboardRow();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              TopLeaderboard = _list1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              // Same pattern for the personal leaderboard. Both lists are replaced on read, never
              // appended to.
              List<LeaderboardRow> _list5 = new List<LeaderboardRow>();
              TList _tlist6 = iprot.ReadListBegin();
              for (int _i7 = 0; _i7 < _tlist6.Count; ++_i7)
              {
                LeaderboardRow _elem8 = new LeaderboardRow();
                _elem8.Read(iprot);
                _list5.Add(_elem8);
              }
              iprot.ReadListEnd();
              PersonalLeaderboard = _list5;
            } else {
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
    /// Field names and IDs here must match Read's cases for the data to round-trip. Value fields go
    /// out only when their flag is set. Strings and lists also need a non-null value, so a default
    /// instance writes nothing but the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MultiplayerEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (EventId != null && __isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventId);
        oprot.WriteFieldEnd();
      }
      if (EventEndDateISO != null && __isset.eventEndDateISO) {
        field.Name = "eventEndDateISO";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventEndDateISO);
        oprot.WriteFieldEnd();
      }
      if (EventActivationDateISO != null && __isset.eventActivationDateISO) {
        field.Name = "eventActivationDateISO";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventActivationDateISO);
        oprot.WriteFieldEnd();
      }
      if (Master_event_id != null && __isset.master_event_id) {
        field.Name = "master_event_id";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Master_event_id);
        oprot.WriteFieldEnd();
      }
      if (__isset.isJoined) {
        field.Name = "isJoined";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsJoined);
        oprot.WriteFieldEnd();
      }
      if (__isset.assignedRoomId) {
        field.Name = "assignedRoomId";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AssignedRoomId);
        oprot.WriteFieldEnd();
      }
      if (__isset.battlesPlayed) {
        field.Name = "battlesPlayed";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BattlesPlayed);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.percentileRank) {
        field.Name = "percentileRank";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PercentileRank);
        oprot.WriteFieldEnd();
      }
      if (TopLeaderboard != null && __isset.topLeaderboard) {
        field.Name = "topLeaderboard";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        // The element type is written as Struct with the current count. Changing the list during
        // the foreach below throws InvalidOperationException.
        oprot.WriteListBegin(new TList(TType.Struct, TopLeaderboard.Count));
        foreach (LeaderboardRow _iter9 in TopLeaderboard)
        {
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (PersonalLeaderboard != null && __isset.personalLeaderboard) {
        field.Name = "personalLeaderboard";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, PersonalLeaderboard.Count));
        foreach (LeaderboardRow _iter10 in PersonalLeaderboard)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct; Read's loop ends only when it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
