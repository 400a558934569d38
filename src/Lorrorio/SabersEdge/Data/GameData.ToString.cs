/*
 * Renders a GameData instance as one readable line that lists each configuration field currently
 * holding a value. ToString checks the fields in a fixed order and writes a field only when its
 * reference is non-null and its matching flag in __isset is true, so values never assigned, or
 * assigned null, are left out. A local boolean records whether anything has been written yet, and
 * that decides when a ", " separator goes before the next entry. Each value goes through
 * StringBuilder.Append(object), so the text shown for a field is whatever that value's own
 * ToString produces. The method only reads the instance and needs no particular call order.
 */
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  public partial class GameData : TAbstractBase {
    /// <summary>
    /// Overrides the object ToString reached through TAbstractBase. The result is "GameData(", then
    /// zero or more "Name: value" entries joined by ", ", then ")". An instance with no set fields
    /// yields "GameData()". Fields and flags are read but never written, so calling this does not
    /// change the instance.
    /// </summary>
    public override string ToString() {
      // The builder starts with the type name and opening parenthesis, so the result begins with
      // "GameData(" whichever fields are set. The closing parenthesis is added only after every
      // field check has run.
      var __sb = new StringBuilder("GameData(");
      // __first stays true until the first entry is written. It is the only thing that keeps a ",
      // " from landing right after the opening parenthesis. For example, if only Regions is set,
      // every block before it is skipped, the Regions block sees __first still true and writes no
      // separator, and the result is "GameData(Regions: " plus its value and ")".
      bool __first = true;
      // Both tests must pass. A non-null reference whose __isset flag is false is skipped, and so
      // is a true flag whose reference is null. Of the four combinations, only non-null with the
      // flag true writes an entry.
      if(IAPItems != null && __isset.iAPItems) {
        // The separator is written before an entry, never after one, so the output never ends in a
        // dangling ", ". In this first block __first is still true, so the branch cannot fire
        // here. Because every block has the same shape, any block can be moved without changing
        // how separators are placed.
        if(!__first) { __sb.Append(", "); }
        // __first is cleared only after the separator decision above, so every later block that
        // writes an entry adds a separator first.
        __first = false;
        // The label is a string literal and is not derived from the property. If the property is
        // renamed, this text stays the same until it is edited to match.
        __sb.Append("IAPItems: ");
        // Append(object) writes the value's ToString result. For a collection, the text depends on
        // whether that type overrides ToString, so nested contents may or may not appear.
        __sb.Append(IAPItems);
      }
      // Every following block repeats the same steps: test reference and flag, add a separator
      // unless nothing has been written yet, clear __first, then write the label and the value.
      // Block order is output order, so GameConfigurations is listed after IAPItems whenever both
      // are set.
      if(GameConfigurations != null && __isset.gameConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameConfigurations: ");
        __sb.Append(GameConfigurations);
      }
      // Worked example: IAPItems and UnlockConfigurations are set and GameConfigurations is not.
      // The first block writes "IAPItems: A" and clears __first. The second block is skipped. This
      // block writes ", UnlockConfigurations: B". The result is "GameData(IAPItems: A,
      // UnlockConfigurations: B)", where A and B are the values' own text.
      if(UnlockConfigurations != null && __isset.unlockConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockConfigurations: ");
        __sb.Append(UnlockConfigurations);
      }
      // A field whose flag is true but whose reference is null is skipped here with no marker. The
      // output therefore cannot tell a field set to null from one never set.
      if(GameplayConfigurations != null && __isset.gameplayConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameplayConfigurations: ");
        __sb.Append(GameplayConfigurations);
      }
      // Only null is excluded. An empty collection, or an object with no content, still passes the
      // check and is written with its label, followed by whatever that empty value's ToString
      // returns.
      if(EnvironmentsConfigurations != null && __isset.environmentsConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnvironmentsConfigurations: ");
        __sb.Append(EnvironmentsConfigurations);
      }
      // Skipped blocks leave __first untouched. Any number of unset fields between two set ones
      // still leaves exactly one ", " between the two written entries.
      if(NotificationConfigurations != null && __isset.notificationConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotificationConfigurations: ");
        __sb.Append(NotificationConfigurations);
      }
      // The property is read twice in each block: once in the null test and once in Append. The
      // text written comes from the second read.
      if(RewardsConfigurations != null && __isset.rewardsConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardsConfigurations: ");
        __sb.Append(RewardsConfigurations);
      }
      // The label is the property name followed by ": ", so each entry in the output maps back to
      // its property by that exact name.
      if(EncounterConfigurations != null && __isset.encounterConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterConfigurations: ");
        __sb.Append(EncounterConfigurations);
      }
      // Blocks run in source order, so RandomEncounterConfigurations is listed after
      // EncounterConfigurations whenever both are present. For example: "EncounterConfigurations:
      // X, RandomEncounterConfigurations: Y".
      if(RandomEncounterConfigurations != null && __isset.randomEncounterConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterConfigurations: ");
        __sb.Append(RandomEncounterConfigurations);
      }
      // Each condition reads only its own field and flag. No block depends on another field's
      // value, so any subset of fields can appear.
      if(AIConfigurations != null && __isset.aIConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AIConfigurations: ");
        __sb.Append(AIConfigurations);
      }
      // StringBuilder enlarges its buffer as entries are added. This method sets no limit on how
      // many entries are written or how long a value's text may be.
      if(CommandConfigurations != null && __isset.commandConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CommandConfigurations: ");
        __sb.Append(CommandConfigurations);
      }
      // The value text is not escaped. If a value's ToString contains ", " or ")", the output
      // cannot be split back into entries reliably by those characters alone.
      if(CharacterConfigurations != null && __isset.characterConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterConfigurations: ");
        __sb.Append(CharacterConfigurations);
      }
      // Each separator is written by the later entry's block, not the earlier one. Removing a
      // block therefore never leaves a stray comma behind.
      if(ExoticCurrencyConfigurations != null && __isset.exoticCurrencyConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExoticCurrencyConfigurations: ");
        __sb.Append(ExoticCurrencyConfigurations);
      }
      // Inserting a new field's block between existing ones changes only where that entry appears.
      // The separator logic needs no change, because it depends solely on __first.
      if(GearConfigurations != null && __isset.gearConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearConfigurations: ");
        __sb.Append(GearConfigurations);
      }
      // Worked example: if RarityLevelConfigurations is the only set field, every earlier block is
      // skipped and __first is still true on arrival here. The result is
      // "GameData(RarityLevelConfigurations: " followed by the value and ")".
      if(RarityLevelConfigurations != null && __isset.rarityLevelConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevelConfigurations: ");
        __sb.Append(RarityLevelConfigurations);
      }
      // This method reads each flag but never sets one. An entry appears only if its flag was
      // already true when ToString was called.
      if(WeaponTypeLevelVisuals != null && __isset.weaponTypeLevelVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeaponTypeLevelVisuals: ");
        __sb.Append(WeaponTypeLevelVisuals);
      }
      // Value null with the flag false, value null with the flag true, and value non-null with the
      // flag false all skip this block. Only a non-null value with a true flag produces
      // "GearVisuals: " and its text.
      if(GearVisuals != null && __isset.gearVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearVisuals: ");
        __sb.Append(GearVisuals);
      }
      // The text is built fresh on every call. Two calls on an unchanged instance give equal
      // strings as long as each value's own ToString returns the same text each time.
      if(RankConfigurations != null && __isset.rankConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RankConfigurations: ");
        __sb.Append(RankConfigurations);
      }
      // LootTables follows RankConfigurations and comes before the weight tables. Those are listed
      // in the order LootTypeWeights, RarityLevelLootWeights, WeaponTypeLootWeights.
      if(LootTables != null && __isset.lootTables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootTables: ");
        __sb.Append(LootTables);
      }
      // Between two written entries the text is exactly a comma and one space. Each label ends in
      // a colon and one space, so this entry reads "LootTypeWeights: " followed directly by the
      // value.
      if(LootTypeWeights != null && __isset.lootTypeWeights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootTypeWeights: ");
        __sb.Append(LootTypeWeights);
      }
      // Counting rule: if n fields pass their checks, the output holds n labels and n − 1
      // separators. With n = 3, that is three "Name: value" entries and two ", " strings.
      if(RarityLevelLootWeights != null && __isset.rarityLevelLootWeights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevelLootWeights: ");
        __sb.Append(RarityLevelLootWeights);
      }
      // If only LootTypeWeights and WeaponTypeLootWeights are set, RarityLevelLootWeights writes
      // nothing. The two entries then sit next to each other, joined by a single separator.
      if(WeaponTypeLootWeights != null && __isset.weaponTypeLootWeights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeaponTypeLootWeights: ");
        __sb.Append(WeaponTypeLootWeights);
      }
      // No value text is shortened, so the whole of a large value such as Quests is copied into
      // the result and the string can become long.
      if(Quests != null && __isset.quests) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quests: ");
        __sb.Append(Quests);
      }
      // GridConfigurations and GridFaceConfigurations are checked independently. Either can appear
      // without the other.
      if(GridConfigurations != null && __isset.gridConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GridConfigurations: ");
        __sb.Append(GridConfigurations);
      }
      if(GridFaceConfigurations != null && __isset.gridFaceConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GridFaceConfigurations: ");
        __sb.Append(GridFaceConfigurations);
      }
      // Encounters, Locations and Regions are listed in that order when present. Each needs only
      // its own non-null value and true flag.
      if(Encounters != null && __isset.encounters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Encounters: ");
        __sb.Append(Encounters);
      }
      if(Locations != null && __isset.locations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Locations: ");
        __sb.Append(Locations);
      }
      if(Regions != null && __isset.regions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Regions: ");
        __sb.Append(Regions);
      }
      // Dialogues comes before DialogueElements in the output. That fixed order lets two outputs
      // be compared entry by entry.
      if(Dialogues != null && __isset.dialogues) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dialogues: ");
        __sb.Append(Dialogues);
      }
      if(DialogueElements != null && __isset.dialogueElements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DialogueElements: ");
        __sb.Append(DialogueElements);
      }
      // Nothing here catches exceptions. If a value's ToString throws while being appended, the
      // exception reaches the caller and no partial string is returned.
      if(AIDifficulties != null && __isset.aIDifficulties) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AIDifficulties: ");
        __sb.Append(AIDifficulties);
      }
      // All entries go into one builder, so the work grows with the total output length rather
      // than rebuilding a string for each entry.
      if(Enemies != null && __isset.enemies) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Enemies: ");
        __sb.Append(Enemies);
      }
      if(ActionModifiers != null && __isset.actionModifiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionModifiers: ");
        __sb.Append(ActionModifiers);
      }
      // Characters has its own label and is separate from the CharacterConfigurations entry
      // written earlier. Both may appear in one output.
      if(Characters != null && __isset.characters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Characters: ");
        __sb.Append(Characters);
      }
      if(OffensiveSkills != null && __isset.offensiveSkills) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OffensiveSkills: ");
        __sb.Append(OffensiveSkills);
      }
      // Currencies, and the later CustomCurrencies and CurrencyVisuals, are independent blocks.
      // Their values are written side by side; none is merged into another.
      if(Currencies != null && __isset.currencies) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Currencies: ");
        __sb.Append(Currencies);
      }
      if(Factions != null && __isset.factions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Factions: ");
        __sb.Append(Factions);
      }
      if(SpecialTypes != null && __isset.specialTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialTypes: ");
        __sb.Append(SpecialTypes);
      }
      if(WeaponTypes != null && __isset.weaponTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeaponTypes: ");
        __sb.Append(WeaponTypes);
      }
      if(TileWeights != null && __isset.tileWeights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TileWeights: ");
        __sb.Append(TileWeights);
      }
      // A value whose ToString returns an empty string still gets its label. For example,
      // "TileTypes: " is followed directly by the next separator or the closing parenthesis.
      if(TileTypes != null && __isset.tileTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TileTypes: ");
        __sb.Append(TileTypes);
      }
      if(FocusCameraTypes != null && __isset.focusCameraTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FocusCameraTypes: ");
        __sb.Append(FocusCameraTypes);
      }
      // CombatStatsRatios is listed before CombatStats. The two are checked separately, so a
      // ratios entry can appear with no CombatStats entry.
      if(CombatStatsRatios != null && __isset.combatStatsRatios) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CombatStatsRatios: ");
        __sb.Append(CombatStatsRatios);
      }
      if(CombatStats != null && __isset.combatStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CombatStats: ");
        __sb.Append(CombatStats);
      }
      if(LocalizationInfos != null && __isset.localizationInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationInfos: ");
        __sb.Append(LocalizationInfos);
      }
      // LootPacks is far from LootPackPurchaseLimitConfigurations and LootPackOptions in the
      // output, because order follows the blocks, not the similarity of the names.
      if(LootPacks != null && __isset.lootPacks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootPacks: ");
        __sb.Append(LootPacks);
      }
      if(StoreConfigurations != null && __isset.storeConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoreConfigurations: ");
        __sb.Append(StoreConfigurations);
      }
      if(LoadingTips != null && __isset.loadingTips) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LoadingTips: ");
        __sb.Append(LoadingTips);
      }
      if(UpgradeConfigurations != null && __isset.upgradeConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeConfigurations: ");
        __sb.Append(UpgradeConfigurations);
      }
      if(LootPreviews != null && __isset.lootPreviews) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootPreviews: ");
        __sb.Append(LootPreviews);
      }
      // AchievementsData has the same single-field check as every other block. Its entry appears
      // only when this field itself is non-null and flagged.
      if(AchievementsData != null && __isset.achievementsData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementsData: ");
        __sb.Append(AchievementsData);
      }
      if(NotifiersConfigurations != null && __isset.notifiersConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotifiersConfigurations: ");
        __sb.Append(NotifiersConfigurations);
      }
      if(RandomEncounterLevelRanges != null && __isset.randomEncounterLevelRanges) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterLevelRanges: ");
        __sb.Append(RandomEncounterLevelRanges);
      }
      if(UiConfigurations != null && __isset.uiConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UiConfigurations: ");
        __sb.Append(UiConfigurations);
      }
      if(NotificationDescriptions != null && __isset.notificationDescriptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotificationDescriptions: ");
        __sb.Append(NotificationDescriptions);
      }
      // From here, BuffDatas, BuffInfos and a run of BuffEffects entries are written. Each has its
      // own flag, so any mix of them can be present in one output.
      if(BuffDatas != null && __isset.buffDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffDatas: ");
        __sb.Append(BuffDatas);
      }
      if(BuffInfos != null && __isset.buffInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffInfos: ");
        __sb.Append(BuffInfos);
      }
      if(BuffEffectsCannotBeBuffed != null && __isset.buffEffectsCannotBeBuffed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsCannotBeBuffed: ");
        __sb.Append(BuffEffectsCannotBeBuffed);
      }
      if(BuffEffectsCannotBeTargeted != null && __isset.buffEffectsCannotBeTargeted) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsCannotBeTargeted: ");
        __sb.Append(BuffEffectsCannotBeTargeted);
      }
      if(BuffEffectsDmgAtEndOfTurn != null && __isset.buffEffectsDmgAtEndOfTurn) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsDmgAtEndOfTurn: ");
        __sb.Append(BuffEffectsDmgAtEndOfTurn);
      }
      if(BuffEffectsDmgSelfOnAbility != null && __isset.buffEffectsDmgSelfOnAbility) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsDmgSelfOnAbility: ");
        __sb.Append(BuffEffectsDmgSelfOnAbility);
      }
      if(BuffEffectsForceAbilityType != null && __isset.buffEffectsForceAbilityType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsForceAbilityType: ");
        __sb.Append(BuffEffectsForceAbilityType);
      }
      if(BuffEffectsForceTarget != null && __isset.buffEffectsForceTarget) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsForceTarget: ");
        __sb.Append(BuffEffectsForceTarget);
      }
      if(BuffEffectsHealAtEndOfTurn != null && __isset.buffEffectsHealAtEndOfTurn) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsHealAtEndOfTurn: ");
        __sb.Append(BuffEffectsHealAtEndOfTurn);
      }
      if(BuffEffectsModifierReceivedDmg != null && __isset.buffEffectsModifierReceivedDmg) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierReceivedDmg: ");
        __sb.Append(BuffEffectsModifierReceivedDmg);
      }
      if(BuffEffectsModifierReceivedHeal != null && __isset.buffEffectsModifierReceivedHeal) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierReceivedHeal: ");
        __sb.Append(BuffEffectsModifierReceivedHeal);
      }
      if(BuffEffectsModifierReceivedShield != null && __isset.buffEffectsModifierReceivedShield) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierReceivedShield: ");
        __sb.Append(BuffEffectsModifierReceivedShield);
      }
      if(BuffEffectsModifierShieldMax != null && __isset.buffEffectsModifierShieldMax) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierShieldMax: ");
        __sb.Append(BuffEffectsModifierShieldMax);
      }
      // The flag checked here is __isset.BuffEffectsModifierStat, with a capital first letter. A
      // search for the lower-camel form will not find this block's flag.
      if(BuffEffectsModifierStat != null && __isset.BuffEffectsModifierStat) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierStat: ");
        __sb.Append(BuffEffectsModifierStat);
      }
      if(BuffEffectsPreventAbilityType != null && __isset.buffEffectsPreventAbilityType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsPreventAbilityType: ");
        __sb.Append(BuffEffectsPreventAbilityType);
      }
      // Skills comes before SkillEffects, and then the SkillEffectTypes run. Entries appear in
      // that sequence when present.
      if(Skills != null && __isset.skills) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Skills: ");
        __sb.Append(Skills);
      }
      if(SkillEffects != null && __isset.skillEffects) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffects: ");
        __sb.Append(SkillEffects);
      }
      if(SkillEffectTypesApplyBuff != null && __isset.skillEffectTypesApplyBuff) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesApplyBuff: ");
        __sb.Append(SkillEffectTypesApplyBuff);
      }
      if(SkillEffectTypesDamage != null && __isset.skillEffectTypesDamage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesDamage: ");
        __sb.Append(SkillEffectTypesDamage);
      }
      if(SkillEffectTypesDamageStatic != null && __isset.skillEffectTypesDamageStatic) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesDamageStatic: ");
        __sb.Append(SkillEffectTypesDamageStatic);
      }
      if(SkillEffectTypesDefense != null && __isset.skillEffectTypesDefense) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesDefense: ");
        __sb.Append(SkillEffectTypesDefense);
      }
      if(SkillEffectTypesDefenseStatic != null && __isset.skillEffectTypesDefenseStatic) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesDefenseStatic: ");
        __sb.Append(SkillEffectTypesDefenseStatic);
      }
      if(SkillEffectTypesHeal != null && __isset.skillEffectTypesHeal) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesHeal: ");
        __sb.Append(SkillEffectTypesHeal);
      }
      if(SkillEffectTypesHealStatic != null && __isset.skillEffectTypesHealStatic) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesHealStatic: ");
        __sb.Append(SkillEffectTypesHealStatic);
      }
      if(SkillEffectTypesMove != null && __isset.skillEffectTypesMove) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesMove: ");
        __sb.Append(SkillEffectTypesMove);
      }
      if(SkillEffectTypesOvercharge != null && __isset.skillEffectTypesOvercharge) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesOvercharge: ");
        __sb.Append(SkillEffectTypesOvercharge);
      }
      if(SkillEffectTypesRemoveBuffs != null && __isset.skillEffectTypesRemoveBuffs) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesRemoveBuffs: ");
        __sb.Append(SkillEffectTypesRemoveBuffs);
      }
      if(SkillEffectTypesRemoveShield != null && __isset.skillEffectTypesRemoveShield) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesRemoveShield: ");
        __sb.Append(SkillEffectTypesRemoveShield);
      }
      // BuffEffectsRemoveActionPoints is placed after the SkillEffectTypes run rather than with
      // the other BuffEffects blocks. In the output it follows SkillEffectTypesRemoveShield.
      if(BuffEffectsRemoveActionPoints != null && __isset.buffEffectsRemoveActionPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsRemoveActionPoints: ");
        __sb.Append(BuffEffectsRemoveActionPoints);
      }
      if(SkillLevelsInfos != null && __isset.skillLevelsInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillLevelsInfos: ");
        __sb.Append(SkillLevelsInfos);
      }
      if(QuestEntitiesData != null && __isset.questEntitiesData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("QuestEntitiesData: ");
        __sb.Append(QuestEntitiesData);
      }
      if(CharacterUpgradeRequirements != null && __isset.characterUpgradeRequirements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterUpgradeRequirements: ");
        __sb.Append(CharacterUpgradeRequirements);
      }
      if(CharacterTypeLootWeight != null && __isset.characterTypeLootWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterTypeLootWeight: ");
        __sb.Append(CharacterTypeLootWeight);
      }
      if(CharacterLootWeight != null && __isset.characterLootWeight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterLootWeight: ");
        __sb.Append(CharacterLootWeight);
      }
      // The flag for RandomEncounterTitles is spelled exactly like the property, capital first
      // letter included. It is still this field's own flag.
      if(RandomEncounterTitles != null && __isset.RandomEncounterTitles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterTitles: ");
        __sb.Append(RandomEncounterTitles);
      }
      // The DailyBounty entries start here: DailyBountiesDatas, then DailyBountyDatas, then the
      // DailyBountyType entries, each gated only by its own value and flag.
      if(DailyBountiesDatas != null && __isset.dailyBountiesDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountiesDatas: ");
        __sb.Append(DailyBountiesDatas);
      }
      if(DailyBountyDatas != null && __isset.dailyBountyDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyDatas: ");
        __sb.Append(DailyBountyDatas);
      }
      if(DailyBountyTypeUseGachaDatas != null && __isset.dailyBountyTypeUseGachaDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeUseGachaDatas: ");
        __sb.Append(DailyBountyTypeUseGachaDatas);
      }
      if(DailyBountyTypeUseForgeDatas != null && __isset.dailyBountyTypeUseForgeDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeUseForgeDatas: ");
        __sb.Append(DailyBountyTypeUseForgeDatas);
      }
      if(DailyBountyTypeEnterQuestDatas != null && __isset.dailyBountyTypeEnterQuestDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeEnterQuestDatas: ");
        __sb.Append(DailyBountyTypeEnterQuestDatas);
      }
      if(DailyBountyTypeWinQuestDatas != null && __isset.dailyBountyTypeWinQuestDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeWinQuestDatas: ");
        __sb.Append(DailyBountyTypeWinQuestDatas);
      }
      if(DailyBountyTypeEquipItemDatas != null && __isset.dailyBountyTypeEquipItemDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeEquipItemDatas: ");
        __sb.Append(DailyBountyTypeEquipItemDatas);
      }
      if(DailyBountyTypeUpgradeSkillDatas != null && __isset.dailyBountyTypeUpgradeSkillDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeUpgradeSkillDatas: ");
        __sb.Append(DailyBountyTypeUpgradeSkillDatas);
      }
      // DailyBountyTypeCompleteBountiesDatas is the last of the DailyBountyType entries. The next
      // entry, if any, is UnlockRequirementAIDifficultyData.
      if(DailyBountyTypeCompleteBountiesDatas != null && __isset.dailyBountyTypeCompleteBountiesDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeCompleteBountiesDatas: ");
        __sb.Append(DailyBountyTypeCompleteBountiesDatas);
      }
      if(UnlockRequirementAIDifficultyData != null && __isset.unlockRequirementAIDifficultyData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockRequirementAIDifficultyData: ");
        __sb.Append(UnlockRequirementAIDifficultyData);
      }
      if(PowerRegulators != null && __isset.powerRegulators) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PowerRegulators: ");
        __sb.Append(PowerRegulators);
      }
      if(RandomEncounterDialogues != null && __isset.randomEncounterDialogues) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterDialogues: ");
        __sb.Append(RandomEncounterDialogues);
      }
      // MultiplayerEventDatas, MultiplayerEventRewardDatas and MultiplayerEventCostDatas follow
      // one another here. Any of them can be absent without shifting the others' relative order.
      if(MultiplayerEventDatas != null && __isset.multiplayerEventDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerEventDatas: ");
        __sb.Append(MultiplayerEventDatas);
      }
      if(MultiplayerEventRewardDatas != null && __isset.multiplayerEventRewardDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerEventRewardDatas: ");
        __sb.Append(MultiplayerEventRewardDatas);
      }
      if(MultiplayerEventCostDatas != null && __isset.multiplayerEventCostDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerEventCostDatas: ");
        __sb.Append(MultiplayerEventCostDatas);
      }
      // RewardCharacters, RewardGears, Rewards and RewardRequestWhiteList are written in that
      // order when present.
      if(RewardCharacters != null && __isset.rewardCharacters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardCharacters: ");
        __sb.Append(RewardCharacters);
      }
      if(RewardGears != null && __isset.rewardGears) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardGears: ");
        __sb.Append(RewardGears);
      }
      if(Rewards != null && __isset.rewards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rewards: ");
        __sb.Append(Rewards);
      }
      if(RewardRequestWhiteList != null && __isset.rewardRequestWhiteList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardRequestWhiteList: ");
        __sb.Append(RewardRequestWhiteList);
      }
      // BuffEffectsModifierSpeedRatio sits here, apart from the other BuffEffectsModifier entries.
      // Its entry follows RewardRequestWhiteList when both are set.
      if(BuffEffectsModifierSpeedRatio != null && __isset.buffEffectsModifierSpeedRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierSpeedRatio: ");
        __sb.Append(BuffEffectsModifierSpeedRatio);
      }
      if(ScenarioTypes != null && __isset.scenarioTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ScenarioTypes: ");
        __sb.Append(ScenarioTypes);
      }
      if(LootPackPurchaseLimitConfigurations != null && __isset.lootPackPurchaseLimitConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootPackPurchaseLimitConfigurations: ");
        __sb.Append(LootPackPurchaseLimitConfigurations);
      }
      if(Subscriptions != null && __isset.subscriptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Subscriptions: ");
        __sb.Append(Subscriptions);
      }
      if(LootPackOptions != null && __isset.lootPackOptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootPackOptions: ");
        __sb.Append(LootPackOptions);
      }
      // This flag is also spelled with a capital first letter. The entry appears long after
      // CharacterLootWeight in the output, because the two blocks are far apart.
      if(CharacterLootWeightLists != null && __isset.CharacterLootWeightLists) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterLootWeightLists: ");
        __sb.Append(CharacterLootWeightLists);
      }
      if(CustomCurrencies != null && __isset.customCurrencies) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomCurrencies: ");
        __sb.Append(CustomCurrencies);
      }
      if(CurrencyVisuals != null && __isset.currencyVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrencyVisuals: ");
        __sb.Append(CurrencyVisuals);
      }
      // IAPVisuals is checked against a flag spelled like the property. It is listed well after
      // IAPItems, which is always the first entry when set.
      if(IAPVisuals != null && __isset.IAPVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IAPVisuals: ");
        __sb.Append(IAPVisuals);
      }
      if(LootTableRestrictions != null && __isset.lootTableRestrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootTableRestrictions: ");
        __sb.Append(LootTableRestrictions);
      }
      if(RewardRandoms != null && __isset.rewardRandoms) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardRandoms: ");
        __sb.Append(RewardRandoms);
      }
      // XpPacks, XpPackLootWeights and RewardXpPacks are separate blocks. Each needs its own flag,
      // so an XpPacks entry says nothing about whether the other two appear.
      if(XpPacks != null && __isset.xpPacks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpPacks: ");
        __sb.Append(XpPacks);
      }
      if(XpPackLootWeights != null && __isset.xpPackLootWeights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpPackLootWeights: ");
        __sb.Append(XpPackLootWeights);
      }
      if(RewardXpPacks != null && __isset.rewardXpPacks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardXpPacks: ");
        __sb.Append(RewardXpPacks);
      }
      if(Events != null && __isset.events) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Events: ");
        __sb.Append(Events);
      }
      // BannerAssets is another block whose flag carries the capital first letter of the property
      // name.
      if(BannerAssets != null && __isset.BannerAssets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BannerAssets: ");
        __sb.Append(BannerAssets);
      }
      if(GearSets != null && __isset.gearSets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearSets: ");
        __sb.Append(GearSets);
      }
      if(GearSetRequirements != null && __isset.gearSetRequirements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearSetRequirements: ");
        __sb.Append(GearSetRequirements);
      }
      // The SkillEffectConditions entries are mixed in with SkillEffectTypes entries from here on.
      // Output order follows this sequence, not the grouping by name.
      if(SkillEffectConditionsCriticalHit != null && __isset.skillEffectConditionsCriticalHit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsCriticalHit: ");
        __sb.Append(SkillEffectConditionsCriticalHit);
      }
      if(SkillEffectConditionsFumbled != null && __isset.skillEffectConditionsFumbled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsFumbled: ");
        __sb.Append(SkillEffectConditionsFumbled);
      }
      if(SkillEffectTypesForceTargetForTurn != null && __isset.skillEffectTypesForceTargetForTurn) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesForceTargetForTurn: ");
        __sb.Append(SkillEffectTypesForceTargetForTurn);
      }
      if(SkillEffectConditionsOdds != null && __isset.skillEffectConditionsOdds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsOdds: ");
        __sb.Append(SkillEffectConditionsOdds);
      }
      if(SkillEffectTypesApplyTraitBuff != null && __isset.skillEffectTypesApplyTraitBuff) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesApplyTraitBuff: ");
        __sb.Append(SkillEffectTypesApplyTraitBuff);
      }
      if(SkillEffectTypesBoardSwap != null && __isset.skillEffectTypesBoardSwap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesBoardSwap: ");
        __sb.Append(SkillEffectTypesBoardSwap);
      }
      if(SkillEffectTypesExtraAttack != null && __isset.skillEffectTypesExtraAttack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesExtraAttack: ");
        __sb.Append(SkillEffectTypesExtraAttack);
      }
      if(SkillEffectTypesAttackReversal != null && __isset.skillEffectTypesAttackReversal) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesAttackReversal: ");
        __sb.Append(SkillEffectTypesAttackReversal);
      }
      if(SkillEffectTypesSetSpeed != null && __isset.skillEffectTypesSetSpeed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesSetSpeed: ");
        __sb.Append(SkillEffectTypesSetSpeed);
      }
      if(SkillEffectTypesSpawnExoticTile != null && __isset.skillEffectTypesSpawnExoticTile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesSpawnExoticTile: ");
        __sb.Append(SkillEffectTypesSpawnExoticTile);
      }
      if(SkillEffectTypesDamageMultiplier != null && __isset.skillEffectTypesDamageMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesDamageMultiplier: ");
        __sb.Append(SkillEffectTypesDamageMultiplier);
      }
      // CharacterProfileInfos, CharacterClasses and CharacterTypes are written in that order when
      // present.
      if(CharacterProfileInfos != null && __isset.characterProfileInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterProfileInfos: ");
        __sb.Append(CharacterProfileInfos);
      }
      if(CharacterClasses != null && __isset.characterClasses) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterClasses: ");
        __sb.Append(CharacterClasses);
      }
      if(CharacterTypes != null && __isset.characterTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterTypes: ");
        __sb.Append(CharacterTypes);
      }
      if(SkillEffectConditions != null && __isset.skillEffectConditions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditions: ");
        __sb.Append(SkillEffectConditions);
      }
      // BuffEffectsModifierHealthMax, BuffEffectsCannotBeCrit and BuffEffectsCannotBeHealed come
      // late in the output, after SkillEffectConditions, whatever their similarity to earlier
      // BuffEffects entries.
      if(BuffEffectsModifierHealthMax != null && __isset.buffEffectsModifierHealthMax) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierHealthMax: ");
        __sb.Append(BuffEffectsModifierHealthMax);
      }
      if(BuffEffectsCannotBeCrit != null && __isset.buffEffectsCannotBeCrit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsCannotBeCrit: ");
        __sb.Append(BuffEffectsCannotBeCrit);
      }
      if(BuffEffectsCannotBeHealed != null && __isset.buffEffectsCannotBeHealed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsCannotBeHealed: ");
        __sb.Append(BuffEffectsCannotBeHealed);
      }
      if(SkillEffectConditionsCharacterProfile != null && __isset.skillEffectConditionsCharacterProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsCharacterProfile: ");
        __sb.Append(SkillEffectConditionsCharacterProfile);
      }
      if(SkillEffectConditionsFocusAction != null && __isset.skillEffectConditionsFocusAction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsFocusAction: ");
        __sb.Append(SkillEffectConditionsFocusAction);
      }
      if(SkillEffectConditionsHealthRatio != null && __isset.skillEffectConditionsHealthRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsHealthRatio: ");
        __sb.Append(SkillEffectConditionsHealthRatio);
      }
      if(SkillEffectConditionsAttackType != null && __isset.skillEffectConditionsAttackType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsAttackType: ");
        __sb.Append(SkillEffectConditionsAttackType);
      }
      if(CharacterSkins != null && __isset.characterSkins) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterSkins: ");
        __sb.Append(CharacterSkins);
      }
      if(PromotionDatas != null && __isset.promotionDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionDatas: ");
        __sb.Append(PromotionDatas);
      }
      // BuffEffectsModifierAoE follows PromotionDatas when both are set. It is independent of
      // every other BuffEffectsModifier block.
      if(BuffEffectsModifierAoE != null && __isset.buffEffectsModifierAoE) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectsModifierAoE: ");
        __sb.Append(BuffEffectsModifierAoE);
      }
      if(SkillEffectTypesChangeStatForAction != null && __isset.skillEffectTypesChangeStatForAction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesChangeStatForAction: ");
        __sb.Append(SkillEffectTypesChangeStatForAction);
      }
      if(StatsTypeInfos != null && __isset.statsTypeInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsTypeInfos: ");
        __sb.Append(StatsTypeInfos);
      }
      if(PrefightTips != null && __isset.prefightTips) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrefightTips: ");
        __sb.Append(PrefightTips);
      }
      if(PromotionTriggers != null && __isset.promotionTriggers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionTriggers: ");
        __sb.Append(PromotionTriggers);
      }
      // RefreshCostInfos is followed by two SkillEffectConditions entries and
      // SkillEffectTypesHealMultiplier before the fight-rule group begins.
      if(RefreshCostInfos != null && __isset.refreshCostInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RefreshCostInfos: ");
        __sb.Append(RefreshCostInfos);
      }
      if(SkillEffectConditionsWeaponType != null && __isset.skillEffectConditionsWeaponType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsWeaponType: ");
        __sb.Append(SkillEffectConditionsWeaponType);
      }
      if(SkillEffectConditionsBuffType != null && __isset.skillEffectConditionsBuffType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionsBuffType: ");
        __sb.Append(SkillEffectConditionsBuffType);
      }
      if(SkillEffectTypesHealMultiplier != null && __isset.skillEffectTypesHealMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypesHealMultiplier: ");
        __sb.Append(SkillEffectTypesHealMultiplier);
      }
      // AdvancedFightRules opens the fight group. The FightConditions entries and then the
      // FightRule entries follow in the order shown.
      if(AdvancedFightRules != null && __isset.advancedFightRules) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AdvancedFightRules: ");
        __sb.Append(AdvancedFightRules);
      }
      if(FightConditionsCharacter != null && __isset.fightConditionsCharacter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightConditionsCharacter: ");
        __sb.Append(FightConditionsCharacter);
      }
      if(FightConditionCharacterTypesRarityMin != null && __isset.fightConditionCharacterTypesRarityMin) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightConditionCharacterTypesRarityMin: ");
        __sb.Append(FightConditionCharacterTypesRarityMin);
      }
      if(FightConditionCharacterTypesProfile != null && __isset.fightConditionCharacterTypesProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightConditionCharacterTypesProfile: ");
        __sb.Append(FightConditionCharacterTypesProfile);
      }
      // The flag for FightConditionCharacterTypesId uses the capital spelling of the property
      // name, unlike the two condition blocks before it.
      if(FightConditionCharacterTypesId != null && __isset.FightConditionCharacterTypesId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightConditionCharacterTypesId: ");
        __sb.Append(FightConditionCharacterTypesId);
      }
      // FightRuleMaxActions, FightRuleMaxTime, FightRuleBannedAbilityTypes, FightRulePermaBuff and
      // FightRuleExoticTiles are written in that order when present.
      if(FightRuleMaxActions != null && __isset.fightRuleMaxActions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightRuleMaxActions: ");
        __sb.Append(FightRuleMaxActions);
      }
      if(FightRuleMaxTime != null && __isset.fightRuleMaxTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightRuleMaxTime: ");
        __sb.Append(FightRuleMaxTime);
      }
      if(FightRuleBannedAbilityTypes != null && __isset.fightRuleBannedAbilityTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightRuleBannedAbilityTypes: ");
        __sb.Append(FightRuleBannedAbilityTypes);
      }
      if(FightRulePermaBuff != null && __isset.fightRulePermaBuff) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightRulePermaBuff: ");
        __sb.Append(FightRulePermaBuff);
      }
      if(FightRuleExoticTiles != null && __isset.fightRuleExoticTiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FightRuleExoticTiles: ");
        __sb.Append(FightRuleExoticTiles);
      }
      // This is the last field checked, so StoreCurrencyConversionBrackets is always the final
      // entry when it is set. A separator is written before it only if an earlier block wrote
      // something.
      if(StoreCurrencyConversionBrackets != null && __isset.storeCurrencyConversionBrackets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoreCurrencyConversionBrackets: ");
        __sb.Append(StoreCurrencyConversionBrackets);
      }
      // The closing parenthesis is appended whether or not any entry was written. This is what
      // turns the no-field case into "GameData()".
      __sb.Append(")");
      // Builds the final string from the builder. The builder is local to this call, so each call
      // starts from "GameData(" again.
      return __sb.ToString();
    }
  }
}
