/*
 * Holds one opponent as received from matchmaking: account id, name, two rank values and a list of
 * CharacterItem, all moved to and from a Thrift struct. Every setter raises its __isset flag, and
 * Read goes through the setters, so the flags record which fields arrived. Write sends a field
 * only when its flag is set, and reference fields only when they are also not null. A received
 * opponent is therefore written back with just the fields it came with.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// An opponent offered by the matchmaking: who it is, its ranks and its crew.
  /// </summary>
  [Serializable]
  public class MatchmakingOpponent : TBase
  {
    /// <summary>
    /// A missing account id reads as 0; __isset.accountId tells whether a 0 was actually received.
    /// </summary>
    private int _accountId;
    private string _name;
    /// <summary>
    /// Both ranks are kept exactly as received; nothing in this class orders or checks them.
    /// </summary>
    private int _reputationRank;
    private int _leaderboardRank;
    private List<CharacterItem> _characters;

    [Serializable]
    public struct Isset {
      public bool accountId;
      public bool name;
      public bool reputationRank;
      public bool leaderboardRank;
      public bool characters;
    }

    public Isset __isset;

    public MatchmakingOpponent() {
    }

    public int AccountId {
      get {
        return _accountId;
      }
      set {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

    public string Name {
      get {
        return _name;
      }
      set {
        __isset.name = true;
        this._name = value;
      }
    }

    public int ReputationRank {
      get {
        return _reputationRank;
      }
      set {
        __isset.reputationRank = true;
        this._reputationRank = value;
      }
    }

    public int LeaderboardRank {
      get {
        return _leaderboardRank;
      }
      set {
        __isset.leaderboardRank = true;
        this._leaderboardRank = value;
      }
    }

    public List<CharacterItem> Characters {
      get {
        return _characters;
      }
      set {
        __isset.characters = true;
        this._characters = value;
      }
    }

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields are taken in whatever order they come. An id outside 1 to 5, or a known id with
        // an unexpected wire type, is skipped so the stream stays aligned for the next field.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              AccountId = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ReputationRank = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              LeaderboardRank = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              // Each CharacterItem reads its own struct from the stream. The list is assigned once
              // after ReadListEnd, so Characters keeps its earlier value if the field is absent or
              // skipped.
              List<CharacterItem> _list1 = new List<CharacterItem>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                CharacterItem _elem4 = new CharacterItem();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              Characters = _list1;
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MatchmakingOpponent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Int fields are written on the flag alone: an AccountId set to 0 is sent, while one never
      // set is not.
      if (__isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AccountId);
        oprot.WriteFieldEnd();
      }
      // Name needs both its flag and a non-null value. Setting it to null keeps it out of the
      // output even though the flag is on.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.reputationRank) {
        field.Name = "reputationRank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ReputationRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.leaderboardRank) {
        field.Name = "leaderboardRank";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LeaderboardRank);
        oprot.WriteFieldEnd();
      }
      if (Characters != null && __isset.characters) {
        field.Name = "characters";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // The element count comes from Characters.Count, and each CharacterItem writes itself in
        // list order.
        oprot.WriteListBegin(new TList(TType.Struct, Characters.Count));
        foreach (CharacterItem _iter5 in Characters)
        {
          _iter5.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
