/*
 * Holds the data for a skill effect that turns random tiles on the target's grid face into a
 * configured exotic tile, and moves that data to and from a Thrift protocol. Read and Write carry
 * the id, description key, tile id and per-level quantity list, with setters marking __isset
 * flags. DefaultBehavior resolves the tile id through the DataManager tile database, picks
 * distinct eligible slots on the target's face, and starts one animated replacement per slot.
 * GetDescription shows the quantity for a level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectTypeSpawnExoticTile : SkillEffectTypeBase, TAbstractBase, TBase, IComponent, ISkillEffectType
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// A value type, so it holds the enum default until set and is always written, set or not.
    /// </summary>
    private ETileTypeId _exoticTileId;
    /// <summary>
    /// One entry per level, passed to the SkillHelper level lookups to get how many tiles to
    /// convert.
    /// </summary>
    private List<int> _quantityLvls;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool exoticTileId;
      public bool quantityLvls;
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

    public ETileTypeId ExoticTileId
    {
      get
      {
        return _exoticTileId;
      }
      set
      {
        __isset.exoticTileId = true;
        this._exoticTileId = value;
      }
    }

    public List<int> QuantityLvls
    {
      get
      {
        return _quantityLvls;
      }
      set
      {
        __isset.quantityLvls = true;
        this._quantityLvls = value;
      }
    }

    /// <summary>
    /// Turns random tiles of the target's grid face into the exotic tile.
    /// </summary>
    protected override void DefaultBehavior(BaseSkillInfos infos, CharacterComponent target)
    {
      // An id with no matching tile type, or a target without a grid face, makes the effect do
      // nothing.
      TileType tileType = DataManager.Instance.TileTypeDatabase.GetTypeById(ExoticTileId);
      if (tileType == null || target.GridFace == null)
      {
        return;
      }
      // Flattens the rows of slots and keeps only slots holding a tile that is not already exotic,
      // so exotic tiles are never picked again.
      List<SlotComponent> slots = target.GridFace.SlotComponents.SelectMany(row => row).Where(s => !s.IsEmpty && !s.Tile.TileType.IsExotic).ToList();
      // Stops at the level quantity or when no eligible slot is left; for example a quantity of 3
      // with only 2 eligible slots converts 2, and a quantity of 0 or below converts none.
      for (int quantity = SkillHelper.GetValueForLevel(QuantityLvls, infos.Level); quantity > 0 && slots.Count > 0; --quantity)
      {
        // A random tile of the target's face becomes the exotic tile.
        SlotComponent slot = slots[UnityEngine.Random.Range(0, slots.Count)];
        // Removing the chosen slot keeps one slot from being picked twice in the same cast.
        slots.Remove(slot);
        // The replacement is started as a Task over the animated enumerator and not stored, so the
        // loop goes on to the next slot without waiting for the animation.
        new Task(SkillHelper.ConsumeAndReplaceAnimated(target, slot, tileType, infos.StageManager, null));
      }
    }

    public override string GetDescription(string localizedTargeting, int level)
    {
      if (string.IsNullOrEmpty(DescLocKey))
      {
        return string.Empty;
      }
      // The localized text receives the targeting phrase as {0} and the level quantity from
      // GetAbsValueForLevel as {1}.
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), localizedTargeting, SkillHelper.GetAbsValueForLevel(QuantityLvls, level));
    }

    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      // fromLevel is ignored; only the target level is described.
      return GetDescription(localizedTargeting, toLevel);
    }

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
            if (field.Type == TType.I32)
            {
              // The I32 is cast straight to the enum, so a number with no named member is kept as
              // is.
              ExoticTileId = (ETileTypeId)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<int> _list1 = new List<int>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              QuantityLvls = _list1;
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
      TStruct struc = new TStruct("SkillEffectTypeSpawnExoticTile");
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
      // Unlike the reference fields, the tile id has no null check and is always written.
      field.Name = "exoticTileId";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ExoticTileId);
      oprot.WriteFieldEnd();
      if (QuantityLvls != null)
      {
        field.Name = "quantityLvls";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, QuantityLvls.Count));
        foreach (int _iter4 in QuantityLvls)
        {
          oprot.WriteI32(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
