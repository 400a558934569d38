/*
 * Holds a player's daily bounty set: the id of the set, the next reset time and the progress of
 * each bounty, keyed by string in a map of DailyBountyStateItem values. Read and Write move it
 * through a Thrift protocol. Read assigns through the property setters, so the Isset flags end up
 * marking which fields were present in the stream. Write sends only fields whose flag is set and
 * whose value is non-null. Each map value reads and writes itself through
 * DailyBountyStateItem.Read and Write, nested inside this struct.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// The daily bounty set of the player, its progress and when it resets (milliseconds since the epoch).
  /// </summary>
  [Serializable]
  public class DailyBountiesProgressItem : TBase
  {
    private string _dailyBountiesDataId;
    private double _nextResetTime;
    private Dictionary<string, DailyBountyStateItem> _dailyBountyProgressions;

    /// <summary>
    /// Each flag turns true when its property setter runs, whether from code or from Read. Write
    /// checks these flags, so a field never assigned is left off the wire instead of being sent
    /// with its default value.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool dailyBountiesDataId;
      public bool nextResetTime;
      public bool dailyBountyProgressions;
    }

    public Isset __isset;

    public DailyBountiesProgressItem() {
    }

    public string DailyBountiesDataId {
      get {
        return _dailyBountiesDataId;
      }
      set {
        __isset.dailyBountiesDataId = true;
        this._dailyBountiesDataId = value;
      }
    }

    public double NextResetTime {
      get {
        return _nextResetTime;
      }
      set {
        __isset.nextResetTime = true;
        this._nextResetTime = value;
      }
    }

    public Dictionary<string, DailyBountyStateItem> DailyBountyProgressions {
      get {
        return _dailyBountyProgressions;
      }
      set {
        __isset.dailyBountyProgressions = true;
        this._dailyBountyProgressions = value;
      }
    }

    /// <summary>
    /// Loops over fields until the protocol returns a Stop field. Each field is matched on both its
    /// ID and its expected type. A field with a known ID but the wrong type, or an unknown ID, is
    /// passed to TProtocolUtil.Skip, which consumes its bytes so that the next ReadFieldBegin
    /// starts at a field boundary.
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
              DailyBountiesDataId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              NextResetTime = iprot.ReadDouble();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              // The map is built in a local dictionary and assigned only after ReadMapEnd, so the
              // property and its flag are set only when the whole map has been read. If a key
              // repeats, the indexer assignment keeps the later entry.
              Dictionary<string, DailyBountyStateItem> _map1 = new Dictionary<string, DailyBountyStateItem>();
              TMap _tmap2 = iprot.ReadMapBegin();
              for (int _i3 = 0; _i3 < _tmap2.Count; ++_i3)
              {
                string _key4 = iprot.ReadString();
                DailyBountyStateItem _elem5 = new DailyBountyStateItem();
                _elem5.Read(iprot);
                _map1[_key4] = _elem5;
              }
              iprot.ReadMapEnd();
              DailyBountyProgressions = _map1;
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
      TStruct struc = new TStruct("DailyBountiesProgressItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks apply: a setter given null still marks the field as set, but the null check
      // keeps the field out of the output.
      if (DailyBountiesDataId != null && __isset.dailyBountiesDataId) {
        field.Name = "dailyBountiesDataId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DailyBountiesDataId);
        oprot.WriteFieldEnd();
      }
      // A double cannot be null, so only the flag decides. An explicitly assigned 0 is written,
      // while a value never assigned is omitted.
      if (__isset.nextResetTime) {
        field.Name = "nextResetTime";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(NextResetTime);
        oprot.WriteFieldEnd();
      }
      if (DailyBountyProgressions != null && __isset.dailyBountyProgressions) {
        field.Name = "dailyBountyProgressions";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, DailyBountyProgressions.Count));
        foreach (KeyValuePair<string, DailyBountyStateItem> _kv6 in DailyBountyProgressions)
        {
          oprot.WriteString(_kv6.Key);
          _kv6.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
