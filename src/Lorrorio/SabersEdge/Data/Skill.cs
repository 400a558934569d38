/*
 * Describes one skill from the game data: text keys, an icon, the ids of its level data and
 * effects, and the character level that unlocks its focus use. The id properties are read from a
 * Thrift protocol and resolved lazily into SkillLevelsInfo and SkillEffect objects through
 * PartialHelper, each cached on first use. At play time, OnExecuteSkill walks the resolved
 * effects, finds each effect's targets from the caster's cell, and hands every target whose
 * conditions hold to the effect type's OnSkill. The text getters turn the keys into localized
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class Skill : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _nameLocKey;
    private string _descLocKey;
    private string _upgradeTitleLocKey;
    private string _skillIcon;
    private string _skillLevelsInfoId;
    private List<string> _skillEffectIds;
    private List<string> _skillLevelEffectIds;
    /// <summary>
    /// Compared by IsFocusUnlocked; when field 9 is absent it stays 0.
    /// </summary>
    private int _focusUnlockLevel;

    public Isset __isset;
    /// <summary>
    /// One flag per field, raised by each setter during Read or assignment; Write below tests
    /// values for null rather than testing these flags.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool nameLocKey;
      public bool descLocKey;
      public bool upgradeTitleLocKey;
      public bool skillIcon;
      public bool skillLevelsInfoId;
      public bool skillEffectIds;
      public bool skillLevelEffectIds;
      public bool focusUnlockLevel;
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

    public string NameLocKey
    {
      get
      {
        return _nameLocKey;
      }
      set
      {
        __isset.nameLocKey = true;
        this._nameLocKey = value;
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

    public string UpgradeTitleLocKey
    {
      get
      {
        return _upgradeTitleLocKey;
      }
      set
      {
        __isset.upgradeTitleLocKey = true;
        this._upgradeTitleLocKey = value;
      }
    }

    public string SkillIcon
    {
      get
      {
        return _skillIcon;
      }
      set
      {
        __isset.skillIcon = true;
        this._skillIcon = value;
      }
    }

    public string SkillLevelsInfoId
    {
      get
      {
        return _skillLevelsInfoId;
      }
      set
      {
        __isset.skillLevelsInfoId = true;
        this._skillLevelsInfoId = value;
      }
    }

    public List<string> SkillEffectIds
    {
      get
      {
        return _skillEffectIds;
      }
      set
      {
        __isset.skillEffectIds = true;
        this._skillEffectIds = value;
      }
    }

    public List<string> SkillLevelEffectIds
    {
      get
      {
        return _skillLevelEffectIds;
      }
      set
      {
        __isset.skillLevelEffectIds = true;
        this._skillLevelEffectIds = value;
      }
    }

    public int FocusUnlockLevel
    {
      get
      {
        return _focusUnlockLevel;
      }
      set
      {
        __isset.focusUnlockLevel = true;
        this._focusUnlockLevel = value;
      }
    }

    private SkillLevelsInfo _skillLevelsInfo;

    /// <summary>
    /// JsonIgnore keeps Newtonsoft.Json from serializing this resolved object, so only its id,
    /// SkillLevelsInfoId, goes out as data.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public SkillLevelsInfo SkillLevelsInfo
    {
      get
      {
        if (_skillLevelsInfo == null)
        {
          // Looked up by id on first access and kept; changing SkillLevelsInfoId afterwards does
          // not refresh the cached object.
          _skillLevelsInfo = PartialHelper.GetComponent<SkillLevelsInfo>(SkillLevelsInfoId);
        }
        return _skillLevelsInfo;
      }
    }

    private List<SkillEffect> _skillEffects;

    [Newtonsoft.Json.JsonIgnore]
    public List<SkillEffect> SkillEffects
    {
      get
      {
        if (_skillEffects == null)
        {
          // The effect list is resolved from SkillEffectIds in one call and kept, so later edits
          // to the id list are not seen. If the call gives null, it is retried on the next access.
          _skillEffects = PartialHelper.GetList<SkillEffect>(SkillEffectIds);
        }
        return _skillEffects;
      }
    }

    private List<SkillEffect> _skillLevelEffects;

    [Newtonsoft.Json.JsonIgnore]
    public List<SkillEffect> SkillLevelEffects
    {
      get
      {
        if (_skillLevelEffects == null)
        {
          // Resolved separately from SkillEffects; OnExecuteSkill and HasFocusSkill use only
          // SkillEffects, not this list.
          _skillLevelEffects = PartialHelper.GetList<SkillEffect>(SkillLevelEffectIds);
        }
        return _skillLevelEffects;
      }
    }

    public string GetName()
    {
      // Unlike GetDescription, the key is passed on as is, even when null or empty.
      return Lorrorio.Localization.Localization.GetString(NameLocKey);
    }

    public string GetDescription()
    {
      // A skill without a description key gives an empty string instead of a lookup.
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : Lorrorio.Localization.Localization.GetString(DescLocKey);
    }

    /// <summary>
    /// The title of the upgrade screen: the localized pattern gets the effect name (or the skill's) and the level.
    /// </summary>
    public string GetUpgradeTitle(string effectName, int level)
    {
      // Argument 0 of the pattern is the name and argument 1 is the level. For example, with
      // effectName null or empty and level 3, the skill's own name and 3 fill them.
      return string.Format(Lorrorio.Localization.Localization.GetString(UpgradeTitleLocKey), string.IsNullOrEmpty(effectName) ? GetName() : effectName, level);
    }

    /// <summary>
    /// True when one of the skill's effects only runs on a focus action.
    /// </summary>
    public bool HasFocusSkill()
    {
      // Returns false when the effect list is null. An effect without conditions never counts; an
      // effect counts as soon as any one of its conditions is a SkillEffectConditionFocusAction.
      return SkillEffects != null && SkillEffects.Any(e => e.ActivationConditions != null && e.ActivationConditions.Conditions.Any(c => c is SkillEffectConditionFocusAction));
    }

    public bool IsFocusUnlocked(int characterLevel)
    {
      // The bound is inclusive: with FocusUnlockLevel 5, level 5 unlocks and level 4 does not. An
      // unset level of 0 unlocks at any level from 0 up.
      return characterLevel >= FocusUnlockLevel;
    }

    /// <summary>
    /// Runs the skill of a tile chain: each effect on every character its targeting reaches and for which the effect's
    /// activation conditions hold.
    /// </summary>
    public void OnExecuteSkill(SkillInfos infos)
    {
      // Nothing runs when the effect list is null, and an empty list runs nothing either.
      if (SkillEffects == null)
      {
        return;
      }
      foreach (SkillEffect effect in SkillEffects)
      {
        // Effects whose type is null or not a SkillEffectTypeBase are passed over without error.
        SkillEffectTypeBase effectType = effect.SkillEffectType as SkillEffectTypeBase;
        if (effectType == null)
        {
          continue;
        }
        // Without a StageManager, the caster is the only target. With one, the target cells come
        // from the caster's cell and the effect's TargetingType, and cells whose content is not a
        // CharacterComponent, including those with no content, are dropped. Each list is built
        // after the previous effect has run, so earlier effects can change who is targeted.
        List<CharacterComponent> targets = infos.StageManager == null
          ? new List<CharacterComponent> { infos.Character }
          : infos.StageManager.CommandManager.TargetController.GetTargetCellList(infos.Character.Cell, effect.TargetingType)
            .Select(c => c.Content as CharacterComponent).Where(c => c != null).ToList();
        // Conditions are checked lazily, for each target just before its OnSkill runs, so an
        // effect on one target can change whether the condition holds for the next. With no
        // conditions, every target is hit.
        foreach (CharacterComponent target in targets.Where(t => effect.ActivationConditions == null || effect.ActivationConditions.AreMet(infos, t)))
        {
          effectType.OnSkill(infos, target);
        }
      }
    }

    /// <summary>
    /// Stores each known field through its setter, raising its flag, and the list fields get fresh
    /// lists of strings. Reading new ids does not clear caches already filled by SkillLevelsInfo,
    /// SkillEffects or SkillLevelEffects.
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
              NameLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              DescLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              UpgradeTitleLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              SkillIcon = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              SkillLevelsInfoId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List)
            {
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                // Ids are read one string at a time for the count in the list header; a count of
                // zero still stores an empty list.
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              SkillEffectIds = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              SkillLevelEffectIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32)
            {
              FocusUnlockLevel = iprot.ReadI32();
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
      TStruct struc = new TStruct("Skill");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written when non-null, without checking __isset, so a key that was assigned and
      // then set back to null is left out.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (NameLocKey != null)
      {
        field.Name = "nameLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLocKey);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null)
      {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      if (UpgradeTitleLocKey != null)
      {
        field.Name = "upgradeTitleLocKey";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UpgradeTitleLocKey);
        oprot.WriteFieldEnd();
      }
      if (SkillIcon != null)
      {
        field.Name = "skillIcon";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillIcon);
        oprot.WriteFieldEnd();
      }
      if (SkillLevelsInfoId != null)
      {
        field.Name = "skillLevelsInfoId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillLevelsInfoId);
        oprot.WriteFieldEnd();
      }
      if (SkillEffectIds != null)
      {
        field.Name = "skillEffectIds";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // The count goes into the header before the ids, so the list must not change while Write
        // runs.
        oprot.WriteListBegin(new TList(TType.String, SkillEffectIds.Count));
        foreach (string _iter7 in SkillEffectIds)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (SkillLevelEffectIds != null)
      {
        field.Name = "skillLevelEffectIds";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, SkillLevelEffectIds.Count));
        foreach (string _iter8 in SkillLevelEffectIds)
        {
          oprot.WriteString(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // FocusUnlockLevel is written unconditionally, so a skill that never received field 9 goes
      // out with 0 in it and reads back with its flag raised.
      field.Name = "focusUnlockLevel";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(FocusUnlockLevel);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
