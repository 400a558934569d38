/*
 * Holds a character class's id and localization key and converts them to and from the Thrift wire
 * format. Read fills the properties from a protocol stream and Write emits them, both using the
 * field IDs 1 and 2.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class CharacterClass : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _localizationKey;

    /// <summary>
    /// Records which fields have been assigned: each property setter sets its flag, including when
    /// Read fills the field. Write checks for null rather than these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool localizationKey;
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

    public string LocalizationKey
    {
      get
      {
        return _localizationKey;
      }
      set
      {
        __isset.localizationKey = true;
        this._localizationKey = value;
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
        // Fields are matched by numeric ID, not by name. A known ID with an unexpected wire type
        // is skipped, and so is an unknown ID, so mismatched data still parses.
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
              LocalizationKey = iprot.ReadString();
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
      TStruct struc = new TStruct("CharacterClass");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null string is left out of the output entirely, so reading that output back leaves the
      // property null and its isset flag false.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (LocalizationKey != null)
      {
        field.Name = "localizationKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
