/*
 * Holds one achievement: an id, a display name, three platform ids and a target number of
 * completions. Every setter raises its flag in __isset; Read fills the fields from a Thrift stream
 * under field ids 1 to 6 and Write sends them back in the same order. Strings are sent only when
 * non-null, while TargetCompletions is always sent.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class AchievementData : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _achievementName;
    private string _googleID;
    private string _amazonID;
    private string _iosID;
    private int _targetCompletions;

    /// <summary>
    /// Flags are only ever set, never cleared; setting a property to null still marks it as set,
    /// while Write treats null as absent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool achievementName;
      public bool googleID;
      public bool amazonID;
      public bool iosID;
      public bool targetCompletions;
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

    public string AchievementName
    {
      get
      {
        return _achievementName;
      }
      set
      {
        __isset.achievementName = true;
        this._achievementName = value;
      }
    }

    public string GoogleID
    {
      get
      {
        return _googleID;
      }
      set
      {
        __isset.googleID = true;
        this._googleID = value;
      }
    }

    public string AmazonID
    {
      get
      {
        return _amazonID;
      }
      set
      {
        __isset.amazonID = true;
        this._amazonID = value;
      }
    }

    public string IosID
    {
      get
      {
        return _iosID;
      }
      set
      {
        __isset.iosID = true;
        this._iosID = value;
      }
    }

    /// <summary>
    /// Nothing bounds this count; zero or negative values are stored and written as given.
    /// </summary>
    public int TargetCompletions
    {
      get
      {
        return _targetCompletions;
      }
      set
      {
        __isset.targetCompletions = true;
        this._targetCompletions = value;
      }
    }

    /// <summary>
    /// Loops until the Stop header; fields 3 to 5 are each optional and any of them may be missing,
    /// leaving that property null on a new instance. Unknown or wrong-typed fields are skipped so
    /// extra data does not stop the read.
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
              AchievementName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              GoogleID = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              AmazonID = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              IosID = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // TargetCompletions is taken only as I32; a value of another wire type is skipped and
            // the count stays as before, 0 on a new instance.
            if (field.Type == TType.I32)
            {
              TargetCompletions = iprot.ReadI32();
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
    /// Fields go out in id order 1 to 6 with a Stop marker last; the same TField object is refilled
    /// for each one.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("AchievementData");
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
      if (AchievementName != null)
      {
        field.Name = "achievementName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AchievementName);
        oprot.WriteFieldEnd();
      }
      if (GoogleID != null)
      {
        field.Name = "googleID";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleID);
        oprot.WriteFieldEnd();
      }
      if (AmazonID != null)
      {
        field.Name = "amazonID";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AmazonID);
        oprot.WriteFieldEnd();
      }
      // A platform whose id is null is left out entirely rather than written as an empty string.
      if (IosID != null)
      {
        field.Name = "iosID";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IosID);
        oprot.WriteFieldEnd();
      }
      // Always written, so an instance that never had a target sends 0.
      field.Name = "targetCompletions";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TargetCompletions);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
