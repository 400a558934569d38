/*
 * Describes a purchasable loot pack, including its display data, grid position, option id lists
 * and references to localization, currency and loot table, and converts it to and from a Thrift
 * protocol. The three id properties each have a lazily resolved counterpart that looks the
 * component up through PartialHelper and caches it. YieldsCharacter and YieldsItem pass through to
 * the resolved LootTable and answer false when no table can be found. Read and Write follow the
 * same field-id scheme as the other data classes; the three string lists are sent as Thrift lists
 * of strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class LootPack : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _name;
    private string _localizationInfoId;
    private string _customCurrencyId;
    private LootCategory _lootCategory;
    private string _previewTextureName;
    private LootPackVisual _visual;
    private int _gridIndex;
    private List<string> _defaultOptionIds;
    private List<string> _reengagementOptionIds;
    private string _specialOptionId;
    private bool _visible;
    private List<string> _previewContentIds;
    private string _lootTableId;

    /// <summary>
    /// Read sets these flags through the property setters. Write decides presence by null checks
    /// alone, and always writes the value-type fields whatever their flags say.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool name;
      public bool localizationInfoId;
      public bool customCurrencyId;
      public bool lootCategory;
      public bool previewTextureName;
      public bool visual;
      public bool gridIndex;
      public bool defaultOptionIds;
      public bool reengagementOptionIds;
      public bool specialOptionId;
      public bool visible;
      public bool previewContentIds;
      public bool lootTableId;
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

    public string LocalizationInfoId
    {
      get
      {
        return _localizationInfoId;
      }
      set
      {
        __isset.localizationInfoId = true;
        this._localizationInfoId = value;
      }
    }

    public string CustomCurrencyId
    {
      get
      {
        return _customCurrencyId;
      }
      set
      {
        __isset.customCurrencyId = true;
        this._customCurrencyId = value;
      }
    }

    public LootCategory LootCategory
    {
      get
      {
        return _lootCategory;
      }
      set
      {
        __isset.lootCategory = true;
        this._lootCategory = value;
      }
    }

    public string PreviewTextureName
    {
      get
      {
        return _previewTextureName;
      }
      set
      {
        __isset.previewTextureName = true;
        this._previewTextureName = value;
      }
    }

    public LootPackVisual Visual
    {
      get
      {
        return _visual;
      }
      set
      {
        __isset.visual = true;
        this._visual = value;
      }
    }

    public int GridIndex
    {
      get
      {
        return _gridIndex;
      }
      set
      {
        __isset.gridIndex = true;
        this._gridIndex = value;
      }
    }

    public List<string> DefaultOptionIds
    {
      get
      {
        return _defaultOptionIds;
      }
      set
      {
        __isset.defaultOptionIds = true;
        this._defaultOptionIds = value;
      }
    }

    public List<string> ReengagementOptionIds
    {
      get
      {
        return _reengagementOptionIds;
      }
      set
      {
        __isset.reengagementOptionIds = true;
        this._reengagementOptionIds = value;
      }
    }

    public string SpecialOptionId
    {
      get
      {
        return _specialOptionId;
      }
      set
      {
        __isset.specialOptionId = true;
        this._specialOptionId = value;
      }
    }

    public bool Visible
    {
      get
      {
        return _visible;
      }
      set
      {
        __isset.visible = true;
        this._visible = value;
      }
    }

    public List<string> PreviewContentIds
    {
      get
      {
        return _previewContentIds;
      }
      set
      {
        __isset.previewContentIds = true;
        this._previewContentIds = value;
      }
    }

    public string LootTableId
    {
      get
      {
        return _lootTableId;
      }
      set
      {
        __isset.lootTableId = true;
        this._lootTableId = value;
      }
    }

    /// <summary>
    /// Cache behind LocalizationInfo. A null lookup result is not stored, so the lookup is repeated
    /// on each access until it succeeds.
    /// </summary>
    private LocalizationInfo _localizationInfo;

    [Newtonsoft.Json.JsonIgnore]
    public LocalizationInfo LocalizationInfo
    {
      get
      {
        if (_localizationInfo == null)
        {
          _localizationInfo = PartialHelper.GetComponent<LocalizationInfo>(LocalizationInfoId);
        }
        return _localizationInfo;
      }
    }

    /// <summary>
    /// Cache behind CustomCurrency. Like the other caches, it is not refreshed when
    /// CustomCurrencyId changes after a successful lookup.
    /// </summary>
    private CustomCurrency _customCurrency;

    [Newtonsoft.Json.JsonIgnore]
    public CustomCurrency CustomCurrency
    {
      get
      {
        if (_customCurrency == null)
        {
          _customCurrency = PartialHelper.GetComponent<CustomCurrency>(CustomCurrencyId);
        }
        return _customCurrency;
      }
    }

    /// <summary>
    /// Cache behind LootTable. Both Yields methods depend on it, so the first call to either one
    /// can trigger the lookup.
    /// </summary>
    private LootTable _lootTable;

    [Newtonsoft.Json.JsonIgnore]
    public LootTable LootTable
    {
      get
      {
        if (_lootTable == null)
        {
          _lootTable = PartialHelper.GetComponent<LootTable>(LootTableId);
        }
        return _lootTable;
      }
    }

    /// <summary>
    /// True when opening this pack can give the character.
    /// </summary>
    public bool YieldsCharacter(Character character)
    {
      // The null check short-circuits, so a pack with no LootTableId, or one whose id cannot be
      // resolved, answers false without calling into LootTable.
      return LootTable != null && LootTable.YieldsCharacter(character);
    }

    /// <summary>
    /// True when opening this pack can give gear of the weapon type.
    /// </summary>
    public bool YieldsItem(WeaponType weaponType)
    {
      // Same pattern as YieldsCharacter. The first LootTable access does the lookup, and the
      // second returns the cached object.
      return LootTable != null && LootTable.YieldsItem(weaponType);
    }

    /// <summary>
    /// Fills the pack field by field until the Stop marker. Unknown ids and type mismatches are
    /// skipped. Properties missing from the input keep whatever they held before.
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
              LocalizationInfoId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              CustomCurrencyId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              // Cast without a range check, so a value such as 7 becomes an unnamed LootCategory
              // instead of an error.
              LootCategory = (LootCategory)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String)
            {
              PreviewTextureName = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32)
            {
              // The integer is cast straight to LootPackVisual. Any number is accepted.
              Visual = (LootPackVisual)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32)
            {
              GridIndex = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List)
            {
              // Builds a new list from the declared element count. An empty wire list yields an
              // empty list, not null, so Write will later emit it again as an empty list.
              List<string> _list1 = new List<string>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              // The list is assigned only after every element has been read, so an error partway
              // through leaves the previous DefaultOptionIds in place.
              DefaultOptionIds = _list1;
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
              // Same pattern as DefaultOptionIds. Duplicates and element order are kept exactly as
              // they arrive.
              ReengagementOptionIds = _list4;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String)
            {
              SpecialOptionId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Bool)
            {
              Visible = iprot.ReadBool();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List)
            {
              List<string> _list7 = new List<string>();
              TList _l8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _l8.Count; ++_i9)
              {
                _list7.Add(iprot.ReadString());
              }
              iprot.ReadListEnd();
              // Same pattern again. The assignment replaces any earlier list and does not merge
              // with it.
              PreviewContentIds = _list7;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String)
            {
              LootTableId = iprot.ReadString();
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
      TStruct struc = new TStruct("LootPack");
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
      if (LocalizationInfoId != null)
      {
        field.Name = "localizationInfoId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationInfoId);
        oprot.WriteFieldEnd();
      }
      if (CustomCurrencyId != null)
      {
        field.Name = "customCurrencyId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CustomCurrencyId);
        oprot.WriteFieldEnd();
      }
      // LootCategory is always written, as 0 (Standard) when never set.
      field.Name = "lootCategory";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)LootCategory);
      oprot.WriteFieldEnd();
      if (PreviewTextureName != null)
      {
        field.Name = "previewTextureName";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PreviewTextureName);
        oprot.WriteFieldEnd();
      }
      // Visual and GridIndex are always written, with 0 standing in for a value that was never
      // assigned.
      field.Name = "visual";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Visual);
      oprot.WriteFieldEnd();
      field.Name = "gridIndex";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GridIndex);
      oprot.WriteFieldEnd();
      // A null list is left out. A non-null list is written with its current Count as the declared
      // length, followed by each element in order.
      if (DefaultOptionIds != null)
      {
        field.Name = "defaultOptionIds";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        // The declared count must match the number of strings written after it, so the list must
        // not change while Write runs.
        oprot.WriteListBegin(new TList(TType.String, DefaultOptionIds.Count));
        foreach (string _iter10 in DefaultOptionIds)
        {
          oprot.WriteString(_iter10);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ReengagementOptionIds != null)
      {
        field.Name = "reengagementOptionIds";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, ReengagementOptionIds.Count));
        foreach (string _iter11 in ReengagementOptionIds)
        {
          oprot.WriteString(_iter11);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (SpecialOptionId != null)
      {
        field.Name = "specialOptionId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpecialOptionId);
        oprot.WriteFieldEnd();
      }
      // Visible is always written, as false if never set.
      field.Name = "visible";
      field.Type = TType.Bool;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Visible);
      oprot.WriteFieldEnd();
      if (PreviewContentIds != null)
      {
        field.Name = "previewContentIds";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.String, PreviewContentIds.Count));
        foreach (string _iter12 in PreviewContentIds)
        {
          oprot.WriteString(_iter12);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (LootTableId != null)
      {
        field.Name = "lootTableId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootTableId);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field sequence that Read loops over.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
