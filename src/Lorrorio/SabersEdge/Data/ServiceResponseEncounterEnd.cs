/*
 * Holds updated profile and inventory, a reward, total XP and reputation earned, and a reward for
 * a new rank, as Thrift fields 1 to 6. Read walks the fields by id until the stop marker, passes
 * nested structs to their own Read methods, and assigns the results through setters that turn on
 * the __isset flags. Write emits fields in id order, each only when flagged, and reference fields
 * only when they are also non-null. The two integer counters have no null state, so their flags
 * are the only way to tell a sent 0 from an absent field.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Answer of POST /encounters/end and /encounters/simulate.
  /// </summary>
  [Serializable]
  public class ServiceResponseEncounterEnd : TBase
  {
    private ServerProfile _profile;
    private List<ServerItem> _inventory;
    private RewardItem _reward;
    private int _totalXpEarned;
    private int _reputationEarned;
    private RewardItem _newRankReward;

    [Serializable]
    public struct Isset {
      public bool profile;
      public bool inventory;
      public bool reward;
      public bool totalXpEarned;
      public bool reputationEarned;
      public bool newRankReward;
    }

    /// <summary>
    /// Every flag starts false, and Read sets only the flags of fields it actually received with
    /// the expected type.
    /// </summary>
    public Isset __isset;

    public ServiceResponseEncounterEnd() {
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

    public int TotalXpEarned {
      get {
        return _totalXpEarned;
      }
      set {
        __isset.totalXpEarned = true;
        this._totalXpEarned = value;
      }
    }

    public int ReputationEarned {
      get {
        return _reputationEarned;
      }
      set {
        __isset.reputationEarned = true;
        this._reputationEarned = value;
      }
    }

    public RewardItem NewRankReward {
      get {
        return _newRankReward;
      }
      set {
        __isset.newRankReward = true;
        this._newRankReward = value;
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
        // Ids 4 and 5 are both I32 and differ only by id, so TotalXpEarned and ReputationEarned
        // rely on the same numbering as Write. Here reputation is field 5, while in the battle-end
        // reply it is field 4.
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
              // The list is sized by the header's Count and replaces any previous inventory. A
              // count of 0 still assigns an empty list and sets the flag.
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
              _elem6.Read(iprot);
              // The reward is read in full before assignment, so a failure partway through leaves
              // Reward and its flag unchanged.
              Reward = _elem6;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              TotalXpEarned = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ReputationEarned = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              RewardItem _elem7 = new RewardItem();
              _elem7.Read(iprot);
              NewRankReward = _elem7;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // This pairs with the ReadFieldBegin of every non-stop field, including fields that were
        // skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseEncounterEnd");
      oprot.WriteStructBegin(struc);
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
        foreach (ServerItem _iter8 in Inventory)
        {
          _iter8.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // This is written whenever it is flagged, even at 0. An encounter that sets TotalXpEarned =
      // 0 still sends field 4 with value 0, while leaving it unset omits field 4 entirely.
      if (__isset.totalXpEarned) {
        field.Name = "totalXpEarned";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalXpEarned);
        oprot.WriteFieldEnd();
      }
      // As with XP, only the flag is checked, so a reputation of 0 that was assigned is sent and
      // one never assigned is not.
      if (__isset.reputationEarned) {
        field.Name = "reputationEarned";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ReputationEarned);
        oprot.WriteFieldEnd();
      }
      // NewRankReward is checked for null because its setter flags a null value too, and Write
      // would otherwise call Write on null.
      if (NewRankReward != null && __isset.newRankReward) {
        field.Name = "newRankReward";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        NewRankReward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker must come after field 6 so that a reader's loop ends here.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
