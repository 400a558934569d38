/*
 * Holds the login result the server sends back and moves it to and from the Thrift wire. Each
 * property setter stores its value and raises the matching flag in __isset. Write checks those
 * flags to decide which of the six numbered fields to emit. Read assigns through the same setters,
 * so after reading, a flag is true only for a field that the stream carried with the expected wire
 * type.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// The account the server logged the player into; Token is the bearer of every later call.
  /// </summary>
  [Serializable]
  public class ServerAccount : TBase
  {
    /// <summary>
    /// Backing fields keep __isset in step only when they are assigned through the property
    /// setters; assigning one directly would leave its flag false, and Write would drop the value.
    /// </summary>
    private string _identifier;
    private int _account_id;
    private string _token;
    private bool _is_new;
    private string _type;
    private string _swrveId;

    /// <summary>
    /// One flag per field, set to true once its setter has run. The struct is marked Serializable
    /// so the flags travel with the account when .NET serializes the object.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool identifier;
      public bool account_id;
      public bool token;
      public bool is_new;
      public bool @type;
      public bool swrveId;
    }

    /// <summary>
    /// Public and mutable: clearing a flag here makes Write omit that field, while the property
    /// still returns its value.
    /// </summary>
    public Isset __isset;

    public ServerAccount() {
    }

    public string Identifier {
      get {
        return _identifier;
      }
      set {
        __isset.identifier = true;
        this._identifier = value;
      }
    }

    /// <summary>
    /// An int cannot be null, so only the flag tells 0 apart from absent. Setting Account_id = 0
    /// sends field 2 with the value 0. Never setting it sends nothing, and a reader keeps its
    /// default 0 with the flag false.
    /// </summary>
    public int Account_id {
      get {
        return _account_id;
      }
      set {
        __isset.account_id = true;
        this._account_id = value;
      }
    }

    public string Token {
      get {
        return _token;
      }
      set {
        __isset.token = true;
        this._token = value;
      }
    }

    public bool Is_new {
      get {
        return _is_new;
      }
      set {
        __isset.is_new = true;
        this._is_new = value;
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

    public string SwrveId {
      get {
        return _swrveId;
      }
      set {
        __isset.swrveId = true;
        this._swrveId = value;
      }
    }

    /// <summary>
    /// Reads fields in any order until the Stop marker. IDs 1 to 6 are kept only when the wire type
    /// matches; a mismatched type or an unknown ID is skipped whole, so extra fields from the
    /// server do not stop parsing. Fields missing from the stream keep their earlier values rather
    /// than being reset, and a repeated ID overwrites the earlier value.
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
              Identifier = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Account_id = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Is_new = iprot.ReadBool();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Type = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              SwrveId = iprot.ReadString();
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
    /// One TField instance is reused, and each block sets Name, Type and ID before WriteFieldBegin.
    /// Strings are written only when flagged and non-null, so a Token assigned null is sent as
    /// absent; Account_id and Is_new need only their flag. The final WriteFieldStop is what ends
    /// the loop in Read.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServerAccount");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Identifier != null && __isset.identifier) {
        field.Name = "identifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Identifier);
        oprot.WriteFieldEnd();
      }
      if (__isset.account_id) {
        field.Name = "account_id";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Account_id);
        oprot.WriteFieldEnd();
      }
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (__isset.is_new) {
        field.Name = "is_new";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Is_new);
        oprot.WriteFieldEnd();
      }
      if (Type != null && __isset.@type) {
        field.Name = "type";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (SwrveId != null && __isset.swrveId) {
        field.Name = "swrveId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SwrveId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
