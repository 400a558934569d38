/*
 * Wraps a list of Friend records for Thrift transport. Read builds each element by creating a
 * Friend and calling its Read on the same protocol. Write hands each element to Friend.Write, and
 * only does so when the list is non-null and flagged as set.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /friends/{userId}.
  /// </summary>
  [Serializable]
  public class FriendResponse : TBase
  {
    /// <summary>
    /// Null until it is read or assigned; Write then emits no friends field.
    /// </summary>
    private List<Friend> _friends;

    [Serializable]
    public struct Isset {
      public bool friends;
    }

    public Isset __isset;

    public FriendResponse() {
    }

    public List<Friend> Friends {
      get {
        return _friends;
      }
      set {
        __isset.friends = true;
        this._friends = value;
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
              // Elements are collected in a local list, and Friends is assigned only after
              // ReadListEnd, so a partially read list is never exposed.
              List<Friend> _list1 = new List<Friend>();
              TList _tlist2 = iprot.ReadListBegin();
              // The loop runs for the count given in the list header. Each Friend.Read consumes
              // exactly one struct, up to and including that struct's Stop field.
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                Friend _elem4 = new Friend();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              Friends = _list1;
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
      TStruct struc = new TStruct("FriendResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Requires both a non-null list and a raised flag. An empty list that was assigned is still
      // written, with count 0.
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header declares Struct elements and the current count, which is what Read's loop
        // uses to know how many Friend structs follow.
        oprot.WriteListBegin(new TList(TType.Struct, Friends.Count));
        foreach (Friend _iter5 in Friends)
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
