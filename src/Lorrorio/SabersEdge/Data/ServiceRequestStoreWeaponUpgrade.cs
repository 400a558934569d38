/*
 * Carries a single optional Weapon_id as Thrift I32 field 1. An __isset flag, set by the property
 * setter, decides whether Write includes it, and Read sets it back from the stream.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Body of POST /store/transaction/weapon/upgrade: the server id of the gear to forge.
  /// </summary>
  [Serializable]
  public class ServiceRequestStoreWeaponUpgrade : ServiceRequestBase, TBase
  {
    private int _weapon_id;

    [Serializable]
    public struct Isset {
      public bool weapon_id;
    }

    public Isset __isset;

    public ServiceRequestStoreWeaponUpgrade() {
    }

    /// <summary>
    /// The value is stored without a range check; for instance, -1 is accepted and written as-is.
    /// </summary>
    public int Weapon_id {
      get {
        return _weapon_id;
      }
      set {
        __isset.weapon_id = true;
        this._weapon_id = value;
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
            // A field 1 of any type other than I32 is skipped, leaving Weapon_id and its flag as
            // they were.
            if (field.Type == TType.I32) {
              Weapon_id = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceRequestStoreWeaponUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A fresh instance writes no field at all, since the flag starts false; only the stop marker
      // goes out.
      if (__isset.weapon_id) {
        field.Name = "weapon_id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Weapon_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
