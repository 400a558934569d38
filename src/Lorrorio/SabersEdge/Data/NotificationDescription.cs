/*
 * Describes one notification: its id, localization ids for the title and description text, and a
 * comeback time in hours, carried over Thrift by Read and Write. NotificationConfiguration
 * resolves its notification ids into instances of this class. Strings are written only when
 * non-null, while ComebackTimeHours is written on every call.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class NotificationDescription : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _localizationTitleId;
    private string _localizationDescId;
    private int _comebackTimeHours;

    /// <summary>
    /// Setters mark these flags, and Read marks one only for a field that arrives with the expected
    /// type. Write here decides by null checks instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool localizationTitleId;
      public bool localizationDescId;
      public bool comebackTimeHours;
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string LocalizationTitleId
    {
      get
      {
        return _localizationTitleId;
      }
      set
      {
        __isset.localizationTitleId = true;
        this._localizationTitleId = value;
      }
    }

    public string LocalizationDescId
    {
      get
      {
        return _localizationDescId;
      }
      set
      {
        __isset.localizationDescId = true;
        this._localizationDescId = value;
      }
    }

    public int ComebackTimeHours
    {
      get
      {
        return _comebackTimeHours;
      }
      set
      {
        __isset.comebackTimeHours = true;
        this._comebackTimeHours = value;
      }
    }

    /// <summary>
    /// Loops until Stop and dispatches on field id. Unknown ids and mismatched types are skipped,
    /// so input carrying extra field ids is still read.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String)
            {
              Id = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String)
            {
              LocalizationTitleId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              LocalizationDescId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // ComebackTimeHours is a 32-bit int, and no range check is applied, so zero or negative
          // values from the wire are kept as sent.
          case 4:
            if (field.Type == TType.I32)
            {
              ComebackTimeHours = iprot.ReadI32();
            }
            else
            {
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

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("NotificationDescription");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (LocalizationTitleId != null)
      {
        field.Name = "localizationTitleId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationTitleId);
        oprot.WriteFieldEnd();
      }
      if (LocalizationDescId != null)
      {
        field.Name = "localizationDescId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationDescId);
        oprot.WriteFieldEnd();
      }
      // Written unconditionally, so an instance whose hours were never set still sends 0. After a
      // Write and Read round trip, its flag is true with the value 0.
      field.Name = "comebackTimeHours";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ComebackTimeHours);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
