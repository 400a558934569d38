/*
 * Carries the two lists of running events, single-player and multiplayer, and moves them over a
 * Thrift protocol. Read fills each list through its property setter, and that setter raises the
 * matching flag in __isset. Write emits a list only when it is non-null and its flag is raised, so
 * a list assigned directly through the property is sent, while a list the object never received is
 * left out. Each element is a struct that reads and writes itself through its own Read and Write.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /events: the running single player and multiplayer events.
  /// </summary>
  [Serializable]
  public class Events : TBase
  {
    /// <summary>
    /// Stays null until its property is set or Read receives field 1. Write skips it while it is
    /// null.
    /// </summary>
    private List<SingleplayerEvent> _singleplayerEventList;
    private List<MultiplayerEvent> _multiplayerEventList;

    /// <summary>
    /// Holds one flag per field. A setter raises its flag even when it is handed null, so a raised
    /// flag only means that the setter ran.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool singleplayerEventList;
      public bool multiplayerEventList;
    }

    public Isset __isset;

    public Events() {
    }

    public List<SingleplayerEvent> SingleplayerEventList {
      get {
        return _singleplayerEventList;
      }
      set {
        __isset.singleplayerEventList = true;
        this._singleplayerEventList = value;
      }
    }

    public List<MultiplayerEvent> MultiplayerEventList {
      get {
        return _multiplayerEventList;
      }
      set {
        __isset.multiplayerEventList = true;
        this._multiplayerEventList = value;
      }
    }

    /// <summary>
    /// Loops over incoming fields until the Stop marker and picks a branch by field ID. Any other
    /// ID, or a known ID that arrives with a type other than List, is skipped whole so that the
    /// stream stays aligned for the next field. A field missing from the stream keeps whatever
    /// value the object already held.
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
            if (field.Type == TType.List) {
              // Builds a new list and assigns it through the property, which replaces any earlier
              // list and raises the flag. A count of zero gives an empty, non-null list, and Write
              // will still send that list.
              List<SingleplayerEvent> _list1 = new List<SingleplayerEvent>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                SingleplayerEvent _elem4 = new SingleplayerEvent();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              SingleplayerEventList = _list1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              List<MultiplayerEvent> _list5 = new List<MultiplayerEvent>();
              TList _tlist6 = iprot.ReadListBegin();
              for (int _i7 = 0; _i7 < _tlist6.Count; ++_i7)
              {
                MultiplayerEvent _elem8 = new MultiplayerEvent();
                _elem8.Read(iprot);
                _list5.Add(_elem8);
              }
              iprot.ReadListEnd();
              MultiplayerEventList = _list5;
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
    /// Writes each list as a list of structs under IDs 1 and 2, then the Stop marker. For example,
    /// a fresh Events on which nothing was set writes a struct that holds only Stop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Events");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Its name, type and ID are overwritten before
      // each WriteFieldBegin.
      TField field = new TField();
      if (SingleplayerEventList != null && __isset.singleplayerEventList) {
        field.Name = "singleplayerEventList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, SingleplayerEventList.Count));
        foreach (SingleplayerEvent _iter9 in SingleplayerEventList)
        {
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (MultiplayerEventList != null && __isset.multiplayerEventList) {
        field.Name = "multiplayerEventList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, MultiplayerEventList.Count));
        foreach (MultiplayerEvent _iter10 in MultiplayerEventList)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
