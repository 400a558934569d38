/*
 * Groups skill effect conditions under one Id and decides whether all of them hold for an action.
 * The condition ids are kept as a Thrift-serialized list. Conditions resolves them to
 * ISkillEffectCondition objects on first access and caches them. AreMet then runs each one through
 * a private dispatcher that casts it to its concrete condition class and calls that class's IsMet.
 * Read replaces the id list, and Write emits it only when not null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditions : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// Order matters: AreMet checks conditions in this order and stops at the first one that fails.
    /// </summary>
    private List<string> _conditionIds;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool conditionIds;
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

    public List<string> ConditionIds
    {
      get
      {
        return _conditionIds;
      }
      set
      {
        __isset.conditionIds = true;
        this._conditionIds = value;
      }
    }

    private List<ISkillEffectCondition> _conditions;

    [Newtonsoft.Json.JsonIgnore]
    public List<ISkillEffectCondition> Conditions
    {
      get
      {
        // Resolved once and kept; later assignments to ConditionIds are not reflected in this
        // cached list. A null lookup result is retried on the next access.
        if (_conditions == null)
        {
          _conditions = PartialHelper.GetList<ISkillEffectCondition>(ConditionIds);
        }
        return _conditions;
      }
    }

    /// <summary>
    /// True when every condition holds for the action in infos and the target.
    /// </summary>
    public bool AreMet(BaseSkillInfos infos, CharacterComponent target)
    {
      // A null resolved list counts as met, and so does an empty one, because All returns true for
      // no elements. All stops at the first false, so later conditions are not evaluated. Example:
      // for [HealthRatio, Odds] with the target above the health threshold, the result is false
      // and the Odds condition draws no random number.
      return Conditions == null || Conditions.All(c => IsMet(c, infos, target));
    }

    private static bool IsMet(ISkillEffectCondition condition, BaseSkillInfos infos, CharacterComponent target)
    {
      // Dispatch goes by concrete class, and the first matching type decides. A condition class
      // missing from this chain falls through to true, so it can never block an effect until a
      // branch for it is added here.
      if (condition is SkillEffectConditionOdds)
      {
        return ((SkillEffectConditionOdds)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionCriticalHit)
      {
        return ((SkillEffectConditionCriticalHit)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionFumbled)
      {
        return ((SkillEffectConditionFumbled)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionFocusAction)
      {
        return ((SkillEffectConditionFocusAction)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionHealthRatio)
      {
        return ((SkillEffectConditionHealthRatio)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionAttackType)
      {
        return ((SkillEffectConditionAttackType)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionWeaponType)
      {
        return ((SkillEffectConditionWeaponType)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionBuffType)
      {
        return ((SkillEffectConditionBuffType)condition).IsMet(infos, target);
      }
      if (condition is SkillEffectConditionCharacterProfile)
      {
        return ((SkillEffectConditionCharacterProfile)condition).IsMet(infos, target);
      }
      // Null entries and unlisted condition types both reach this line and count as met.
      return true;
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
            if (field.Type == TType.List)
            {
              // Ids are read into a new list and assigned at once, replacing any earlier list and
              // marking __isset.conditionIds.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              ConditionIds = _list1;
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
      TStruct struc = new TStruct("SkillEffectConditions");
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
      if (ConditionIds != null)
      {
        field.Name = "conditionIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header gives the element type and count ahead of the strings, matching the counted
        // loop in Read.
        oprot.WriteListBegin(new TList(TType.String, ConditionIds.Count));
        foreach (string _iter4 in ConditionIds)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
