/*
 * Holds the inbox list and moves it to and from a Thrift protocol. Read fills MessageList from
 * field 1, and Write sends it back under the same ID. Assigning MessageList through its property
 * marks it in __isset. Write checks that flag along with null, so a list that was never assigned
 * is left out entirely.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /messages: the inbox.
  /// </summary>
  [Serializable]
  public class Messages : TBase
  {
    private List<Message> _messageList;

    [Serializable]
    public struct Isset {
      public bool messageList;
    }

    /// <summary>
    /// Records which fields were assigned through their setters. Read also assigns through the
    /// property, so a list read from the wire is marked as set and will be written back.
    /// </summary>
    public Isset __isset;

    public Messages() {
    }

    public List<Message> MessageList {
      get {
        return _messageList;
      }
      set {
        __isset.messageList = true;
        this._messageList = value;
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
        // Unknown field IDs, and field 1 with a wire type other than List, are skipped. A
        // mismatched sender therefore does not stop the read, and the earlier value is kept.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              List<Message> _list1 = new List<Message>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                Message _elem4 = new Message();
                _elem4.Read(iprot);
                _list1.Add(_elem4);
              }
              iprot.ReadListEnd();
              // Assigned only after the whole list and ReadListEnd succeed, so an exception from a
              // message midway leaves the previous list and its flag unchanged.
              MessageList = _list1;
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
      TStruct struc = new TStruct("Messages");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A list assigned as null is not written even though its flag is set. An empty list is
      // written as a list with count 0.
      if (MessageList != null && __isset.messageList) {
        field.Name = "messageList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, MessageList.Count));
        foreach (Message _iter5 in MessageList)
        {
          _iter5.Write(oprot);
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
