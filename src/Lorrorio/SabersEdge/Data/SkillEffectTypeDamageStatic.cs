/*
 * Defines a skill effect that deals a fixed, level-dependent amount of damage. The effect takes an
 * integer from a per-level list and sends it, negated, through the target's attack-damage path.
 * The same list fills the localized tooltip named by DescLocKey. Read and Write carry the three
 * fields over a Thrift protocol under ids 1 to 3, and each setter marks its __isset flag.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectTypeDamageStatic : SkillEffectTypeBase, TAbstractBase, TBase, IComponent, ISkillEffectType
  {
    private string _id;
    private string _descLocKey;
    private List<int> _damageLvls;

    /// <summary>
    /// Flags are set by the setters even for null values. Write ignores them and emits a field only
    /// when it is non-null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool damageLvls;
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
    /// Integer damage per skill level, indexed through SkillHelper by level. Read replaces it
    /// wholesale.
    /// </summary>
    public List<int> DamageLvls
    {
      get
      {
        return _damageLvls;
      }
      set
      {
        __isset.damageLvls = true;
        this._damageLvls = value;
      }
    }

    /// <summary>
    /// Deals a fixed damage to the target.
    /// </summary>
    protected override void DefaultBehavior(BaseSkillInfos infos, CharacterComponent target)
    {
      // The level's value is negated before ApplyAttackDamage. For example, a list entry of 40
      // arrives as Amount -40, tagged with the damage text type.
      target.ApplyAttackDamage(new ActionInfos { Amount = -SkillHelper.GetValueForLevel(DamageLvls, infos.Level), TextType = HealthTextComponent.TextType.Damage });
    }

    /// <summary>
    /// Yields an empty string when DescLocKey is null or empty. Otherwise, {0} gets
    /// localizedTargeting and {1} gets SkillHelper.GetAbsValueForLevel applied to DamageLvls for
    /// level.
    /// </summary>
    public override string GetDescription(string localizedTargeting, int level)
    {
      if (string.IsNullOrEmpty(DescLocKey))
      {
        return string.Empty;
      }
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), localizedTargeting, SkillHelper.GetAbsValueForLevel(DamageLvls, level));
    }

    /// <summary>
    /// Produces the same text as GetDescription for toLevel; fromLevel does not change the output.
    /// </summary>
    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      return GetDescription(localizedTargeting, toLevel);
    }

    /// <summary>
    /// Forwards the interface's SkillName to the class's SkillName, so both access the same value.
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
    /// Loops until the Stop field. Ids 1 and 2 are accepted only as strings and id 3 only as a
    /// list; anything else is skipped, so the corresponding property keeps its previous value.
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
              // Elements are read as 32-bit integers into a fresh list, which is assigned only
              // after ReadListEnd. A read that fails midway therefore leaves DamageLvls untouched.
              List<int> _list1 = new List<int>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              DamageLvls = _list1;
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
    /// Writes each non-null property under the same id and type that Read expects, then the Stop
    /// marker. Null properties are omitted entirely.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("SkillEffectTypeDamageStatic");
      oprot.WriteStructBegin(struc);
      // A single TField is reused across fields; its name, type and id are overwritten before each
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
      if (DamageLvls != null)
      {
        field.Name = "damageLvls";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Declares I32 elements and the list count up front, matching the ReadI32 loop in Read.
        oprot.WriteListBegin(new TList(TType.I32, DamageLvls.Count));
        foreach (int _iter4 in DamageLvls)
        {
          oprot.WriteI32(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
