/*
 * Describes a randomised reward entry as a Thrift struct holding an ID, the ID of a loot table and
 * a quantity. Setters flag each field in __isset, and Read and Write move the three fields over a
 * Thrift protocol. LootTable turns the stored ID into the loot table object on first use.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class RewardRandom : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _lootTableId;
    private int _quantity;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool lootTableId;
      public bool quantity;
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

    public string LootTableId
    {
      get
      {
        return _lootTableId;
      }
      set
      {
        __isset.lootTableId = true;
        this._lootTableId = value;
      }
    }

    public int Quantity
    {
      get
      {
        return _quantity;
      }
      set
      {
        __isset.quantity = true;
        this._quantity = value;
      }
    }

    private LootTable _lootTable;

    /// <summary>
    /// The table is cached after the first non-null lookup, so changing LootTableId later does not
    /// change what this returns. A lookup that gives null is tried again on the next access.
    /// JsonIgnore keeps this derived object out of JSON output, leaving only the ID.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public LootTable LootTable
    {
      get
      {
        if (_lootTable == null)
        {
          _lootTable = PartialHelper.GetComponent<LootTable>(LootTableId);
        }
        return _lootTable;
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
        // Unknown IDs and fields with an unexpected wire type are skipped, so such a field keeps
        // its default of null or 0 and stays unflagged.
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
              LootTableId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Quantity = iprot.ReadI32();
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
      TStruct struc = new TStruct("RewardRandom");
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
      if (LootTableId != null)
      {
        field.Name = "lootTableId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootTableId);
        oprot.WriteFieldEnd();
      }
      // Quantity is always written, as 0 if it was never set, while the two string fields are left
      // off when null.
      field.Name = "quantity";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Quantity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
