/*
 * Display colours for one rarity level: a top and a bottom text gradient colour and a frame
 * colour, each stored as a nested Color struct. Computed UnityEngine.Color properties convert
 * these and fall back to white when a colour is missing. Two static methods find the entry for a
 * rarity in either the character or the gear configuration list held by DataManager. Serialization
 * uses Thrift fields 1 (id), 2 (rarity as int32) and 3 to 5 (nested structs), with each nested
 * Color reading and writing itself.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class RarityLevelConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private RarityLevel _rarityLevel;
    /// <summary>
    /// The serializable Color type, which has its own Read and Write and converts through
    /// ToUnityColor; it is separate from UnityEngine.Color.
    /// </summary>
    private Color _textGradientTop;
    private Color _textGradientBottom;
    private Color _frame;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rarityLevel;
      public bool textGradientTop;
      public bool textGradientBottom;
      public bool frame;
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

    public RarityLevel RarityLevel
    {
      get
      {
        return _rarityLevel;
      }
      set
      {
        __isset.rarityLevel = true;
        this._rarityLevel = value;
      }
    }

    public Color TextGradientTop
    {
      get
      {
        return _textGradientTop;
      }
      set
      {
        __isset.textGradientTop = true;
        this._textGradientTop = value;
      }
    }

    public Color TextGradientBottom
    {
      get
      {
        return _textGradientBottom;
      }
      set
      {
        __isset.textGradientBottom = true;
        this._textGradientBottom = value;
      }
    }

    public Color Frame
    {
      get
      {
        return _frame;
      }
      set
      {
        __isset.frame = true;
        this._frame = value;
      }
    }

    public UnityEngine.Color TextGradientColorTop
    {
      get
      {
        // A missing colour falls back to white; the conversion runs on every access and is not
        // cached.
        return TextGradientTop == null ? UnityEngine.Color.white : TextGradientTop.ToUnityColor();
      }
    }

    public UnityEngine.Color TextGradientColorBottom
    {
      get
      {
        return TextGradientBottom == null ? UnityEngine.Color.white : TextGradientBottom.ToUnityColor();
      }
    }

    /// <summary>
    /// The character rarity colours, from the character configuration; null when the rarity has none.
    /// </summary>
    public static RarityLevelConfiguration GetCharacterRarityConfiguration(RarityLevel rarityLevel)
    {
      // Expects GameConfiguration and its CharacterConfiguration to be loaded; only the
      // RarityLevels list itself may be null.
      return Find(DataManager.Instance.GameConfiguration.CharacterConfiguration.RarityLevels, rarityLevel);
    }

    /// <summary>
    /// The gear rarity colours, from the gear configuration; null when the rarity has none.
    /// </summary>
    public static RarityLevelConfiguration GetGearRarityConfiguration(RarityLevel rarityLevel)
    {
      // Same lookup against the gear configuration's list, with the same expectation that
      // GameConfiguration and GearConfiguration are loaded.
      return Find(DataManager.Instance.GameConfiguration.GearConfiguration.RarityLevels, rarityLevel);
    }

    private static RarityLevelConfiguration Find(List<RarityLevelConfiguration> configurations, RarityLevel rarityLevel)
    {
      // A null list gives null. List.Find returns the first entry in list order whose RarityLevel
      // matches, so when a rarity appears twice the later entry is ignored; no match also gives
      // null.
      return configurations == null ? null : configurations.Find(c => c.RarityLevel == rarityLevel);
    }

    public UnityEngine.Color FrameColor
    {
      get
      {
        // As with the gradient colours, a missing frame gives white.
        return Frame == null ? UnityEngine.Color.white : Frame.ToUnityColor();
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
            if (field.Type == TType.I32)
            {
              RarityLevel = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct)
            {
              // A fresh Color is created for each read and filled by its own Read from the nested
              // struct before assignment, so an existing colour object is replaced rather than
              // changed.
              Color _s1 = new Color();
              _s1.Read(iprot);
              TextGradientTop = _s1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct)
            {
              Color _s2 = new Color();
              _s2.Read(iprot);
              TextGradientBottom = _s2;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct)
            {
              Color _s3 = new Color();
              _s3.Read(iprot);
              Frame = _s3;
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
      TStruct struc = new TStruct("RarityLevelConfiguration");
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
      // The rarity is always written as int32, even when __isset.rarityLevel is false, so an unset
      // level goes out as 0.
      field.Name = "rarityLevel";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RarityLevel);
      oprot.WriteFieldEnd();
      // Each nested colour is written only when non-null; one left out reads back as null, and the
      // matching UnityEngine.Color property then returns white.
      if (TextGradientTop != null)
      {
        field.Name = "textGradientTop";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        TextGradientTop.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TextGradientBottom != null)
      {
        field.Name = "textGradientBottom";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        TextGradientBottom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Frame != null)
      {
        field.Name = "frame";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Frame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
