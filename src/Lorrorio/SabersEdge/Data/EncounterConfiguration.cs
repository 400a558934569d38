/*
 * Describes an encounter's setup (identifier, character limit, player board positions, a linked
 * xenolith encounter ID and two difficulty strength ratios) and serializes it with Thrift. Besides
 * the wire fields it keeps a runtime-only override of the character limit. MaxCharactersInFight
 * prefers that override over MaxCharacters, and GetPlayerPositions uses the result to trim the
 * position list. The override is never read or written, so it lives only in this instance until
 * ResetForceMaxCharacters clears it. Write emits reference fields only when non-null, but always
 * emits the character limit and both ratios whatever their isset flags say.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class EncounterConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _maxCharacters;
    private List<Point> _playerPositions;
    private string _xenolithEncounterId;
    private double _mediumDifficultyStrengthRatio;
    private double _hardDifficultyStrengthRatio;

    /// <summary>
    /// Presence flags set by each property setter; Write here checks nulls instead, so these flags
    /// do not affect what is serialized.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool maxCharacters;
      public bool playerPositions;
      public bool xenolithEncounterId;
      public bool mediumDifficultyStrengthRatio;
      public bool hardDifficultyStrengthRatio;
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

    public int MaxCharacters
    {
      get
      {
        return _maxCharacters;
      }
      set
      {
        __isset.maxCharacters = true;
        this._maxCharacters = value;
      }
    }

    public List<Point> PlayerPositions
    {
      get
      {
        return _playerPositions;
      }
      set
      {
        __isset.playerPositions = true;
        this._playerPositions = value;
      }
    }

    public string XenolithEncounterId
    {
      get
      {
        return _xenolithEncounterId;
      }
      set
      {
        __isset.xenolithEncounterId = true;
        this._xenolithEncounterId = value;
      }
    }

    public double MediumDifficultyStrengthRatio
    {
      get
      {
        return _mediumDifficultyStrengthRatio;
      }
      set
      {
        __isset.mediumDifficultyStrengthRatio = true;
        this._mediumDifficultyStrengthRatio = value;
      }
    }

    public double HardDifficultyStrengthRatio
    {
      get
      {
        return _hardDifficultyStrengthRatio;
      }
      set
      {
        __isset.hardDifficultyStrengthRatio = true;
        this._hardDifficultyStrengthRatio = value;
      }
    }

    /// <summary>
    /// Zero means no override; this is not one of the serialized fields.
    /// </summary>
    private int _forcedMaxCharactersInFight;

    public int MaxCharactersInFight
    {
      get
      {
        // Any value above zero wins. With the override at 2 and MaxCharacters at 4 this returns 2;
        // after a reset to 0 it returns 4. A negative override also falls back to MaxCharacters.
        return _forcedMaxCharactersInFight > 0 ? _forcedMaxCharactersInFight : MaxCharacters;
      }
    }

    /// <summary>
    /// Overrides the number of characters in a fight (a tutorial step does) until ResetForceMaxCharacters.
    /// </summary>
    public void SetForcedMaxCharactersInFight(int maxCharactersInFight)
    {
      // There is no range check here, so passing 0 or a negative number acts like a reset.
      _forcedMaxCharactersInFight = maxCharactersInFight;
    }

    public void ResetForceMaxCharacters()
    {
      _forcedMaxCharactersInFight = 0;
    }

    /// <summary>
    /// The board positions of the player's characters, one per character allowed in the fight.
    /// </summary>
    public List<Point> GetPlayerPositions()
    {
      // Always returns a fresh list, so callers can change it without touching PlayerPositions.
      // With five stored points and a limit of 3 it returns the first three; with two stored
      // points and a limit of 3 it returns both; a limit of 0 or less gives an empty list.
      return PlayerPositions == null ? new List<Point>() : PlayerPositions.Take(MaxCharactersInFight).ToList();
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
              MaxCharacters = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List)
            {
              // The list is built fully before being assigned, so PlayerPositions and its flag
              // change only after every element has been read through Point.Read.
              List<Point> _list1 = new List<Point>();
              TList _l2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _l2.Count; ++_i3)
              {
                Point _s4 = new Point();
                _s4.Read(iprot);
                _list1.Add(_s4);
              }
              iprot.ReadListEnd();
              PlayerPositions = _list1;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String)
            {
              XenolithEncounterId = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double)
            {
              MediumDifficultyStrengthRatio = iprot.ReadDouble();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double)
            {
              HardDifficultyStrengthRatio = iprot.ReadDouble();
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
      TStruct struc = new TStruct("EncounterConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Null reference fields are left out, so a reader keeps its own current value for them.
      if (Id != null)
      {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Written unconditionally, so a configuration that never set the limit still sends 0, and
      // reading it back marks the flag as set.
      field.Name = "maxCharacters";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxCharacters);
      oprot.WriteFieldEnd();
      if (PlayerPositions != null)
      {
        field.Name = "playerPositions";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The element count goes first so the reader knows how many Point structs to consume.
        oprot.WriteListBegin(new TList(TType.Struct, PlayerPositions.Count));
        foreach (Point _iter5 in PlayerPositions)
        {
          _iter5.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (XenolithEncounterId != null)
      {
        field.Name = "xenolithEncounterId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(XenolithEncounterId);
        oprot.WriteFieldEnd();
      }
      // Both ratios are always written, as 0.0 when never assigned.
      field.Name = "mediumDifficultyStrengthRatio";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MediumDifficultyStrengthRatio);
      oprot.WriteFieldEnd();
      field.Name = "hardDifficultyStrengthRatio";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HardDifficultyStrengthRatio);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
