/*
 * Describes a buff: an id, a BuffInfo id, a list of BuffEffectBase ids, the ability types that
 * remove it, the TurnDurationLvls integers and whether damage or healing removes it. BuffInfo and
 * BuffEffectDatas resolve the ids through PartialHelper on first use and keep the result. Read
 * fills every field from a Thrift stream under ids 1 to 7 and Write sends them back in that order,
 * with lists and strings left out when null and both flags always written.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class BuffData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _buffInfoId;
    private List<string> _buffEffectDataIds;
    private List<AbilityType> _removeOnAbility;
    private List<int> _turnDurationLvls;
    private bool _removedOnDamage;
    private bool _removedOnHeal;

    /// <summary>
    /// Flags are raised by setters only; a list read as empty still counts as set, while one never
    /// read stays null and unset.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool buffInfoId;
      public bool buffEffectDataIds;
      public bool removeOnAbility;
      public bool turnDurationLvls;
      public bool removedOnDamage;
      public bool removedOnHeal;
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

    public string BuffInfoId
    {
      get
      {
        return _buffInfoId;
      }
      set
      {
        __isset.buffInfoId = true;
        this._buffInfoId = value;
      }
    }

    public List<string> BuffEffectDataIds
    {
      get
      {
        return _buffEffectDataIds;
      }
      set
      {
        __isset.buffEffectDataIds = true;
        this._buffEffectDataIds = value;
      }
    }

    public List<AbilityType> RemoveOnAbility
    {
      get
      {
        return _removeOnAbility;
      }
      set
      {
        __isset.removeOnAbility = true;
        this._removeOnAbility = value;
      }
    }

    public List<int> TurnDurationLvls
    {
      get
      {
        return _turnDurationLvls;
      }
      set
      {
        __isset.turnDurationLvls = true;
        this._turnDurationLvls = value;
      }
    }

    public bool RemovedOnDamage
    {
      get
      {
        return _removedOnDamage;
      }
      set
      {
        __isset.removedOnDamage = true;
        this._removedOnDamage = value;
      }
    }

    public bool RemovedOnHeal
    {
      get
      {
        return _removedOnHeal;
      }
      set
      {
        __isset.removedOnHeal = true;
        this._removedOnHeal = value;
      }
    }

    /// <summary>
    /// Kept after the first non-null lookup and not refreshed if BuffInfoId changes later; a null
    /// result is looked up again next time.
    /// </summary>
    private BuffInfo _buffInfo;

    [Newtonsoft.Json.JsonIgnore]
    public BuffInfo BuffInfo
    {
      get
      {
        if (_buffInfo == null)
        {
          _buffInfo = PartialHelper.GetComponent<BuffInfo>(BuffInfoId);
        }
        return _buffInfo;
      }
    }

    /// <summary>
    /// Same lazy rule as BuffInfo, keyed by BuffEffectDataIds; replacing the id list afterwards
    /// leaves this cached list as it was.
    /// </summary>
    private List<BuffEffectBase> _buffEffectDatas;

    [Newtonsoft.Json.JsonIgnore]
    public List<BuffEffectBase> BuffEffectDatas
    {
      get
      {
        if (_buffEffectDatas == null)
        {
          _buffEffectDatas = PartialHelper.GetList<BuffEffectBase>(BuffEffectDataIds);
        }
        return _buffEffectDatas;
      }
    }

    /// <summary>
    /// Loops until Stop, skipping unknown ids and wrong wire types, so a field sent with an
    /// unexpected type leaves its property untouched. Each list is built in a new List and then
    /// assigned, replacing any earlier list.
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
            if (field.Type == TType.String)
            {
              BuffInfoId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              BuffEffectDataIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<AbilityType> _list4 = new List<AbilityType>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                // Each element comes in as an I32 and is cast to AbilityType without a range
                // check, so unknown numbers are kept as they are.
                _list4.Add((AbilityType)iprot.ReadI32());
              }
              iprot.ReadListEnd();
              RemoveOnAbility = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              List<int> _list7 = new List<int>();
              TList _l8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _l8.Count; ++_i9)
              {
                // Values are stored as read; nothing sorts them or checks their count or sign.
                _list7.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              TurnDurationLvls = _list7;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool)
            {
              // A bool field sent with another wire type is skipped, and RemovedOnDamage keeps its
              // earlier value, false on a new instance.
              RemovedOnDamage = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool)
            {
              RemovedOnHeal = iprot.ReadBool();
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
    /// Writes ids 1 to 7 in order, then Stop. String and list fields are written only when
    /// non-null; RemovedOnDamage and RemovedOnHeal are always written, so a never-set flag goes out
    /// as false and reads back as set.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("BuffData");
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
      if (BuffInfoId != null)
      {
        field.Name = "buffInfoId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuffInfoId);
        oprot.WriteFieldEnd();
      }
      if (BuffEffectDataIds != null)
      {
        field.Name = "buffEffectDataIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The list length is taken from Count before the elements are written, so the list must
        // not change during Write.
        oprot.WriteListBegin(new TList(TType.String, BuffEffectDataIds.Count));
        foreach (string _iter10 in BuffEffectDataIds)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RemoveOnAbility != null)
      {
        field.Name = "removeOnAbility";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // Ability types go out as their underlying integers, matching the cast in Read, so the
        // stored numbers are those of AbilityType's members.
        oprot.WriteListBegin(new TList(TType.I32, RemoveOnAbility.Count));
        foreach (AbilityType _iter11 in RemoveOnAbility)
        {
          oprot.WriteI32((int)_iter11);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (TurnDurationLvls != null)
      {
        field.Name = "turnDurationLvls";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, TurnDurationLvls.Count));
        foreach (int _iter12 in TurnDurationLvls)
        {
          oprot.WriteI32(_iter12);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      field.Name = "removedOnDamage";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(RemovedOnDamage);
      oprot.WriteFieldEnd();
      field.Name = "removedOnHeal";
      field.Type = TType.Bool;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(RemovedOnHeal);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
