/*
 * Moves the profile's two string fields, properties and nickname, to and from the Thrift wire.
 * __isset tracks which of them were assigned, so Write sends only those and Read records which
 * ones arrived.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// The player profile the server keeps: Properties is the JSON of the PlayerItem.
  /// </summary>
  [Serializable]
  public class ServerProfile : TBase
  {
    private string _properties;
    private string _nickname;

    [Serializable]
    public struct Isset {
      public bool properties;
      public bool nickname;
    }

    public Isset __isset;

    public ServerProfile() {
    }

    /// <summary>
    /// The setter raises the flag even for null, but Write still omits a null value.
    /// </summary>
    public string Properties {
      get {
        return _properties;
      }
      set {
        __isset.properties = true;
        this._properties = value;
      }
    }

    public string Nickname {
      get {
        return _nickname;
      }
      set {
        __isset.nickname = true;
        this._nickname = value;
      }
    }

    /// <summary>
    /// Loops until the Stop marker. Fields 1 and 2 are taken only as strings and anything else is
    /// skipped; fields that are missing keep their previous values.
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
              Properties = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Nickname = iprot.ReadString();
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
    /// A profile with neither property set is written as just the struct frame and the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServerProfile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Properties != null && __isset.properties) {
        field.Name = "properties";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Properties);
        oprot.WriteFieldEnd();
      }
      if (Nickname != null && __isset.nickname) {
        field.Name = "nickname";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Nickname);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
