/*
 * A fight condition that tests characters against three kinds of character-type rule: a minimum
 * rarity, a profile, or one specific character. The serialized form holds only the rules' ids.
 * RarityMins, Profiles and CharacterTypes resolve those ids through PartialHelper the first time
 * they are read and keep the resulting lists. Test accepts a character if any resolved rule
 * matches it, or if no rule resolved at all, and CountMatching applies Test to a whole sequence.
 * Read and Write carry the id, the description key and the three id lists over Thrift.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightConditionCharacter : TAbstractBase, TBase, IComponent, IFightCondition
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// Holds the ids of FightConditionCharacterTypeRarityMin entries, which RarityMins resolves.
    /// ProfileIds and CharacterTypeIds work the same way for their own rule types.
    /// </summary>
    private List<string> _rarityMinIds;
    private List<string> _profileIds;
    private List<string> _characterTypeIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool rarityMinIds;
      public bool profileIds;
      public bool characterTypeIds;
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

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public List<string> RarityMinIds
    {
      get
      {
        return _rarityMinIds;
      }
      set
      {
        __isset.rarityMinIds = true;
        this._rarityMinIds = value;
      }
    }

    public List<string> ProfileIds
    {
      get
      {
        return _profileIds;
      }
      set
      {
        __isset.profileIds = true;
        this._profileIds = value;
      }
    }

    public List<string> CharacterTypeIds
    {
      get
      {
        return _characterTypeIds;
      }
      set
      {
        __isset.characterTypeIds = true;
        this._characterTypeIds = value;
      }
    }

    /// <summary>
    /// Backs RarityMins. Like the other two caches here, it is filled once from its id list and is
    /// not refreshed when RarityMinIds is set again.
    /// </summary>
    private List<FightConditionCharacterTypeRarityMin> _rarityMins;

    /// <summary>
    /// Kept out of JSON, so the id lists alone carry the condition in serialized form.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<FightConditionCharacterTypeRarityMin> RarityMins
    {
      get
      {
        if (_rarityMins == null)
        {
          _rarityMins = PartialHelper.GetList<FightConditionCharacterTypeRarityMin>(RarityMinIds);
        }
        return _rarityMins;
      }
    }

    private List<FightConditionCharacterTypeProfile> _profiles;

    [Newtonsoft.Json.JsonIgnore]
    public List<FightConditionCharacterTypeProfile> Profiles
    {
      get
      {
        if (_profiles == null)
        {
          _profiles = PartialHelper.GetList<FightConditionCharacterTypeProfile>(ProfileIds);
        }
        return _profiles;
      }
    }

    private List<FightConditionCharacterTypeId> _characterTypes;

    [Newtonsoft.Json.JsonIgnore]
    public List<FightConditionCharacterTypeId> CharacterTypes
    {
      get
      {
        if (_characterTypes == null)
        {
          _characterTypes = PartialHelper.GetList<FightConditionCharacterTypeId>(CharacterTypeIds);
        }
        return _characterTypes;
      }
    }

    /// <summary>
    /// True when the character is of one of the character types this condition lists (any character when it lists none).
    /// </summary>
    public bool Test(Character character)
    {
      // anyType records whether any rule exists across the three lists, and matched records
      // whether any rule accepted the character. The rules are combined with OR, so a single hit
      // is enough. Every rule is still evaluated, because |= does not short-circuit.
      bool anyType = false;
      bool matched = false;
      // A resolved list that is null counts as empty. Example: a rarity rule that fails and a
      // profile rule that passes leave anyType true and matched true, so Test returns true.
      foreach (FightConditionCharacterTypeRarityMin type in RarityMins ?? new List<FightConditionCharacterTypeRarityMin>())
      {
        anyType = true;
        matched |= type.Matches(character);
      }
      foreach (FightConditionCharacterTypeProfile type in Profiles ?? new List<FightConditionCharacterTypeProfile>())
      {
        anyType = true;
        matched |= type.Matches(character);
      }
      foreach (FightConditionCharacterTypeId type in CharacterTypes ?? new List<FightConditionCharacterTypeId>())
      {
        anyType = true;
        matched |= type.Matches(character);
      }
      // If the resolved lists hold no rules, anyType stays false and every character passes,
      // whatever the id lists contained.
      return !anyType || matched;
    }

    /// <summary>
    /// Counts, in a single pass, the characters for which Test returns true. An empty sequence
    /// gives 0.
    /// </summary>
    public int CountMatching(IEnumerable<Character> characters)
    {
      return characters.Count(Test);
    }

    /// <summary>
    /// Reads the id and the description key as strings under IDs 1 and 2, and the three id lists as
    /// lists of strings under IDs 3 to 5. Other types and unknown IDs are skipped. Setting an id
    /// list does not clear its cache, so a condition that was already tested keeps the rules it
    /// resolved earlier.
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
              DescLocKey = iprot.ReadString();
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
              RarityMinIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              ProfileIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              List<string> _list7 = new List<string>();
              TList _l8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _l8.Count; ++_i9)
              {
                _list7.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              CharacterTypeIds = _list7;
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
    /// Writes each non-null field under the ID that Read uses, and writes only the id lists, never
    /// the resolved rules. An empty list is written with a count of zero.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("FightConditionCharacter");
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
      if (DescLocKey != null)
      {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      if (RarityMinIds != null)
      {
        field.Name = "rarityMinIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, RarityMinIds.Count));
        foreach (string _iter10 in RarityMinIds)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ProfileIds != null)
      {
        field.Name = "profileIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, ProfileIds.Count));
        foreach (string _iter11 in ProfileIds)
        {
          oprot.WriteString(_iter11);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (CharacterTypeIds != null)
      {
        field.Name = "characterTypeIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, CharacterTypeIds.Count));
        foreach (string _iter12 in CharacterTypeIds)
        {
          oprot.WriteString(_iter12);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
