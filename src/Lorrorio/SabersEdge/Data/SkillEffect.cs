/*
 * Holds one skill effect record: string ids for the effect, its effect type and its activation
 * conditions, plus a targeting type and a trigger. All of these can be read and written with a
 * Thrift protocol. Every property setter also raises the matching flag in __isset, so both Read
 * and direct assignment mark a field as set, even when the value assigned is null. The two id
 * strings are resolved on first use into an ISkillEffectType and a SkillEffectConditions through
 * PartialHelper.GetComponent, and those resolved objects are kept out of JSON output. Write emits
 * the field numbers Read expects, so the two must change together.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffect : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _skillEffectTypeId;
    private string _activationConditionsId;
    private TargetingType _targetingType;
    private SkillTrigger _skillTrigger;

    /// <summary>
    /// Records which fields were ever assigned; Write never consults it and decides by null checks
    /// instead.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool skillEffectTypeId;
      public bool activationConditionsId;
      public bool targetingType;
      public bool skillTrigger;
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

    public string SkillEffectTypeId
    {
      get
      {
        return _skillEffectTypeId;
      }
      set
      {
        __isset.skillEffectTypeId = true;
        this._skillEffectTypeId = value;
      }
    }

    public string ActivationConditionsId
    {
      get
      {
        return _activationConditionsId;
      }
      set
      {
        __isset.activationConditionsId = true;
        this._activationConditionsId = value;
      }
    }

    public TargetingType TargetingType
    {
      get
      {
        return _targetingType;
      }
      set
      {
        __isset.targetingType = true;
        this._targetingType = value;
      }
    }

    public SkillTrigger SkillTrigger
    {
      get
      {
        return _skillTrigger;
      }
      set
      {
        __isset.skillTrigger = true;
        this._skillTrigger = value;
      }
    }

    /// <summary>
    /// Cache for SkillEffectType; it is filled on the first read that finds it null and is not
    /// refreshed if SkillEffectTypeId changes afterwards.
    /// </summary>
    private ISkillEffectType _skillEffectType;

    [Newtonsoft.Json.JsonIgnore]
    public ISkillEffectType SkillEffectType
    {
      get
      {
        // A null lookup result is not remembered, so every read retries the lookup until one
        // returns an object.
        if (_skillEffectType == null)
        {
          _skillEffectType = PartialHelper.GetComponent<ISkillEffectType>(SkillEffectTypeId);
        }
        return _skillEffectType;
      }
    }

    private SkillEffectConditions _activationConditions;

    [Newtonsoft.Json.JsonIgnore]
    public SkillEffectConditions ActivationConditions
    {
      get
      {
        if (_activationConditions == null)
        {
          // Same lazy lookup as SkillEffectType, keyed by ActivationConditionsId; once filled it
          // keeps the first object found.
          _activationConditions = PartialHelper.GetComponent<SkillEffectConditions>(ActivationConditionsId);
        }
        return _activationConditions;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields in whatever order the stream holds them until the Stop marker; fields absent
      // from the stream keep their current values.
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
            // A field whose wire type does not match is skipped rather than read, so the property
            // stays untouched instead of the read failing.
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
              SkillEffectTypeId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              ActivationConditionsId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              // The raw integer is cast without a range check, so a number with no named
              // TargetingType member is stored as it is.
              TargetingType = (TargetingType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              SkillTrigger = (SkillTrigger)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown field ids are skipped, which lets data carrying extra fields still load.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("SkillEffect");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The three strings are written only when non-null, so a null value goes out as an absent
      // field.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (SkillEffectTypeId != null)
      {
        field.Name = "skillEffectTypeId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillEffectTypeId);
        oprot.WriteFieldEnd();
      }
      if (ActivationConditionsId != null)
      {
        field.Name = "activationConditionsId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ActivationConditionsId);
        oprot.WriteFieldEnd();
      }
      // The two enums are always written, even if never assigned, so an unset one goes out as its
      // default value 0 and reads back with its __isset flag raised.
      field.Name = "targetingType";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)TargetingType);
      oprot.WriteFieldEnd();
      field.Name = "skillTrigger";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)SkillTrigger);
      oprot.WriteFieldEnd();
      // The Stop marker is what ends the field loop in Read; without it the reader would run on
      // into whatever follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
