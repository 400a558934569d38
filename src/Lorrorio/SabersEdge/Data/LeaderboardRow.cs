/*
 * Carries one leaderboard entry as a Thrift struct with fields 1 to 4: a name, a score, a
 * reputation rank, and whether the row is the local player. Setters raise __isset flags, and Read
 * assigns through them. Write sends only flagged fields, so field presence survives a read and
 * write round trip.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// One row of a multiplayer event leaderboard.
  /// </summary>
  [Serializable]
  public class LeaderboardRow : TBase
  {
    private string _name;
    private int _score;
    private int _reputationRank;
    private bool _isSelf;

    [Serializable]
    public struct Isset {
      public bool name;
      public bool score;
      public bool reputationRank;
      public bool isSelf;
    }

    /// <summary>
    /// All flags are false on construction, so a row built without setters writes nothing but Stop.
    /// </summary>
    public Isset __isset;

    public LeaderboardRow() {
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

    /// <summary>
    /// Score and ReputationRank are plain ints with no range checks. A zero that was set is still
    /// written, unlike an unset one.
    /// </summary>
    public int Score {
      get {
        return _score;
      }
      set {
        __isset.score = true;
        this._score = value;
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

    /// <summary>
    /// IsSelf is carried as data; nothing here compares Name against a current player.
    /// </summary>
    public bool IsSelf {
      get {
        return _isSelf;
      }
      set {
        __isset.isSelf = true;
        this._isSelf = value;
      }
    }

    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields are taken by id in any order until Stop. Wrong wire types and unknown ids are
        // skipped so the stream stays aligned.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Score = iprot.ReadI32();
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
            if (field.Type == TType.Bool) {
              IsSelf = iprot.ReadBool();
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
      TStruct struc = new TStruct("LeaderboardRow");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Name also has to be non-null: assigning null raises the flag, but the field is still left
      // out.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Written only when flagged. For example, a row read with only fields 1 and 2 writes back
      // name and score and nothing else.
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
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
      if (__isset.isSelf) {
        field.Name = "isSelf";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsSelf);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
