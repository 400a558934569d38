/*
 * Holds notification settings: ids of energy, free-loot and comeback notifications, character
 * levels for a rate-this-app prompt, a world banner duration and a session cooldown. Read and
 * Write carry these over Thrift. The three JsonIgnore properties resolve the notification ids into
 * NotificationDescription objects through PartialHelper on first access and cache them. Reference
 * fields are written only when non-null, while the float and int fields are written on every call.
 * The banner duration is a float in memory but travels as a Thrift double, so it is widened on
 * write and narrowed on read.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class NotificationConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _energyNotificationId;
    private string _freeLootNotificationId;
    private List<string> _comebackNotificationIds;
    private List<int> _rateThisAppCharacterLevels;
    private float _worldBannerDuration;
    private int _facebookReminderSessionCooldown;

    /// <summary>
    /// Each setter sets its flag, even when assigned null. Write in this class does not read these
    /// flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool energyNotificationId;
      public bool freeLootNotificationId;
      public bool comebackNotificationIds;
      public bool rateThisAppCharacterLevels;
      public bool worldBannerDuration;
      public bool facebookReminderSessionCooldown;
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

    public string EnergyNotificationId
    {
      get
      {
        return _energyNotificationId;
      }
      set
      {
        __isset.energyNotificationId = true;
        this._energyNotificationId = value;
      }
    }

    public string FreeLootNotificationId
    {
      get
      {
        return _freeLootNotificationId;
      }
      set
      {
        __isset.freeLootNotificationId = true;
        this._freeLootNotificationId = value;
      }
    }

    public List<string> ComebackNotificationIds
    {
      get
      {
        return _comebackNotificationIds;
      }
      set
      {
        __isset.comebackNotificationIds = true;
        this._comebackNotificationIds = value;
      }
    }

    public List<int> RateThisAppCharacterLevels
    {
      get
      {
        return _rateThisAppCharacterLevels;
      }
      set
      {
        __isset.rateThisAppCharacterLevels = true;
        this._rateThisAppCharacterLevels = value;
      }
    }

    public float WorldBannerDuration
    {
      get
      {
        return _worldBannerDuration;
      }
      set
      {
        __isset.worldBannerDuration = true;
        this._worldBannerDuration = value;
      }
    }

    public int FacebookReminderSessionCooldown
    {
      get
      {
        return _facebookReminderSessionCooldown;
      }
      set
      {
        __isset.facebookReminderSessionCooldown = true;
        this._facebookReminderSessionCooldown = value;
      }
    }

    private NotificationDescription _energyNotification;

    /// <summary>
    /// Looked up once through GetComponent and cached. While the lookup returns null it is retried
    /// on every get, and a later change to EnergyNotificationId does not replace an object already
    /// cached.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public NotificationDescription EnergyNotification
    {
      get
      {
        if (_energyNotification == null)
        {
          _energyNotification = PartialHelper.GetComponent<NotificationDescription>(EnergyNotificationId);
        }
        return _energyNotification;
      }
    }

    private NotificationDescription _freeLootNotification;

    /// <summary>
    /// Resolved from FreeLootNotificationId with its own cache, independent of EnergyNotification,
    /// under the same null-retry rule.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public NotificationDescription FreeLootNotification
    {
      get
      {
        if (_freeLootNotification == null)
        {
          _freeLootNotification = PartialHelper.GetComponent<NotificationDescription>(FreeLootNotificationId);
        }
        return _freeLootNotification;
      }
    }

    private List<NotificationDescription> _comebackNotifications;

    /// <summary>
    /// Resolves all comeback ids in a single GetList call. Every later get returns the same cached
    /// list object, so a change one caller makes to it is seen by the next caller.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<NotificationDescription> ComebackNotifications
    {
      get
      {
        if (_comebackNotifications == null)
        {
          _comebackNotifications = PartialHelper.GetList<NotificationDescription>(ComebackNotificationIds);
        }
        return _comebackNotifications;
      }
    }

    /// <summary>
    /// Matches fields by id, not position. A wrong wire type or unknown id is skipped, so a
    /// mismatched field leaves its property at its earlier value instead of failing the read.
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
              EnergyNotificationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              FreeLootNotificationId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              // The count comes from the list header. A count of 0 assigns an empty list, which
              // differs from the field being absent, where the property stays null.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              ComebackNotificationIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              // Levels are read as I32 values and kept in the order sent, with any duplicates kept
              // as well.
              List<int> _list4 = new List<int>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              RateThisAppCharacterLevels = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double)
            {
              // The wire value is a double and is narrowed to float here, so extra precision is
              // lost and values beyond float range become infinity. Example: 0.1 on the wire is
              // stored as 0.1f, and Write later sends it as 0.10000000149011612.
              WorldBannerDuration = (float)iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              FacebookReminderSessionCooldown = iprot.ReadI32();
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
      TStruct struc = new TStruct("NotificationConfiguration");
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
      if (EnergyNotificationId != null)
      {
        field.Name = "energyNotificationId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EnergyNotificationId);
        oprot.WriteFieldEnd();
      }
      if (FreeLootNotificationId != null)
      {
        field.Name = "freeLootNotificationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FreeLootNotificationId);
        oprot.WriteFieldEnd();
      }
      if (ComebackNotificationIds != null)
      {
        field.Name = "comebackNotificationIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, ComebackNotificationIds.Count));
        foreach (string _iter7 in ComebackNotificationIds)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RateThisAppCharacterLevels != null)
      {
        field.Name = "rateThisAppCharacterLevels";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // The list header declares I32 elements, matching the ReadI32 calls in the case for field
        // 5 in Read.
        oprot.WriteListBegin(new TList(TType.I32, RateThisAppCharacterLevels.Count));
        foreach (int _iter8 in RateThisAppCharacterLevels)
        {
          oprot.WriteI32(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Written on every call even if never set, so an unset duration goes out as 0.0. The float
      // is widened to double for WriteDouble.
      field.Name = "worldBannerDuration";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(WorldBannerDuration);
      oprot.WriteFieldEnd();
      // Also always written, so an unset cooldown is sent as 0 and read back as a set value of 0.
      field.Name = "facebookReminderSessionCooldown";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(FacebookReminderSessionCooldown);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
