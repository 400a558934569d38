/*
 * Buff effect that turns on the holder's forced-target flag in its buff modifiers when applied and
 * passes false to the same setter when removed. It also carries its id and localization key
 * through Thrift serialization. Read and Write agree on field 1 for the id and field 2 for the
 * key, both strings. Property setters record each assignment in __isset, including assignments
 * made by Read.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class BuffEffectForceTarget : BuffEffectBase, TBase, IBuffEffect
  {
    private string _id;
    private string _descLocKey;

    /// <summary>
    /// Flags are set by the property setters, and so also by Read. Write checks each reference for
    /// null instead, so these flags do not decide what gets written.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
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

    public override void OnApply(BuffInfos infos)
    {
      infos.Character.BuffModifiers.SetForcedTarget(true);
    }

    public override void OnRemove(BuffInfos infos)
    {
      infos.Character.BuffModifiers.SetForcedTarget(false);
    }

    public override string GetDescription(int level)
    {
      // A null or empty key yields an empty description without any localization lookup. Otherwise
      // the localized string is returned as is, with no formatting.
      return string.IsNullOrEmpty(DescLocKey) ? string.Empty : Lorrorio.Localization.Localization.GetString(DescLocKey);
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the Stop marker. Unknown ids, and known ids arriving with another wire
      // type, are skipped, so data with extra or retyped fields still loads.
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
      TStruct struc = new TStruct("BuffEffectForceTarget");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null string is left out entirely. A later Read of this data then leaves that property
      // and its isset flag as they already were.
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
