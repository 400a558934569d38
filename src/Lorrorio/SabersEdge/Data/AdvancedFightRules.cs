/*
 * Describes the entry rules of a fight: localization keys for its text, a party size range, and
 * lists of condition and rule ids. The id lists come from Thrift through Read, and FightConditions
 * and FightRules turn them into objects through PartialHelper on first access and keep them.
 * TestConditions checks one character against every condition, TestPartyConditions filters a crew
 * with it and checks the count against the size range, and GetFailedConditionDesc lists for
 * display the conditions too few crew members meet. Write sends the sizes always and strings and
 * lists only when non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class AdvancedFightRules : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _descLocKey;
    private string _prefightTipLocKey;
    private int _minPartySize;
    private int _maxPartySize;
    private List<string> _fightConditionIds;
    private List<string> _fightRuleIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool prefightTipLocKey;
      public bool minPartySize;
      public bool maxPartySize;
      public bool fightConditionIds;
      public bool fightRuleIds;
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

    public string PrefightTipLocKey
    {
      get
      {
        return _prefightTipLocKey;
      }
      set
      {
        __isset.prefightTipLocKey = true;
        this._prefightTipLocKey = value;
      }
    }

    public int MinPartySize
    {
      get
      {
        return _minPartySize;
      }
      set
      {
        __isset.minPartySize = true;
        this._minPartySize = value;
      }
    }

    public int MaxPartySize
    {
      get
      {
        return _maxPartySize;
      }
      set
      {
        __isset.maxPartySize = true;
        this._maxPartySize = value;
      }
    }

    public List<string> FightConditionIds
    {
      get
      {
        return _fightConditionIds;
      }
      set
      {
        __isset.fightConditionIds = true;
        this._fightConditionIds = value;
      }
    }

    public List<string> FightRuleIds
    {
      get
      {
        return _fightRuleIds;
      }
      set
      {
        __isset.fightRuleIds = true;
        this._fightRuleIds = value;
      }
    }

    /// <summary>
    /// Cache for FightConditions; it stays as first resolved even if FightConditionIds is replaced,
    /// and a null result is looked up again on the next read.
    /// </summary>
    private List<FightConditionCharacter> _fightConditions;

    [Newtonsoft.Json.JsonIgnore]
    public List<FightConditionCharacter> FightConditions
    {
      get
      {
        if (_fightConditions == null)
        {
          _fightConditions = PartialHelper.GetList<FightConditionCharacter>(FightConditionIds);
        }
        return _fightConditions;
      }
    }

    /// <summary>
    /// Same caching rule as _fightConditions, keyed by FightRuleIds.
    /// </summary>
    private List<IFightRule> _fightRules;

    [Newtonsoft.Json.JsonIgnore]
    public List<IFightRule> FightRules
    {
      get
      {
        if (_fightRules == null)
        {
          _fightRules = PartialHelper.GetList<IFightRule>(FightRuleIds);
        }
        return _fightRules;
      }
    }

    /// <summary>
    /// True when the character meets every condition, so it may be taken into the fight.
    /// </summary>
    public bool TestConditions(Character character)
    {
      // Null conditions and an empty list both pass, since All is true on an empty sequence;
      // otherwise the first failing condition ends the check.
      return FightConditions == null || FightConditions.All(c => c.Test(character));
    }

    /// <summary>
    /// True when enough characters of the crew meet the conditions to make a party (MinPartySize to MaxPartySize;
    /// a MaxPartySize of 0 sets no upper bound).
    /// </summary>
    public bool TestPartyConditions(IEnumerable<Character> crew)
    {
      // The party is only the crew members that pass every condition; the others are left out of
      // the count.
      List<Character> party = crew.Where(TestConditions).ToList();
      // Example: MinPartySize 2, MaxPartySize 3 and four qualifying characters fail on the upper
      // bound; with MaxPartySize 0 the same four pass. The final Count > 0 rejects an empty party
      // even when MinPartySize is 0 or negative.
      return party.Count >= MinPartySize && (MaxPartySize <= 0 || party.Count <= MaxPartySize) && party.Count > 0;
    }

    /// <summary>
    /// The localized descriptions of the conditions too few characters of the crew meet.
    /// </summary>
    public IEnumerable<string> GetFailedConditionDesc(IEnumerable<Character> crew)
    {
      // Copied once so the crew is enumerated a single time however many conditions count it.
      List<Character> characters = crew.ToList();
      // With no resolved conditions nothing can fail, so the result is empty.
      if (FightConditions == null)
      {
        return Enumerable.Empty<string>();
      }
      // Each condition is counted on its own against a threshold of at least one: with
      // MinPartySize 0 or 1 a condition is listed only when no character matches it, with
      // MinPartySize 3 when fewer than three do. Since conditions are not combined as in
      // TestPartyConditions, this can return nothing while TestPartyConditions is false. The
      // trailing ToList looks up every description at once rather than on enumeration.
      return FightConditions.Where(c => c.CountMatching(characters) < Math.Max(MinPartySize, 1))
        .Select(c => Lorrorio.Localization.Localization.GetString(c.DescLocKey)).ToList();
    }

    /// <summary>
    /// Reads until Stop; both id lists are built fresh and then assigned through the setters, so a
    /// list from an earlier Read is replaced, not extended. Fields absent from the stream keep
    /// their previous values.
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
            if (field.Type == TType.String)
            {
              PrefightTipLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              MinPartySize = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              MaxPartySize = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              // The element type in the list header is not checked; each of the Count elements is
              // read as a string.
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              FightConditionIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              FightRuleIds = _list4;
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
    /// Writes fields in id order 1 to 7 then Stop; MinPartySize and MaxPartySize are always
    /// written, so 0 goes out for sizes never set, which TestPartyConditions treats as needing at
    /// least one member and having no upper bound.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("AdvancedFightRules");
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
      if (PrefightTipLocKey != null)
      {
        field.Name = "prefightTipLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrefightTipLocKey);
        oprot.WriteFieldEnd();
      }
      field.Name = "minPartySize";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MinPartySize);
      oprot.WriteFieldEnd();
      field.Name = "maxPartySize";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxPartySize);
      oprot.WriteFieldEnd();
      if (FightConditionIds != null)
      {
        field.Name = "fightConditionIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The list header takes its length from Count before the loop, so the list must not change
        // while it is written.
        oprot.WriteListBegin(new TList(TType.String, FightConditionIds.Count));
        foreach (string _iter7 in FightConditionIds)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (FightRuleIds != null)
      {
        field.Name = "fightRuleIds";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, FightRuleIds.Count));
        foreach (string _iter8 in FightRuleIds)
        {
          oprot.WriteString(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
