/*
 * A fight rule that bans a list of ability types for the player side, the enemy side, or both.
 * InitRule hands each banned type, together with the two side flags, to an
 * AdvancedFightRulesManager, so it needs AbilityTypes and the flags already filled by Read or by
 * the setters. Over Thrift the types travel as a list of i32 values cast to AbilityType, and the
 * flags travel as bools. The id and the list are written only when they are non-null, while both
 * flags are always written.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightRuleBannedAbilityTypes : TAbstractBase, TBase, IComponent, IFightRule
  {
    private string _id;
    private List<AbilityType> _abilityTypes;
    /// <summary>
    /// Both side flags default to false. If neither is set, InitRule still makes one
    /// SetBannedAbility call per type, passing false for both sides.
    /// </summary>
    private bool _applyToPlayer;
    private bool _applyToEnemy;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool abilityTypes;
      public bool applyToPlayer;
      public bool applyToEnemy;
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

    public List<AbilityType> AbilityTypes
    {
      get
      {
        return _abilityTypes;
      }
      set
      {
        __isset.abilityTypes = true;
        this._abilityTypes = value;
      }
    }

    public bool ApplyToPlayer
    {
      get
      {
        return _applyToPlayer;
      }
      set
      {
        __isset.applyToPlayer = true;
        this._applyToPlayer = value;
      }
    }

    public bool ApplyToEnemy
    {
      get
      {
        return _applyToEnemy;
      }
      set
      {
        __isset.applyToEnemy = true;
        this._applyToEnemy = value;
      }
    }

    /// <summary>
    /// Makes one SetBannedAbility call per listed type, in list order, passing the same two flags
    /// each time. A type listed twice is passed twice. A null list or an empty list makes no calls.
    /// </summary>
    public void InitRule(AdvancedFightRulesManager manager)
    {
      if (AbilityTypes == null)
      {
        return;
      }
      foreach (AbilityType abilityType in AbilityTypes)
      {
        manager.SetBannedAbility(abilityType, ApplyToPlayer, ApplyToEnemy);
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
            if (field.Type == TType.List)
            {
              List<AbilityType> _list1 = new List<AbilityType>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                // Each i32 is cast to AbilityType without a range check, so values outside the
                // enum's members are kept.
                _list1.Add((AbilityType)iprot.ReadI32());
              }
              iprot.ReadListEnd();
              AbilityTypes = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The flags are read only when they arrive as Bool. Otherwise they are skipped and
            // keep their earlier value, which is false on a new object.
            if (field.Type == TType.Bool)
            {
              ApplyToPlayer = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool)
            {
              ApplyToEnemy = iprot.ReadBool();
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

    /// <summary>
    /// Writes the id under ID 1 and the type list under ID 2 only when each is non-null. An empty
    /// list is written with a count of zero.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FightRuleBannedAbilityTypes");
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
      if (AbilityTypes != null)
      {
        field.Name = "abilityTypes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, AbilityTypes.Count));
        foreach (AbilityType _iter4 in AbilityTypes)
        {
          oprot.WriteI32((int)_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The flags have no null state, so both are always written. An unset flag is written as
      // false, which means a reader always receives both flags and raises both isset flags.
      field.Name = "applyToPlayer";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyToPlayer);
      oprot.WriteFieldEnd();
      field.Name = "applyToEnemy";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyToEnemy);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
