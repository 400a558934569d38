/*
 * Holds two optional strings and moves them to and from a Thrift struct. The property setters
 * record presence in __isset, Write emits a field only when it is both flagged and non-null, and
 * Read sets the properties, and so their flags, from the stream. Field IDs 1 and 2 tie each value
 * to its slot on both sides, so Read and Write must keep the same IDs.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of PUT /player/migrate and /player/remigrate: links the player to a social account.
  /// </summary>
  [Serializable]
  public class ServiceRequestMigrate : ServiceRequestBase, TBase
  {
    private string _facebook_token;
    private string _platform;

    /// <summary>
    /// One flag per field; all start false, and only the property setters turn them on.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool facebook_token;
      public bool platform;
    }

    public Isset __isset;

    public ServiceRequestMigrate() {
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

    public string Platform {
      get {
        return _platform;
      }
      set {
        __isset.platform = true;
        this._platform = value;
      }
    }

    /// <summary>
    /// Read overwrites only the fields found in the stream; a field absent from the input keeps its
    /// earlier value and flag.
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
            // A known ID with the wrong wire type is skipped rather than read, so that field stays
            // unset.
            if (field.Type == TType.String) {
              Facebook_token = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Platform = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestMigrate");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Assigning null still sets the flag, but the null check keeps the field out of the output.
      if (Facebook_token != null && __isset.facebook_token) {
        field.Name = "facebook_token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Facebook_token);
        oprot.WriteFieldEnd();
      }
      if (Platform != null && __isset.platform) {
        field.Name = "platform";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Platform);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
