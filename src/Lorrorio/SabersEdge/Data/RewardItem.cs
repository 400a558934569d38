/*
 * Holds the result of one reward grant as a Thrift struct with five optional fields, and moves it
 * to and from a Thrift protocol. Each property setter marks its flag in __isset. Read fills the
 * fields through those setters, and Write sends only fields that are both non-null and flagged, so
 * a field counts as present only after it was assigned. ItemCount and Add work only on the three
 * item lists, so several grants can be folded into one result whose size can then be read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// What a reward granted: the reward drawn, its currency and the characters, gear and XP packs won.
  /// </summary>
  [Serializable]
  public class RewardItem : TBase
  {
    private Reward _reward;
    private Currency _currency;
    private List<CharacterShardItem> _characterShardItems;
    private List<GearItem> _gearItems;
    private List<XpPackItem> _xpPacksItems;

    /// <summary>
    /// One flag per field. The matching setter sets it true even when the value assigned is null,
    /// and nothing here ever clears a flag.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool reward;
      public bool currency;
      public bool characterShardItems;
      public bool gearItems;
      public bool xpPacksItems;
    }

    /// <summary>
    /// The struct is public and mutable, so outside code can set or clear a flag directly and
    /// change what Write sends without touching the value.
    /// </summary>
    public Isset __isset;

    public RewardItem() {
    }

    /// <summary>
    /// Assigning here, as Read and Add also do, is what marks the field present for Write. The
    /// other setters below work the same way.
    /// </summary>
    public Reward Reward {
      get {
        return _reward;
      }
      set {
        __isset.reward = true;
        this._reward = value;
      }
    }

    public Currency Currency {
      get {
        return _currency;
      }
      set {
        __isset.currency = true;
        this._currency = value;
      }
    }

    public List<CharacterShardItem> CharacterShardItems {
      get {
        return _characterShardItems;
      }
      set {
        __isset.characterShardItems = true;
        this._characterShardItems = value;
      }
    }

    public List<GearItem> GearItems {
      get {
        return _gearItems;
      }
      set {
        __isset.gearItems = true;
        this._gearItems = value;
      }
    }

    public List<XpPackItem> XpPacksItems {
      get {
        return _xpPacksItems;
      }
      set {
        __isset.xpPacksItems = true;
        this._xpPacksItems = value;
      }
    }

    /// <summary>
    /// How many items (character shards, gear stacks, XP pack stacks) the reward holds, currency aside.
    /// </summary>
    public int ItemCount {
      // Null lists count as zero, so a fresh RewardItem gives 0. For example, 2 shards, no gear
      // list and 1 XP pack give 2 + 0 + 1 = 3.
      get {
        return (CharacterShardItems != null ? CharacterShardItems.Count : 0)
          + (GearItems != null ? GearItems.Count : 0)
          + (XpPacksItems != null ? XpPacksItems.Count : 0);
      }
    }

    /// <summary>
    /// Adds the items of another reward (character shards, gear, XP packs) to this one's. Its currency
    /// stays its own: the currency counters take each reward's currency apart (CurrencyUpdateComponent).
    /// A null reward adds nothing.
    /// </summary>
    public void Add(RewardItem other) {
      if (other == null) {
        return;
      }
      // Each list is rebuilt as a new list with this reward's items first and the other's after,
      // and assigned through the setter so its flag is set. A caller still holding the old list
      // does not see the additions, while the item objects are shared with the other reward. Two
      // shards plus three shards give a new list of five. A null list on the other side leaves
      // this one as it was, and Reward is never merged.
      if (other.CharacterShardItems != null) {
        CharacterShardItems = (CharacterShardItems ?? new List<CharacterShardItem>()).Concat(other.CharacterShardItems).ToList();
      }
      if (other.GearItems != null) {
        GearItems = (GearItems ?? new List<GearItem>()).Concat(other.GearItems).ToList();
      }
      if (other.XpPacksItems != null) {
        XpPacksItems = (XpPacksItems ?? new List<XpPackItem>()).Concat(other.XpPacksItems).ToList();
      }
    }

    /// <summary>
    /// Reads fields in whatever order they arrive until the Stop marker. An unknown field ID, or a
    /// field whose wire type does not match its ID, is skipped rather than failing, and that
    /// property stays unset.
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
            if (field.Type == TType.Struct) {
              Reward _elem1 = new Reward();
              _elem1.Read(iprot);
              Reward = _elem1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Currency _elem2 = new Currency();
              _elem2.Read(iprot);
              Currency = _elem2;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Reads the element count from the list header, then that many structs. The new list
            // replaces any earlier value, so a repeated field keeps the last one read.
            if (field.Type == TType.List) {
              List<CharacterShardItem> _list3 = new List<CharacterShardItem>();
              TList _tlist4 = iprot.ReadListBegin();
              for (int _i5 = 0; _i5 < _tlist4.Count; ++_i5)
              {
                CharacterShardItem _elem6 = new CharacterShardItem();
                _elem6.Read(iprot);
                _list3.Add(_elem6);
              }
              iprot.ReadListEnd();
              CharacterShardItems = _list3;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              List<GearItem> _list7 = new List<GearItem>();
              TList _tlist8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _tlist8.Count; ++_i9)
              {
                GearItem _elem10 = new GearItem();
                _elem10.Read(iprot);
                _list7.Add(_elem10);
              }
              iprot.ReadListEnd();
              GearItems = _list7;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              List<XpPackItem> _list11 = new List<XpPackItem>();
              TList _tlist12 = iprot.ReadListBegin();
              for (int _i13 = 0; _i13 < _tlist12.Count; ++_i13)
              {
                XpPackItem _elem14 = new XpPackItem();
                _elem14.Read(iprot);
                _list11.Add(_elem14);
              }
              iprot.ReadListEnd();
              XpPacksItems = _list11;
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
      TStruct struc = new TStruct("RewardItem");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, with its name, type and ID overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      // A field goes out only when it is both non-null and flagged, so an assigned null is left
      // off the wire. IDs 1 to 5 and their wire types must stay in step with the cases in Read.
      if (Reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Currency != null && __isset.currency) {
        field.Name = "currency";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Currency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CharacterShardItems != null && __isset.characterShardItems) {
        field.Name = "characterShardItems";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The header carries the count before the elements, and changing the list during the
        // foreach below throws.
        oprot.WriteListBegin(new TList(TType.Struct, CharacterShardItems.Count));
        foreach (CharacterShardItem _iter15 in CharacterShardItems)
        {
          _iter15.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (GearItems != null && __isset.gearItems) {
        field.Name = "gearItems";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, GearItems.Count));
        foreach (GearItem _iter16 in GearItems)
        {
          _iter16.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (XpPacksItems != null && __isset.xpPacksItems) {
        field.Name = "xpPacksItems";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, XpPacksItems.Count));
        foreach (XpPackItem _iter17 in XpPacksItems)
        {
          _iter17.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct, and Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
