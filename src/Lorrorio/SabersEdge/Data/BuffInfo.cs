/*
 * Thrift-serialised description of a buff type: its id, the localization key of its name, the
 * sprite name shown on the HUD, its connotation and whether it stacks. GetName looks the name up
 * through Localization on each call. The string fields are written only when non-null, while
 * BuffConnotation and IsStackable are always written, so an instance whose fields were never read
 * or assigned still emits the enum's 0 value and false.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class BuffInfo : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _nameLocKey;
    private string _hudSpriteName;
    private BuffConnotation _buffConnotation;
    private bool _isStackable;

    /// <summary>
    /// Setters raise these flags, Read included, and nothing here clears them; Write does not
    /// consult them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool nameLocKey;
      public bool hudSpriteName;
      public bool buffConnotation;
      public bool isStackable;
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

    public string HudSpriteName
    {
      get
      {
        return _hudSpriteName;
      }
      set
      {
        __isset.hudSpriteName = true;
        this._hudSpriteName = value;
      }
    }

    public BuffConnotation BuffConnotation
    {
      get
      {
        return _buffConnotation;
      }
      set
      {
        __isset.buffConnotation = true;
        this._buffConnotation = value;
      }
    }

    public bool IsStackable
    {
      get
      {
        return _isStackable;
      }
      set
      {
        __isset.isStackable = true;
        this._isStackable = value;
      }
    }

    public string GetName()
    {
      // Looks the key up on every call with no caching, passing NameLocKey as it stands, null
      // included.
      return Lorrorio.Localization.Localization.GetString(NameLocKey);
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads until the Stop marker; an unknown field id or a field whose wire type does not match
      // is skipped, leaving that property and its isset flag unchanged.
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
              HudSpriteName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              // The wire integer is cast straight to the enum, so a number with no named member
              // still ends up in BuffConnotation.
              BuffConnotation = (BuffConnotation)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool)
            {
              IsStackable = iprot.ReadBool();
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
      TStruct struc = new TStruct("BuffInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Null strings are left out of the output, so a reader sees those fields as absent.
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
      if (HudSpriteName != null)
      {
        field.Name = "hudSpriteName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HudSpriteName);
        oprot.WriteFieldEnd();
      }
      // Value types have no null to test, so these two fields are written every time and a reader
      // always gets them set.
      field.Name = "buffConnotation";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)BuffConnotation);
      oprot.WriteFieldEnd();
      field.Name = "isStackable";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsStackable);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
