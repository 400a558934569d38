/*
 * Holds one single player event as four strings read from a Thrift protocol and exposes them
 * through the EventInfo overrides as typed values. The event id finds the game data Event lazily
 * and caches it. The two date strings become DateTime values on each access through
 * ParseServerDate, with open-ended fallbacks when empty. The master id falls back to the event's
 * own id. Read stores raw strings through setters that raise __isset flags, and Write sends back
 * those same raw strings, not the derived values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A running single player event, as GET /events gives it.
  /// </summary>
  [Serializable]
  public class SingleplayerEvent : EventInfo, TBase
  {
    private string _eventId;
    private string _eventEndDateISO;
    private string _eventActivationDateISO;
    private string _master_event_id;

    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool eventEndDateISO;
      public bool eventActivationDateISO;
      public bool master_event_id;
    }

    public Isset __isset;

    public SingleplayerEvent() {
    }

    public override string EventId {
      get {
        return _eventId;
      }
      set {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public string EventEndDateISO {
      get {
        return _eventEndDateISO;
      }
      set {
        __isset.eventEndDateISO = true;
        this._eventEndDateISO = value;
      }
    }

    public string EventActivationDateISO {
      get {
        return _eventActivationDateISO;
      }
      set {
        __isset.eventActivationDateISO = true;
        this._eventActivationDateISO = value;
      }
    }

    public string Master_event_id {
      get {
        return _master_event_id;
      }
      set {
        __isset.master_event_id = true;
        this._master_event_id = value;
      }
    }

    /// <summary>
    /// Cache for the Event property; it has no __isset flag and is neither read nor written by the
    /// protocol methods.
    /// </summary>
    private Event _event;

    /// <summary>
    /// The event of the game data this one runs, found by EventId unless set.
    /// </summary>
    public override Event Event {
      get {
        if (_event == null) {
          // The lookup runs on first access and its result is kept, so a later change to EventId
          // does not refresh it. If the lookup gives null, it is tried again on the next access.
          _event = PartialHelper.GetComponent<Event>(EventId);
        }
        return _event;
      }
      set {
        // Replaces the cached event directly, with no lookup and no change to EventId.
        _event = value;
      }
    }

    /// <summary>
    /// An event without an end date never ends.
    /// </summary>
    public override DateTime EventEndDate {
      get {
        // Parsed anew on every read of the property and not cached, so a malformed string makes
        // DateTime.Parse throw on each access.
        return ParseServerDate(EventEndDateISO, DateTime.MaxValue);
      }
    }

    public override DateTime EventActivationDate {
      get {
        // Without an activation date, the fallback is DateTime.MinValue, which compares as earlier
        // than any real time.
        return ParseServerDate(EventActivationDateISO, DateTime.MinValue);
      }
    }

    /// <summary>
    /// The event this one is an occurrence of; an event sent without one is its own master.
    /// </summary>
    public override string MasterEventId {
      get {
        // Only null and empty count as missing; a string of spaces is kept as the master id.
        return string.IsNullOrEmpty(Master_event_id) ? EventId : Master_event_id;
      }
    }

    /// <summary>
    /// A date the server sends as ISO 8601, in UTC; an empty one gives the fallback.
    /// </summary>
    private static DateTime ParseServerDate(string iso, DateTime fallback) {
      if (string.IsNullOrEmpty(iso)) {
        return fallback;
      }
      // AssumeUniversal treats a time with no offset as UTC, and AdjustToUniversal converts one
      // with an offset to UTC, so the result has Kind Utc either way: a time of 14:00 with offset
      // +02:00 comes back as 12:00. The invariant culture keeps the parse the same under any
      // device locale.
      return DateTime.Parse(iso, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
    }

    /// <summary>
    /// Each string field is stored through its setter, raising its flag. A field of the wrong type
    /// is skipped and its property stays null, which the derived properties then treat as missing.
    /// </summary>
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
              EventId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              EventEndDateISO = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              EventActivationDateISO = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Master_event_id = iprot.ReadString();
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
      TStruct struc = new TStruct("SingleplayerEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A property assigned null is flagged yet left out. Event and the derived dates are not
      // written; only these raw strings are.
      if (EventId != null && __isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventId);
        oprot.WriteFieldEnd();
      }
      if (EventEndDateISO != null && __isset.eventEndDateISO) {
        field.Name = "eventEndDateISO";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventEndDateISO);
        oprot.WriteFieldEnd();
      }
      if (EventActivationDateISO != null && __isset.eventActivationDateISO) {
        field.Name = "eventActivationDateISO";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventActivationDateISO);
        oprot.WriteFieldEnd();
      }
      if (Master_event_id != null && __isset.master_event_id) {
        field.Name = "master_event_id";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Master_event_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
