/*
 * Holds a friend record with an int id, a full name and a portrait URL, moved through Thrift.
 * Unlike the fight-rule types, Write checks __isset: a field goes out only when its flag is
 * raised, and the strings must also be non-null. A freshly constructed Friend therefore writes an
 * empty struct.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A friend of the player, as the social service gives it.
  /// </summary>
  [Serializable]
  public class Friend : TBase
  {
    /// <summary>
    /// An int defaults to 0, so only __isset.id tells an assigned 0 apart from a missing id.
    /// </summary>
    private int _id;
    private string _fullName;
    private string _portraitUrl;

    [Serializable]
    public struct Isset {
      public bool id;
      public bool fullName;
      public bool portraitUrl;
    }

    /// <summary>
    /// Raised by each setter, including during Read. Write relies on these flags to decide which
    /// fields to emit.
    /// </summary>
    public Isset __isset;

    public Friend() {
    }

    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public string FullName {
      get {
        return _fullName;
      }
      set {
        __isset.fullName = true;
        this._fullName = value;
      }
    }

    public string PortraitUrl {
      get {
        return _portraitUrl;
      }
      set {
        __isset.portraitUrl = true;
        this._portraitUrl = value;
      }
    }

    /// <summary>
    /// Field 1 must be I32, and fields 2 and 3 must be String. Other types and unknown IDs are
    /// skipped, leaving the matching property and flag untouched. FriendResponse calls this once
    /// per list element on the same protocol.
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
              Id = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              FullName = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PortraitUrl = iprot.ReadString();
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
      TStruct struc = new TStruct("Friend");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Keyed on the flag rather than the value, so an id explicitly set to 0 is written, while
      // one never set is not.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed: a name assigned null raises the flag, but it is still left out.
      if (FullName != null && __isset.fullName) {
        field.Name = "fullName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FullName);
        oprot.WriteFieldEnd();
      }
      if (PortraitUrl != null && __isset.portraitUrl) {
        field.Name = "portraitUrl";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PortraitUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
