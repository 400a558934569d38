/*
 * Holds the saved result of a won encounter (a rating, two reward timestamps and a daily refresh
 * count) and moves it to and from a Thrift protocol. Each property setter marks its flag in
 * __isset, and Read fills the properties through those setters. Write emits only the fields whose
 * flag is set, so a field never assigned or read is left out of the output entirely rather than
 * written as zero. Read and Write must agree on field IDs 1 to 4 and their wire types.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// What the player did in an encounter already won: best rating and the character reward draws.
  /// </summary>
  [Serializable]
  public class EncounterCompletion : TBase
  {
    private int _rating;
    private double _lastRewardCharacterLootTimestamp;
    private double _lastRewardCharacterRefreshTimestamp;
    private int _rewardCharacterRefreshCountToday;

    [Serializable]
    public struct Isset {
      public bool rating;
      public bool lastRewardCharacterLootTimestamp;
      public bool lastRewardCharacterRefreshTimestamp;
      public bool rewardCharacterRefreshCountToday;
    }

    /// <summary>
    /// Per-field presence flags; setters turn them on and nothing in this class turns them off, so
    /// clearing one by hand is the only way to drop an assigned field from Write.
    /// </summary>
    public Isset __isset;

    public EncounterCompletion() {
    }

    public int Rating {
      get {
        return _rating;
      }
      set {
        __isset.rating = true;
        this._rating = value;
      }
    }

    public double LastRewardCharacterLootTimestamp {
      get {
        return _lastRewardCharacterLootTimestamp;
      }
      set {
        __isset.lastRewardCharacterLootTimestamp = true;
        this._lastRewardCharacterLootTimestamp = value;
      }
    }

    public double LastRewardCharacterRefreshTimestamp {
      get {
        return _lastRewardCharacterRefreshTimestamp;
      }
      set {
        __isset.lastRewardCharacterRefreshTimestamp = true;
        this._lastRewardCharacterRefreshTimestamp = value;
      }
    }

    public int RewardCharacterRefreshCountToday {
      get {
        return _rewardCharacterRefreshCountToday;
      }
      set {
        __isset.rewardCharacterRefreshCountToday = true;
        this._rewardCharacterRefreshCountToday = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker. A known ID with the wrong wire type, or an unknown ID,
    /// is skipped so data with other fields still loads. Fields absent from the input keep their
    /// current values and flags.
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
              // Assigning through the property rather than the field sets the isset flag, which is
              // what lets Write emit this value again.
              Rating = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              LastRewardCharacterLootTimestamp = iprot.ReadDouble();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              LastRewardCharacterRefreshTimestamp = iprot.ReadDouble();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              RewardCharacterRefreshCountToday = iprot.ReadI32();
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
      TStruct struc = new TStruct("EncounterCompletion");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Gating on the flag instead of the value means a rating of 0 that was set explicitly is
      // still written, while an unset one is omitted.
      if (__isset.rating) {
        field.Name = "rating";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rating);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastRewardCharacterLootTimestamp) {
        field.Name = "lastRewardCharacterLootTimestamp";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(LastRewardCharacterLootTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastRewardCharacterRefreshTimestamp) {
        field.Name = "lastRewardCharacterRefreshTimestamp";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(LastRewardCharacterRefreshTimestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.rewardCharacterRefreshCountToday) {
        field.Name = "rewardCharacterRefreshCountToday";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RewardCharacterRefreshCountToday);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
