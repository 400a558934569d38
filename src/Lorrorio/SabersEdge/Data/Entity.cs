/*
 * Carries a single identifier and reads or writes it as a one-field Thrift struct.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// One entity of the game data bundle (the data service keeps the list as it comes).
  /// </summary>
  [Serializable]
  public class Entity : TAbstractBase, TBase
  {
    private string _id;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Setting the ID, even to null, marks it present in __isset, though Write looks only at
        // the value.
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// Only field 1 as a string is taken; any other field or type is skipped, so a struct with
    /// extra fields still reads as an Entity holding just its ID.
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
      TStruct struc = new TStruct("Entity");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null ID is omitted, leaving an empty struct with only the stop marker.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
