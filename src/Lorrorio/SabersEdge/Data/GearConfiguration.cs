/*
 * A Thrift-serialized gear configuration record that holds an id, a list of rarity level ids, a
 * combat stats ratio id and a limit on unequipped gear. Each setter raises a matching flag in
 * __isset; Read assigns fields through those setters, Write emits them, and ToString prints only
 * the flagged ones. RarityLevels and StatsPOWEquivalent turn the stored ids into objects through
 * PartialHelper on first access and cache the result. Because setting the ids does not clear those
 * caches, objects already resolved stay in use after the ids change.
 */
using Thrift;
using Thrift.Collections;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
    [System.Serializable]
  public class GearConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Caches for the resolved objects; null means not resolved yet.
    /// </summary>
    private List<RarityLevelConfiguration> _rarityLevels;
    private CombatStatsRatios _statsPOWEquivalent;

    private string _id;
    private List<string> _rarityLevelIds;
    private string _statsPOWEquivalentId;
    private int _unequippedGearLimit;
    /// <summary>
    /// Per-field flags set only by the property setters, so a field counts as set even when
    /// assigned null or 0.
    /// </summary>
    public Isset __isset;

    public List<RarityLevelConfiguration> RarityLevels
    {
      get
      {
        // Resolution runs only while the cache is null, so if PartialHelper returns null the
        // lookup is repeated on every read.
        if (_rarityLevels == null)
        {
          _rarityLevels = PartialHelper.GetList<RarityLevelConfiguration>(RarityLevelIds);
        }

        return _rarityLevels;
      }
    }

    public CombatStatsRatios StatsPOWEquivalent
    {
      get
      {
        if (_statsPOWEquivalent == null)
        {
          _statsPOWEquivalent = PartialHelper.GetComponent<CombatStatsRatios>(StatsPOWEquivalentId);
        }

        return _statsPOWEquivalent;
      }
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Setters flag the field before storing it; ToString relies on these flags.
        __isset.id = true;
        this._id = value;
      }
    }

    public List<string> RarityLevelIds
    {
      get
      {
        return _rarityLevelIds;
      }
      set
      {
        __isset.rarityLevelIds = true;
        this._rarityLevelIds = value;
      }
    }

    public string StatsPOWEquivalentId
    {
      get
      {
        return _statsPOWEquivalentId;
      }
      set
      {
        __isset.statsPOWEquivalentId = true;
        this._statsPOWEquivalentId = value;
      }
    }

    public int UnequippedGearLimit
    {
      get
      {
        return _unequippedGearLimit;
      }
      set
      {
        __isset.unequippedGearLimit = true;
        this._unequippedGearLimit = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads until the Stop marker, dispatching on the numeric field id; a known id arriving with
      // an unexpected wire type is skipped so the stream stays aligned.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so if field 4 appears twice only the last
                // occurrence's elements remain.
                RarityLevelIds = new List<string>();
                TList _list211 = iprot.ReadListBegin();
                for( int _i212 = 0; _i212 < _list211.Count; ++_i212)
                {
                  string _elem213 = null;
                  _elem213 = iprot.ReadString();
                  RarityLevelIds.Add(_elem213);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              StatsPOWEquivalentId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              UnequippedGearLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids other than 1, 4, 5 and 7 are skipped without error.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GearConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Reference fields are written only when non-null, whatever their isset flag says.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (RarityLevelIds != null) {
        field.Name = "rarityLevelIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, RarityLevelIds.Count));
          foreach (string _iter214 in RarityLevelIds)
          {
            oprot.WriteString(_iter214);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StatsPOWEquivalentId != null) {
        field.Name = "statsPOWEquivalentId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StatsPOWEquivalentId);
        oprot.WriteFieldEnd();
      }
      // UnequippedGearLimit is an int and is always written, as 0 if never assigned.
      field.Name = "unequippedGearLimit";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(UnequippedGearLimit);
      oprot.WriteFieldEnd();
      // The Stop marker ends the field list, which is what terminates Read's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("GearConfiguration(");
      bool __first = true;
      // A field appears only when non-null and flagged, with commas between entries; after setting
      // just Id to "a" the result is GearConfiguration(Id: a).
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (RarityLevelIds != null && __isset.rarityLevelIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevelIds: ");
        // Append(object) calls List<T>.ToString, which yields the type name, not the ids.
        __sb.Append(RarityLevelIds);
      }
      if (StatsPOWEquivalentId != null && __isset.statsPOWEquivalentId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsPOWEquivalentId: ");
        __sb.Append(StatsPOWEquivalentId);
      }
      // Only the flag is tested, since an int is never null.
      if (__isset.unequippedGearLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnequippedGearLimit: ");
        __sb.Append(UnequippedGearLimit);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
    
    /// <summary>
    /// As a struct field the flags all start false and need no allocation.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool id;
      public bool rarityLevelIds;
      public bool statsPOWEquivalentId;
      public bool unequippedGearLimit;
    }

  }
}
