/*
 * Holds one inbox message and moves it to and from a Thrift struct. Read goes through the setters,
 * so __isset records which of the fifteen fields arrived, and Write sends back only those,
 * skipping reference fields that are null. On top of the wire data, the class parses the reception
 * date and picks a localized title and body. It also resolves the gift id to a Reward once and
 * caches it. Update copies a newer copy of the same message into this instance, so existing
 * references to this instance see the new state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A message of the player's inbox, as GET /messages gives it: its kind, sender, dates (ISO 8601), texts
  /// by locale, icons, the gift it carries and the status it reports.
  /// </summary>
  [Serializable]
  public class Message : TBase
  {
    /// <summary>
    /// Update leaves Id alone, so Id is what ties an instance to the copy it is refreshed from.
    /// </summary>
    private int _id;
    private MessageType _type;
    private int _senderId;
    private int _receiverId;
    /// <summary>
    /// The dates are kept as the strings received. Only ReceptionDate parses one; ExpirationDateIso
    /// and ReadDateIso are not parsed anywhere here.
    /// </summary>
    private string _receptionDateIso;
    private string _expirationDateIso;
    private string _readDateIso;
    /// <summary>
    /// Keys are locale codes, which Localize matches ignoring case. Read lets a later duplicate key
    /// overwrite an earlier one.
    /// </summary>
    private Dictionary<string, string> _titleLocalizationMap;
    private Dictionary<string, string> _messageLocalizationMap;
    private string _smallIconUrl;
    private string _largeIconUrl;
    private string _giftId;
    /// <summary>
    /// A bool defaults to false, so a claimed field that never arrived looks unclaimed;
    /// __isset.claimed tells the two cases apart.
    /// </summary>
    private bool _claimed;
    private MultiplayerEventStatus _multiplayerEventStatus;
    private ActiveSubscriptionInfo _subscriptionStatus;

    [Serializable]
    public struct Isset {
      public bool id;
      /// <summary>
      /// The @ escapes the keyword so the flag can keep the field's name.
      /// </summary>
      public bool @type;
      public bool senderId;
      public bool receiverId;
      public bool receptionDateIso;
      public bool expirationDateIso;
      public bool readDateIso;
      public bool titleLocalizationMap;
      public bool messageLocalizationMap;
      public bool smallIconUrl;
      public bool largeIconUrl;
      public bool giftId;
      public bool claimed;
      public bool multiplayerEventStatus;
      public bool subscriptionStatus;
    }

    public Isset __isset;

    public Message() {
    }

    public int Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    public MessageType Type {
      get {
        return _type;
      }
      set {
        __isset.@type = true;
        this._type = value;
      }
    }

    public int SenderId {
      get {
        return _senderId;
      }
      set {
        __isset.senderId = true;
        this._senderId = value;
      }
    }

    public int ReceiverId {
      get {
        return _receiverId;
      }
      set {
        __isset.receiverId = true;
        this._receiverId = value;
      }
    }

    public string ReceptionDateIso {
      get {
        return _receptionDateIso;
      }
      set {
        __isset.receptionDateIso = true;
        this._receptionDateIso = value;
      }
    }

    public string ExpirationDateIso {
      get {
        return _expirationDateIso;
      }
      set {
        __isset.expirationDateIso = true;
        this._expirationDateIso = value;
      }
    }

    public string ReadDateIso {
      get {
        return _readDateIso;
      }
      set {
        __isset.readDateIso = true;
        this._readDateIso = value;
      }
    }

    public Dictionary<string, string> TitleLocalizationMap {
      get {
        return _titleLocalizationMap;
      }
      set {
        __isset.titleLocalizationMap = true;
        this._titleLocalizationMap = value;
      }
    }

    public Dictionary<string, string> MessageLocalizationMap {
      get {
        return _messageLocalizationMap;
      }
      set {
        __isset.messageLocalizationMap = true;
        this._messageLocalizationMap = value;
      }
    }

    public string SmallIconUrl {
      get {
        return _smallIconUrl;
      }
      set {
        __isset.smallIconUrl = true;
        this._smallIconUrl = value;
      }
    }

    public string LargeIconUrl {
      get {
        return _largeIconUrl;
      }
      set {
        __isset.largeIconUrl = true;
        this._largeIconUrl = value;
      }
    }

    public string GiftId {
      get {
        return _giftId;
      }
      set {
        __isset.giftId = true;
        this._giftId = value;
      }
    }

    public bool Claimed {
      get {
        return _claimed;
      }
      set {
        __isset.claimed = true;
        this._claimed = value;
      }
    }

    public MultiplayerEventStatus MultiplayerEventStatus {
      get {
        return _multiplayerEventStatus;
      }
      set {
        __isset.multiplayerEventStatus = true;
        this._multiplayerEventStatus = value;
      }
    }

    public ActiveSubscriptionInfo SubscriptionStatus {
      get {
        return _subscriptionStatus;
      }
      set {
        __isset.subscriptionStatus = true;
        this._subscriptionStatus = value;
      }
    }

    /// <summary>
    /// A message is read once the server gave it a read date.
    /// </summary>
    public bool IsRead() {
      // Both null and an empty string count as unread.
      return !string.IsNullOrEmpty(ReadDateIso);
    }

    public DateTime ReceptionDate {
      get {
        // A missing date maps to DateTime.MinValue, which sorts before any real date. A malformed
        // non-empty string is not caught here, and DateTime.Parse throws a FormatException for it.
        if (string.IsNullOrEmpty(ReceptionDateIso)) {
          return DateTime.MinValue;
        }
        // AssumeUniversal treats a string without an offset as UTC, and AdjustToUniversal converts
        // one with an offset to UTC: 10:00 at +02:00 comes back as 08:00 with Kind Utc.
        // InvariantCulture keeps the parse independent of the device's regional settings.
        return DateTime.Parse(ReceptionDateIso, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
      }
    }

    /// <summary>
    /// Cache for Gift, cleared by Update when the gift id changes.
    /// </summary>
    private Reward _gift;

    /// <summary>
    /// The Reward that GiftId names, found once in the game data; not part of the item's own fields.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public Reward Gift {
      get {
        // A null lookup result is not kept, so the lookup runs again on the next read.
        if (_gift == null) {
          _gift = PartialHelper.GetComponent<Reward>(GiftId);
        }
        return _gift;
      }
    }

    public string GetLocalizedTitle() {
      return Localize(TitleLocalizationMap);
    }

    public string GetLocalizedDescription() {
      return Localize(MessageLocalizationMap);
    }

    /// <summary>
    /// The text in the game's locale, else in EN-US, else the first one; empty when there is none.
    /// </summary>
    private static string Localize(Dictionary<string, string> texts) {
      // A missing or empty map yields an empty string rather than null.
      if (texts == null || texts.Count == 0) {
        return string.Empty;
      }
      // The wanted locale is derived from Application.systemLanguage, the device language Unity
      // reports.
      string locale = Lorrorio.Localization.LocalizationHelper.GetBestLocale(UnityEngine.Application.systemLanguage);
      // Keys are scanned instead of looked up because the dictionaries Read builds compare keys
      // case-sensitively, while the match here ignores case. The device locale is tried against
      // every key before EN-US is tried. For example, with keys fr-fr and en-us and a device
      // locale of DE-DE, the first pass finds nothing and the second returns the en-us text.
      foreach (string wanted in new[] { locale, "EN-US" }) {
        foreach (KeyValuePair<string, string> text in texts) {
          if (string.Equals(text.Key, wanted, StringComparison.OrdinalIgnoreCase)) {
            return text.Value;
          }
        }
      }
      // With neither locale present, the value the dictionary enumerates first is used; a map with
      // a single key always returns that key's text.
      return texts.Values.First();
    }

    /// <summary>
    /// Takes the state of the same message as the server sent it back (read, claimed...).
    /// </summary>
    public void Update(Message message) {
      // Every field but Id is overwritten, and each setter raises its __isset flag, so after
      // Update all those flags are on even where the incoming message never received the field.
      // Write still drops the fields whose values are null. Maps and nested status objects are
      // shared with the incoming message, not copied.
      Type = message.Type;
      SenderId = message.SenderId;
      ReceiverId = message.ReceiverId;
      ReceptionDateIso = message.ReceptionDateIso;
      ExpirationDateIso = message.ExpirationDateIso;
      ReadDateIso = message.ReadDateIso;
      TitleLocalizationMap = message.TitleLocalizationMap;
      MessageLocalizationMap = message.MessageLocalizationMap;
      SmallIconUrl = message.SmallIconUrl;
      LargeIconUrl = message.LargeIconUrl;
      // The resolved Reward is dropped only when the gift id changes by string equality. An
      // unchanged gift keeps its cached object, and after a change the next Gift read looks up the
      // new id.
      if (GiftId != message.GiftId) {
        _gift = null;
      }
      GiftId = message.GiftId;
      Claimed = message.Claimed;
      MultiplayerEventStatus = message.MultiplayerEventStatus;
      SubscriptionStatus = message.SubscriptionStatus;
    }

    /// <summary>
    /// Unknown ids and type mismatches are skipped, so unexpected fields cannot break the read.
    /// Fields not present keep whatever this instance held before, since nothing is reset first.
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
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The int is cast without a check, so a MessageType value this enum does not name is
              // kept as its number.
              Type = (MessageType)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SenderId = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ReceiverId = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              ReceptionDateIso = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              ExpirationDateIso = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              ReadDateIso = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              // A fresh map is built on every read. The entry count comes from the map header, and
              // each pair is read key first, then value.
              Dictionary<string, string> _map1 = new Dictionary<string, string>();
              TMap _tmap2 = iprot.ReadMapBegin();
              for (int _i3 = 0; _i3 < _tmap2.Count; ++_i3)
              {
                string _key4 = iprot.ReadString();
                _map1[_key4] = iprot.ReadString();
              }
              iprot.ReadMapEnd();
              TitleLocalizationMap = _map1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Map) {
              Dictionary<string, string> _map5 = new Dictionary<string, string>();
              TMap _tmap6 = iprot.ReadMapBegin();
              for (int _i7 = 0; _i7 < _tmap6.Count; ++_i7)
              {
                string _key8 = iprot.ReadString();
                _map5[_key8] = iprot.ReadString();
              }
              iprot.ReadMapEnd();
              MessageLocalizationMap = _map5;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              SmallIconUrl = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              LargeIconUrl = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              GiftId = iprot.ReadString();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool) {
              Claimed = iprot.ReadBool();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              // Each nested status struct reads itself from the same stream before the next field
              // id is read.
              MultiplayerEventStatus _elem9 = new MultiplayerEventStatus();
              _elem9.Read(iprot);
              MultiplayerEventStatus = _elem9;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              ActiveSubscriptionInfo _elem10 = new ActiveSubscriptionInfo();
              _elem10.Read(iprot);
              SubscriptionStatus = _elem10;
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
      TStruct struc = new TStruct("Message");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Int, enum and bool fields go out on their flag alone, so a value set to 0 or false is sent
      // while one never set is omitted.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.@type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.senderId) {
        field.Name = "senderId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SenderId);
        oprot.WriteFieldEnd();
      }
      if (__isset.receiverId) {
        field.Name = "receiverId";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ReceiverId);
        oprot.WriteFieldEnd();
      }
      // Strings, maps and structs need both the flag and a non-null value, so setting one to null
      // keeps it out of the output.
      if (ReceptionDateIso != null && __isset.receptionDateIso) {
        field.Name = "receptionDateIso";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReceptionDateIso);
        oprot.WriteFieldEnd();
      }
      if (ExpirationDateIso != null && __isset.expirationDateIso) {
        field.Name = "expirationDateIso";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ExpirationDateIso);
        oprot.WriteFieldEnd();
      }
      if (ReadDateIso != null && __isset.readDateIso) {
        field.Name = "readDateIso";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReadDateIso);
        oprot.WriteFieldEnd();
      }
      if (TitleLocalizationMap != null && __isset.titleLocalizationMap) {
        field.Name = "titleLocalizationMap";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        // The map header declares string keys and values with the current count. The pairs follow
        // in the dictionary's enumeration order, which Read does not depend on.
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, TitleLocalizationMap.Count));
        foreach (KeyValuePair<string, string> _kv11 in TitleLocalizationMap)
        {
          oprot.WriteString(_kv11.Key);
          oprot.WriteString(_kv11.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (MessageLocalizationMap != null && __isset.messageLocalizationMap) {
        field.Name = "messageLocalizationMap";
        field.Type = TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, MessageLocalizationMap.Count));
        foreach (KeyValuePair<string, string> _kv12 in MessageLocalizationMap)
        {
          oprot.WriteString(_kv12.Key);
          oprot.WriteString(_kv12.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (SmallIconUrl != null && __isset.smallIconUrl) {
        field.Name = "smallIconUrl";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SmallIconUrl);
        oprot.WriteFieldEnd();
      }
      if (LargeIconUrl != null && __isset.largeIconUrl) {
        field.Name = "largeIconUrl";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeIconUrl);
        oprot.WriteFieldEnd();
      }
      if (GiftId != null && __isset.giftId) {
        field.Name = "giftId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GiftId);
        oprot.WriteFieldEnd();
      }
      if (__isset.claimed) {
        field.Name = "claimed";
        field.Type = TType.Bool;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Claimed);
        oprot.WriteFieldEnd();
      }
      if (MultiplayerEventStatus != null && __isset.multiplayerEventStatus) {
        field.Name = "multiplayerEventStatus";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        MultiplayerEventStatus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SubscriptionStatus != null && __isset.subscriptionStatus) {
        field.Name = "subscriptionStatus";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        SubscriptionStatus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
