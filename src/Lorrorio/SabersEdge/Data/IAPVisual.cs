/*
 * Holds a flat record of strings, flags, a sort number, a color and a list of strings, and
 * converts it to and from a Thrift protocol stream field by field. Every property setter also
 * raises the matching flag in __isset, so Read, which assigns through the setters, marks exactly
 * the fields it found on the wire. Write does not consult those flags: it emits the string, color
 * and list fields only when non-null and always emits the bool and int fields. ToString prints a
 * field only when its flag is set. Two derived views sit on top: BannerColorUnity rescales the
 * stored color to 0–1 channels, and CharacterSkin looks up and caches a component by
 * CharacterSkinId.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Field IDs used on the wire are 1, 3 to 13 and 16 to 19. IDs 2, 14 and 15 are not read here and
  /// fall to the skip branch in Read, so a maintainer adding a field should pick an ID that does
  /// not clash with these.
  /// </summary>
  [Serializable]
  public class IAPVisual : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache for the CharacterSkin property. It is not part of the wire format, has no __isset flag
    /// and is never written or printed.
    /// </summary>
    private CharacterSkin _characterSkin;

    public UnityEngine.Color BannerColorUnity
    {
      get
      {
        // Each channel of BannerColor is taken as a 0–255 value and divided by 255 to give a 0–1
        // float; for example R=51, G=102, B=255, A=255 becomes (0.2, 0.4, 1.0, 1.0). The float
        // casts keep the division from being integer division, which would give 0 for any channel
        // below 255.
        return new UnityEngine.Color((float)BannerColor.R / 255.0f,(float)BannerColor.G / 255.0f, (float)BannerColor.B / 255.0f,(float)BannerColor.A / 255.0f);
      }
    }

    public CharacterSkin CharacterSkin
    {
        get
        {
            // The lookup runs only while the cache is null. If PartialHelper returns null, the
            // next access tries again; once a non-null skin is cached, later changes to
            // CharacterSkinId do not refresh it.
            if (_characterSkin == null)
            {
                // Resolves the skin from the current CharacterSkinId, so that id should be
                // assigned, for example by Read, before this property is first used.
                _characterSkin = PartialHelper.GetComponent<CharacterSkin>(CharacterSkinId);
            }

            return _characterSkin;
        }
    }

    private string _id;

    public string Id
    {
      get
      {
        return _id;
      }
      // This setter and those below follow one pattern: assigning any value, including null or the
      // default, sets the matching __isset flag to true, and nothing in the shown code clears a
      // flag again.
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    private string _packName;

    public string PackName
    {
      get
      {
        return _packName;
      }
      set
      {
        __isset.packName = true;
        this._packName = value;
      }
    }

    private bool _hasBanner;

    public bool HasBanner
    {
      get
      {
        return _hasBanner;
      }
      set
      {
        __isset.hasBanner = true;
        this._hasBanner = value;
      }
    }

    private string _bannerText;

    public string BannerText
    {
      get
      {
        return _bannerText;
      }
      set
      {
        __isset.bannerText = true;
        this._bannerText = value;
      }
    }

    private Color _bannerColor;

    public Color BannerColor
    {
      get
      {
        return _bannerColor;
      }
      set
      {
        __isset.bannerColor = true;
        this._bannerColor = value;
      }
    }

    private bool _tagEnabled;

    public bool TagEnabled
    {
      get
      {
        return _tagEnabled;
      }
      set
      {
        __isset.tagEnabled = true;
        this._tagEnabled = value;
      }
    }

    private string _tagValue;

    public string TagValue
    {
      get
      {
        return _tagValue;
      }
      set
      {
        __isset.tagValue = true;
        this._tagValue = value;
      }
    }

    private string _tagText;

    public string TagText
    {
      get
      {
        return _tagText;
      }
      set
      {
        __isset.tagText = true;
        this._tagText = value;
      }
    }

    private int _sortIndex;

    public int SortIndex
    {
      get
      {
        return _sortIndex;
      }
      set
      {
        __isset.sortIndex = true;
        this._sortIndex = value;
      }
    }

    private bool _highlightedBackgroud;

    public bool HighlightedBackgroud
    {
      get
      {
        return _highlightedBackgroud;
      }
      set
      {
        __isset.highlightedBackgroud = true;
        this._highlightedBackgroud = value;
      }
    }

    private string _packIconCurrencySprite;

    public string PackIconCurrencySprite
    {
      get
      {
        return _packIconCurrencySprite;
      }
      set
      {
        __isset.packIconCurrencySprite = true;
        this._packIconCurrencySprite = value;
      }
    }

    private string _characterSkinId;

    public string CharacterSkinId
    {
      get
      {
        return _characterSkinId;
      }
      set
      {
        __isset.characterSkinId = true;
        this._characterSkinId = value;
      }
    }

    private bool _rebateTagEnabled;

    public bool RebateTagEnabled
    {
      get
      {
        return _rebateTagEnabled;
      }
      set
      {
        __isset.rebateTagEnabled = true;
        this._rebateTagEnabled = value;
      }
    }

    private string _rebateTagValue;

    public string RebateTagValue
    {
      get
      {
        return _rebateTagValue;
      }
      set
      {
        __isset.rebateTagValue = true;
        this._rebateTagValue = value;
      }
    }

    private string _rebateTagText;

    public string RebateTagText
    {
      get
      {
        return _rebateTagText;
      }
      set
      {
        __isset.rebateTagText = true;
        this._rebateTagText = value;
      }
    }

    private List<string> _packIconGearVisuals;

    public List<string> PackIconGearVisuals
    {
      get
      {
        return _packIconGearVisuals;
      }
      set
      {
        __isset.packIconGearVisuals = true;
        this._packIconGearVisuals = value;
      }
    }


    /// <summary>
    /// Records which properties have been assigned since construction. In the shown code only
    /// ToString reads it; Write decides what to emit from null checks instead.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Holds one bool per serialized property, all false on a new instance. It is a struct, so
    /// copying __isset copies the flags rather than sharing them.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool packName;
      public bool hasBanner;
      public bool bannerText;
      public bool bannerColor;
      public bool tagEnabled;
      public bool tagValue;
      public bool tagText;
      public bool sortIndex;
      public bool highlightedBackgroud;
      public bool packIconCurrencySprite;
      public bool characterSkinId;
      public bool rebateTagEnabled;
      public bool rebateTagValue;
      public bool rebateTagText;
      public bool packIconGearVisuals;
    }

    /// <summary>
    /// Leaves every field at its default: strings, color and list null, bools false, SortIndex 0,
    /// and no __isset flag set.
    /// </summary>
    public IAPVisual()
    {
    }

    /// <summary>
    /// Fills this instance from the protocol by looping over fields until the Stop marker. It must
    /// be called at the start of a struct on the stream. Fields missing from the input keep
    /// whatever values the instance already had.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Field order on the wire does not matter; each field is dispatched by its numeric ID. A
      // field that appears twice is assigned twice, so the last one wins.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Each case checks the wire type before reading. If the type does not match, the value is
        // skipped rather than read, so the property and its __isset flag stay unchanged.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PackName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              HasBanner = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              BannerText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // A fresh Color replaces any previous one before its own Read consumes the nested
              // struct. The setter runs first, so the bannerColor flag is set even if the nested
              // read then fails.
              BannerColor = new Color();
              BannerColor.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              TagEnabled = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              TagValue = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              TagText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              SortIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Bool) {
              HighlightedBackgroud = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              PackIconCurrencySprite = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              CharacterSkinId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              RebateTagEnabled = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              RebateTagValue = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              RebateTagText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                // The list is always replaced, never appended to, so values from an earlier Read
                // are dropped. Duplicate strings from the stream are kept in order.
                PackIconGearVisuals = new List<string>();
                TList _list29 = iprot.ReadListBegin();
                // The loop count comes from the list header. A header count of 0 leaves an empty
                // list, not null, so Write will later emit an empty list field.
                for( int _i30 = 0; _i30 < _list29.Count; ++_i30)
                {
                  string _elem31 = null;
                  _elem31 = iprot.ReadString();
                  PackIconGearVisuals.Add(_elem31);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, including the unused 2, 14 and 15, are skipped by type. This lets newer
          // senders add fields without breaking this reader.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after every handled or skipped field so the protocol stays aligned for the next
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Serializes the fields in ascending ID order and ends with a Stop marker, which Read uses to
    /// end its loop. Values are written whether or not their __isset flag is set.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IAPVisual");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field; each block overwrites Name, Type and ID before
      // calling WriteFieldBegin.
      TField field = new TField();
      // String fields are written only when non-null, so a null on this side reads back as a
      // missing field and leaves the reader's value unchanged.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (PackName != null) {
        field.Name = "packName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackName);
        oprot.WriteFieldEnd();
      }
      // The bool and int fields have no null state and are always written, even when never
      // assigned. A fresh instance therefore sends hasBanner=false, and after a round trip the
      // reader's hasBanner flag is set.
      field.Name = "hasBanner";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(HasBanner);
      oprot.WriteFieldEnd();
      if (BannerText != null) {
        field.Name = "bannerText";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BannerText);
        oprot.WriteFieldEnd();
      }
      // The nested Color writes its own struct body between WriteFieldBegin and WriteFieldEnd.
      if (BannerColor != null) {
        field.Name = "bannerColor";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        BannerColor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "tagEnabled";
      field.Type = TType.Bool;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(TagEnabled);
      oprot.WriteFieldEnd();
      if (TagValue != null) {
        field.Name = "tagValue";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TagValue);
        oprot.WriteFieldEnd();
      }
      if (TagText != null) {
        field.Name = "tagText";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TagText);
        oprot.WriteFieldEnd();
      }
      // Always written; an unassigned SortIndex goes out as 0.
      field.Name = "sortIndex";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SortIndex);
      oprot.WriteFieldEnd();
      field.Name = "highlightedBackgroud";
      field.Type = TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(HighlightedBackgroud);
      oprot.WriteFieldEnd();
      if (PackIconCurrencySprite != null) {
        field.Name = "packIconCurrencySprite";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackIconCurrencySprite);
        oprot.WriteFieldEnd();
      }
      if (CharacterSkinId != null) {
        field.Name = "characterSkinId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterSkinId);
        oprot.WriteFieldEnd();
      }
      field.Name = "rebateTagEnabled";
      field.Type = TType.Bool;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(RebateTagEnabled);
      oprot.WriteFieldEnd();
      if (RebateTagValue != null) {
        field.Name = "rebateTagValue";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RebateTagValue);
        oprot.WriteFieldEnd();
      }
      if (RebateTagText != null) {
        field.Name = "rebateTagText";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RebateTagText);
        oprot.WriteFieldEnd();
      }
      // The list header carries the element type String and the current Count, and must match the
      // number of WriteString calls that follow. The list should not be changed while this loop
      // runs, or the enumerator throws.
      if (PackIconGearVisuals != null) {
        field.Name = "packIconGearVisuals";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, PackIconGearVisuals.Count));
          foreach (string _iter32 in PackIconGearVisuals)
          {
            oprot.WriteString(_iter32);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker is required; without it a reader's field loop would run past the end of
      // this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a text form such as "IAPVisual(Id: x, HasBanner: True)", joining the printed fields
    /// with ", ". The __first flag keeps the separator off the first printed field.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("IAPVisual(");
      bool __first = true;
      // Reference-typed fields print only when both non-null and flagged as set. Assigning null
      // through the setter sets the flag but still prints nothing.
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (PackName != null && __isset.packName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackName: ");
        __sb.Append(PackName);
      }
      // Bool and int fields need only their flag. An unassigned HasBanner is left out even though
      // Write would still send false for it.
      if (__isset.hasBanner) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HasBanner: ");
        __sb.Append(HasBanner);
      }
      if (BannerText != null && __isset.bannerText) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BannerText: ");
        __sb.Append(BannerText);
      }
      if (BannerColor != null && __isset.bannerColor) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BannerColor: ");
        __sb.Append(BannerColor== null ? "<null>" : BannerColor.ToString());
      }
      if (__isset.tagEnabled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TagEnabled: ");
        __sb.Append(TagEnabled);
      }
      if (TagValue != null && __isset.tagValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TagValue: ");
        __sb.Append(TagValue);
      }
      if (TagText != null && __isset.tagText) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TagText: ");
        __sb.Append(TagText);
      }
      if (__isset.sortIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SortIndex: ");
        __sb.Append(SortIndex);
      }
      if (__isset.highlightedBackgroud) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HighlightedBackgroud: ");
        __sb.Append(HighlightedBackgroud);
      }
      if (PackIconCurrencySprite != null && __isset.packIconCurrencySprite) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackIconCurrencySprite: ");
        __sb.Append(PackIconCurrencySprite);
      }
      if (CharacterSkinId != null && __isset.characterSkinId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterSkinId: ");
        __sb.Append(CharacterSkinId);
      }
      if (__isset.rebateTagEnabled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RebateTagEnabled: ");
        __sb.Append(RebateTagEnabled);
      }
      if (RebateTagValue != null && __isset.rebateTagValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RebateTagValue: ");
        __sb.Append(RebateTagValue);
      }
      if (RebateTagText != null && __isset.rebateTagText) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RebateTagText: ");
        __sb.Append(RebateTagText);
      }
      if (PackIconGearVisuals != null && __isset.packIconGearVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackIconGearVisuals: ");
        // StringBuilder.Append(object) uses the list's own ToString, which gives the list type
        // name rather than its elements.
        __sb.Append(PackIconGearVisuals);
      }
      // Closes the parenthesis even when no field was printed, giving "IAPVisual()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
