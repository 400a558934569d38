/*
 * Represents a loot pack purchase request with a string item id and a free flag, serialized
 * through Thrift as fields 1 and 2. The property setters mark __isset, and Read assigns through
 * those setters. Write and ToString look at nullness and the flags to decide what to emit.
 */
using System;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class ServiceRequestBuyLootpack : ServiceRequestBase, TBase
  {
    private string _item_id;
    private bool _free;

    [Serializable]
    public struct Isset {
      public bool item_id;
      public bool free;
    }

    public Isset __isset;

    public ServiceRequestBuyLootpack() {
    }

    public string Item_id {
      get {
        return _item_id;
      }
      set {
        __isset.item_id = true;
        this._item_id = value;
      }
    }

    public bool Free {
      get {
        return _free;
      }
      set {
        __isset.free = true;
        this._free = value;
      }
    }

    /// <summary>
    /// Unrecognized ids and type mismatches are skipped. A missing field leaves its property and
    /// flag unchanged, so reading into a reused instance can keep old values.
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
                Item_id = iprot.ReadString();
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.Bool) {
                Free = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServiceRequestBuyLootpack");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null item id is left out of the stream. Free is written every time, as false if it was
      // never set.
      if (Item_id != null) {
        field.Name = "item_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Item_id);
        oprot.WriteFieldEnd();
      }
      field.Name = "free";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Free);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestBuyLootpack(");
      bool __first = true;
      // Item_id is printed only when it has been set and is non-null. Setting it to null therefore
      // flags it but still keeps it out of the text.
      if (Item_id != null && __isset.item_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Item_id: ");
        __sb.Append(Item_id);
      }
      if (__isset.free) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Free: ");
        __sb.Append(Free);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
