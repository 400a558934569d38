/*
 * Describes a skill effect that puts a buff on its target, with the buff definition referenced by
 * id and loaded lazily. DefaultBehavior, the override of SkillEffectTypeBase's hook, builds a new
 * Buff from BuffData for each use. It initialises the buff with the target and the skill level
 * from infos, then hands it to the target's BuffHandler. GetDescription fills a localized template
 * with the targeting text and the buff's name. Read and Write move Id, DescLocKey and BuffDataId
 * through a Thrift protocol.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectTypeApplyBuff : SkillEffectTypeBase, TAbstractBase, TBase, IComponent, ISkillEffectType
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// Key of the BuffData component. It is resolved by the BuffData property, not by Read.
    /// </summary>
    private string _buffDataId;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool buffDataId;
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

    public string BuffDataId
    {
      get
      {
        return _buffDataId;
      }
      set
      {
        __isset.buffDataId = true;
        this._buffDataId = value;
      }
    }

    private BuffData _buffData;

    [Newtonsoft.Json.JsonIgnore]
    public BuffData BuffData
    {
      get
      {
        // Looked up on first access and kept. A null result is retried on the next access.
        // Changing BuffDataId afterwards does not refresh an already cached value.
        if (_buffData == null)
        {
          _buffData = PartialHelper.GetComponent<BuffData>(BuffDataId);
        }
        return _buffData;
      }
    }

    /// <summary>
    /// Puts a fresh buff of BuffData on the target.
    /// </summary>
    protected override void DefaultBehavior(BaseSkillInfos infos, CharacterComponent target)
    {
      // A new Buff is made on every call, so separate applications do not share one instance. Init
      // runs before ApplyBuff so the buff handed over already holds the target and the level.
      var buff = new Buff(BuffData);
      buff.Init(target, infos.Level);
      target.BuffHandler.ApplyBuff(target, buff);
    }

    public override string GetDescription(string localizedTargeting, int level)
    {
      if (string.IsNullOrEmpty(DescLocKey))
      {
        return string.Empty;
      }
      // The template gets the targeting text as {0} and the buff name as {1}. A missing BuffData
      // or BuffInfo gives an empty name instead of a null dereference. The level argument is not
      // used.
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), localizedTargeting, BuffData == null || BuffData.BuffInfo == null ? string.Empty : BuffData.BuffInfo.GetName());
    }

    /// <summary>
    /// Explicit interface member that forwards to the SkillName this class inherits, so both views
    /// read and write one value.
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
        // Unknown ids and wrong wire types are skipped, and the affected property keeps its
        // earlier value.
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
            if (field.Type == TType.String)
            {
              BuffDataId = iprot.ReadString();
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
      TStruct struc = new TStruct("SkillEffectTypeApplyBuff");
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
      // BuffDataId is written only when not null; the isset flag alone does not decide.
      if (BuffDataId != null)
      {
        field.Name = "buffDataId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuffDataId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
