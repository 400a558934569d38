/*
 * Describes a gear set: its id, skin index, the ids of the requirements it is made of, a bonus
 * combat stats id and a list of trait indexes. Read and Write carry these fields over a Thrift
 * protocol. GearSetRequirements and BonusCombatStats resolve those ids to game data on first use
 * and keep the result. MeleeGearSetRequirement and RangedGearSetRequirement each pick one
 * requirement by the GearType of its resolved weapon type. Unlike GearItem, Write here ignores the
 * __isset flags: strings and lists are sent when non-null, and the skin index always.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class GearSet : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _skinIndex;
    private List<string> _gearSetRequirementIds;
    private string _bonusCombatStatsId;
    private List<int> _traitsIndexes;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool skinIndex;
      public bool gearSetRequirementIds;
      public bool bonusCombatStatsId;
      public bool traitsIndexes;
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

    public int SkinIndex
    {
      get
      {
        return _skinIndex;
      }
      set
      {
        __isset.skinIndex = true;
        this._skinIndex = value;
      }
    }

    public List<string> GearSetRequirementIds
    {
      get
      {
        return _gearSetRequirementIds;
      }
      set
      {
        __isset.gearSetRequirementIds = true;
        this._gearSetRequirementIds = value;
      }
    }

    public string BonusCombatStatsId
    {
      get
      {
        return _bonusCombatStatsId;
      }
      set
      {
        __isset.bonusCombatStatsId = true;
        this._bonusCombatStatsId = value;
      }
    }

    public List<int> TraitsIndexes
    {
      get
      {
        return _traitsIndexes;
      }
      set
      {
        __isset.traitsIndexes = true;
        this._traitsIndexes = value;
      }
    }

    private List<GearSetRequirement> _gearSetRequirements;

    [Newtonsoft.Json.JsonIgnore]
    public List<GearSetRequirement> GearSetRequirements
    {
      get
      {
        // Resolved from GearSetRequirementIds on first get. A null result is retried on each get,
        // and later changes to the id list do not refresh a list already cached.
        if (_gearSetRequirements == null)
        {
          _gearSetRequirements = PartialHelper.GetList<GearSetRequirement>(GearSetRequirementIds);
        }
        return _gearSetRequirements;
      }
    }

    private CombatStats _bonusCombatStats;

    [Newtonsoft.Json.JsonIgnore]
    public CombatStats BonusCombatStats
    {
      get
      {
        // Same caching as GearSetRequirements, keyed on the BonusCombatStatsId seen at the first
        // get that resolves.
        if (_bonusCombatStats == null)
        {
          _bonusCombatStats = PartialHelper.GetComponent<CombatStats>(BonusCombatStatsId);
        }
        return _bonusCombatStats;
      }
    }

    public GearSetRequirement MeleeGearSetRequirement
    {
      get
      {
        return GetRequirement(GearType.Melee);
      }
    }

    public GearSetRequirement RangedGearSetRequirement
    {
      get
      {
        return GetRequirement(GearType.Range);
      }
    }

    /// <summary>
    /// Returns the first requirement, in list order, whose weapon type resolves and has the given
    /// GearType; requirements without a resolved weapon type are passed over. Example: for
    /// requirements [bow (Range), sword (Melee), axe (Melee)], Melee yields the sword and Range the
    /// bow. With no match, or no resolved list, the result is null. No accessor here asks for
    /// Wearable.
    /// </summary>
    private GearSetRequirement GetRequirement(GearType gearType)
    {
      return GearSetRequirements == null ? null : GearSetRequirements.FirstOrDefault(r => r.WeaponType != null && r.WeaponType.GearType == gearType);
    }

    /// <summary>
    /// Fields may arrive in any order. A field with an unknown id or an unexpected type is skipped
    /// and leaves its property untouched.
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
            if (field.Type == TType.I32)
            {
              SkinIndex = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The list header gives the element count, and exactly that many strings are read. An
            // empty list still assigns an empty List and raises the flag, and Write then sends it
            // back as an empty list rather than leaving it out.
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              GearSetRequirementIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              BonusCombatStatsId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List)
            {
              List<int> _list4 = new List<int>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              TraitsIndexes = _list4;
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
      TStruct struc = new TStruct("GearSet");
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
      // Written on every call with no condition, so a set never given a skin index sends 0.
      field.Name = "skinIndex";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SkinIndex);
      oprot.WriteFieldEnd();
      if (GearSetRequirementIds != null)
      {
        field.Name = "gearSetRequirementIds";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The header count must match the elements that follow. Changing the list while it is
        // being written makes the foreach throw.
        oprot.WriteListBegin(new TList(TType.String, GearSetRequirementIds.Count));
        foreach (string _iter7 in GearSetRequirementIds)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (BonusCombatStatsId != null)
      {
        field.Name = "bonusCombatStatsId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BonusCombatStatsId);
        oprot.WriteFieldEnd();
      }
      if (TraitsIndexes != null)
      {
        field.Name = "traitsIndexes";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, TraitsIndexes.Count));
        foreach (int _iter8 in TraitsIndexes)
        {
          oprot.WriteI32(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
