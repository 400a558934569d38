/*
 * Holds the list of opponents offered by matchmaking and moves it to and from a Thrift protocol.
 * Read creates a fresh list for field 1 and reads each MatchmakingOpponent with that type's own
 * Read on the same stream. It stores the list through Matches, which marks it in __isset. Write
 * sends the list only when it is non-null and marked.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /multiplayer/matchmaking/match: the opponents to choose from.
  /// </summary>
  [Serializable]
  public class ServiceResponseMultiplayerGetMatches : TBase
  {
    private List<MatchmakingOpponent> _matches;

    [Serializable]
    public struct Isset {
      public bool matches;
    }

    public Isset __isset;

    public ServiceResponseMultiplayerGetMatches() {
    }

    public List<MatchmakingOpponent> Matches {
      get {
        return _matches;
      }
      set {
        __isset.matches = true;
        this._matches = value;
      }
    }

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
            if (field.Type == TType.List) {
              List<MatchmakingOpponent> _list1 = new List<MatchmakingOpponent>();
              TList _tlist2 = iprot.ReadListBegin();
              // The element count comes from the list header. A count of zero gives an empty list,
              // so an empty answer and a missing one differ: Matches is empty in the first and
              // null in the second.
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                MatchmakingOpponent _elem4 = new MatchmakingOpponent();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              Matches = _list1;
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
      TStruct struc = new TStruct("ServiceResponseMultiplayerGetMatches");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Matches != null && __isset.matches) {
        field.Name = "matches";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header counts Matches as it stands when Write starts, and each opponent then writes
        // itself in order, so the list must not change during the call.
        oprot.WriteListBegin(new TList(TType.Struct, Matches.Count));
        foreach (MatchmakingOpponent _iter5 in Matches)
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
