/*
 * Represents an owned stack of XP packs as a Thrift struct with a static id and a quantity. It
 * also carries two links that are never serialized: the XpPack definition found through StaticId,
 * and the server record attached through IServerSyncable. Unlike XpPack, Write checks the __isset
 * flags. A field that was never assigned, by a setter or by Read, is therefore left out of the
 * output.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A stack of XP packs the player owns.
  /// </summary>
  [Serializable]
  public class XpPackItem : TAbstractBase, TBase, IServerSyncable
  {
    private string _staticId;
    private int _quantity;

    [Serializable]
    public struct Isset {
      public bool staticId;
      public bool quantity;
    }

    public Isset __isset;

    public XpPackItem() {
    }

    public string StaticId {
      get {
        return _staticId;
      }
      set {
        __isset.staticId = true;
        this._staticId = value;
      }
    }

    public int Quantity {
      get {
        return _quantity;
      }
      set {
        __isset.quantity = true;
        this._quantity = value;
      }
    }

    /// <summary>
    /// This cache is filled lazily by the XpPack getter and is never cleared.
    /// </summary>
    private XpPack _xpPack;

    /// <summary>
    /// The XpPack that StaticId names, found once in the game data; not part of the item's own fields.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public XpPack XpPack {
      get {
        // The lookup runs only while the cache is null. Changing StaticId after a successful
        // lookup keeps returning the old pack, and a null result repeats the lookup on every read.
        if (_xpPack == null) {
          _xpPack = PartialHelper.GetComponent<XpPack>(StaticId);
        }
        return _xpPack;
      }
    }

    private ServerItem _serverItem;

    /// <summary>
    /// The server record of this item; not part of the item's own fields.
    /// </summary>
    ServerItem IServerSyncable.ServerItem {
      get {
        return _serverItem;
      }
      set {
        _serverItem = value;
      }
    }

    public void Read (TProtocol iprot) {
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
              StaticId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The value is stored as read, with no check for zero or negative values.
              Quantity = iprot.ReadI32();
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
      TStruct struc = new TStruct("XpPackItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both the flag and a non-null value are needed, so a StaticId explicitly set to null is
      // skipped.
      if (StaticId != null && __isset.staticId) {
        field.Name = "staticId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StaticId);
        oprot.WriteFieldEnd();
      }
      // A quantity explicitly set to 0 is still written; a quantity never set is omitted.
      if (__isset.quantity) {
        field.Name = "quantity";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Quantity);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
