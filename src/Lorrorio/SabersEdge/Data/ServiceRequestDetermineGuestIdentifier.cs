/*
 * Packs a device identifier string into a Thrift request struct as field 1. Assigning
 * Device_identifier, including from Read, sets __isset.device_identifier. Write leaves the field
 * out when the value is null, and ToString prints it only when it is both set and non-null.
 */
using System;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ServiceRequestDetermineGuestIdentifier : ServiceRequestBase, TBase
  {
    /// <summary>
    /// The request's only field; it is serialized as a string and may be null.
    /// </summary>
    private string _device_identifier;

    [Serializable]
    public struct Isset {
      public bool device_identifier;
    }

    public Isset __isset;

    public ServiceRequestDetermineGuestIdentifier() {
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
    /// Parses fields until Stop and takes field 1 only when it is typed as a string. Every other
    /// field is skipped, so fields with ids this class doesn't know are passed over without failing
    /// the read.
    /// </summary>
    public void Read (TProtocol iprot) {
      {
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
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestDetermineGuestIdentifier");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When the identifier is null, the struct is written with no fields, only the stop marker.
      if (Device_identifier != null) {
        field.Name = "device_identifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Device_identifier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestDetermineGuestIdentifier(");
      bool __first = true;
      if (Device_identifier != null && __isset.device_identifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Device_identifier: ");
        __sb.Append(Device_identifier);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
