/*
 * Carries one item record across the Thrift wire as three numbered fields: an I32 id and two
 * strings. Setters raise the __isset flags, and Write emits only flagged fields, with the strings
 * also required to be non-null. Read fills the fields through the setters, so the flags report
 * which values came from the stream.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// The server record of one inventory object (character, gear or XP pack): its server id, its kind and
  /// the JSON of the item.
  /// </summary>
  [Serializable]
  public class ServerItem : TBase
  {
    private int _id;
    private string _type;
    private string _properties;

    [Serializable]
    public struct Isset {
      public bool id;
      public bool @type;
      public bool properties;
    }

    public Isset __isset;

    public ServerItem() {
    }

    /// <summary>
    /// An Id of 0 is a valid value: it is written whenever the flag is set, and only the flag tells
    /// it apart from a missing id.
    /// </summary>
    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public string Type {
      get {
        return _type;
      }
      set {
        __isset.@type = true;
        this._type = value;
      }
    }

    public string Properties {
      get {
        return _properties;
      }
      set {
        __isset.properties = true;
        this._properties = value;
      }
    }

    /// <summary>
    /// Unknown field IDs and fields with an unexpected wire type are skipped. Properties is kept as
    /// raw text here; nothing in this class parses its JSON.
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
              Type = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Properties = iprot.ReadString();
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
    /// Fields go out in the order 1, 2, 3, but Read accepts any order. The other side matches
    /// fields by their numeric IDs, so changing an ID changes the wire format and renaming a
    /// property does not.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServerItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (Type != null && __isset.@type) {
        field.Name = "type";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (Properties != null && __isset.properties) {
        field.Name = "properties";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Properties);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
