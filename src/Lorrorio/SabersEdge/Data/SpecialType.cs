/*
 * Holds the data tying an id to a tile type and three optional VFX prefab names, and moves it to
 * and from a Thrift protocol. Read assigns each field through a setter that marks its __isset
 * flag; Write always emits the tile type and emits the strings only when they are non-null. Field
 * ids 1 to 5 pair Read's cases with Write's blocks, so a change to one side must be matched on the
 * other.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SpecialType : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// Stored as an enum value type, so it holds the default until set and is always serialized.
    /// </summary>
    private ETileTypeId _tileType;
    private string _vfxTargetPrefab;
    private string _vfxCastPrefab;
    private string _vfxCentralTargetPrefab;

    /// <summary>
    /// Setters mark these flags, including on null assignment; Write tests for null instead of
    /// reading them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool tileType;
      public bool vfxTargetPrefab;
      public bool vfxCastPrefab;
      public bool vfxCentralTargetPrefab;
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

    public ETileTypeId TileType
    {
      get
      {
        return _tileType;
      }
      set
      {
        __isset.tileType = true;
        this._tileType = value;
      }
    }

    public string VfxTargetPrefab
    {
      get
      {
        return _vfxTargetPrefab;
      }
      set
      {
        __isset.vfxTargetPrefab = true;
        this._vfxTargetPrefab = value;
      }
    }

    public string VfxCastPrefab
    {
      get
      {
        return _vfxCastPrefab;
      }
      set
      {
        __isset.vfxCastPrefab = true;
        this._vfxCastPrefab = value;
      }
    }

    public string VfxCentralTargetPrefab
    {
      get
      {
        return _vfxCentralTargetPrefab;
      }
      set
      {
        __isset.vfxCentralTargetPrefab = true;
        this._vfxCentralTargetPrefab = value;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields in any order until Stop; an unknown id or a field whose wire type does not
      // match is skipped so the rest of the struct can still be read.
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
              // The raw I32 is cast to the enum without a range check, so an unnamed number is
              // kept as is.
              TileType = (ETileTypeId)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              VfxTargetPrefab = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              VfxCastPrefab = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              VfxCentralTargetPrefab = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping by the reported type consumes the whole unknown value, including nested lists
          // or structs.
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
      TStruct struc = new TStruct("SpecialType");
      oprot.WriteStructBegin(struc);
      // One TField is reused across blocks, so each block overwrites Name, Type and ID before
      // writing.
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
      // The tile type has no null check and is always written, even when it was never assigned.
      field.Name = "tileType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)TileType);
      oprot.WriteFieldEnd();
      // Each prefab name is optional on the wire; a null value is omitted and a reader keeps
      // whatever it already had for it.
      if (VfxTargetPrefab != null)
      {
        field.Name = "vfxTargetPrefab";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(VfxTargetPrefab);
        oprot.WriteFieldEnd();
      }
      if (VfxCastPrefab != null)
      {
        field.Name = "vfxCastPrefab";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(VfxCastPrefab);
        oprot.WriteFieldEnd();
      }
      if (VfxCentralTargetPrefab != null)
      {
        field.Name = "vfxCentralTargetPrefab";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(VfxCentralTargetPrefab);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes the struct so Read knows where its fields end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
