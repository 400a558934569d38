/*
 * Holds the levelling table of a skill: its id, a maximum level, a list of character level
 * requirements and a list of Currency costs, and moves them to and from a Thrift protocol. Read
 * fills each property through setters that mark __isset flags, and Write emits the lists only when
 * they are non-null. Each cost is a nested struct that Currency reads and writes itself, so this
 * class only frames that list.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillLevelsInfo : TAbstractBase, TBase, IComponent
  {
    private string _id;
    /// <summary>
    /// A value type, so it starts at 0 and is always written, whether or not it was ever set.
    /// </summary>
    private int _maxLevel;
    /// <summary>
    /// Read keeps the numbers in stream order; this class does not check that the count matches
    /// MaxLevel.
    /// </summary>
    private List<int> _characterLevelRequirements;
    /// <summary>
    /// Each element is a Currency struct; a null list is left off the wire, while an empty list is
    /// written with a count of zero.
    /// </summary>
    private List<Currency> _costs;

    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool maxLevel;
      public bool characterLevelRequirements;
      public bool costs;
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

    public int MaxLevel
    {
      get
      {
        return _maxLevel;
      }
      set
      {
        __isset.maxLevel = true;
        this._maxLevel = value;
      }
    }

    public List<int> CharacterLevelRequirements
    {
      get
      {
        return _characterLevelRequirements;
      }
      set
      {
        __isset.characterLevelRequirements = true;
        this._characterLevelRequirements = value;
      }
    }

    public List<Currency> Costs
    {
      get
      {
        return _costs;
      }
      set
      {
        __isset.costs = true;
        this._costs = value;
      }
    }

    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Fields may arrive in any order; unknown ids or wrong wire types are skipped, and fields
      // absent from the stream keep their old values.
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
              MaxLevel = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              // A new list is built and assigned only after ListEnd, so the property never holds a
              // half-read list.
              List<int> _list1 = new List<int>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadI32());
              }
              iprot.ReadListEnd();
              CharacterLevelRequirements = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List)
            {
              List<Currency> _list4 = new List<Currency>();
              TList _l5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _l5.Count; ++_i6)
              {
                // Each cost gets a new Currency that reads its own fields from the same protocol,
                // so the nested struct fully consumes its bytes before the next element.
                Currency _s7 = new Currency();
                _s7.Read(iprot);
                _list4.Add(_s7);
              }
              iprot.ReadListEnd();
              Costs = _list4;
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
      TStruct struc = new TStruct("SkillLevelsInfo");
      oprot.WriteStructBegin(struc);
      // The same TField is refilled for every field written, so each block sets Name, Type and ID.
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
      // Always written, so a reader gets MaxLevel even when it was never assigned here, as 0.
      field.Name = "maxLevel";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxLevel);
      oprot.WriteFieldEnd();
      if (CharacterLevelRequirements != null)
      {
        field.Name = "characterLevelRequirements";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, CharacterLevelRequirements.Count));
        foreach (int _iter8 in CharacterLevelRequirements)
        {
          oprot.WriteI32(_iter8);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Costs != null)
      {
        field.Name = "costs";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The list header declares Struct elements and the count, then each Currency writes itself
        // in order.
        oprot.WriteListBegin(new TList(TType.Struct, Costs.Count));
        foreach (Currency _iter9 in Costs)
        {
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
