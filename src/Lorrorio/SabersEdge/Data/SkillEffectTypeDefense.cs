/*
 * Defines a skill effect that gives the target defense scaled by the caster's skill power. Unlike
 * the fixed-value effects, it overrides OnSkill and uses the caster, ability type and force
 * carried in SkillInfos. A per-level list of power modifiers feeds both the power calculation and
 * the localized tooltip. Read and Write move the three fields over a Thrift protocol under ids 1
 * to 3, and every setter marks its __isset flag.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectTypeDefense : SkillEffectTypeBase, TAbstractBase, TBase, IComponent, ISkillEffectType
  {
    private string _id;
    private string _descLocKey;
    private List<double> _powerModifierLvls;

    /// <summary>
    /// Each flag flips to true when its setter runs, including when Read fills the field. Write
    /// checks for null rather than reading these flags.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool powerModifierLvls;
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
    /// Per-level modifiers for skill power, selected through SkillHelper by level. Read swaps in a
    /// whole new list.
    /// </summary>
    public List<double> PowerModifierLvls
    {
      get
      {
        return _powerModifierLvls;
      }
      set
      {
        __isset.powerModifierLvls = true;
        this._powerModifierLvls = value;
      }
    }

    /// <summary>
    /// Shields the target by the caster's power for the chain.
    /// </summary>
    public override void OnSkill(SkillInfos infos, CharacterComponent target)
    {
      // Power comes from SkillHelper.GetSkillPower, computed from the caster, the target, the
      // ability type and the force. It is scaled by the level's modifier after that modifier is
      // narrowed from double to float.
      float power = SkillHelper.GetSkillPower(infos.Character, target, infos.AbilityType, infos.Force, (float)SkillHelper.GetValueForLevel(PowerModifierLvls, infos.Level));
      // The float power is truncated toward zero before the target's additional defense is added.
      // For example, power 37.8 with an additional defense of 5 gives Amount 37 + 5 = 42, shown as
      // defense text.
      target.OnDefenseChanged(new ActionInfos { Amount = (int)power + target.BuffModifiers.GetAdditionalDefense(), TextType = HealthTextComponent.TextType.Defense });
    }

    /// <summary>
    /// Empty string when DescLocKey is null or empty. Otherwise, the template's {0} takes
    /// localizedTargeting and {1} takes SkillHelper.GetAbsPercValueForLevel of PowerModifierLvls at
    /// level.
    /// </summary>
    public override string GetDescription(string localizedTargeting, int level)
    {
      if (string.IsNullOrEmpty(DescLocKey))
      {
        return string.Empty;
      }
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), localizedTargeting, SkillHelper.GetAbsPercValueForLevel(PowerModifierLvls, level));
    }

    /// <summary>
    /// Shows only the toLevel description; the text is identical to
    /// GetDescription(localizedTargeting, toLevel).
    /// </summary>
    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      return GetDescription(localizedTargeting, toLevel);
    }

    /// <summary>
    /// Maps the interface's SkillName onto the class's SkillName, so both refer to one value.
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
    /// Consumes fields until Stop. Each id is accepted only with its expected wire type; other ids
    /// and wrong types are skipped without touching the properties.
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
              // Doubles are collected into a new list and assigned after ReadListEnd, so
              // PowerModifierLvls is replaced only by a completely read list whose length comes
              // from the header.
              List<double> _list1 = new List<double>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadDouble());
              }
              iprot.ReadListEnd();
              PowerModifierLvls = _list1;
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
    /// Emits non-null properties in id order, then the Stop marker. Field ids and names must match
    /// the switch in Read.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("SkillEffectTypeDefense");
      oprot.WriteStructBegin(struc);
      // The same TField instance serves every field, so name, type and id are reset in each block.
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
      if (PowerModifierLvls != null)
      {
        field.Name = "powerModifierLvls";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Header states Double elements and the count, which Read's loop relies on to know how
        // many values to consume.
        oprot.WriteListBegin(new TList(TType.Double, PowerModifierLvls.Count));
        foreach (double _iter4 in PowerModifierLvls)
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
