/*
 * Holds a battle-start request made of an event id, an opponent id and a list of character ids,
 * and reads or writes it as a Thrift struct. The setters record each supplied field in __isset.
 * Read fills the properties through those setters as fields arrive. Write serializes them in id
 * order and ends with a stop marker, and ToString lists only the fields flagged as set.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;


namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ServiceRequestBattleStart : ServiceRequestBase, TBase
  {
    private int _eventId;
    private int _opponentId;
    /// <summary>
    /// May be null, in which case Write leaves field 3 out entirely. An empty list is still
    /// written, as a zero-length list.
    /// </summary>
    private List<int> _characterIds;

    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool opponentId;
      public bool characterIds;
    }

    public Isset __isset;

    public ServiceRequestBattleStart() {
    }

    public int EventId {
      get {
        return _eventId;
      }
      set {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public int OpponentId {
      get {
        return _opponentId;
      }
      set {
        __isset.opponentId = true;
        this._opponentId = value;
      }
    }

    public List<int> CharacterIds {
      get {
        return _characterIds;
      }
      set {
        __isset.characterIds = true;
        this._characterIds = value;
      }
    }

    /// <summary>
    /// Reading stops at the Stop field. A field with an unknown id, or with a wire type that
    /// doesn't match the expected one, is skipped, and the matching property and flag stay as they
    /// were.
    /// </summary>
    public void Read (TProtocol iprot) {
      {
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
                EventId = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.I32) {
                OpponentId = iprot.ReadI32();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == TType.List) {
                {
                  // The list is replaced rather than appended to, and it is assigned before any
                  // element is read, so __isset.characterIds is true even when the incoming list
                  // is empty. For a list header with Count 3, exactly three I32 values are read
                  // and added in stream order.
                  CharacterIds = new List<int>();
                  TList _list16 = iprot.ReadListBegin();
                  for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                  {
                    int _elem18;
                    _elem18 = iprot.ReadI32();
                    CharacterIds.Add(_elem18);
                  }
                  iprot.ReadListEnd();
                }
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
    }

    /// <summary>
    /// EventId and OpponentId are written unconditionally, using 0 when never set. After a round
    /// trip through Read, both flags come back true even if they were never set on the sender.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestBattleStart");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "eventId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventId);
      oprot.WriteFieldEnd();
      field.Name = "opponentId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(OpponentId);
      oprot.WriteFieldEnd();
      if (CharacterIds != null) {
        field.Name = "characterIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the current Count, and the loop then
          // writes every element. The list must not change between these two steps.
          oprot.WriteListBegin(new TList(TType.I32, CharacterIds.Count));
          foreach (int _iter19 in CharacterIds)          {
            oprot.WriteI32(_iter19);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestBattleStart(");
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (__isset.opponentId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentId: ");
        __sb.Append(OpponentId);
      }
      if (CharacterIds != null && __isset.characterIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterIds: ");
        // The List is appended through its default ToString, which gives the type name rather than
        // the element values.
        __sb.Append(CharacterIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
