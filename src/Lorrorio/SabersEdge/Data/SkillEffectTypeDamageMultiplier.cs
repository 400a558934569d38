/*
 * Defines a skill effect that looks up a per-level factor for the skill's level and passes it to
 * the target's buff modifiers as the global damage multiplier. The same list supplies the tooltip
 * number, which is inserted into a localized template named by DescLocKey. Read and Write move the
 * three fields over a Thrift protocol under field ids 1 to 3. Every setter, including the ones
 * Read calls, marks the matching __isset flag.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectTypeDamageMultiplier : SkillEffectTypeBase, TAbstractBase, TBase, IComponent, ISkillEffectType
  {
    private string _id;
    private string _descLocKey;
    private List<double> _multiplierLvls;

    /// <summary>
    /// One flag per field. Each flag is turned on by the property setter, even when the value
    /// assigned is null. Write never consults these flags; it decides what to emit by null checks
    /// alone.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool multiplierLvls;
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

    /// <summary>
    /// Holds one entry per skill level; SkillHelper picks the entry for a given level. Read
    /// replaces the whole list rather than appending to it.
    /// </summary>
    public List<double> MultiplierLvls
    {
      get
      {
        return _multiplierLvls;
      }
      set
      {
        __isset.multiplierLvls = true;
        this._multiplierLvls = value;
      }
    }

    /// <summary>
    /// Raises the damage of the target's current action.
    /// </summary>
    protected override void DefaultBehavior(BaseSkillInfos infos, CharacterComponent target)
    {
      // The double taken from the list is narrowed to float before it is handed on, so digits
      // beyond float precision are dropped.
      target.BuffModifiers.UpdateGlobalDamageMultiplier((float)SkillHelper.GetValueForLevel(MultiplierLvls, infos.Level));
    }

    /// <summary>
    /// Returns an empty string when DescLocKey is null or empty. Otherwise, {0} in the localized
    /// template receives localizedTargeting and {1} receives what
    /// SkillHelper.GetAbsPercValueForLevel derives from MultiplierLvls for level.
    /// </summary>
    public override string GetDescription(string localizedTargeting, int level)
    {
      if (string.IsNullOrEmpty(DescLocKey))
      {
        return string.Empty;
      }
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), localizedTargeting, SkillHelper.GetAbsPercValueForLevel(MultiplierLvls, level));
    }

    /// <summary>
    /// Gives the same text as GetDescription for toLevel, so a level-change tooltip shows only the
    /// new level's value.
    /// </summary>
    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      return GetDescription(localizedTargeting, toLevel);
    }

    /// <summary>
    /// Routes the interface property to the class's SkillName, so both names read and write the
    /// same value.
    /// </summary>
    string ISkillEffectType.SkillName
    {
      get
      {
        return SkillName;
      }
      set
      {
        SkillName = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker. A known id is taken only when its wire type matches;
    /// unknown ids and mismatched types are skipped, leaving that property as it was.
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
              // The list is built locally and assigned in one step after ReadListEnd, so
              // MultiplierLvls changes only once every element has been read. The element count
              // comes from the list header.
              List<double> _list1 = new List<double>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadDouble());
              }
              iprot.ReadListEnd();
              MultiplierLvls = _list1;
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
    /// Emits only non-null properties, in id order 1 to 3, then the Stop marker that Read waits
    /// for. The ids and names here must stay in step with the cases in Read.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("SkillEffectTypeDamageMultiplier");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, so each block sets name, type and id before calling
      // WriteFieldBegin.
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
      if (MultiplierLvls != null)
      {
        field.Name = "multiplierLvls";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The header carries the element type and count, so a reader knows how many doubles
        // follow. An empty list writes a zero count and no elements.
        oprot.WriteListBegin(new TList(TType.Double, MultiplierLvls.Count));
        foreach (double _iter4 in MultiplierLvls)
        {
          oprot.WriteDouble(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
