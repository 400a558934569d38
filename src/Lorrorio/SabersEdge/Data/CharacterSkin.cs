/*
 * Holds a character skin's title key, two portraits and a prefab path. It reads and writes them
 * through a Thrift protocol and loads its models from the Characters asset bundle. Both model
 * loads derive their path from PrefabPath: the fight model uses it as it is, and the menu model
 * appends "_menu". Write sends each string only when it is not null.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class CharacterSkin : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _titleLocKey;
    private string _gachaPortrait;
    private string _cameoPortrait;
    /// <summary>
    /// Base path for both models; the menu model's path is this plus "_menu".
    /// </summary>
    private string _prefabPath;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool titleLocKey;
      public bool gachaPortrait;
      public bool cameoPortrait;
      public bool prefabPath;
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

    public string TitleLocKey
    {
      get
      {
        return _titleLocKey;
      }
      set
      {
        __isset.titleLocKey = true;
        this._titleLocKey = value;
      }
    }

    public string GachaPortrait
    {
      get
      {
        return _gachaPortrait;
      }
      set
      {
        __isset.gachaPortrait = true;
        this._gachaPortrait = value;
      }
    }

    public string CameoPortrait
    {
      get
      {
        return _cameoPortrait;
      }
      set
      {
        __isset.cameoPortrait = true;
        this._cameoPortrait = value;
      }
    }

    public string PrefabPath
    {
      get
      {
        return _prefabPath;
      }
      set
      {
        __isset.prefabPath = true;
        this._prefabPath = value;
      }
    }

    /// <summary>
    /// The character's model for a fight.
    /// </summary>
    public UnityEngine.GameObject LoadCharacterModel()
    {
      return LoadModel(PrefabPath);
    }

    /// <summary>
    /// The character's model for the menus.
    /// </summary>
    public UnityEngine.GameObject LoadCharacterModelMenu()
    {
      // For example, "heroes/a" loads "heroes/a_menu"; a null PrefabPath gives just "_menu", since
      // C# concatenation treats null as empty.
      return LoadModel(PrefabPath + "_menu");
    }

    /// <summary>
    /// Loads by path from the Characters bundle and casts with as, so a result that is not a
    /// GameObject comes back as null rather than throwing.
    /// </summary>
    private static UnityEngine.GameObject LoadModel(string path)
    {
      return Lorrorio.AssetBundles.ContentProvider.Instance.LoadBundledAsset(Lorrorio.AssetBundles.BundleDependencies.Characters, path, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
    }

    /// <summary>
    /// Reads the five string fields by ID until Stop; a non-string or unknown field is skipped.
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
              TitleLocKey = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              GachaPortrait = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              CameoPortrait = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              PrefabPath = iprot.ReadString();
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
    /// Gated on null only; the __isset flags are not consulted, and absent fields are simply left
    /// out.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("CharacterSkin");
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
      if (TitleLocKey != null)
      {
        field.Name = "titleLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TitleLocKey);
        oprot.WriteFieldEnd();
      }
      if (GachaPortrait != null)
      {
        field.Name = "gachaPortrait";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GachaPortrait);
        oprot.WriteFieldEnd();
      }
      if (CameoPortrait != null)
      {
        field.Name = "cameoPortrait";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CameoPortrait);
        oprot.WriteFieldEnd();
      }
      if (PrefabPath != null)
      {
        field.Name = "prefabPath";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PrefabPath);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
