/*
 * Thrift-serializable request that carries one optional ServerProfile as field 1 and reports that
 * it uses compression. Read walks the incoming fields until the Stop marker. It fills Profile from
 * field 1 when that field is a struct and skips every other field or wire type, so unrecognised
 * data is passed over instead of failing. Write emits field 1 only when Profile is non-null, then
 * the stop marker. The Profile setter keeps the __isset flag in step with assignments.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data {
  [Serializable]
  public class ServiceRequestUpdateProfile : ServiceRequestBase, TBase
  {
    private ServerProfile _profile;

    [Serializable]
    public struct Isset {
      public bool profile;
    }

    public ServiceRequestUpdateProfile() {
    }

    /// <summary>
    /// Overrides the base default of false for this request type.
    /// </summary>
    public override bool UsesCompression() {
      return true;
    }

    public ServerProfile Profile {
      get {
        return _profile;
      }
      set {
        // The flag is set even when the value is null; Write and ToString also test for null, so a
        // null Profile is left out of both.
        __isset.profile = true;
        this._profile = value;
      }
    }

    public Isset __isset;

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // Assigning through the setter marks the field as set while reading, just as a
              // caller's assignment would.
              Profile = new ServerProfile();
              Profile.Read(iprot);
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
      TStruct struc = new TStruct("ServiceRequestUpdateProfile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Profile != null) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestUpdateProfile(");
      bool __first = true;
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
