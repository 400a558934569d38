/*
 * Holds one loot table as five lists of weight ids, reads and writes it as a Thrift struct, and
 * answers what a draw from it can give. Read fills the id lists through the property setters,
 * which also raise the matching __isset flags. The weight objects are resolved from those ids
 * through PartialHelper.GetList only when a typed list property is first read, and are then kept.
 * CanYield checks that a loot type has a positive weight, and the yield checks then look for a
 * positive weight on the character, weapon type or rarity asked for. Write sends only the id
 * lists, never the resolved weights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class LootTable : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// Each id list names entries of one weight type and feeds one of the lazily resolved lists
    /// further down.
    /// </summary>
    private List<string> _lootTypeWeightIds;
    private List<string> _rarityLevelLootWeightIds;
    private List<string> _weaponTypeLootWeightIds;
    private List<string> _characterLootWeightIds;
    private List<string> _xpPackLootWeightIds;

    /// <summary>
    /// One flag per serialized field, raised by every setter, including when Read assigns a value;
    /// Write in this class tests for null instead of these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool lootTypeWeightIds;
      public bool rarityLevelLootWeightIds;
      public bool weaponTypeLootWeightIds;
      public bool characterLootWeightIds;
      public bool xpPackLootWeightIds;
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

    public List<string> LootTypeWeightIds
    {
      get
      {
        return _lootTypeWeightIds;
      }
      set
      {
        __isset.lootTypeWeightIds = true;
        this._lootTypeWeightIds = value;
      }
    }

    public List<string> RarityLevelLootWeightIds
    {
      get
      {
        return _rarityLevelLootWeightIds;
      }
      set
      {
        __isset.rarityLevelLootWeightIds = true;
        this._rarityLevelLootWeightIds = value;
      }
    }

    public List<string> WeaponTypeLootWeightIds
    {
      get
      {
        return _weaponTypeLootWeightIds;
      }
      set
      {
        __isset.weaponTypeLootWeightIds = true;
        this._weaponTypeLootWeightIds = value;
      }
    }

    public List<string> CharacterLootWeightIds
    {
      get
      {
        return _characterLootWeightIds;
      }
      set
      {
        __isset.characterLootWeightIds = true;
        this._characterLootWeightIds = value;
      }
    }

    public List<string> XpPackLootWeightIds
    {
      get
      {
        return _xpPackLootWeightIds;
      }
      set
      {
        __isset.xpPackLootWeightIds = true;
        this._xpPackLootWeightIds = value;
      }
    }

    private List<LootTypeWeight> _lootTypeWeights;

    [Newtonsoft.Json.JsonIgnore]
    public List<LootTypeWeight> LootTypeWeights
    {
      get
      {
        // The list is resolved on first read and kept, so assigning LootTypeWeightIds afterwards
        // does not change what this property returns. A null result from GetList is not kept, so
        // the lookup runs again on the next read. The four lists below follow the same pattern.
        if (_lootTypeWeights == null)
        {
          _lootTypeWeights = PartialHelper.GetList<LootTypeWeight>(LootTypeWeightIds);
        }
        return _lootTypeWeights;
      }
    }

    private List<RarityLevelLootWeight> _rarityLevelLootWeights;

    [Newtonsoft.Json.JsonIgnore]
    public List<RarityLevelLootWeight> RarityLevelLootWeights
    {
      get
      {
        if (_rarityLevelLootWeights == null)
        {
          _rarityLevelLootWeights = PartialHelper.GetList<RarityLevelLootWeight>(RarityLevelLootWeightIds);
        }
        return _rarityLevelLootWeights;
      }
    }

    private List<WeaponTypeLootWeight> _weaponTypeLootWeights;

    [Newtonsoft.Json.JsonIgnore]
    public List<WeaponTypeLootWeight> WeaponTypeLootWeights
    {
      get
      {
        if (_weaponTypeLootWeights == null)
        {
          _weaponTypeLootWeights = PartialHelper.GetList<WeaponTypeLootWeight>(WeaponTypeLootWeightIds);
        }
        return _weaponTypeLootWeights;
      }
    }

    private List<CharacterLootWeight> _characterLootWeights;

    [Newtonsoft.Json.JsonIgnore]
    public List<CharacterLootWeight> CharacterLootWeights
    {
      get
      {
        if (_characterLootWeights == null)
        {
          _characterLootWeights = PartialHelper.GetList<CharacterLootWeight>(CharacterLootWeightIds);
        }
        return _characterLootWeights;
      }
    }

    private List<XpPackLootWeight> _xpPackLootWeights;

    [Newtonsoft.Json.JsonIgnore]
    public List<XpPackLootWeight> XpPackLootWeights
    {
      get
      {
        if (_xpPackLootWeights == null)
        {
          _xpPackLootWeights = PartialHelper.GetList<XpPackLootWeight>(XpPackLootWeightIds);
        }
        return _xpPackLootWeights;
      }
    }

    /// <summary>
    /// The loot type with the highest weight (Gear when the table weighs none).
    /// </summary>
    public LootType GetMostProbableLootType()
    {
      // OrderByDescending is a stable sort, so among equal top weights the one listed first wins:
      // with Gear 2, Weapon 5 and CharacterShards 5 the result is Weapon. Entries with zero or
      // negative weight still take part here, unlike in CanYield.
      LootTypeWeight best = LootTypeWeights == null ? null : LootTypeWeights.OrderByDescending(w => w.Weight).FirstOrDefault();
      return best == null ? LootType.Gear : best.Type;
    }

    /// <summary>
    /// The rarity with the highest weight (Common when the table weighs none).
    /// </summary>
    public RarityLevel GetMostProbableRarity()
    {
      // The same stable ordering applies as for loot types: ties keep the first listed rarity, and
      // an empty or unresolved list gives Common.
      RarityLevelLootWeight best = RarityLevelLootWeights == null ? null : RarityLevelLootWeights.OrderByDescending(w => w.Weight).FirstOrDefault();
      return best == null ? RarityLevel.Common : best.Rarity;
    }

    /// <summary>
    /// True when a draw from this table can give the character's shards.
    /// </summary>
    public bool YieldsCharacter(Character character)
    {
      // Both conditions must hold: CharacterShards needs a positive loot-type weight, and some
      // CharacterLootWeight with a positive weight must point to a character whose Id equals the
      // given one's. Entries with a null Character are passed over. The argument must not be null
      // once a candidate entry is reached, because its Id is read inside the lambda.
      return CanYield(LootType.CharacterShards) && CharacterLootWeights != null
        && CharacterLootWeights.Any(w => w.Weight > 0 && w.Character != null && w.Character.Id == character.Id);
    }

    /// <summary>
    /// True when a draw from this table can give gear of the weapon type.
    /// </summary>
    public bool YieldsItem(WeaponType weaponType)
    {
      // Gear must have a positive loot-type weight, and then a positive WeaponTypeLootWeight must
      // match the weapon type by Id. A positive Weapon loot-type weight on its own does not
      // satisfy this check.
      return CanYield(LootType.Gear) && WeaponTypeLootWeights != null
        && WeaponTypeLootWeights.Any(w => w.Weight > 0 && w.WeaponType != null && w.WeaponType.Id == weaponType.Id);
    }

    /// <summary>
    /// True when a draw from this table can give gear of the weapon type at the rarity.
    /// </summary>
    public bool YieldsItem(WeaponType weaponType, RarityLevel rarity)
    {
      // The rarity is tested against the table's rarity weights as a whole, independently of the
      // weapon type. A table with any positive weight for the weapon type and any positive weight
      // for Epic therefore answers true for that pair.
      return YieldsItem(weaponType) && RarityLevelLootWeights != null && RarityLevelLootWeights.Any(w => w.Weight > 0 && w.Rarity == rarity);
    }

    /// <summary>
    /// This is the shared guard of the yield checks. An unresolved list, a missing entry for the
    /// type, or a weight of 0 or below all give false.
    /// </summary>
    private bool CanYield(LootType lootType)
    {
      return LootTypeWeights != null && LootTypeWeights.Any(w => w.Weight > 0 && w.Type == lootType);
    }

    /// <summary>
    /// Fields arrive in any order until the Stop marker. Each known id is accepted only with its
    /// expected wire type. Anything else, including ids this class does not know, is skipped so the
    /// protocol stays positioned at the next field.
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
            if (field.Type == TType.List)
            {
              // Each list is built in full and assigned once after ReadListEnd, so the setter runs
              // only when the whole list was read. An empty list on the wire becomes an empty,
              // non-null list.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              // Reading into an instance whose typed lists were already resolved leaves those
              // cached lists as they were.
              LootTypeWeightIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RarityLevelLootWeightIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<string> _list7 = new List<string>();
              TList _l8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _l8.Count; ++_i9)
              {
                _list7.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              WeaponTypeLootWeightIds = _list7;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              List<string> _list10 = new List<string>();
              TList _l11 = iprot.ReadListBegin();
              for (int _i12 = 0; _i12 < _l11.Count; ++_i12)
              {
                _list10.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              CharacterLootWeightIds = _list10;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List)
            {
              List<string> _list13 = new List<string>();
              TList _l14 = iprot.ReadListBegin();
              for (int _i15 = 0; _i15 < _l14.Count; ++_i15)
              {
                _list13.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              XpPackLootWeightIds = _list13;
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
    /// Only the id and the five id lists are written, each only when it is not null; the __isset
    /// flags play no part here. The list header carries the element count from Count, and the
    /// elements follow in list order.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("LootTable");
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
      if (LootTypeWeightIds != null)
      {
        field.Name = "lootTypeWeightIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, LootTypeWeightIds.Count));
        foreach (string _iter16 in LootTypeWeightIds)
        {
          oprot.WriteString(_iter16);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RarityLevelLootWeightIds != null)
      {
        field.Name = "rarityLevelLootWeightIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RarityLevelLootWeightIds.Count));
        foreach (string _iter17 in RarityLevelLootWeightIds)
        {
          oprot.WriteString(_iter17);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (WeaponTypeLootWeightIds != null)
      {
        field.Name = "weaponTypeLootWeightIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, WeaponTypeLootWeightIds.Count));
        foreach (string _iter18 in WeaponTypeLootWeightIds)
        {
          oprot.WriteString(_iter18);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (CharacterLootWeightIds != null)
      {
        field.Name = "characterLootWeightIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, CharacterLootWeightIds.Count));
        foreach (string _iter19 in CharacterLootWeightIds)
        {
          oprot.WriteString(_iter19);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (XpPackLootWeightIds != null)
      {
        field.Name = "xpPackLootWeightIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, XpPackLootWeightIds.Count));
        foreach (string _iter20 in XpPackLootWeightIds)
        {
          oprot.WriteString(_iter20);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The Stop field ends the struct; Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
