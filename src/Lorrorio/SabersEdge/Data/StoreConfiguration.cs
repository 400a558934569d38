/*
 * Holds the store's refill settings, an id plus three integers, and moves them to and from a
 * Thrift protocol stream. Each property setter also raises the matching flag in __isset, so after
 * Read the flags show which fields arrived with the expected wire type. Read and Write must agree
 * on field numbers 1 to 4 and their types with whatever peer produces or consumes the stream.
 * Write does not look at the flags: it relies on null checks for the string and always sends the
 * integers.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class StoreConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _energyRefillValue;
    private int _automatonRefillValue;
    private int _energyRefillCost;

    /// <summary>
    /// Flags are raised only by the setters and are never cleared, so a flag stays true even if the
    /// value is later set back to 0 or null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool energyRefillValue;
      public bool automatonRefillValue;
      public bool energyRefillCost;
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

    public int EnergyRefillValue
    {
      get
      {
        return _energyRefillValue;
      }
      set
      {
        __isset.energyRefillValue = true;
        this._energyRefillValue = value;
      }
    }

    public int AutomatonRefillValue
    {
      get
      {
        return _automatonRefillValue;
      }
      set
      {
        __isset.automatonRefillValue = true;
        this._automatonRefillValue = value;
      }
    }

    /// <summary>
    /// The stones an energy refill (EnergyRefillValue) costs.
    /// </summary>
    public int EnergyRefillCost
    {
      get
      {
        return _energyRefillCost;
      }
      set
      {
        __isset.energyRefillCost = true;
        this._energyRefillCost = value;
      }
    }

    /// <summary>
    /// Walks the fields until the Stop marker and dispatches on the field number. A known number
    /// with an unexpected wire type, or an unknown number, is passed to TProtocolUtil.Skip so the
    /// stream stays aligned and later fields still parse. Fields absent from the stream leave their
    /// property and flag untouched.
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
            if (field.Type == TType.I32)
            {
              EnergyRefillValue = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              AutomatonRefillValue = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              EnergyRefillCost = iprot.ReadI32();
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
        // Each field is closed before the next ReadFieldBegin, including fields that were skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// The three integers are always written, even when never set, so an unset value goes out as 0;
    /// only a null Id is left out.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("StoreConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each block overwrites Name, Type and ID before
      // calling WriteFieldBegin.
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
      field.Name = "energyRefillValue";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyRefillValue);
      oprot.WriteFieldEnd();
      field.Name = "automatonRefillValue";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(AutomatonRefillValue);
      oprot.WriteFieldEnd();
      field.Name = "energyRefillCost";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyRefillCost);
      oprot.WriteFieldEnd();
      // The Stop marker ends the struct, and the reader's loop on the other side ends only when it
      // sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
