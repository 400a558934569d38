/*
 * Describes a kind of board tile: its id, three enum classifications sent as 32-bit integers, a
 * skill id, a connection colour, a prefab name and two flags. Read and Write map these to Thrift
 * fields 1 to 9. The extra members resolve data at runtime: Skill looks up the skill named by
 * SkillId and caches it, ConnectionColor converts the stored Color into a Unity colour, and
 * GetPrefab loads the asset named by Prefab. Setters raise the matching __isset flag, so after
 * Read the flags show which fields arrived.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class TileType : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private ETileTypeId _typeId;
    private AbilityType _abilityType;
    private TargetingType _targetingType;
    private string _skillId;
    private Color _connection;
    private string _prefab;
    private bool _isAttack;
    private bool _isExotic;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool typeId;
      public bool abilityType;
      public bool targetingType;
      public bool skillId;
      public bool connection;
      public bool prefab;
      public bool isAttack;
      public bool isExotic;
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

    public ETileTypeId TypeId
    {
      get
      {
        return _typeId;
      }
      set
      {
        __isset.typeId = true;
        this._typeId = value;
      }
    }

    public AbilityType AbilityType
    {
      get
      {
        return _abilityType;
      }
      set
      {
        __isset.abilityType = true;
        this._abilityType = value;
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

    public string SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public Color Connection
    {
      get
      {
        return _connection;
      }
      set
      {
        __isset.connection = true;
        this._connection = value;
      }
    }

    public string Prefab
    {
      get
      {
        return _prefab;
      }
      set
      {
        __isset.prefab = true;
        this._prefab = value;
      }
    }

    public bool IsAttack
    {
      get
      {
        return _isAttack;
      }
      set
      {
        __isset.isAttack = true;
        this._isAttack = value;
      }
    }

    public bool IsExotic
    {
      get
      {
        return _isExotic;
      }
      set
      {
        __isset.isExotic = true;
        this._isExotic = value;
      }
    }

    /// <summary>
    /// Cache for the Skill property that is never reset, so a later change to SkillId does not
    /// alter an already resolved Skill.
    /// </summary>
    private Skill _skill;

    /// <summary>
    /// Left out of Newtonsoft.Json output, so JSON holds SkillId but not the resolved skill.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public Skill Skill
    {
      get
      {
        // Resolved on first access through PartialHelper.GetComponent. A null result is not cached
        // and is looked up again next time.
        if (_skill == null)
        {
          _skill = PartialHelper.GetComponent<Skill>(SkillId);
        }
        return _skill;
      }
    }

    /// <summary>
    /// Recomputed on every access. With no Connection, for example when field 6 was missing from
    /// the stream, the tile gets white.
    /// </summary>
    public UnityEngine.Color ConnectionColor
    {
      get
      {
        return Connection == null ? UnityEngine.Color.white : Connection.ToUnityColor();
      }
    }

    /// <summary>
    /// The tile's prefab, loaded from the world assets bundle.
    /// </summary>
    public UnityEngine.GameObject GetPrefab()
    {
      // Uses Prefab as the asset name in the WorldAssets bundle. The as cast yields null rather
      // than throwing when the loaded result is not a GameObject.
      return Lorrorio.AssetBundles.ContentProvider.Instance.LoadBundledAsset(Lorrorio.AssetBundles.BundleDependencies.WorldAssets, Prefab, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
    }

    /// <summary>
    /// Loops over the fields until Stop and accepts each number only with its expected wire type:
    /// strings for 1, 5 and 7, integers for 2 to 4, a struct for 6, and bools for 8 and 9.
    /// Everything else is skipped so the stream stays aligned.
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
            if (field.Type == TType.I32)
            {
              // The integer is cast straight to the enum with no range check. A value the enum
              // does not name is kept as it is and written back unchanged by Write.
              TypeId = (ETileTypeId)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              AbilityType = (AbilityType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              TargetingType = (TargetingType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String)
            {
              SkillId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct)
            {
              // A fresh Color reads the nested struct itself and is assigned only once that read
              // returns.
              Color _s1 = new Color();
              _s1.Read(iprot);
              Connection = _s1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String)
            {
              Prefab = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool)
            {
              IsAttack = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool)
            {
              IsExotic = iprot.ReadBool();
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
      TStruct struc = new TStruct("TileType");
      oprot.WriteStructBegin(struc);
      // Shared by all fields; each block sets Name, Type and ID afresh before WriteFieldBegin.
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
      // Unlike the string and struct fields, the three enums and two bools are always written. A
      // tile never given them goes out as 0 and false.
      field.Name = "typeId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)TypeId);
      oprot.WriteFieldEnd();
      field.Name = "abilityType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)AbilityType);
      oprot.WriteFieldEnd();
      field.Name = "targetingType";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)TargetingType);
      oprot.WriteFieldEnd();
      // Null SkillId, Connection and Prefab fields are left out instead of being sent empty, so
      // the reader keeps its own values for them.
      if (SkillId != null)
      {
        field.Name = "skillId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillId);
        oprot.WriteFieldEnd();
      }
      if (Connection != null)
      {
        field.Name = "connection";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Connection.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Prefab != null)
      {
        field.Name = "prefab";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Prefab);
        oprot.WriteFieldEnd();
      }
      field.Name = "isAttack";
      field.Type = TType.Bool;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsAttack);
      oprot.WriteFieldEnd();
      field.Name = "isExotic";
      field.Type = TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsExotic);
      oprot.WriteFieldEnd();
      // Stop must follow the last field, because the reader's loop ends only there.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
