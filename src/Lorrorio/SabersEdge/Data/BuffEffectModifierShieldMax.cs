/*
 * Thrift-serialised buff effect that sets the ShieldRatio stat modifier in a character's
 * BuffModifiers to a value picked from ValueLvls for the buff's level. Unlike the effects that
 * pass a signed amount, it passes the level value on apply and 0 on removal, whatever the modifier
 * held in between. The list holds doubles, narrowed to float only when applied. GetDescription
 * fills a localized text with the level's value, and Read and Write carry the three fields over a
 * Thrift protocol.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class BuffEffectModifierShieldMax : BuffEffectBase, TBase, IBuffEffect
  {
    private string _id;
    private string _descLocKey;
    private List<double> _valueLvls;

    /// <summary>
    /// Setters raise these flags, Read included, and nothing here lowers them; Write only looks at
    /// whether each field is null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool valueLvls;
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

    public List<double> ValueLvls
    {
      get
      {
        return _valueLvls;
      }
      set
      {
        __isset.valueLvls = true;
        this._valueLvls = value;
      }
    }

    public override void OnApply(BuffInfos infos)
    {
      Apply(infos, 1);
    }

    public override void OnRemove(BuffInfos infos)
    {
      Apply(infos, -1);
    }

    /// <summary>
    /// Applies the effect (sign 1) or takes it back (sign -1).
    /// </summary>
    private void Apply(BuffInfos infos, int sign)
    {
      BuffModifiers modifiers = infos.Character.BuffModifiers;
      // Removal does not subtract: with a level value of 0.3, applying passes 0.3f to
      // SetStatModifier and removing passes 0f rather than -0.3f.
      modifiers.SetStatModifier(StatsType.ShieldRatio, sign > 0 ? (float)SkillHelper.GetValueForLevel(ValueLvls, infos.Level) : 0f);
    }

    public override string GetDescription(int level)
    {
      // A null or empty DescLocKey gives an empty string; otherwise the localized text is
      // formatted with GetAbsPercValueForLevel for the requested level, which need not be the
      // level the buff was applied at.
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), SkillHelper.GetAbsPercValueForLevel(ValueLvls, level));
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Loops until the Stop marker; unknown field ids and fields whose wire type does not match
      // are skipped, leaving their property and flag as they were.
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
              // Filled in a local list first, so ValueLvls changes only after the whole list has
              // been read.
              List<double> _list1 = new List<double>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadDouble());
              }
              iprot.ReadListEnd();
              ValueLvls = _list1;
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
      TStruct struc = new TStruct("BuffEffectModifierShieldMax");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null field is skipped rather than written empty, so the reader finds it absent.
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
      if (ValueLvls != null)
      {
        field.Name = "valueLvls";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Double, ValueLvls.Count));
        foreach (double _iter4 in ValueLvls)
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
