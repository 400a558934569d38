/*
 * Holds the updated profile, the inventory and the granted reward as Thrift fields 1 to 3, and
 * reads or writes them. Read consumes fields until the stop marker, assigns each through its
 * setter so its __isset flag turns on, and skips ids or types it does not expect. Write emits only
 * the flagged, non-null fields in id order, then the stop marker.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of every call that grants a reward (purchases, /reward/*): the new profile and inventory
  /// and what was granted.
  /// </summary>
  [Serializable]
  public class ServiceResponseClaimReward : TBase
  {
    private ServerProfile _profile;
    private List<ServerItem> _inventory;
    private RewardItem _reward;

    [Serializable]
    public struct Isset {
      public bool profile;
      public bool inventory;
      public bool reward;
    }

    /// <summary>
    /// A struct of flags, all false on construction; a field counts as present only once its flag
    /// is true.
    /// </summary>
    public Isset __isset;

    public ServiceResponseClaimReward() {
    }

    public ServerProfile Profile {
      get {
        return _profile;
      }
      set {
        __isset.profile = true;
        this._profile = value;
      }
    }

    public List<ServerItem> Inventory {
      get {
        return _inventory;
      }
      set {
        __isset.inventory = true;
        this._inventory = value;
      }
    }

    public RewardItem Reward {
      get {
        return _reward;
      }
      set {
        __isset.reward = true;
        this._reward = value;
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
            if (field.Type == TType.Struct) {
              ServerProfile _elem1 = new ServerProfile();
              _elem1.Read(iprot);
              Profile = _elem1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              List<ServerItem> _list2 = new List<ServerItem>();
              TList _tlist3 = iprot.ReadListBegin();
              // The loop trusts the Count in the list header. A count of 0 gives an empty list,
              // which is still assigned and so is written back by Write.
              for (int _i4 = 0; _i4 < _tlist3.Count; ++_i4)
              {
                ServerItem _elem5 = new ServerItem();
                _elem5.Read(iprot);
                _list2.Add(_elem5);
              }
              iprot.ReadListEnd();
              Inventory = _list2;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              RewardItem _elem6 = new RewardItem();
              // The nested reward is read in full before it is assigned, so if its Read throws,
              // Reward and its flag keep their previous state.
              _elem6.Read(iprot);
              Reward = _elem6;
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
      TStruct struc = new TStruct("ServiceResponseClaimReward");
      oprot.WriteStructBegin(struc);
      // The same TField instance is reused for each field, with its name, type and id overwritten
      // before every WriteFieldBegin.
      TField field = new TField();
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inventory != null && __isset.inventory) {
        field.Name = "inventory";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, Inventory.Count));
        foreach (ServerItem _iter7 in Inventory)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // A Reward set to null still has its flag on, and this null check keeps Write from calling
      // Write on a null reference.
      if (Reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker must follow the last field so that a reader's loop over field headers ends
      // here.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
