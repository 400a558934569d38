/*
 * Describes a weapon type and is carried over a Thrift protocol. It holds display strings, gear
 * and wielding enum values, an animation id, a level visual id and two lists of VFX prefab names.
 * Read assigns through setters that raise __isset, and Write sends strings and lists only when
 * they are non-null and the three int fields always. WeaponTypeLevelVisual is resolved once, on
 * demand, from WeaponTypeLevelVisualId through PartialHelper, and GetGearVisual uses it to pick
 * the GearVisual for a rarity. The enum values travel as I32 and are cast in both directions.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class WeaponType : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private string _iconAtlas;
    private string _filterIcon;
    private GearType _gearType;
    private WieldingType _wieldingType;
    private int _animationId;
    private string _weaponTypeLevelVisualId;
    private List<string> _vfxAttackPrefabs;
    private List<string> _vfxHitPrefabs;

    /// <summary>
    /// Raised by every setter, including those called from Read. Write here decides what to send by
    /// null checks, so these flags do not affect the output.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool iconAtlas;
      public bool filterIcon;
      public bool gearType;
      public bool wieldingType;
      public bool animationId;
      public bool weaponTypeLevelVisualId;
      public bool vfxAttackPrefabs;
      public bool vfxHitPrefabs;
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public string IconAtlas
    {
      get
      {
        return _iconAtlas;
      }
      set
      {
        __isset.iconAtlas = true;
        this._iconAtlas = value;
      }
    }

    public string FilterIcon
    {
      get
      {
        return _filterIcon;
      }
      set
      {
        __isset.filterIcon = true;
        this._filterIcon = value;
      }
    }

    public GearType GearType
    {
      get
      {
        return _gearType;
      }
      set
      {
        __isset.gearType = true;
        this._gearType = value;
      }
    }

    public WieldingType WieldingType
    {
      get
      {
        return _wieldingType;
      }
      set
      {
        __isset.wieldingType = true;
        this._wieldingType = value;
      }
    }

    public int AnimationId
    {
      get
      {
        return _animationId;
      }
      set
      {
        __isset.animationId = true;
        this._animationId = value;
      }
    }

    public string WeaponTypeLevelVisualId
    {
      get
      {
        return _weaponTypeLevelVisualId;
      }
      set
      {
        __isset.weaponTypeLevelVisualId = true;
        this._weaponTypeLevelVisualId = value;
      }
    }

    public List<string> VfxAttackPrefabs
    {
      get
      {
        return _vfxAttackPrefabs;
      }
      set
      {
        __isset.vfxAttackPrefabs = true;
        this._vfxAttackPrefabs = value;
      }
    }

    public List<string> VfxHitPrefabs
    {
      get
      {
        return _vfxHitPrefabs;
      }
      set
      {
        __isset.vfxHitPrefabs = true;
        this._vfxHitPrefabs = value;
      }
    }

    private WeaponTypeLevelVisual _weaponTypeLevelVisual;

    /// <summary>
    /// Excluded from JSON, so only WeaponTypeLevelVisualId is stored. The PartialHelper lookup
    /// repeats while the cache is null. Once the cache holds a value it is kept, even if
    /// WeaponTypeLevelVisualId changes later.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public WeaponTypeLevelVisual WeaponTypeLevelVisual
    {
      get
      {
        if (_weaponTypeLevelVisual == null)
        {
          _weaponTypeLevelVisual = PartialHelper.GetComponent<WeaponTypeLevelVisual>(WeaponTypeLevelVisualId);
        }
        return _weaponTypeLevelVisual;
      }
    }

    /// <summary>
    /// The look of this weapon type at the given rarity; null when the rarity has none.
    /// </summary>
    public GearVisual GetGearVisual(RarityLevel rarityLevel)
    {
      // If either the level visual or its Visuals list is null, the result is null. Otherwise Find
      // returns the first visual whose RarityLevel matches, so when one rarity has several
      // entries, the earliest in list order wins. The property is read up to three times, but the
      // lookup behind it runs only while the cache is null.
      return WeaponTypeLevelVisual == null || WeaponTypeLevelVisual.Visuals == null ? null : WeaponTypeLevelVisual.Visuals.Find(v => v.RarityLevel == rarityLevel);
    }

    /// <summary>
    /// Reads fields until Stop, matching each field by id and expected wire type. A mismatch or an
    /// unknown id is skipped without touching any property, so its __isset flag stays false.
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
              Name = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String)
            {
              IconAtlas = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              FilterIcon = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              // The integer is cast straight to GearType without a range check. A number with no
              // named member is therefore stored as it is. WieldingType below is handled the same
              // way.
              GearType = (GearType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              WieldingType = (WieldingType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              AnimationId = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String)
            {
              WeaponTypeLevelVisualId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List)
            {
              // The list is filled with the count given in the header and assigned only after
              // ReadListEnd. Until that point VfxAttackPrefabs keeps its earlier value. The hit
              // prefab list below follows the same steps.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              VfxAttackPrefabs = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List)
            {
              List<string> _list4 = new List<string>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                _list4.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              VfxHitPrefabs = _list4;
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
    /// The four display strings, the level visual id and both prefab lists are written only when
    /// non-null. Omitting a field means a reader leaves that property unset, rather than receiving
    /// an empty value.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("WeaponType");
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
      if (Name != null)
      {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (IconAtlas != null)
      {
        field.Name = "iconAtlas";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconAtlas);
        oprot.WriteFieldEnd();
      }
      if (FilterIcon != null)
      {
        field.Name = "filterIcon";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FilterIcon);
        oprot.WriteFieldEnd();
      }
      // The gear type, wielding type and animation id are always written, with the enums as their
      // underlying int. An instance that was never filled therefore sends 0 for ids 5 to 7.
      field.Name = "gearType";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)GearType);
      oprot.WriteFieldEnd();
      field.Name = "wieldingType";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)WieldingType);
      oprot.WriteFieldEnd();
      field.Name = "animationId";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(AnimationId);
      oprot.WriteFieldEnd();
      if (WeaponTypeLevelVisualId != null)
      {
        field.Name = "weaponTypeLevelVisualId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WeaponTypeLevelVisualId);
        oprot.WriteFieldEnd();
      }
      if (VfxAttackPrefabs != null)
      {
        field.Name = "vfxAttackPrefabs";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        // The header count comes from the list as it stands at this moment. Each element is then
        // written in list order.
        oprot.WriteListBegin(new TList(TType.String, VfxAttackPrefabs.Count));
        foreach (string _iter7 in VfxAttackPrefabs)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (VfxHitPrefabs != null)
      {
        field.Name = "vfxHitPrefabs";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, VfxHitPrefabs.Count));
        foreach (string _iter8 in VfxHitPrefabs)
        {
          oprot.WriteString(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
