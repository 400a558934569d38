/*
 * Moves one optional string, the nickname, through a Thrift protocol. The property setter marks it
 * present, Write emits it as string field 1 when it is flagged and non-null, and Read restores it.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of PUT /player/nickname.
  /// </summary>
  [Serializable]
  public class ServiceRequestSetNickname : ServiceRequestBase, TBase
  {
    private string _nickname;

    [Serializable]
    public struct Isset {
      public bool nickname;
    }

    public Isset __isset;

    public ServiceRequestSetNickname() {
    }

    /// <summary>
    /// An empty string is flagged and non-null, so it is written as a zero-length string field;
    /// null is flagged but dropped.
    /// </summary>
    public string Nickname {
      get {
        return _nickname;
      }
      set {
        __isset.nickname = true;
        this._nickname = value;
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
            // Only a String-typed field 1 is accepted; any other type is skipped and leaves
            // Nickname untouched.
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestSetNickname");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Nickname != null && __isset.nickname) {
        field.Name = "nickname";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Nickname);
        oprot.WriteFieldEnd();
      }
      // Always written, even when the nickname is omitted, so the struct stays well-formed.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
