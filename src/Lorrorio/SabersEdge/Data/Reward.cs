/*
 * Describes a reward: a currency amount plus lists of ids for characters, gear, XP packs and
 * random loot, serialized with a Thrift protocol. Read and Write carry the id lists. The matching
 * object lists are looked up from those ids through PartialHelper on first access and then cached.
 * The run-time constructors skip that lookup by filling the caches directly and leaving the id
 * lists null. YieldsCharacter and YieldsItem search the looked-up lists, then the loot tables of
 * the random entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Reward : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private Currency _currency;
    private int _count;
    private List<string> _rewardCharacterIds;
    private List<string> _rewardGearIds;
    private List<string> _rewardXpPackIds;
    private List<string> _rewardRandomIds;

    /// <summary>
    /// Flags are set by the property setters, including the calls from Read and from the run-time
    /// constructors, where only currency becomes true.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool currency;
      public bool count;
      public bool rewardCharacterIds;
      public bool rewardGearIds;
      public bool rewardXpPackIds;
      public bool rewardRandomIds;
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

    public Currency Currency
    {
      get
      {
        return _currency;
      }
      set
      {
        __isset.currency = true;
        this._currency = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    /// <summary>
    /// Stores the caller's list by reference. Assigning new ids does not clear a RewardCharacters
    /// cache that has already been filled.
    /// </summary>
    public List<string> RewardCharacterIds
    {
      get
      {
        return _rewardCharacterIds;
      }
      set
      {
        __isset.rewardCharacterIds = true;
        this._rewardCharacterIds = value;
      }
    }

    public List<string> RewardGearIds
    {
      get
      {
        return _rewardGearIds;
      }
      set
      {
        __isset.rewardGearIds = true;
        this._rewardGearIds = value;
      }
    }

    public List<string> RewardXpPackIds
    {
      get
      {
        return _rewardXpPackIds;
      }
      set
      {
        __isset.rewardXpPackIds = true;
        this._rewardXpPackIds = value;
      }
    }

    public List<string> RewardRandomIds
    {
      get
      {
        return _rewardRandomIds;
      }
      set
      {
        __isset.rewardRandomIds = true;
        this._rewardRandomIds = value;
      }
    }

    /// <summary>
    /// Cache behind RewardCharacters. Like the other three caches it is not serialized, and the
    /// run-time constructors set it directly.
    /// </summary>
    private List<RewardCharacter> _rewardCharacters;

    [Newtonsoft.Json.JsonIgnore]
    public List<RewardCharacter> RewardCharacters
    {
      get
      {
        // The lookup runs only while the cache is null, so a null result from PartialHelper is
        // looked up again on the next access.
        if (_rewardCharacters == null)
        {
          _rewardCharacters = PartialHelper.GetList<RewardCharacter>(RewardCharacterIds);
        }
        return _rewardCharacters;
      }
    }

    private List<RewardGear> _rewardGears;

    [Newtonsoft.Json.JsonIgnore]
    public List<RewardGear> RewardGears
    {
      get
      {
        if (_rewardGears == null)
        {
          _rewardGears = PartialHelper.GetList<RewardGear>(RewardGearIds);
        }
        return _rewardGears;
      }
    }

    private List<RewardXpPack> _rewardXpPacks;

    [Newtonsoft.Json.JsonIgnore]
    public List<RewardXpPack> RewardXpPacks
    {
      get
      {
        if (_rewardXpPacks == null)
        {
          _rewardXpPacks = PartialHelper.GetList<RewardXpPack>(RewardXpPackIds);
        }
        return _rewardXpPacks;
      }
    }

    private List<RewardRandom> _rewardRandoms;

    [Newtonsoft.Json.JsonIgnore]
    public List<RewardRandom> RewardRandoms
    {
      get
      {
        if (_rewardRandoms == null)
        {
          _rewardRandoms = PartialHelper.GetList<RewardRandom>(RewardRandomIds);
        }
        return _rewardRandoms;
      }
    }

    /// <summary>
    /// Leaves all fields null or zero and all flags false.
    /// </summary>
    public Reward()
    {
    }

    /// <summary>
    /// Gives a reward that holds only a currency. Every object list starts empty, so neither Yields
    /// method can match.
    /// </summary>
    public Reward(Currency currency) : this(currency, new List<RewardGear>(), new List<RewardCharacter>())
    {

    }

    /// <summary>
    /// A reward built at run time (not from the tables) from a currency and the given gear and characters.
    /// </summary>
    public Reward(Currency currency, List<RewardGear> rewardGears, List<RewardCharacter> rewardCharacters)
    {
      // Going through the property sets __isset.currency. The lists below go straight into the
      // caches, so the id lists stay null and Write emits the currency and a count of 0 but no id
      // lists.
      Currency = currency;
      // The lists are kept by reference, not copied, so later changes by the caller show up in the
      // Yields checks.
      _rewardGears = rewardGears;
      _rewardCharacters = rewardCharacters;
      // These start empty rather than null, so the lazy getters never call PartialHelper for XP
      // packs or randoms on this instance.
      _rewardXpPacks = new List<RewardXpPack>();
      _rewardRandoms = new List<RewardRandom>();
    }

    /// <summary>
    /// True when this reward gives the character (or shards of it), directly or through one of its random loot tables.
    /// </summary>
    public bool YieldsCharacter(Character character)
    {
      // Characters are matched by Id, not by reference. The direct list is checked first, and the
      // random loot tables only when no direct entry matches. Entries whose Character or LootTable
      // was not found are ignored. For example, if the only random entry's loot table yields the
      // character, the second clause returns true.
      return (RewardCharacters != null && RewardCharacters.Any(r => r.Character != null && r.Character.Id == character.Id))
        || (RewardRandoms != null && RewardRandoms.Any(r => r.LootTable != null && r.LootTable.YieldsCharacter(character)));
    }

    /// <summary>
    /// True when this reward gives gear of the weapon type at the rarity, directly or through one of its random loot tables.
    /// </summary>
    public bool YieldsItem(WeaponType weaponType, RarityLevel rarity)
    {
      // A gear entry matches only when both its weapon type Id and its rarity equal the arguments.
      // An entry with the right weapon at another rarity does not count, though a loot table may
      // still match.
      return (RewardGears != null && RewardGears.Any(r => r.WeaponType != null && r.WeaponType.Id == weaponType.Id && r.Rarity == rarity))
        || (RewardRandoms != null && RewardRandoms.Any(r => r.LootTable != null && r.LootTable.YieldsItem(weaponType, rarity)));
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
        // Field ids 1 to 7 are the ones Write uses; any other id is skipped, so extra fields in a
        // stream are passed over.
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
            // Currency is a nested struct. A new instance reads its own fields up to its own Stop
            // marker before this loop continues.
            if (field.Type == TType.Struct)
            {
              Currency _s1 = new Currency();
              _s1.Read(iprot);
              Currency = _s1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Count = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              // Each of the four id lists is read the same way: it is built locally, then assigned
              // once complete, which sets its flag.
              List<string> _list2 = new List<string>();
              TList _l3 = iprot.ReadListBegin();
              for (int _i4 = 0; _i4 < _l3.Count; ++_i4)
              {
                _list2.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RewardCharacterIds = _list2;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              List<string> _list5 = new List<string>();
              TList _l6 = iprot.ReadListBegin();
              for (int _i7 = 0; _i7 < _l6.Count; ++_i7)
              {
                _list5.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RewardGearIds = _list5;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List)
            {
              List<string> _list8 = new List<string>();
              TList _l9 = iprot.ReadListBegin();
              for (int _i10 = 0; _i10 < _l9.Count; ++_i10)
              {
                _list8.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RewardXpPackIds = _list8;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List)
            {
              List<string> _list11 = new List<string>();
              TList _l12 = iprot.ReadListBegin();
              for (int _i13 = 0; _i13 < _l12.Count; ++_i13)
              {
                _list11.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              RewardRandomIds = _list11;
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
      TStruct struc = new TStruct("Reward");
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
      // Currency is written only when non-null, but Count always is, so an unset count goes out as
      // 0.
      if (Currency != null)
      {
        field.Name = "currency";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Currency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "count";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Count);
      oprot.WriteFieldEnd();
      // Write sends the id lists, not the looked-up objects, so a reward made by the run-time
      // constructors writes none of them.
      if (RewardCharacterIds != null)
      {
        field.Name = "rewardCharacterIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RewardCharacterIds.Count));
        foreach (string _iter14 in RewardCharacterIds)
        {
          oprot.WriteString(_iter14);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RewardGearIds != null)
      {
        field.Name = "rewardGearIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RewardGearIds.Count));
        foreach (string _iter15 in RewardGearIds)
        {
          oprot.WriteString(_iter15);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RewardXpPackIds != null)
      {
        field.Name = "rewardXpPackIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RewardXpPackIds.Count));
        foreach (string _iter16 in RewardXpPackIds)
        {
          oprot.WriteString(_iter16);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (RewardRandomIds != null)
      {
        field.Name = "rewardRandomIds";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RewardRandomIds.Count));
        foreach (string _iter17 in RewardRandomIds)
        {
          oprot.WriteString(_iter17);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
