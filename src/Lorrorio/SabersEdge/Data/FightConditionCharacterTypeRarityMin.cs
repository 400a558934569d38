/*
 * A character-type rule that accepts characters whose rarity is at least a configured RarityLevel.
 * Over Thrift the rarity travels as an i32, and Read and Write cast it to and from the enum.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class FightConditionCharacterTypeRarityMin : TAbstractBase, TBase, IComponent, IFightConditionCharacterType
  {
    private string _id;
    /// <summary>
    /// Until it is set, it holds default(RarityLevel), whose underlying value is 0.
    /// </summary>
    private RarityLevel _rarity;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool rarity;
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

    /// <summary>
    /// Compares the two enums by their underlying values. For example, with Rarity at 2, a
    /// character at 2 or 3 matches and a character at 1 does not.
    /// </summary>
    public bool Matches(Character character)
    {
      return character.Rarity >= Rarity;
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
              // The i32 is cast to the enum without a range check, so a value outside the declared
              // members is kept as it is.
              Rarity = (RarityLevel)iprot.ReadI32();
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
      TStruct struc = new TStruct("FightConditionCharacterTypeRarityMin");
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
      // An enum has no null state, so rarity is always written, even when __isset.rarity is false.
      // In that case the value written is the default 0.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
