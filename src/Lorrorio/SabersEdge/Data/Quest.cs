/*
 * A quest definition serialized as Thrift fields 1 to 7: id, name, type, encounter ids,
 * advanced-fight-rules id, deprecated flag and rank requirement. Two extra properties turn the
 * stored ids into objects through PartialHelper on first access and cache the results.
 * AdvancedRulesConditionsFulfilled passes a crew to the resolved rules, if any. Read assigns
 * through the property setters, so each field it reads is also flagged in __isset. Write leaves
 * out null reference fields but always writes the type, the deprecated flag and the rank
 * requirement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Quest : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private QuestType _type;
    /// <summary>
    /// Ids that the Encounters property resolves; Read replaces the whole list rather than
    /// appending to it.
    /// </summary>
    private List<string> _encounterIds;
    private string _advancedFightRulesId;
    private bool _deprecated;
    private int _rankRequirement;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool type;
      public bool encounterIds;
      public bool advancedFightRulesId;
      public bool deprecated;
      public bool rankRequirement;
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public QuestType Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public List<string> EncounterIds
    {
      get
      {
        return _encounterIds;
      }
      set
      {
        __isset.encounterIds = true;
        this._encounterIds = value;
      }
    }

    public string AdvancedFightRulesId
    {
      get
      {
        return _advancedFightRulesId;
      }
      set
      {
        __isset.advancedFightRulesId = true;
        this._advancedFightRulesId = value;
      }
    }

    public bool Deprecated
    {
      get
      {
        return _deprecated;
      }
      set
      {
        __isset.deprecated = true;
        this._deprecated = value;
      }
    }

    public int RankRequirement
    {
      get
      {
        return _rankRequirement;
      }
      set
      {
        __isset.rankRequirement = true;
        this._rankRequirement = value;
      }
    }

    /// <summary>
    /// Cache for Encounters, filled on first access and never cleared, so assigning EncounterIds
    /// afterwards does not change what Encounters returns.
    /// </summary>
    private List<Encounter> _encounters;

    /// <summary>
    /// Kept out of JSON so that only the ids are serialized; after a JSON round trip the encounters
    /// are resolved again from the ids.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public List<Encounter> Encounters
    {
      get
      {
        // The cache is tested for null, so if the lookup yields null, the next access looks it up
        // again.
        if (_encounters == null)
        {
          _encounters = PartialHelper.GetList<Encounter>(EncounterIds);
        }
        return _encounters;
      }
    }

    /// <summary>
    /// Cache for AdvancedFightRules, with the same rules as the encounter cache: filled on first
    /// non-null lookup and not reset when AdvancedFightRulesId changes.
    /// </summary>
    private AdvancedFightRules _advancedFightRules;

    [Newtonsoft.Json.JsonIgnore]
    public AdvancedFightRules AdvancedFightRules
    {
      get
      {
        if (_advancedFightRules == null)
        {
          _advancedFightRules = PartialHelper.GetComponent<AdvancedFightRules>(AdvancedFightRulesId);
        }
        return _advancedFightRules;
      }
    }

    /// <summary>
    /// True when the crew may enter this quest's fights (always, for a quest without advanced rules).
    /// </summary>
    public bool AdvancedRulesConditionsFulfilled(IEnumerable<Character> crew)
    {
      // Short-circuits: when no rules resolve, whether because there is no id or because the id
      // matches nothing, the result is true and the crew is not examined. The second getter call
      // hits the cache.
      return AdvancedFightRules == null || AdvancedFightRules.TestPartyConditions(crew);
    }

    /// <summary>
    /// Reads fields until the Stop marker. Each known ID is accepted only with its expected wire
    /// type, and otherwise skipped. Unknown IDs are skipped too, so payloads with extra fields
    /// still load.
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
              Name = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Type = (QuestType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              // Sizes the loop from the list header's Count and reads that many strings before
              // ReadListEnd; the new list is assigned only once it is complete.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              EncounterIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              AdvancedFightRulesId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool)
            {
              Deprecated = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              RankRequirement = iprot.ReadI32();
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
    /// Reference fields (id, name, encounterIds, advancedFightRulesId) are written only when
    /// non-null. Type, deprecated and rankRequirement are always written, ignoring __isset, so
    /// unset values go out as None, false and 0.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("Quest");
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
      if (Name != null)
      {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (EncounterIds != null)
      {
        field.Name = "encounterIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The list header carries the element type and EncounterIds.Count, and exactly that many
        // strings follow.
        oprot.WriteListBegin(new TList(TType.String, EncounterIds.Count));
        foreach (string _iter4 in EncounterIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (AdvancedFightRulesId != null)
      {
        field.Name = "advancedFightRulesId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AdvancedFightRulesId);
        oprot.WriteFieldEnd();
      }
      field.Name = "deprecated";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Deprecated);
      oprot.WriteFieldEnd();
      field.Name = "rankRequirement";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RankRequirement);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
