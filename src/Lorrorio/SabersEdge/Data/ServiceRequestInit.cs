/*
 * Serializes the login request as seven string fields numbered 1 to 7. Each setter raises its
 * __isset flag. Write walks the fields in ID order and emits only those that are flagged and
 * non-null. Read fills the fields through the setters, and only when the wire type is a string, so
 * after reading the flags show which values the stream supplied.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /player/init: the guest or social login of a player.
  /// </summary>
  [Serializable]
  public class ServiceRequestInit : ServiceRequestBase, TBase
  {
    private string _identifier;
    private string _platform;
    private string _application_id;
    private string _timeZone;
    private string _facebook_token;
    private string _swrveUserId;
    private string _device_identifier;

    /// <summary>
    /// Seven flags, one for each string field. All start false, so a new request writes no fields
    /// until its properties are assigned.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool identifier;
      public bool platform;
      public bool application_id;
      public bool timeZone;
      public bool facebook_token;
      public bool swrveUserId;
      public bool device_identifier;
    }

    /// <summary>
    /// Public, so a caller can clear a flag to drop a field from Write without touching its value.
    /// </summary>
    public Isset __isset;

    public ServiceRequestInit() {
    }

    /// <summary>
    /// Every property here follows one rule: the setter raises the flag even for null, and Write
    /// then omits null. Assigning null and never assigning therefore look the same on the wire.
    /// </summary>
    public string Identifier {
      get {
        return _identifier;
      }
      set {
        __isset.identifier = true;
        this._identifier = value;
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

    public string Application_id {
      get {
        return _application_id;
      }
      set {
        __isset.application_id = true;
        this._application_id = value;
      }
    }

    public string TimeZone {
      get {
        return _timeZone;
      }
      set {
        __isset.timeZone = true;
        this._timeZone = value;
      }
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

    public string SwrveUserId {
      get {
        return _swrveUserId;
      }
      set {
        __isset.swrveUserId = true;
        this._swrveUserId = value;
      }
    }

    public string Device_identifier {
      get {
        return _device_identifier;
      }
      set {
        __isset.device_identifier = true;
        this._device_identifier = value;
      }
    }

    /// <summary>
    /// Every known ID expects a string. A field with another wire type is skipped, and the object
    /// keeps whatever value it already had. Unknown IDs are skipped too, and a repeated ID keeps
    /// the last value read.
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
            if (field.Type == TType.String) {
              Platform = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Application_id = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              TimeZone = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Facebook_token = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              SwrveUserId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              Device_identifier = iprot.ReadString();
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
    /// Fields go out in ID order 1 to 7, though Read does not depend on order. Example: with only
    /// Identifier and Platform set, the output holds fields 1 and 2 and then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestInit");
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
      if (Platform != null && __isset.platform) {
        field.Name = "platform";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Platform);
        oprot.WriteFieldEnd();
      }
      if (Application_id != null && __isset.application_id) {
        field.Name = "application_id";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Application_id);
        oprot.WriteFieldEnd();
      }
      if (TimeZone != null && __isset.timeZone) {
        field.Name = "timeZone";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TimeZone);
        oprot.WriteFieldEnd();
      }
      // Field 5 is sent only when set, so a request without a Facebook_token carries no field 5 at
      // all.
      if (Facebook_token != null && __isset.facebook_token) {
        field.Name = "facebook_token";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Facebook_token);
        oprot.WriteFieldEnd();
      }
      if (SwrveUserId != null && __isset.swrveUserId) {
        field.Name = "swrveUserId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SwrveUserId);
        oprot.WriteFieldEnd();
      }
      if (Device_identifier != null && __isset.device_identifier) {
        field.Name = "device_identifier";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Device_identifier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
