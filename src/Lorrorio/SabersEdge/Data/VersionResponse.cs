/*
 * Carries the answer to a version check: whether an update is mandatory, plus the latest data and
 * client version strings, exchanged over a Thrift protocol. Read assigns fields through setters
 * that raise __isset. Write sends only fields whose flag is raised, so a field absent on input
 * stays absent when the object is written again.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of GET /version/{version}/platform/{platform}.
  /// </summary>
  [Serializable]
  public class VersionResponse : TBase
  {
    private bool _mandatory_update;
    private string _latest_data_version;
    private string _latest_client_version;

    [Serializable]
    public struct Isset {
      public bool mandatory_update;
      public bool latest_data_version;
      public bool latest_client_version;
    }

    /// <summary>
    /// Unlike the neighbouring data classes, Write here depends on these flags. A property that was
    /// never assigned is left out of the output, including the bool, whose default false would
    /// otherwise be sent.
    /// </summary>
    public Isset __isset;

    public VersionResponse() {
    }

    public bool Mandatory_update {
      get {
        return _mandatory_update;
      }
      set {
        __isset.mandatory_update = true;
        this._mandatory_update = value;
      }
    }

    public string Latest_data_version {
      get {
        return _latest_data_version;
      }
      set {
        __isset.latest_data_version = true;
        this._latest_data_version = value;
      }
    }

    public string Latest_client_version {
      get {
        return _latest_client_version;
      }
      set {
        __isset.latest_client_version = true;
        this._latest_client_version = value;
      }
    }

    /// <summary>
    /// Unknown ids and mismatched wire types are skipped, which leaves that property at its default
    /// and its flag false.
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
            if (field.Type == TType.Bool) {
              Mandatory_update = iprot.ReadBool();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Latest_data_version = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Latest_client_version = iprot.ReadString();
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
    /// The bool is guarded by its flag alone. Each string needs both a raised flag and a non-null
    /// value. For example, assigning null to Latest_data_version raises its flag, but the field is
    /// still omitted.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("VersionResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.mandatory_update) {
        field.Name = "mandatory_update";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Mandatory_update);
        oprot.WriteFieldEnd();
      }
      if (Latest_data_version != null && __isset.latest_data_version) {
        field.Name = "latest_data_version";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Latest_data_version);
        oprot.WriteFieldEnd();
      }
      if (Latest_client_version != null && __isset.latest_client_version) {
        field.Name = "latest_client_version";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Latest_client_version);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
