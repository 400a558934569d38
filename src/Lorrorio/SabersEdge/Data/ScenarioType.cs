/*
 * Describes a scenario type as a Thrift struct holding an ID, a name and a progress index. Setters
 * flag each field, and Read and Write move the three fields over a Thrift protocol.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ScenarioType : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private int _progressIndex;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool progressIndex;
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    /// <summary>
    /// Holds any 32-bit integer the stream carries, and nothing here checks its range.
    /// </summary>
    public int ProgressIndex
    {
      get
      {
        return _progressIndex;
      }
      set
      {
        __isset.progressIndex = true;
        this._progressIndex = value;
      }
    }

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
        // Fields may arrive in any order. Unknown IDs and fields with an unexpected wire type are
        // skipped, leaving that property at null or 0 with its flag unset.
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
              Name = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              ProgressIndex = iprot.ReadI32();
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
      TStruct struc = new TStruct("ScenarioType");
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
      // Id and Name are each left out when null, while ProgressIndex below is always written, as 0
      // if never set. So an object read back has progressIndex flagged even if the sender never
      // set it.
      if (Name != null)
      {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      field.Name = "progressIndex";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ProgressIndex);
      oprot.WriteFieldEnd();
      // The Stop marker closes the struct and ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
