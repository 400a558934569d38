/*
 * Holds one XP pack's game data (an id string, a rarity and an integer value) and moves it to and
 * from Thrift's field-tagged wire format. Each property setter raises its matching __isset flag,
 * so after Read only the fields the stream carried are flagged. Write ignores those flags: it
 * writes rarity and value every time and writes id whenever it is non-null. GetLocalizedRarity
 * builds a localization key from the rarity's enum name.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class XpPack : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private RarityLevel _rarity;
    private int _value;

    /// <summary>
    /// The flags are raised only through the property setters; assigning the private fields
    /// directly leaves them false.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rarity;
      public bool value;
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

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public int Value
    {
      get
      {
        return _value;
      }
      set
      {
        __isset.value = true;
        this._value = value;
      }
    }

    public string GetLocalizedRarity()
    {
      // The key uses the enum member name, so a member named Epic gives "UI_Rarity_Epic_loc". A
      // number that no member defines gives its digits instead.
      return Lorrorio.Localization.Localization.GetString("UI_Rarity_" + Rarity.ToString() + "_loc");
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop field ends the struct. Fields may arrive in any order, and a repeated id
        // overwrites the earlier value.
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
              // A known id with an unexpected wire type is skipped, which leaves the property and
              // its flag unchanged.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              // The cast accepts any int, including values that RarityLevel does not define.
              Rarity = (RarityLevel)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Value = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown field ids are skipped whole, so data with extra fields still decodes.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("XpPack");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id is left out only when it is null; an empty string is still written.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Rarity and value go out even if they were never set, as the enum's zero value and 0.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      field.Name = "value";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Value);
      oprot.WriteFieldEnd();
      // The stop marker is what ends the field loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
