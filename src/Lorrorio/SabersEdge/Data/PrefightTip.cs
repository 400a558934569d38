/*
 * A data record linking a tip's localization key to a character profile by id, with Thrift Read
 * and Write. Write emits each of the three strings only when non-null and ignores __isset.
 * CharacterProfileInfo resolves the stored id into an object on first use through PartialHelper
 * and caches it. Write does not serialize that object, and JsonIgnore keeps Newtonsoft.Json from
 * writing it.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class PrefightTip : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _characterProfileInfoId;
    private string _tipLocalizationKey;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool characterProfileInfoId;
      public bool tipLocalizationKey;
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

    public string CharacterProfileInfoId
    {
      get
      {
        return _characterProfileInfoId;
      }
      set
      {
        __isset.characterProfileInfoId = true;
        this._characterProfileInfoId = value;
      }
    }

    public string TipLocalizationKey
    {
      get
      {
        return _tipLocalizationKey;
      }
      set
      {
        __isset.tipLocalizationKey = true;
        this._tipLocalizationKey = value;
      }
    }

    /// <summary>
    /// Cache for the resolved profile; it is not cleared when CharacterProfileInfoId changes, so a
    /// new id takes effect only on a fresh instance.
    /// </summary>
    private CharacterProfileInfo _characterProfileInfo;

    [Newtonsoft.Json.JsonIgnore]
    public CharacterProfileInfo CharacterProfileInfo
    {
      get
      {
        // The cache test is against null, so a lookup that returns null is repeated on every get
        // until one returns an object.
        if (_characterProfileInfo == null)
        {
          _characterProfileInfo = PartialHelper.GetComponent<CharacterProfileInfo>(CharacterProfileInfoId);
        }
        return _characterProfileInfo;
      }
    }

    /// <summary>
    /// Reads string fields 1 to 3 until Stop; other types and unknown IDs are skipped, and absent
    /// fields keep their values.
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
              CharacterProfileInfoId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              TipLocalizationKey = iprot.ReadString();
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
      TStruct struc = new TStruct("PrefightTip");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each string field is left out only when null; a reader then sees it as absent and keeps
      // its own value.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (CharacterProfileInfoId != null)
      {
        field.Name = "characterProfileInfoId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterProfileInfoId);
        oprot.WriteFieldEnd();
      }
      if (TipLocalizationKey != null)
      {
        field.Name = "tipLocalizationKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TipLocalizationKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
