/*
 * Sends one string, Facebook_token, as Thrift field 1. The setter flags it, Write emits it only
 * when it is flagged and non-null, and Read accepts it only with the string wire type.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /player/exists: asks whether a social account already has a player.
  /// </summary>
  [Serializable]
  public class ServiceRequestExists : ServiceRequestBase, TBase
  {
    private string _facebook_token;

    [Serializable]
    public struct Isset {
      public bool facebook_token;
    }

    public Isset __isset;

    public ServiceRequestExists() {
    }

    public string Facebook_token {
      get {
        return _facebook_token;
      }
      set {
        __isset.facebook_token = true;
        this._facebook_token = value;
      }
    }

    /// <summary>
    /// Stops at the Stop marker. A field 1 of another type and every unknown ID are skipped,
    /// leaving Facebook_token untouched.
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
              Facebook_token = iprot.ReadString();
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
    /// A request whose token was never set is written as an empty struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestExists");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Facebook_token != null && __isset.facebook_token) {
        field.Name = "facebook_token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Facebook_token);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
