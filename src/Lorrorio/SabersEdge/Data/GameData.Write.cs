/*
 * Serializes a GameData object into a Thrift protocol stream as one struct whose every field is a
 * list of nested structs. Write opens the struct, then checks each list property in ascending
 * field-ID order. A non-null list goes out as a field header, a list header with element type and
 * count, each element's own Write call, and the matching end markers. Null lists are left out
 * entirely. One TField instance is reset and reused for every field, and the struct is closed with
 * a stop marker and then the struct end.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Collections;


namespace Lorrorio.SabersEdge.Data
{
  public partial class GameData : TAbstractBase, TBase {
    /// <summary>
    /// Calls on oprot must nest as begin/end pairs: the struct, then for each field a field header,
    /// a list header, the elements, and the two end calls. Every element's Write gets the same
    /// protocol, so nested structs are written inline into the stream where their list is reached.
    /// Nothing is returned. An exception from the protocol or from an element stops the method
    /// midway and leaves a partly written struct in the stream.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The name is handed to WriteStructBegin. In the standard binary protocol this call writes
      // no bytes, so a reader matches fields by ID, not by this name.
      TStruct struc = new TStruct("GameData");
      oprot.WriteStructBegin(struc);
      // This one TField object serves every field below. Each block overwrites Name, Type and ID
      // before WriteFieldBegin, so a new block must set all three or it carries over the previous
      // block's values.
      TField field = new TField();
      // Field 1. A null IAPItems skips the whole block, so the field is absent from the output. An
      // empty list is not skipped and is written as a header with count 0. Trace for two items:
      // WriteFieldBegin(iAPItems, List, 1), WriteListBegin(Struct, 2), two nested element writes,
      // WriteListEnd, WriteFieldEnd.
      if (IAPItems != null) {
        field.Name = "iAPItems";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The count comes from Count before any element is written and must equal the number of
          // Write calls that follow, because a reader consumes exactly that many structs. The
          // element type Struct tells it that each entry is a nested struct.
          oprot.WriteListBegin(new TList(TType.Struct, IAPItems.Count));
          foreach (IAPItem _iter0 in IAPItems)          {
            // Each element writes its own struct begin, fields, stop and end. A null entry would
            // throw NullReferenceException here, after the count was already in the stream.
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        // Closes the field header opened above. The list end and then the field end must come in
        // this order to keep the nesting balanced.
        oprot.WriteFieldEnd();
      }
      // Field 2 has the same shape as field 1: it is written only when GameConfigurations is
      // non-null, and each entry is a GameConfiguration struct.
      if (GameConfigurations != null) {
        field.Name = "gameConfigurations";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GameConfigurations.Count));
          foreach (GameConfiguration _iter1 in GameConfigurations)          {
            _iter1.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 3 holds UnlockConfiguration entries. IDs so far run 1, 2, 3 with no gaps, matching
      // the order of the blocks.
      if (UnlockConfigurations != null) {
        field.Name = "unlockConfigurations";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UnlockConfigurations.Count));
          foreach (UnlockConfiguration _iter2 in UnlockConfigurations)          {
            _iter2.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 4, GameplayConfigurations. A list with zero entries still costs a field header and a
      // list header in the output.
      if (GameplayConfigurations != null) {
        field.Name = "gameplayConfigurations";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GameplayConfigurations.Count));
          foreach (GameplayConfiguration _iter3 in GameplayConfigurations)          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 5, EnvironmentsConfigurations. Each element is serialized by
      // EnvironmentsConfiguration.Write on the same protocol, so its bytes sit between this list's
      // begin and end.
      if (EnvironmentsConfigurations != null) {
        field.Name = "environmentsConfigurations";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EnvironmentsConfigurations.Count));
          foreach (EnvironmentsConfiguration _iter4 in EnvironmentsConfigurations)          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 6, NotificationConfigurations. When null, nothing is emitted, so the stream does not
      // show the list as present but empty.
      if (NotificationConfigurations != null) {
        field.Name = "notificationConfigurations";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NotificationConfigurations.Count));
          foreach (NotificationConfiguration _iter5 in NotificationConfigurations)          {
            _iter5.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 7, RewardsConfigurations. Trace for three entries: list header count 3, then three
      // RewardsConfiguration struct writes.
      if (RewardsConfigurations != null) {
        field.Name = "rewardsConfigurations";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardsConfigurations.Count));
          foreach (RewardsConfiguration _iter6 in RewardsConfigurations)          {
            _iter6.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 8, EncounterConfigurations. This list is written separately from the Encounters
      // list, which goes out later as field 29.
      if (EncounterConfigurations != null) {
        field.Name = "encounterConfigurations";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EncounterConfigurations.Count));
          foreach (EncounterConfiguration _iter7 in EncounterConfigurations)          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 9, RandomEncounterConfigurations. It has the same null-skip and count-then-elements
      // pattern as the fields before it.
      if (RandomEncounterConfigurations != null) {
        field.Name = "randomEncounterConfigurations";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RandomEncounterConfigurations.Count));
          foreach (RandomEncounterConfiguration _iter8 in RandomEncounterConfigurations)          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 10. The wire name is "aIConfigurations", the property name with only its first
      // letter lowered.
      if (AIConfigurations != null) {
        field.Name = "aIConfigurations";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AIConfigurations.Count));
          foreach (AIConfiguration _iter9 in AIConfigurations)          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 11, CommandConfigurations. Each element is a CommandConfiguration written in list
      // order, so element order on the wire matches the list's enumeration order.
      if (CommandConfigurations != null) {
        field.Name = "commandConfigurations";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CommandConfigurations.Count));
          foreach (CommandConfiguration _iter10 in CommandConfigurations)          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 12, CharacterConfigurations. It is written only when the list reference is non-null.
      // The list's contents are not checked before the count is written.
      if (CharacterConfigurations != null) {
        field.Name = "characterConfigurations";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterConfigurations.Count));
          foreach (CharacterConfiguration _iter11 in CharacterConfigurations)          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 13, ExoticCurrencyConfigurations, written as a struct list in the same way as the
      // previous blocks.
      if (ExoticCurrencyConfigurations != null) {
        field.Name = "exoticCurrencyConfigurations";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ExoticCurrencyConfigurations.Count));
          foreach (ExoticCurrencyConfiguration _iter12 in ExoticCurrencyConfigurations)          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 14, GearConfigurations. The TField still holds field 13's values until the three
      // assignments below replace them.
      if (GearConfigurations != null) {
        field.Name = "gearConfigurations";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GearConfigurations.Count));
          foreach (GearConfiguration _iter13 in GearConfigurations)          {
            _iter13.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 15, RarityLevelConfigurations. It is the last ID in the unbroken run that starts at
      // 1.
      if (RarityLevelConfigurations != null) {
        field.Name = "rarityLevelConfigurations";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RarityLevelConfigurations.Count));
          foreach (RarityLevelConfiguration _iter14 in RarityLevelConfigurations)          {
            _iter14.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The ID jumps from 15 to 18 here: nothing is written with ID 16 or 17.
      // WeaponTypeLevelVisuals is field 18.
      if (WeaponTypeLevelVisuals != null) {
        field.Name = "weaponTypeLevelVisuals";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, WeaponTypeLevelVisuals.Count));
          foreach (WeaponTypeLevelVisual _iter15 in WeaponTypeLevelVisuals)          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 19, GearVisuals. Each entry is written as a GearVisual struct.
      if (GearVisuals != null) {
        field.Name = "gearVisuals";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GearVisuals.Count));
          foreach (GearVisual _iter16 in GearVisuals)          {
            _iter16.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 20, RankConfigurations. Trace for an empty list: field header, list header with
      // count 0, no element writes, then both end calls.
      if (RankConfigurations != null) {
        field.Name = "rankConfigurations";
        field.Type = TType.List;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RankConfigurations.Count));
          foreach (RankConfiguration _iter17 in RankConfigurations)          {
            _iter17.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 21, LootTables. Each LootTable writes itself fully, including its own stop marker,
      // before the next entry starts.
      if (LootTables != null) {
        field.Name = "lootTables";
        field.Type = TType.List;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootTables.Count));
          foreach (LootTable _iter18 in LootTables)          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 22, LootTypeWeights, a list of LootTypeWeight structs.
      if (LootTypeWeights != null) {
        field.Name = "lootTypeWeights";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootTypeWeights.Count));
          foreach (LootTypeWeight _iter19 in LootTypeWeights)          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // ID 23 is not written. RarityLevelLootWeights goes out as field 24.
      if (RarityLevelLootWeights != null) {
        field.Name = "rarityLevelLootWeights";
        field.Type = TType.List;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RarityLevelLootWeights.Count));
          foreach (RarityLevelLootWeight _iter20 in RarityLevelLootWeights)          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 25, WeaponTypeLootWeights. Null skips the field, and an empty list is written with
      // count 0.
      if (WeaponTypeLootWeights != null) {
        field.Name = "weaponTypeLootWeights";
        field.Type = TType.List;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, WeaponTypeLootWeights.Count));
          foreach (WeaponTypeLootWeight _iter21 in WeaponTypeLootWeights)          {
            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 26, Quests. Each Quest is written through its own Write on the shared protocol.
      if (Quests != null) {
        field.Name = "quests";
        field.Type = TType.List;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Quests.Count));
          foreach (Quest _iter22 in Quests)          {
            _iter22.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 27, GridConfigurations. It is written in ascending ID order like every block here.
      if (GridConfigurations != null) {
        field.Name = "gridConfigurations";
        field.Type = TType.List;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GridConfigurations.Count));
          foreach (GridConfiguration _iter23 in GridConfigurations)          {
            _iter23.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 28, GridFaceConfigurations, a list of GridFaceConfiguration structs.
      if (GridFaceConfigurations != null) {
        field.Name = "gridFaceConfigurations";
        field.Type = TType.List;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GridFaceConfigurations.Count));
          foreach (GridFaceConfiguration _iter24 in GridFaceConfigurations)          {
            _iter24.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 29, Encounters. This list is written apart from EncounterConfigurations (field 8);
      // each is checked for null on its own.
      if (Encounters != null) {
        field.Name = "encounters";
        field.Type = TType.List;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Encounters.Count));
          foreach (Encounter _iter25 in Encounters)          {
            _iter25.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 30, Locations. Each Location entry adds one nested struct under this field.
      if (Locations != null) {
        field.Name = "locations";
        field.Type = TType.List;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Locations.Count));
          foreach (Location _iter26 in Locations)          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 31, Regions. The list count is read once, at WriteListBegin.
      if (Regions != null) {
        field.Name = "regions";
        field.Type = TType.List;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Regions.Count));
          foreach (Region _iter27 in Regions)          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 32, Dialogues. DialogueElements follows as its own field, 33, not nested inside this
      // one.
      if (Dialogues != null) {
        field.Name = "dialogues";
        field.Type = TType.List;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Dialogues.Count));
          foreach (Dialogue _iter28 in Dialogues)          {
            _iter28.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 33, DialogueElements, a flat list of DialogueElement structs.
      if (DialogueElements != null) {
        field.Name = "dialogueElements";
        field.Type = TType.List;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DialogueElements.Count));
          foreach (DialogueElement _iter29 in DialogueElements)          {
            _iter29.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 34. The wire name is "aIDifficulties", lowered only at the first letter, like field
      // 10.
      if (AIDifficulties != null) {
        field.Name = "aIDifficulties";
        field.Type = TType.List;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AIDifficulties.Count));
          foreach (AIDifficulty _iter30 in AIDifficulties)          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 35, Enemies. Each Enemy struct is written in list order.
      if (Enemies != null) {
        field.Name = "enemies";
        field.Type = TType.List;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Enemies.Count));
          foreach (Enemy _iter31 in Enemies)          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 36. The element type and the property are both named ActionModifiers: in the
      // foreach, the first use is the type and the one after "in" is the list property.
      if (ActionModifiers != null) {
        field.Name = "actionModifiers";
        field.Type = TType.List;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ActionModifiers.Count));
          foreach (ActionModifiers _iter32 in ActionModifiers)          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 37, Characters, a list of Character structs. It is separate from
      // CharacterConfigurations (12) and CharacterTypes (150).
      if (Characters != null) {
        field.Name = "characters";
        field.Type = TType.List;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Characters.Count));
          foreach (Character _iter33 in Characters)          {
            _iter33.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 38. OffensiveSkills is both the property and the element type name, resolved the
      // same way as field 36.
      if (OffensiveSkills != null) {
        field.Name = "offensiveSkills";
        field.Type = TType.List;
        field.ID = 38;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, OffensiveSkills.Count));
          foreach (OffensiveSkills _iter34 in OffensiveSkills)          {
            _iter34.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 39, Currencies. ID 40 is not written after it.
      if (Currencies != null) {
        field.Name = "currencies";
        field.Type = TType.List;
        field.ID = 39;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Currencies.Count));
          foreach (Currency _iter35 in Currencies)          {
            _iter35.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 41, Factions. ID 40 is skipped between Currencies and this field.
      if (Factions != null) {
        field.Name = "factions";
        field.Type = TType.List;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Factions.Count));
          foreach (Faction _iter36 in Factions)          {
            _iter36.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 42, SpecialTypes, a list of SpecialType structs.
      if (SpecialTypes != null) {
        field.Name = "specialTypes";
        field.Type = TType.List;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SpecialTypes.Count));
          foreach (SpecialType _iter37 in SpecialTypes)          {
            _iter37.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 43, WeaponTypes. Each WeaponType is written as a nested struct.
      if (WeaponTypes != null) {
        field.Name = "weaponTypes";
        field.Type = TType.List;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, WeaponTypes.Count));
          foreach (WeaponType _iter38 in WeaponTypes)          {
            _iter38.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 44, TileWeights. It is written before TileTypes (45) because fields go out in ID
      // order.
      if (TileWeights != null) {
        field.Name = "tileWeights";
        field.Type = TType.List;
        field.ID = 44;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TileWeights.Count));
          foreach (TileWeight _iter39 in TileWeights)          {
            _iter39.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 45, TileTypes, a list of TileType structs.
      if (TileTypes != null) {
        field.Name = "tileTypes";
        field.Type = TType.List;
        field.ID = 45;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TileTypes.Count));
          foreach (TileType _iter40 in TileTypes)          {
            _iter40.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 46, FocusCameraTypes. It is the last ID before another gap.
      if (FocusCameraTypes != null) {
        field.Name = "focusCameraTypes";
        field.Type = TType.List;
        field.ID = 46;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FocusCameraTypes.Count));
          foreach (FocusCameraType _iter41 in FocusCameraTypes)          {
            _iter41.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // ID 47 is not used, so CombatStatsRatios is field 48. The list property and its element
      // type share the name CombatStatsRatios.
      if (CombatStatsRatios != null) {
        field.Name = "combatStatsRatios";
        field.Type = TType.List;
        field.ID = 48;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CombatStatsRatios.Count));
          foreach (CombatStatsRatios _iter42 in CombatStatsRatios)          {
            _iter42.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 49. CombatStats is both the property and the element type here, too.
      if (CombatStats != null) {
        field.Name = "combatStats";
        field.Type = TType.List;
        field.ID = 49;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CombatStats.Count));
          foreach (CombatStats _iter43 in CombatStats)          {
            _iter43.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 50, LocalizationInfos, a list of LocalizationInfo structs.
      if (LocalizationInfos != null) {
        field.Name = "localizationInfos";
        field.Type = TType.List;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LocalizationInfos.Count));
          foreach (LocalizationInfo _iter44 in LocalizationInfos)          {
            _iter44.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 51, LootPacks. Each LootPack is written through its own Write.
      if (LootPacks != null) {
        field.Name = "lootPacks";
        field.Type = TType.List;
        field.ID = 51;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootPacks.Count));
          foreach (LootPack _iter45 in LootPacks)          {
            _iter45.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 52, StoreConfigurations. It has the same null-skip rule as every other list.
      if (StoreConfigurations != null) {
        field.Name = "storeConfigurations";
        field.Type = TType.List;
        field.ID = 52;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StoreConfigurations.Count));
          foreach (StoreConfiguration _iter46 in StoreConfigurations)          {
            _iter46.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 53. LoadingTips names both the list property and its element type.
      if (LoadingTips != null) {
        field.Name = "loadingTips";
        field.Type = TType.List;
        field.ID = 53;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LoadingTips.Count));
          foreach (LoadingTips _iter47 in LoadingTips)          {
            _iter47.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 54, UpgradeConfigurations, a list of UpgradeConfiguration structs.
      if (UpgradeConfigurations != null) {
        field.Name = "upgradeConfigurations";
        field.Type = TType.List;
        field.ID = 54;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UpgradeConfigurations.Count));
          foreach (UpgradeConfiguration _iter48 in UpgradeConfigurations)          {
            _iter48.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 55, LootPreviews. The next written ID is 57.
      if (LootPreviews != null) {
        field.Name = "lootPreviews";
        field.Type = TType.List;
        field.ID = 55;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootPreviews.Count));
          foreach (LootPreview _iter49 in LootPreviews)          {
            _iter49.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 57; ID 56 is skipped. The plural AchievementsData holds AchievementData elements.
      if (AchievementsData != null) {
        field.Name = "achievementsData";
        field.Type = TType.List;
        field.ID = 57;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AchievementsData.Count));
          foreach (AchievementData _iter50 in AchievementsData)          {
            _iter50.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 58, NotifiersConfigurations. It is separate from NotificationConfigurations (6) and
      // NotificationDescriptions (63).
      if (NotifiersConfigurations != null) {
        field.Name = "notifiersConfigurations";
        field.Type = TType.List;
        field.ID = 58;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NotifiersConfigurations.Count));
          foreach (NotifiersConfiguration _iter51 in NotifiersConfigurations)          {
            _iter51.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // ID 59 is not written. RandomEncounterLevelRanges is field 60.
      if (RandomEncounterLevelRanges != null) {
        field.Name = "randomEncounterLevelRanges";
        field.Type = TType.List;
        field.ID = 60;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RandomEncounterLevelRanges.Count));
          foreach (RandomEncounterLevelRange _iter52 in RandomEncounterLevelRanges)          {
            _iter52.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 61. The property UiConfigurations holds UIConfiguration elements, and its wire name
      // is "uiConfigurations".
      if (UiConfigurations != null) {
        field.Name = "uiConfigurations";
        field.Type = TType.List;
        field.ID = 61;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UiConfigurations.Count));
          foreach (UIConfiguration _iter53 in UiConfigurations)          {
            _iter53.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // ID 62 is skipped. NotificationDescriptions is field 63.
      if (NotificationDescriptions != null) {
        field.Name = "notificationDescriptions";
        field.Type = TType.List;
        field.ID = 63;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NotificationDescriptions.Count));
          foreach (NotificationDescription _iter54 in NotificationDescriptions)          {
            _iter54.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 64, BuffDatas, a list of BuffData structs.
      if (BuffDatas != null) {
        field.Name = "buffDatas";
        field.Type = TType.List;
        field.ID = 64;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffDatas.Count));
          foreach (BuffData _iter55 in BuffDatas)          {
            _iter55.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 65, BuffInfos. Each BuffInfo entry is written as a nested struct.
      if (BuffInfos != null) {
        field.Name = "buffInfos";
        field.Type = TType.List;
        field.ID = 65;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffInfos.Count));
          foreach (BuffInfo _iter56 in BuffInfos)          {
            _iter56.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 66 starts a run of IDs up to 78. Each kind of buff effect is its own list field, not
      // one shared list.
      if (BuffEffectsCannotBeBuffed != null) {
        field.Name = "buffEffectsCannotBeBuffed";
        field.Type = TType.List;
        field.ID = 66;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsCannotBeBuffed.Count));
          foreach (BuffEffectCannotBeBuffed _iter57 in BuffEffectsCannotBeBuffed)          {
            _iter57.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 67, BuffEffectsCannotBeTargeted. It is written independently of field 66, so either
      // may be absent.
      if (BuffEffectsCannotBeTargeted != null) {
        field.Name = "buffEffectsCannotBeTargeted";
        field.Type = TType.List;
        field.ID = 67;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsCannotBeTargeted.Count));
          foreach (BuffEffectCannotBeTargeted _iter58 in BuffEffectsCannotBeTargeted)          {
            _iter58.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 68, BuffEffectsDmgAtEndOfTurn, a list of BuffEffectDmgAtEndOfTurn structs.
      if (BuffEffectsDmgAtEndOfTurn != null) {
        field.Name = "buffEffectsDmgAtEndOfTurn";
        field.Type = TType.List;
        field.ID = 68;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsDmgAtEndOfTurn.Count));
          foreach (BuffEffectDmgAtEndOfTurn _iter59 in BuffEffectsDmgAtEndOfTurn)          {
            _iter59.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 69, BuffEffectsDmgSelfOnAbility. Each element is written through its own Write.
      if (BuffEffectsDmgSelfOnAbility != null) {
        field.Name = "buffEffectsDmgSelfOnAbility";
        field.Type = TType.List;
        field.ID = 69;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsDmgSelfOnAbility.Count));
          foreach (BuffEffectDmgSelfOnAbility _iter60 in BuffEffectsDmgSelfOnAbility)          {
            _iter60.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 70, BuffEffectsForceAbilityType, a struct list like its neighbours.
      if (BuffEffectsForceAbilityType != null) {
        field.Name = "buffEffectsForceAbilityType";
        field.Type = TType.List;
        field.ID = 70;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsForceAbilityType.Count));
          foreach (BuffEffectForceAbilityType _iter61 in BuffEffectsForceAbilityType)          {
            _iter61.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 71, BuffEffectsForceTarget. The list count is taken before its elements are written.
      if (BuffEffectsForceTarget != null) {
        field.Name = "buffEffectsForceTarget";
        field.Type = TType.List;
        field.ID = 71;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsForceTarget.Count));
          foreach (BuffEffectForceTarget _iter62 in BuffEffectsForceTarget)          {
            _iter62.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 72, BuffEffectsHealAtEndOfTurn, a list of BuffEffectHealAtEndOfTurn structs.
      if (BuffEffectsHealAtEndOfTurn != null) {
        field.Name = "buffEffectsHealAtEndOfTurn";
        field.Type = TType.List;
        field.ID = 72;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsHealAtEndOfTurn.Count));
          foreach (BuffEffectHealAtEndOfTurn _iter63 in BuffEffectsHealAtEndOfTurn)          {
            _iter63.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 73 is the first of four modifier lists, 73 to 76, each written only if non-null.
      if (BuffEffectsModifierReceivedDmg != null) {
        field.Name = "buffEffectsModifierReceivedDmg";
        field.Type = TType.List;
        field.ID = 73;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierReceivedDmg.Count));
          foreach (BuffEffectModifierReceivedDmg _iter64 in BuffEffectsModifierReceivedDmg)          {
            _iter64.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 74, BuffEffectsModifierReceivedHeal. An empty list still produces headers with count
      // 0.
      if (BuffEffectsModifierReceivedHeal != null) {
        field.Name = "buffEffectsModifierReceivedHeal";
        field.Type = TType.List;
        field.ID = 74;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierReceivedHeal.Count));
          foreach (BuffEffectModifierReceivedHeal _iter65 in BuffEffectsModifierReceivedHeal)          {
            _iter65.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 75, BuffEffectsModifierReceivedShield, a list of BuffEffectModifierReceivedShield
      // structs.
      if (BuffEffectsModifierReceivedShield != null) {
        field.Name = "buffEffectsModifierReceivedShield";
        field.Type = TType.List;
        field.ID = 75;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierReceivedShield.Count));
          foreach (BuffEffectModifierReceivedShield _iter66 in BuffEffectsModifierReceivedShield)          {
            _iter66.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 76, BuffEffectsModifierShieldMax. The related health-max modifier list is written
      // much later, as field 152.
      if (BuffEffectsModifierShieldMax != null) {
        field.Name = "buffEffectsModifierShieldMax";
        field.Type = TType.List;
        field.ID = 76;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierShieldMax.Count));
          foreach (BuffEffectModifierShieldMax _iter67 in BuffEffectsModifierShieldMax)          {
            _iter67.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 77. The wire name here is the string exactly as set below,
      // "BuffEffectsModifierStat".
      if (BuffEffectsModifierStat != null) {
        field.Name = "BuffEffectsModifierStat";
        field.Type = TType.List;
        field.ID = 77;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierStat.Count));
          foreach (BuffEffectModifierStat _iter68 in BuffEffectsModifierStat)          {
            _iter68.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 78, BuffEffectsPreventAbilityType. It closes the contiguous buff-effect run.
      if (BuffEffectsPreventAbilityType != null) {
        field.Name = "buffEffectsPreventAbilityType";
        field.Type = TType.List;
        field.ID = 78;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsPreventAbilityType.Count));
          foreach (BuffEffectPreventAbilityType _iter69 in BuffEffectsPreventAbilityType)          {
            _iter69.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 79, Skills. Skill effects follow as separate lists rather than inside each Skill
      // here.
      if (Skills != null) {
        field.Name = "skills";
        field.Type = TType.List;
        field.ID = 79;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Skills.Count));
          foreach (Skill _iter70 in Skills)          {
            _iter70.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 80, SkillEffects, a list of SkillEffect structs.
      if (SkillEffects != null) {
        field.Name = "skillEffects";
        field.Type = TType.List;
        field.ID = 80;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffects.Count));
          foreach (SkillEffect _iter71 in SkillEffects)          {
            _iter71.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 81 starts a run of skill-effect-type lists through 91, each its own field.
      if (SkillEffectTypesApplyBuff != null) {
        field.Name = "skillEffectTypesApplyBuff";
        field.Type = TType.List;
        field.ID = 81;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesApplyBuff.Count));
          foreach (SkillEffectTypeApplyBuff _iter72 in SkillEffectTypesApplyBuff)          {
            _iter72.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 82, SkillEffectTypesDamage. The static variant is the next field, 83.
      if (SkillEffectTypesDamage != null) {
        field.Name = "skillEffectTypesDamage";
        field.Type = TType.List;
        field.ID = 82;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesDamage.Count));
          foreach (SkillEffectTypeDamage _iter73 in SkillEffectTypesDamage)          {
            _iter73.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 83, SkillEffectTypesDamageStatic, a list of SkillEffectTypeDamageStatic structs.
      if (SkillEffectTypesDamageStatic != null) {
        field.Name = "skillEffectTypesDamageStatic";
        field.Type = TType.List;
        field.ID = 83;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesDamageStatic.Count));
          foreach (SkillEffectTypeDamageStatic _iter74 in SkillEffectTypesDamageStatic)          {
            _iter74.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 84, SkillEffectTypesDefense. Trace for one entry: list header count 1, then one
      // nested struct.
      if (SkillEffectTypesDefense != null) {
        field.Name = "skillEffectTypesDefense";
        field.Type = TType.List;
        field.ID = 84;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesDefense.Count));
          foreach (SkillEffectTypeDefense _iter75 in SkillEffectTypesDefense)          {
            _iter75.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 85, SkillEffectTypesDefenseStatic, written after the non-static defense list.
      if (SkillEffectTypesDefenseStatic != null) {
        field.Name = "skillEffectTypesDefenseStatic";
        field.Type = TType.List;
        field.ID = 85;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesDefenseStatic.Count));
          foreach (SkillEffectTypeDefenseStatic _iter76 in SkillEffectTypesDefenseStatic)          {
            _iter76.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 86, SkillEffectTypesHeal. Heal multipliers are a separate field, 169.
      if (SkillEffectTypesHeal != null) {
        field.Name = "skillEffectTypesHeal";
        field.Type = TType.List;
        field.ID = 86;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesHeal.Count));
          foreach (SkillEffectTypeHeal _iter77 in SkillEffectTypesHeal)          {
            _iter77.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 87, SkillEffectTypesHealStatic, a list of SkillEffectTypeHealStatic structs.
      if (SkillEffectTypesHealStatic != null) {
        field.Name = "skillEffectTypesHealStatic";
        field.Type = TType.List;
        field.ID = 87;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesHealStatic.Count));
          foreach (SkillEffectTypeHealStatic _iter78 in SkillEffectTypesHealStatic)          {
            _iter78.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 88, SkillEffectTypesMove. Each entry is written by SkillEffectTypeMove.Write.
      if (SkillEffectTypesMove != null) {
        field.Name = "skillEffectTypesMove";
        field.Type = TType.List;
        field.ID = 88;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesMove.Count));
          foreach (SkillEffectTypeMove _iter79 in SkillEffectTypesMove)          {
            _iter79.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 89, SkillEffectTypesOvercharge, a struct list with the same null-skip rule.
      if (SkillEffectTypesOvercharge != null) {
        field.Name = "skillEffectTypesOvercharge";
        field.Type = TType.List;
        field.ID = 89;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesOvercharge.Count));
          foreach (SkillEffectTypeOvercharge _iter80 in SkillEffectTypesOvercharge)          {
            _iter80.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 90, SkillEffectTypesRemoveBuffs. Each element is one nested struct.
      if (SkillEffectTypesRemoveBuffs != null) {
        field.Name = "skillEffectTypesRemoveBuffs";
        field.Type = TType.List;
        field.ID = 90;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesRemoveBuffs.Count));
          foreach (SkillEffectTypeRemoveBuffs _iter81 in SkillEffectTypesRemoveBuffs)          {
            _iter81.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 91, SkillEffectTypesRemoveShield, the last of the 81–91 run.
      if (SkillEffectTypesRemoveShield != null) {
        field.Name = "skillEffectTypesRemoveShield";
        field.Type = TType.List;
        field.ID = 91;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesRemoveShield.Count));
          foreach (SkillEffectTypeRemoveShield _iter82 in SkillEffectTypesRemoveShield)          {
            _iter82.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 92 is a buff-effect list placed after the skill effect types. Blocks follow ID
      // order, not effect kind.
      if (BuffEffectsRemoveActionPoints != null) {
        field.Name = "buffEffectsRemoveActionPoints";
        field.Type = TType.List;
        field.ID = 92;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsRemoveActionPoints.Count));
          foreach (BuffEffectRemoveActionPoints _iter83 in BuffEffectsRemoveActionPoints)          {
            _iter83.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 93, SkillLevelsInfos, a list of SkillLevelsInfo structs.
      if (SkillLevelsInfos != null) {
        field.Name = "skillLevelsInfos";
        field.Type = TType.List;
        field.ID = 93;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillLevelsInfos.Count));
          foreach (SkillLevelsInfo _iter84 in SkillLevelsInfos)          {
            _iter84.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 94. The plural QuestEntitiesData holds QuestEntityData elements.
      if (QuestEntitiesData != null) {
        field.Name = "questEntitiesData";
        field.Type = TType.List;
        field.ID = 94;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, QuestEntitiesData.Count));
          foreach (QuestEntityData _iter85 in QuestEntitiesData)          {
            _iter85.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 95. CharacterUpgradeRequirements is both the property and the element type name.
      if (CharacterUpgradeRequirements != null) {
        field.Name = "characterUpgradeRequirements";
        field.Type = TType.List;
        field.ID = 95;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterUpgradeRequirements.Count));
          foreach (CharacterUpgradeRequirements _iter86 in CharacterUpgradeRequirements)          {
            _iter86.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 96. The property CharacterTypeLootWeight is a list despite its singular name, and it
      // shares that name with its element type.
      if (CharacterTypeLootWeight != null) {
        field.Name = "characterTypeLootWeight";
        field.Type = TType.List;
        field.ID = 96;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterTypeLootWeight.Count));
          foreach (CharacterTypeLootWeight _iter87 in CharacterTypeLootWeight)          {
            _iter87.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 97, CharacterLootWeight, a list whose property and element type share a name. The
      // separate CharacterLootWeightLists goes out as 124.
      if (CharacterLootWeight != null) {
        field.Name = "characterLootWeight";
        field.Type = TType.List;
        field.ID = 97;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterLootWeight.Count));
          foreach (CharacterLootWeight _iter88 in CharacterLootWeight)          {
            _iter88.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 98. RandomEncounterTitles names both the list and its element type, and the wire
      // name string keeps the capital initial as written.
      if (RandomEncounterTitles != null) {
        field.Name = "RandomEncounterTitles";
        field.Type = TType.List;
        field.ID = 98;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RandomEncounterTitles.Count));
          foreach (RandomEncounterTitles _iter89 in RandomEncounterTitles)          {
            _iter89.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 99, DailyBountiesDatas, written apart from DailyBountyDatas, which is the next
      // field, 100.
      if (DailyBountiesDatas != null) {
        field.Name = "dailyBountiesDatas";
        field.Type = TType.List;
        field.ID = 99;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountiesDatas.Count));
          foreach (DailyBountiesData _iter90 in DailyBountiesDatas)          {
            _iter90.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 100, DailyBountyDatas, a list of DailyBountyData structs.
      if (DailyBountyDatas != null) {
        field.Name = "dailyBountyDatas";
        field.Type = TType.List;
        field.ID = 100;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyDatas.Count));
          foreach (DailyBountyData _iter91 in DailyBountyDatas)          {
            _iter91.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Fields 101 to 107 are one list per daily-bounty type, each written only when non-null.
      if (DailyBountyTypeUseGachaDatas != null) {
        field.Name = "dailyBountyTypeUseGachaDatas";
        field.Type = TType.List;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyTypeUseGachaDatas.Count));
          foreach (DailyBountyTypeUseGachaData _iter92 in DailyBountyTypeUseGachaDatas)          {
            _iter92.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 102, DailyBountyTypeUseForgeDatas, a list of DailyBountyTypeUseForgeData structs.
      if (DailyBountyTypeUseForgeDatas != null) {
        field.Name = "dailyBountyTypeUseForgeDatas";
        field.Type = TType.List;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyTypeUseForgeDatas.Count));
          foreach (DailyBountyTypeUseForgeData _iter93 in DailyBountyTypeUseForgeDatas)          {
            _iter93.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 103, DailyBountyTypeEnterQuestDatas. Each element is a nested struct.
      if (DailyBountyTypeEnterQuestDatas != null) {
        field.Name = "dailyBountyTypeEnterQuestDatas";
        field.Type = TType.List;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyTypeEnterQuestDatas.Count));
          foreach (DailyBountyTypeEnterQuestData _iter94 in DailyBountyTypeEnterQuestDatas)          {
            _iter94.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 104, DailyBountyTypeWinQuestDatas, with the same pattern as field 103.
      if (DailyBountyTypeWinQuestDatas != null) {
        field.Name = "dailyBountyTypeWinQuestDatas";
        field.Type = TType.List;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyTypeWinQuestDatas.Count));
          foreach (DailyBountyTypeWinQuestData _iter95 in DailyBountyTypeWinQuestDatas)          {
            _iter95.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 105, DailyBountyTypeEquipItemDatas, a list of DailyBountyTypeEquipItemData structs.
      if (DailyBountyTypeEquipItemDatas != null) {
        field.Name = "dailyBountyTypeEquipItemDatas";
        field.Type = TType.List;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyTypeEquipItemDatas.Count));
          foreach (DailyBountyTypeEquipItemData _iter96 in DailyBountyTypeEquipItemDatas)          {
            _iter96.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 106, DailyBountyTypeUpgradeSkillDatas. Its count is written before its elements.
      if (DailyBountyTypeUpgradeSkillDatas != null) {
        field.Name = "dailyBountyTypeUpgradeSkillDatas";
        field.Type = TType.List;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyTypeUpgradeSkillDatas.Count));
          foreach (DailyBountyTypeUpgradeSkillData _iter97 in DailyBountyTypeUpgradeSkillDatas)          {
            _iter97.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 107, DailyBountyTypeCompleteBountiesDatas, the last daily-bounty type list.
      if (DailyBountyTypeCompleteBountiesDatas != null) {
        field.Name = "dailyBountyTypeCompleteBountiesDatas";
        field.Type = TType.List;
        field.ID = 107;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountyTypeCompleteBountiesDatas.Count));
          foreach (DailyBountyTypeCompleteBountiesData _iter98 in DailyBountyTypeCompleteBountiesDatas)          {
            _iter98.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 108. The property UnlockRequirementAIDifficultyData holds
      // UnlockRequirementAIDifficulty elements.
      if (UnlockRequirementAIDifficultyData != null) {
        field.Name = "unlockRequirementAIDifficultyData";
        field.Type = TType.List;
        field.ID = 108;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UnlockRequirementAIDifficultyData.Count));
          foreach (UnlockRequirementAIDifficulty _iter99 in UnlockRequirementAIDifficultyData)          {
            _iter99.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 109, PowerRegulators. ID 110 is not written after it.
      if (PowerRegulators != null) {
        field.Name = "powerRegulators";
        field.Type = TType.List;
        field.ID = 109;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PowerRegulators.Count));
          foreach (PowerRegulator _iter100 in PowerRegulators)          {
            _iter100.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 111; ID 110 is skipped. RandomEncounterDialogues is a list of
      // RandomEncounterDialogue structs.
      if (RandomEncounterDialogues != null) {
        field.Name = "randomEncounterDialogues";
        field.Type = TType.List;
        field.ID = 111;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RandomEncounterDialogues.Count));
          foreach (RandomEncounterDialogue _iter101 in RandomEncounterDialogues)          {
            _iter101.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 112 opens three multiplayer event lists, 112 to 114, each independent.
      if (MultiplayerEventDatas != null) {
        field.Name = "multiplayerEventDatas";
        field.Type = TType.List;
        field.ID = 112;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MultiplayerEventDatas.Count));
          foreach (MultiplayerEventData _iter102 in MultiplayerEventDatas)          {
            _iter102.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 113, MultiplayerEventRewardDatas, a list of MultiplayerEventRewardData structs.
      if (MultiplayerEventRewardDatas != null) {
        field.Name = "multiplayerEventRewardDatas";
        field.Type = TType.List;
        field.ID = 113;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MultiplayerEventRewardDatas.Count));
          foreach (MultiplayerEventRewardData _iter103 in MultiplayerEventRewardDatas)          {
            _iter103.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 114, MultiplayerEventCostDatas. A null list leaves the field out.
      if (MultiplayerEventCostDatas != null) {
        field.Name = "multiplayerEventCostDatas";
        field.Type = TType.List;
        field.ID = 114;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MultiplayerEventCostDatas.Count));
          foreach (MultiplayerEventCostData _iter104 in MultiplayerEventCostDatas)          {
            _iter104.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 115, RewardCharacters. Rewards themselves are field 117.
      if (RewardCharacters != null) {
        field.Name = "rewardCharacters";
        field.Type = TType.List;
        field.ID = 115;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardCharacters.Count));
          foreach (RewardCharacter _iter105 in RewardCharacters)          {
            _iter105.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 116, RewardGears, a list of RewardGear structs.
      if (RewardGears != null) {
        field.Name = "rewardGears";
        field.Type = TType.List;
        field.ID = 116;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardGears.Count));
          foreach (RewardGear _iter106 in RewardGears)          {
            _iter106.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 117, Rewards. Each Reward is written through its own Write.
      if (Rewards != null) {
        field.Name = "rewards";
        field.Type = TType.List;
        field.ID = 117;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
          foreach (Reward _iter107 in Rewards)          {
            _iter107.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 118, BuffEffectsModifierSpeedRatio, a buff-effect list numbered well after the 66–78
      // run.
      if (BuffEffectsModifierSpeedRatio != null) {
        field.Name = "buffEffectsModifierSpeedRatio";
        field.Type = TType.List;
        field.ID = 118;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierSpeedRatio.Count));
          foreach (BuffEffectModifierSpeedRatio _iter108 in BuffEffectsModifierSpeedRatio)          {
            _iter108.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 119, ScenarioTypes, a list of ScenarioType structs.
      if (ScenarioTypes != null) {
        field.Name = "scenarioTypes";
        field.Type = TType.List;
        field.ID = 119;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ScenarioTypes.Count));
          foreach (ScenarioType _iter109 in ScenarioTypes)          {
            _iter109.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 120. RewardRequestWhiteList holds RewardRequestWhiteListElement entries.
      if (RewardRequestWhiteList != null) {
        field.Name = "rewardRequestWhiteList";
        field.Type = TType.List;
        field.ID = 120;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardRequestWhiteList.Count));
          foreach (RewardRequestWhiteListElement _iter110 in RewardRequestWhiteList)          {
            _iter110.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 121, LootPackPurchaseLimitConfigurations. Each entry is a nested struct.
      if (LootPackPurchaseLimitConfigurations != null) {
        field.Name = "lootPackPurchaseLimitConfigurations";
        field.Type = TType.List;
        field.ID = 121;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootPackPurchaseLimitConfigurations.Count));
          foreach (LootPackPurchaseLimitConfiguration _iter111 in LootPackPurchaseLimitConfigurations)          {
            _iter111.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 122, Subscriptions, a list of Subscription structs.
      if (Subscriptions != null) {
        field.Name = "subscriptions";
        field.Type = TType.List;
        field.ID = 122;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Subscriptions.Count));
          foreach (Subscription _iter112 in Subscriptions)          {
            _iter112.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 123, LootPackOptions. It has the same null-skip and count rules as the other lists.
      if (LootPackOptions != null) {
        field.Name = "lootPackOptions";
        field.Type = TType.List;
        field.ID = 123;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootPackOptions.Count));
          foreach (LootPackOption _iter113 in LootPackOptions)          {
            _iter113.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 124, CharacterLootWeightLists, a list of CharacterLootWeightList structs, distinct
      // from field 97.
      if (CharacterLootWeightLists != null) {
        field.Name = "CharacterLootWeightLists";
        field.Type = TType.List;
        field.ID = 124;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterLootWeightLists.Count));
          foreach (CharacterLootWeightList _iter114 in CharacterLootWeightLists)          {
            _iter114.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 125, CustomCurrencies. It is separate from Currencies (39).
      if (CustomCurrencies != null) {
        field.Name = "customCurrencies";
        field.Type = TType.List;
        field.ID = 125;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CustomCurrencies.Count));
          foreach (CustomCurrency _iter115 in CustomCurrencies)          {
            _iter115.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 126, CurrencyVisuals, a list of CurrencyVisual structs.
      if (CurrencyVisuals != null) {
        field.Name = "currencyVisuals";
        field.Type = TType.List;
        field.ID = 126;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CurrencyVisuals.Count));
          foreach (CurrencyVisual _iter116 in CurrencyVisuals)          {
            _iter116.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 127, IAPVisuals. It is separate from IAPItems (1).
      if (IAPVisuals != null) {
        field.Name = "IAPVisuals";
        field.Type = TType.List;
        field.ID = 127;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, IAPVisuals.Count));
          foreach (IAPVisual _iter117 in IAPVisuals)          {
            _iter117.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 128, LootTableRestrictions. Each element is written after the count.
      if (LootTableRestrictions != null) {
        field.Name = "lootTableRestrictions";
        field.Type = TType.List;
        field.ID = 128;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootTableRestrictions.Count));
          foreach (LootTableRestriction _iter118 in LootTableRestrictions)          {
            _iter118.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 129, RewardRandoms, a list of RewardRandom structs.
      if (RewardRandoms != null) {
        field.Name = "rewardRandoms";
        field.Type = TType.List;
        field.ID = 129;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardRandoms.Count));
          foreach (RewardRandom _iter119 in RewardRandoms)          {
            _iter119.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 130, XpPacks. Its loot weights and reward lists follow as 131 and 132.
      if (XpPacks != null) {
        field.Name = "xpPacks";
        field.Type = TType.List;
        field.ID = 130;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, XpPacks.Count));
          foreach (XpPack _iter120 in XpPacks)          {
            _iter120.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 131, XpPackLootWeights, a list of XpPackLootWeight structs.
      if (XpPackLootWeights != null) {
        field.Name = "xpPackLootWeights";
        field.Type = TType.List;
        field.ID = 131;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, XpPackLootWeights.Count));
          foreach (XpPackLootWeight _iter121 in XpPackLootWeights)          {
            _iter121.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 132, RewardXpPacks. Each RewardXpPack is written as a nested struct.
      if (RewardXpPacks != null) {
        field.Name = "rewardXpPacks";
        field.Type = TType.List;
        field.ID = 132;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardXpPacks.Count));
          foreach (RewardXpPack _iter122 in RewardXpPacks)          {
            _iter122.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 133, Events, a list of Event structs.
      if (Events != null) {
        field.Name = "events";
        field.Type = TType.List;
        field.ID = 133;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Events.Count));
          foreach (Event _iter123 in Events)          {
            _iter123.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 134, BannerAssets. The wire name string keeps the capital initial as set below.
      if (BannerAssets != null) {
        field.Name = "BannerAssets";
        field.Type = TType.List;
        field.ID = 134;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BannerAssets.Count));
          foreach (BannerAsset _iter124 in BannerAssets)          {
            _iter124.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 135, GearSets. Their requirements are the next field, 136.
      if (GearSets != null) {
        field.Name = "gearSets";
        field.Type = TType.List;
        field.ID = 135;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GearSets.Count));
          foreach (GearSet _iter125 in GearSets)          {
            _iter125.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 136, GearSetRequirements, a list of GearSetRequirement structs.
      if (GearSetRequirements != null) {
        field.Name = "gearSetRequirements";
        field.Type = TType.List;
        field.ID = 136;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GearSetRequirements.Count));
          foreach (GearSetRequirement _iter126 in GearSetRequirements)          {
            _iter126.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 137 is the first skill-effect condition list. The general SkillEffectConditions list
      // is field 151.
      if (SkillEffectConditionsCriticalHit != null) {
        field.Name = "skillEffectConditionsCriticalHit";
        field.Type = TType.List;
        field.ID = 137;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsCriticalHit.Count));
          foreach (SkillEffectConditionCriticalHit _iter127 in SkillEffectConditionsCriticalHit)          {
            _iter127.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 138, SkillEffectConditionsFumbled. Each entry is one nested struct.
      if (SkillEffectConditionsFumbled != null) {
        field.Name = "skillEffectConditionsFumbled";
        field.Type = TType.List;
        field.ID = 138;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsFumbled.Count));
          foreach (SkillEffectConditionFumbled _iter128 in SkillEffectConditionsFumbled)          {
            _iter128.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 139 is a skill-effect-type list, SkillEffectTypesForceTargetForTurn, placed between
      // condition lists by its ID.
      if (SkillEffectTypesForceTargetForTurn != null) {
        field.Name = "skillEffectTypesForceTargetForTurn";
        field.Type = TType.List;
        field.ID = 139;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesForceTargetForTurn.Count));
          foreach (SkillEffectTypeForceTargetForTurn _iter129 in SkillEffectTypesForceTargetForTurn)          {
            _iter129.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 140, SkillEffectConditionsOdds, a list of SkillEffectConditionOdds structs.
      if (SkillEffectConditionsOdds != null) {
        field.Name = "skillEffectConditionsOdds";
        field.Type = TType.List;
        field.ID = 140;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsOdds.Count));
          foreach (SkillEffectConditionOdds _iter130 in SkillEffectConditionsOdds)          {
            _iter130.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 141, SkillEffectTypesApplyTraitBuff. It is separate from the plain ApplyBuff list,
      // 81.
      if (SkillEffectTypesApplyTraitBuff != null) {
        field.Name = "skillEffectTypesApplyTraitBuff";
        field.Type = TType.List;
        field.ID = 141;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesApplyTraitBuff.Count));
          foreach (SkillEffectTypeApplyTraitBuff _iter131 in SkillEffectTypesApplyTraitBuff)          {
            _iter131.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 142, SkillEffectTypesBoardSwap. Each element is written by its own Write.
      if (SkillEffectTypesBoardSwap != null) {
        field.Name = "skillEffectTypesBoardSwap";
        field.Type = TType.List;
        field.ID = 142;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesBoardSwap.Count));
          foreach (SkillEffectTypeBoardSwap _iter132 in SkillEffectTypesBoardSwap)          {
            _iter132.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 143, SkillEffectTypesExtraAttack, a list of SkillEffectTypeExtraAttack structs.
      if (SkillEffectTypesExtraAttack != null) {
        field.Name = "skillEffectTypesExtraAttack";
        field.Type = TType.List;
        field.ID = 143;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesExtraAttack.Count));
          foreach (SkillEffectTypeExtraAttack _iter133 in SkillEffectTypesExtraAttack)          {
            _iter133.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 144, SkillEffectTypesAttackReversal. Null skips it, and empty writes count 0.
      if (SkillEffectTypesAttackReversal != null) {
        field.Name = "skillEffectTypesAttackReversal";
        field.Type = TType.List;
        field.ID = 144;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesAttackReversal.Count));
          foreach (SkillEffectTypeAttackReversal _iter134 in SkillEffectTypesAttackReversal)          {
            _iter134.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 145, SkillEffectTypesSetSpeed, a list of SkillEffectTypeSetSpeed structs.
      if (SkillEffectTypesSetSpeed != null) {
        field.Name = "skillEffectTypesSetSpeed";
        field.Type = TType.List;
        field.ID = 145;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesSetSpeed.Count));
          foreach (SkillEffectTypeSetSpeed _iter135 in SkillEffectTypesSetSpeed)          {
            _iter135.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 146, SkillEffectTypesSpawnExoticTile. Each entry is one nested struct.
      if (SkillEffectTypesSpawnExoticTile != null) {
        field.Name = "skillEffectTypesSpawnExoticTile";
        field.Type = TType.List;
        field.ID = 146;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesSpawnExoticTile.Count));
          foreach (SkillEffectTypeSpawnExoticTile _iter136 in SkillEffectTypesSpawnExoticTile)          {
            _iter136.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 147, SkillEffectTypesDamageMultiplier. The heal counterpart is field 169.
      if (SkillEffectTypesDamageMultiplier != null) {
        field.Name = "skillEffectTypesDamageMultiplier";
        field.Type = TType.List;
        field.ID = 147;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesDamageMultiplier.Count));
          foreach (SkillEffectTypeDamageMultiplier _iter137 in SkillEffectTypesDamageMultiplier)          {
            _iter137.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 148, CharacterProfileInfos, a list of CharacterProfileInfo structs.
      if (CharacterProfileInfos != null) {
        field.Name = "characterProfileInfos";
        field.Type = TType.List;
        field.ID = 148;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterProfileInfos.Count));
          foreach (CharacterProfileInfo _iter138 in CharacterProfileInfos)          {
            _iter138.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 149, CharacterClasses. Each CharacterClass is written in list order.
      if (CharacterClasses != null) {
        field.Name = "characterClasses";
        field.Type = TType.List;
        field.ID = 149;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterClasses.Count));
          foreach (CharacterClass _iter139 in CharacterClasses)          {
            _iter139.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 150, CharacterTypes, a list of CharacterType structs.
      if (CharacterTypes != null) {
        field.Name = "characterTypes";
        field.Type = TType.List;
        field.ID = 150;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterTypes.Count));
          foreach (CharacterType _iter140 in CharacterTypes)          {
            _iter140.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 151. SkillEffectConditions is both the property and the element type name.
      if (SkillEffectConditions != null) {
        field.Name = "skillEffectConditions";
        field.Type = TType.List;
        field.ID = 151;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditions.Count));
          foreach (SkillEffectConditions _iter141 in SkillEffectConditions)          {
            _iter141.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 152, BuffEffectsModifierHealthMax, a list of BuffEffectModifierHealthMax structs.
      if (BuffEffectsModifierHealthMax != null) {
        field.Name = "buffEffectsModifierHealthMax";
        field.Type = TType.List;
        field.ID = 152;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierHealthMax.Count));
          foreach (BuffEffectModifierHealthMax _iter142 in BuffEffectsModifierHealthMax)          {
            _iter142.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 153, BuffEffectsCannotBeCrit. It is written independently of the cannot-be-healed
      // list that follows.
      if (BuffEffectsCannotBeCrit != null) {
        field.Name = "buffEffectsCannotBeCrit";
        field.Type = TType.List;
        field.ID = 153;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsCannotBeCrit.Count));
          foreach (BuffEffectCannotBeCrit _iter143 in BuffEffectsCannotBeCrit)          {
            _iter143.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 154, BuffEffectsCannotBeHealed, a list of BuffEffectCannotBeHealed structs.
      if (BuffEffectsCannotBeHealed != null) {
        field.Name = "buffEffectsCannotBeHealed";
        field.Type = TType.List;
        field.ID = 154;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsCannotBeHealed.Count));
          foreach (BuffEffectCannotBeHealed _iter144 in BuffEffectsCannotBeHealed)          {
            _iter144.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 155 starts more condition lists, 155 to 158, each optional.
      if (SkillEffectConditionsCharacterProfile != null) {
        field.Name = "skillEffectConditionsCharacterProfile";
        field.Type = TType.List;
        field.ID = 155;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsCharacterProfile.Count));
          foreach (SkillEffectConditionCharacterProfile _iter145 in SkillEffectConditionsCharacterProfile)          {
            _iter145.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 156, SkillEffectConditionsFocusAction. Each entry is one nested struct.
      if (SkillEffectConditionsFocusAction != null) {
        field.Name = "skillEffectConditionsFocusAction";
        field.Type = TType.List;
        field.ID = 156;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsFocusAction.Count));
          foreach (SkillEffectConditionFocusAction _iter146 in SkillEffectConditionsFocusAction)          {
            _iter146.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 157, SkillEffectConditionsHealthRatio, a list of SkillEffectConditionHealthRatio
      // structs.
      if (SkillEffectConditionsHealthRatio != null) {
        field.Name = "skillEffectConditionsHealthRatio";
        field.Type = TType.List;
        field.ID = 157;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsHealthRatio.Count));
          foreach (SkillEffectConditionHealthRatio _iter147 in SkillEffectConditionsHealthRatio)          {
            _iter147.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 158, SkillEffectConditionsAttackType. Its count is written before its elements.
      if (SkillEffectConditionsAttackType != null) {
        field.Name = "skillEffectConditionsAttackType";
        field.Type = TType.List;
        field.ID = 158;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsAttackType.Count));
          foreach (SkillEffectConditionAttackType _iter148 in SkillEffectConditionsAttackType)          {
            _iter148.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 159, CharacterSkins, a list of CharacterSkin structs.
      if (CharacterSkins != null) {
        field.Name = "characterSkins";
        field.Type = TType.List;
        field.ID = 159;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterSkins.Count));
          foreach (CharacterSkin _iter149 in CharacterSkins)          {
            _iter149.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 160, PromotionDatas. Promotion triggers are a separate field, 165.
      if (PromotionDatas != null) {
        field.Name = "promotionDatas";
        field.Type = TType.List;
        field.ID = 160;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PromotionDatas.Count));
          foreach (PromotionData _iter150 in PromotionDatas)          {
            _iter150.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 161, BuffEffectsModifierAoE, a list of BuffEffectModifierAoE structs.
      if (BuffEffectsModifierAoE != null) {
        field.Name = "buffEffectsModifierAoE";
        field.Type = TType.List;
        field.ID = 161;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectsModifierAoE.Count));
          foreach (BuffEffectModifierAoE _iter151 in BuffEffectsModifierAoE)          {
            _iter151.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 162, SkillEffectTypesChangeStatForAction. Each entry is written via its own Write.
      if (SkillEffectTypesChangeStatForAction != null) {
        field.Name = "skillEffectTypesChangeStatForAction";
        field.Type = TType.List;
        field.ID = 162;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesChangeStatForAction.Count));
          foreach (SkillEffectTypeChangeStatForAction _iter152 in SkillEffectTypesChangeStatForAction)          {
            _iter152.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 163, StatsTypeInfos, a list of StatsTypeInfo structs.
      if (StatsTypeInfos != null) {
        field.Name = "statsTypeInfos";
        field.Type = TType.List;
        field.ID = 163;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StatsTypeInfos.Count));
          foreach (StatsTypeInfo _iter153 in StatsTypeInfos)          {
            _iter153.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 164, PrefightTips. It is separate from LoadingTips (53).
      if (PrefightTips != null) {
        field.Name = "prefightTips";
        field.Type = TType.List;
        field.ID = 164;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PrefightTips.Count));
          foreach (PrefightTip _iter154 in PrefightTips)          {
            _iter154.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 165, PromotionTriggers, a list of PromotionTrigger structs.
      if (PromotionTriggers != null) {
        field.Name = "promotionTriggers";
        field.Type = TType.List;
        field.ID = 165;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PromotionTriggers.Count));
          foreach (PromotionTrigger _iter155 in PromotionTriggers)          {
            _iter155.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 166, RefreshCostInfos. A null list leaves the field out.
      if (RefreshCostInfos != null) {
        field.Name = "refreshCostInfos";
        field.Type = TType.List;
        field.ID = 166;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RefreshCostInfos.Count));
          foreach (RefreshCostInfo _iter156 in RefreshCostInfos)          {
            _iter156.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 167, SkillEffectConditionsWeaponType, a list of SkillEffectConditionWeaponType
      // structs.
      if (SkillEffectConditionsWeaponType != null) {
        field.Name = "skillEffectConditionsWeaponType";
        field.Type = TType.List;
        field.ID = 167;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsWeaponType.Count));
          foreach (SkillEffectConditionWeaponType _iter157 in SkillEffectConditionsWeaponType)          {
            _iter157.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 168, SkillEffectConditionsBuffType. Each element is one nested struct.
      if (SkillEffectConditionsBuffType != null) {
        field.Name = "skillEffectConditionsBuffType";
        field.Type = TType.List;
        field.ID = 168;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionsBuffType.Count));
          foreach (SkillEffectConditionBuffType _iter158 in SkillEffectConditionsBuffType)          {
            _iter158.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 169, SkillEffectTypesHealMultiplier, the heal counterpart of field 147.
      if (SkillEffectTypesHealMultiplier != null) {
        field.Name = "skillEffectTypesHealMultiplier";
        field.Type = TType.List;
        field.ID = 169;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypesHealMultiplier.Count));
          foreach (SkillEffectTypeHealMultiplier _iter159 in SkillEffectTypesHealMultiplier)          {
            _iter159.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 170. AdvancedFightRules is both the property and the element type name.
      if (AdvancedFightRules != null) {
        field.Name = "advancedFightRules";
        field.Type = TType.List;
        field.ID = 170;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AdvancedFightRules.Count));
          foreach (AdvancedFightRules _iter160 in AdvancedFightRules)          {
            _iter160.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Fields 171 to 174 are fight-condition lists, each written only when non-null.
      if (FightConditionsCharacter != null) {
        field.Name = "fightConditionsCharacter";
        field.Type = TType.List;
        field.ID = 171;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightConditionsCharacter.Count));
          foreach (FightConditionCharacter _iter161 in FightConditionsCharacter)          {
            _iter161.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 172, FightConditionCharacterTypesRarityMin, a list of
      // FightConditionCharacterTypeRarityMin structs.
      if (FightConditionCharacterTypesRarityMin != null) {
        field.Name = "fightConditionCharacterTypesRarityMin";
        field.Type = TType.List;
        field.ID = 172;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightConditionCharacterTypesRarityMin.Count));
          foreach (FightConditionCharacterTypeRarityMin _iter162 in FightConditionCharacterTypesRarityMin)          {
            _iter162.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 173, FightConditionCharacterTypesProfile. Each entry is written in list order.
      if (FightConditionCharacterTypesProfile != null) {
        field.Name = "fightConditionCharacterTypesProfile";
        field.Type = TType.List;
        field.ID = 173;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightConditionCharacterTypesProfile.Count));
          foreach (FightConditionCharacterTypeProfile _iter163 in FightConditionCharacterTypesProfile)          {
            _iter163.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 174. The wire name string keeps the capital initial as written, and the elements are
      // FightConditionCharacterTypeId structs.
      if (FightConditionCharacterTypesId != null) {
        field.Name = "FightConditionCharacterTypesId";
        field.Type = TType.List;
        field.ID = 174;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightConditionCharacterTypesId.Count));
          foreach (FightConditionCharacterTypeId _iter164 in FightConditionCharacterTypesId)          {
            _iter164.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Fields 175 to 179 are fight-rule lists. In each of these blocks the property and element
      // type share one name.
      if (FightRuleMaxActions != null) {
        field.Name = "fightRuleMaxActions";
        field.Type = TType.List;
        field.ID = 175;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightRuleMaxActions.Count));
          foreach (FightRuleMaxActions _iter165 in FightRuleMaxActions)          {
            _iter165.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 176, FightRuleMaxTime. Both the list property and the element type are named
      // FightRuleMaxTime.
      if (FightRuleMaxTime != null) {
        field.Name = "fightRuleMaxTime";
        field.Type = TType.List;
        field.ID = 176;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightRuleMaxTime.Count));
          foreach (FightRuleMaxTime _iter166 in FightRuleMaxTime)          {
            _iter166.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 177, FightRuleBannedAbilityTypes, with the same property and type name.
      if (FightRuleBannedAbilityTypes != null) {
        field.Name = "fightRuleBannedAbilityTypes";
        field.Type = TType.List;
        field.ID = 177;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightRuleBannedAbilityTypes.Count));
          foreach (FightRuleBannedAbilityTypes _iter167 in FightRuleBannedAbilityTypes)          {
            _iter167.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 178, FightRulePermaBuff. The property and the element type share this name.
      if (FightRulePermaBuff != null) {
        field.Name = "fightRulePermaBuff";
        field.Type = TType.List;
        field.ID = 178;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightRulePermaBuff.Count));
          foreach (FightRulePermaBuff _iter168 in FightRulePermaBuff)          {
            _iter168.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 179, FightRuleExoticTiles, the last fight-rule list.
      if (FightRuleExoticTiles != null) {
        field.Name = "fightRuleExoticTiles";
        field.Type = TType.List;
        field.ID = 179;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, FightRuleExoticTiles.Count));
          foreach (FightRuleExoticTiles _iter169 in FightRuleExoticTiles)          {
            _iter169.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 180, StoreCurrencyConversionBrackets, is the highest ID written. Any new field
      // placed after it keeps the ascending order.
      if (StoreCurrencyConversionBrackets != null) {
        field.Name = "storeCurrencyConversionBrackets";
        field.Type = TType.List;
        field.ID = 180;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StoreCurrencyConversionBrackets.Count));
          foreach (StoreCurrencyConversionBracket _iter170 in StoreCurrencyConversionBrackets)          {
            _iter170.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Marks that no more fields follow. Without it, a reader would try to read the next bytes as
      // another field header.
      oprot.WriteFieldStop();
      // Closes the struct opened at the start. Each element write has done the same for its own
      // struct, so all begin and end calls balance.
      oprot.WriteStructEnd();
    }
  }
}
