/*
 * Holds one owned character's saved state and moves it to and from a Thrift protocol stream. Every
 * public setter also raises a matching flag in __isset. Write sends only the fields whose flag is
 * up, so a field never assigned is left out of the output rather than sent as zero. Read walks the
 * incoming fields by numeric ID and sets each through its property so the flags follow. It skips
 * any field whose ID or wire type it does not expect. The server record held through
 * IServerSyncable sits outside this field set and is neither read nor written here.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// A character the player owns, as saved and sent to the server: which character, its level, skills,
  /// shards and gear set progress.
  /// </summary>
  [Serializable]
  public class CharacterItem : TAbstractBase, TBase, IServerSyncable
  {
    private string _staticId;
    private int _level;
    private int _xpForNextLevel;
    private CharacterCrewState _crewState;
    private RarityLevel _rarity;
    private int _meleeSkillLevel;
    private int _rangedSkillLevel;
    private int _specialSkillLevel;
    private int _factionSkillLevel;
    private int _shards;
    private int _gearSetLevel;
    /// <summary>
    /// One entry per step of the current gear set; Read replaces the whole list rather than adding
    /// to it.
    /// </summary>
    private List<bool> _currentGearSetProgression;

    /// <summary>
    /// One flag per field, raised by the setter. Write tests these flags, so a field assigned even
    /// its default value (0, or Locked for CrewState) is still written.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool staticId;
      public bool level;
      public bool xpForNextLevel;
      public bool crewState;
      public bool rarity;
      public bool meleeSkillLevel;
      public bool rangedSkillLevel;
      public bool specialSkillLevel;
      public bool factionSkillLevel;
      public bool shards;
      public bool gearSetLevel;
      public bool currentGearSetProgression;
    }

    /// <summary>
    /// Public, so a caller can lower a flag to make Write leave that field out while the stored
    /// value stays as it is.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Starts with every flag down, so Write on a new item emits only the Stop marker.
    /// </summary>
    public CharacterItem() {
    }

    public string StaticId {
      get {
        return _staticId;
      }
      // Setting null still raises the flag; Write still omits the field because it also tests
      // StaticId for null.
      set {
        __isset.staticId = true;
        this._staticId = value;
      }
    }

    public int Level {
      get {
        return _level;
      }
      set {
        __isset.level = true;
        this._level = value;
      }
    }

    public int XpForNextLevel {
      get {
        return _xpForNextLevel;
      }
      set {
        __isset.xpForNextLevel = true;
        this._xpForNextLevel = value;
      }
    }

    public CharacterCrewState CrewState {
      get {
        return _crewState;
      }
      set {
        __isset.crewState = true;
        this._crewState = value;
      }
    }

    public RarityLevel Rarity {
      get {
        return _rarity;
      }
      set {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public int MeleeSkillLevel {
      get {
        return _meleeSkillLevel;
      }
      set {
        __isset.meleeSkillLevel = true;
        this._meleeSkillLevel = value;
      }
    }

    public int RangedSkillLevel {
      get {
        return _rangedSkillLevel;
      }
      set {
        __isset.rangedSkillLevel = true;
        this._rangedSkillLevel = value;
      }
    }

    public int SpecialSkillLevel {
      get {
        return _specialSkillLevel;
      }
      set {
        __isset.specialSkillLevel = true;
        this._specialSkillLevel = value;
      }
    }

    public int FactionSkillLevel {
      get {
        return _factionSkillLevel;
      }
      set {
        __isset.factionSkillLevel = true;
        this._factionSkillLevel = value;
      }
    }

    public int Shards {
      get {
        return _shards;
      }
      set {
        __isset.shards = true;
        this._shards = value;
      }
    }

    public int GearSetLevel {
      get {
        return _gearSetLevel;
      }
      set {
        __isset.gearSetLevel = true;
        this._gearSetLevel = value;
      }
    }

    public List<bool> CurrentGearSetProgression {
      get {
        return _currentGearSetProgression;
      }
      // Only assigning a list raises the flag; changes made to the list returned by the getter are
      // written without touching it.
      set {
        __isset.currentGearSetProgression = true;
        this._currentGearSetProgression = value;
      }
    }

    /// <summary>
    /// Kept beside the protocol fields; Read and Write never touch it.
    /// </summary>
    private ServerItem _serverItem;

    /// <summary>
    /// The server record of this item; not part of the item's own fields.
    /// </summary>
    ServerItem IServerSyncable.ServerItem {
      get {
        return _serverItem;
      }
      set {
        _serverItem = value;
      }
    }

    /// <summary>
    /// Fills the item until the Stop field; a field absent from the input keeps its old value and
    /// flag.
    /// </summary>
    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              StaticId = iprot.ReadString();
            } else {
              // A known ID with an unexpected wire type is skipped whole, leaving the old value in
              // place.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              XpForNextLevel = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // Any integer is cast as it is, so a value other than Locked, InCrew or InFight is
              // kept unchanged.
              CrewState = (CharacterCrewState)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Rarity = (RarityLevel)iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              MeleeSkillLevel = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              RangedSkillLevel = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              SpecialSkillLevel = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              FactionSkillLevel = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              Shards = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              GearSetLevel = iprot.ReadI32();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              // The bools go into a fresh list that replaces the old one only after the list end
              // is read. For example, a header count of 3 reads exactly three bools, then assigns
              // the new list.
              List<bool> _list1 = new List<bool>();
              TList _tlist2 = iprot.ReadListBegin();
              for (int _i3 = 0; _i3 < _tlist2.Count; ++_i3)
              {
                _list1.Add(iprot.ReadBool());
              }
              iprot.ReadListEnd();
              CurrentGearSetProgression = _list1;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so input carrying extra fields still loads.
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field must be closed before the next ReadFieldBegin, whichever branch ran.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ID order 1 to 12, then a Stop field; Read needs that Stop to end
    /// its loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CharacterItem");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block sets name, type and ID before WriteFieldBegin.
      TField field = new TField();
      if (StaticId != null && __isset.staticId) {
        field.Name = "staticId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StaticId);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.xpForNextLevel) {
        field.Name = "xpForNextLevel";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(XpForNextLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.crewState) {
        field.Name = "crewState";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CrewState);
        oprot.WriteFieldEnd();
      }
      if (__isset.rarity) {
        field.Name = "rarity";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Rarity);
        oprot.WriteFieldEnd();
      }
      if (__isset.meleeSkillLevel) {
        field.Name = "meleeSkillLevel";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MeleeSkillLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.rangedSkillLevel) {
        field.Name = "rangedSkillLevel";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RangedSkillLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.specialSkillLevel) {
        field.Name = "specialSkillLevel";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SpecialSkillLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.factionSkillLevel) {
        field.Name = "factionSkillLevel";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FactionSkillLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.shards) {
        field.Name = "shards";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Shards);
        oprot.WriteFieldEnd();
      }
      if (__isset.gearSetLevel) {
        field.Name = "gearSetLevel";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GearSetLevel);
        oprot.WriteFieldEnd();
      }
      // Both tests must pass: a flagged but null list is left out, as is a list whose flag is
      // down.
      if (CurrentGearSetProgression != null && __isset.currentGearSetProgression) {
        field.Name = "currentGearSetProgression";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        // The count in the header must equal the number of bools written after it, or a reader
        // falls out of step.
        oprot.WriteListBegin(new TList(TType.Bool, CurrentGearSetProgression.Count));
        foreach (bool _iter4 in CurrentGearSetProgression)
        {
          oprot.WriteBool(_iter4);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }
}
