/*
 * Describes a promotion: the item it offers, held by IAPItemId, a popup visual, trigger ids, an
 * active switch and two integer timings, with Thrift Read and Write. IAPItem and Triggers resolve
 * the stored ids through PartialHelper on first use and cache the results. TestTriggers and
 * GetCharacterFromIAPReward build on those cached lookups. Write leaves out only null strings and
 * a null trigger list, and writes the visual type, active flag, cooldown and duration on every
 * call regardless of __isset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class PromotionData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _iAPItemId;
    /// <summary>
    /// The enum default is 0, which is PopupVisualType.Empty, so an unset visual type is written as
    /// Empty.
    /// </summary>
    private PopupVisualType _visualType;
    private List<string> _triggerIds;
    private bool _active;
    private int _cooldown;
    private int _duration;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool iAPItemId;
      public bool visualType;
      public bool triggerIds;
      public bool active;
      public bool cooldown;
      public bool duration;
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

    public string IAPItemId
    {
      get
      {
        return _iAPItemId;
      }
      set
      {
        __isset.iAPItemId = true;
        this._iAPItemId = value;
      }
    }

    public PopupVisualType VisualType
    {
      get
      {
        return _visualType;
      }
      set
      {
        __isset.visualType = true;
        this._visualType = value;
      }
    }

    public List<string> TriggerIds
    {
      get
      {
        return _triggerIds;
      }
      set
      {
        __isset.triggerIds = true;
        this._triggerIds = value;
      }
    }

    public bool Active
    {
      get
      {
        return _active;
      }
      set
      {
        __isset.active = true;
        this._active = value;
      }
    }

    public int Cooldown
    {
      get
      {
        return _cooldown;
      }
      set
      {
        __isset.cooldown = true;
        this._cooldown = value;
      }
    }

    public int Duration
    {
      get
      {
        return _duration;
      }
      set
      {
        __isset.duration = true;
        this._duration = value;
      }
    }

    /// <summary>
    /// Cached lookup result; reassigning IAPItemId afterwards does not refresh it.
    /// </summary>
    private IAPItem _iAPItem;

    [Newtonsoft.Json.JsonIgnore]
    public IAPItem IAPItem
    {
      get
      {
        // The cache is checked against null, so a lookup returning null is retried on each get.
        if (_iAPItem == null)
        {
          _iAPItem = PartialHelper.GetComponent<IAPItem>(IAPItemId);
        }
        return _iAPItem;
      }
    }

    /// <summary>
    /// Cached trigger list, resolved once from TriggerIds; later edits to TriggerIds are not
    /// reflected.
    /// </summary>
    private List<PromotionTrigger> _triggers;

    [Newtonsoft.Json.JsonIgnore]
    public List<PromotionTrigger> Triggers
    {
      get
      {
        if (_triggers == null)
        {
          // The whole id list is resolved in one call; a null result is retried on the next get.
          _triggers = PartialHelper.GetList<PromotionTrigger>(TriggerIds);
        }
        return _triggers;
      }
    }

    /// <summary>
    /// True when the promotion is active and every one of its triggers holds for the current player.
    /// </summary>
    public bool TestTriggers(PromotionData data)
    {
      // An inactive promotion short-circuits before Triggers is touched, so no lookup happens.
      // Triggers that resolve to null count as passing, and an empty list passes too, because All
      // is true when there are no elements. All stops at the first failing trigger: with results
      // [true, false, true] the third trigger is never tested. The argument is handed unchanged to
      // each trigger's Test.
      return Active && (Triggers == null || Triggers.All(t => t.Test(data)));
    }

    /// <summary>
    /// The character the promoted item's reward gives; null when it gives none.
    /// </summary>
    public Character GetCharacterFromIAPReward()
    {
      // Each link is checked in order, so a missing item, reward or character list, or an empty
      // list, gives null. When the reward has several characters only the first is used: [A, B]
      // gives A's Character.
      if (IAPItem == null || IAPItem.Reward == null || IAPItem.Reward.RewardCharacters == null || IAPItem.Reward.RewardCharacters.Count == 0)
      {
        return null;
      }
      return IAPItem.Reward.RewardCharacters[0].Character;
    }

    /// <summary>
    /// Reads fields 1 to 7 until Stop, skipping wrong types and unknown IDs; the visual type is
    /// cast from I32 unchecked, and absent fields keep their values.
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
              IAPItemId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              VisualType = (PopupVisualType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              TriggerIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool)
            {
              Active = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              Cooldown = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              Duration = iprot.ReadI32();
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
    /// Fields are written in order 1 to 7. Fields 3, 5, 6 and 7 have no null state and go out on
    /// every call, so a default instance writes visualType 0, active false, cooldown 0 and duration
    /// 0.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("PromotionData");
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
      if (IAPItemId != null)
      {
        field.Name = "iAPItemId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IAPItemId);
        oprot.WriteFieldEnd();
      }
      field.Name = "visualType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)VisualType);
      oprot.WriteFieldEnd();
      if (TriggerIds != null)
      {
        field.Name = "triggerIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The list header count must match the number of strings written after it.
        oprot.WriteListBegin(new TList(TType.String, TriggerIds.Count));
        foreach (string _iter4 in TriggerIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      field.Name = "active";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Active);
      oprot.WriteFieldEnd();
      field.Name = "cooldown";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Cooldown);
      oprot.WriteFieldEnd();
      field.Name = "duration";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Duration);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
