/*
 * Decides whether a skill effect may fire based on how low the target's health is. The threshold
 * is kept as a Thrift-serialized field alongside Id and DescLocKey. IsMet divides current health
 * by maximum health and compares the fraction with HealthRatio; infos is not used. Read sets
 * fields through their setters, which mark __isset. Write always emits the threshold because a
 * double cannot be null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditionHealthRatio : TAbstractBase, TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// A fraction of maximum health, compared inclusively: a value of 0.3 still holds at exactly 30
    /// percent health.
    /// </summary>
    private double _healthRatio;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool healthRatio;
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

    public double HealthRatio
    {
      get
      {
        return _healthRatio;
      }
      set
      {
        __isset.healthRatio = true;
        this._healthRatio = value;
      }
    }

    public string GetDescription()
    {
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : Lorrorio.Localization.Localization.GetString(DescLocKey);
    }

    /// <summary>
    /// Holds while the target's health is at most HealthRatio of its maximum.
    /// </summary>
    public bool IsMet(BaseSkillInfos infos, CharacterComponent target)
    {
      Character character = target.Character;
      // The MaxHealth check makes a zero or negative maximum fail instead of dividing by it. The
      // cast makes the division run in double. Example: Health 30 of MaxHealth 120 gives 0.25,
      // which passes a HealthRatio of 0.3 but fails one of 0.2.
      return character.MaxHealth > 0 && (double)character.Health / character.MaxHealth <= HealthRatio;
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
        // Unknown field ids are skipped, so extra fields in the data do not stop the read.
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
            // Field 3 must arrive as a double. Any other wire type is skipped and leaves
            // HealthRatio unchanged.
            if (field.Type == TType.Double)
            {
              HealthRatio = iprot.ReadDouble();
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
      TStruct struc = new TStruct("SkillEffectConditionHealthRatio");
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
      // Written with no null or isset check, so a ratio that was never set goes out as 0. With a
      // positive maximum, such a condition only holds at zero health or below.
      field.Name = "healthRatio";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HealthRatio);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
