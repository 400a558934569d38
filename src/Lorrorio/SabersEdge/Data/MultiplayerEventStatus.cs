/*
 * Carries a player's standing in a named multiplayer event as four optional Thrift fields, read
 * and written by Read and Write. Unlike the other data classes shown, it derives only from TBase.
 * Its Write decides what to send from the __isset flags, so an unset score, rank or percentile is
 * left out rather than sent as 0.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Where the player stands in a multiplayer event: score, rank (from 0) and percentile.
  /// </summary>
  [Serializable]
  public class MultiplayerEventStatus : TBase
  {
    private string _eventName;
    private int _score;
    private int _rank;
    private int _percentileRank;

    [Serializable]
    public struct Isset {
      public bool eventName;
      public bool score;
      public bool rank;
      public bool percentileRank;
    }

    /// <summary>
    /// Each property setter sets its flag to true, and nothing here clears it. Write reads these
    /// flags, so assigning a property, even to 0, is what makes it appear in the output.
    /// </summary>
    public Isset __isset;

    public MultiplayerEventStatus() {
    }

    public string EventName {
      get {
        return _eventName;
      }
      set {
        __isset.eventName = true;
        this._eventName = value;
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

    /// <summary>
    /// Each recognised field goes through its setter, so after a read the flags show which of
    /// fields 1 to 4 arrived with the right type. A field skipped for a wrong type leaves its flag
    /// false. Reading into a reused instance keeps earlier values and flags for any field the new
    /// input lacks.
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
            if (field.Type == TType.String) {
              EventName = iprot.ReadString();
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
              Rank = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              PercentileRank = iprot.ReadI32();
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
      TStruct struc = new TStruct("MultiplayerEventStatus");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks are needed for the string: setting EventName to null still sets the flag, but
      // there is nothing to write, so that case is left out.
      if (EventName != null && __isset.eventName) {
        field.Name = "eventName";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventName);
        oprot.WriteFieldEnd();
      }
      // Example: a status read from input holding only fields 1 and 2 writes back just eventName
      // and score, while rank and percentileRank stay absent instead of turning into 0.
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.percentileRank) {
        field.Name = "percentileRank";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PercentileRank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
