// Stand-in for the game's server (not the maker's code): the store's upgrade transactions on the
// account's characters and gear, priced and limited by the game data (skill levels, the level curve of
// the design configuration, shards per rarity, gear set requirements, the forge's upgrade configuration).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lorrorio.SabersEdge.Data;

namespace GameServer
{
    public static class Upgrades
    {
        public static object Answer(string key, Account account, HttpListenerContext context, GameRules rules)
        {
            switch (key)
            {
                case "POST /store/transaction/skill/upgrade":
                    UpgradeSkill(account, GameServer.Read<ServiceRequestStoreSkillUpgrade>(context), rules);
                    break;
                case "POST /store/transaction/xp/upgrade":
                    UseXpPacks(account, GameServer.Read<ServiceRequestStoreXpUpgrade>(context), rules);
                    break;
                case "POST /store/transaction/character/upgrade":
                    UpgradeRarity(account, GameServer.Read<ServiceRequestBuyCharacterRarityUpgrade>(context).Character_id, rules);
                    break;
                case "POST /store/transaction/gearslots/upgrade":
                    var slots = GameServer.Read<ServiceRequestStoreGearSlotsUpgrade>(context);
                    FillGearSlots(account, account.Character(slots.Character_id), slots.Gear_slot_indices ?? new List<int>(), rules);
                    break;
                case "POST /store/transaction/gearset/upgrade":
                    UpgradeGearSet(account.Character(GameServer.Read<ServiceRequestStoreCharacterUpgrade>(context).Character_id), rules);
                    break;
                case "POST /store/transaction/weapon/upgrade":
                    Forge(account, GameServer.Read<ServiceRequestStoreWeaponUpgrade>(context).Weapon_id, rules);
                    break;
                default:
                    throw new Refusal(404, "no such path");
            }
            return new ServiceResponseStoreTransaction { Profile = account.Profile, Inventory = account.Inventory };
        }

        /// <summary>
        /// Raises one skill level at a time, each at the skill's price for the next level, no further
        /// than the skill's maximum or the levels the character has reached allow (403: the client
        /// reads 406 and 412 as a lack of funds).
        /// </summary>
        private static void UpgradeSkill(Account account, ServiceRequestStoreSkillUpgrade request, GameRules rules)
        {
            CharacterItem character = account.Character(request.Character_id);
            SkillLevelsInfo levels = rules.Find<Skill>(request.Skill_id).SkillLevelsInfo;
            for (int i = 0; i < request.Quantity; i++)
            {
                int level = SkillLevel(character, request.Skill_type);
                if (levels == null || level >= levels.MaxLevel || character.Level < SkillHelper.GetValueForLevel(levels.CharacterLevelRequirements, level + 1))
                    throw new Refusal(403, "skill can't go higher");
                rules.Pay(account, SkillHelper.GetValueForLevel(levels.Costs, level + 1));
                switch (request.Skill_type)
                {
                    case AbilityType.AttackMelee:
                        character.MeleeSkillLevel++;
                        break;
                    case AbilityType.AttackRanged:
                        character.RangedSkillLevel++;
                        break;
                    case AbilityType.Special:
                        character.SpecialSkillLevel++;
                        break;
                    default:
                        character.FactionSkillLevel++;
                        break;
                }
            }
        }

        /// <summary>
        /// The forge fills its material slots with copies of the chosen gear, one upgrade point
        /// each, up to the points its rarity requires, and shows one gear of the next rarity; its
        /// price in doubloons is the same figure of the upgrade configuration. Legendary is the
        /// forge's last rarity. Not enough copies or no higher rarity is refused with 403, a lack
        /// of doubloons with 406.
        /// </summary>
        private static void Forge(Account account, int gearId, GameRules rules)
        {
            GearItem held = account.Gears.FirstOrDefault(g => Account.IdOf(g) == gearId);
            if (held == null)
                throw new Refusal(400, "no such gear");
            int required = rules.Configuration.UpgradeConfiguration.GetXpRequiredForUpgradingGear(held.Rarity);
            if (held.Rarity >= RarityLevel.Legendary || required <= 0)
                throw new Refusal(403, "no higher rarity");
            if (held.Quantity < required)
                throw new Refusal(403, "not enough copies to melt");
            rules.Pay(account, new Currency(required, 0, 0));
            held.Quantity -= required;
            RarityLevel next = held.Rarity + 1;
            GearItem forged = account.Gears.FirstOrDefault(g => g.WeaponTypeId == held.WeaponTypeId && g.Rarity == next);
            if (forged == null)
                account.Gears.Add(forged = account.Register(new GearItem { WeaponTypeId = held.WeaponTypeId, Rarity = next }));
            forged.Quantity++;
            account.Gears.RemoveAll(g => g.Quantity <= 0);
        }

        private static int SkillLevel(CharacterItem character, AbilityType type)
        {
            switch (type)
            {
                case AbilityType.AttackMelee:
                    return character.MeleeSkillLevel;
                case AbilityType.AttackRanged:
                    return character.RangedSkillLevel;
                case AbilityType.Special:
                    return character.SpecialSkillLevel;
                case AbilityType.Faction:
                    return character.FactionSkillLevel;
                default:
                    throw new Refusal(400, "no such skill type");
            }
        }

        /// <summary>
        /// Feeds XP packs the account holds to a character, levelling it along the design
        /// configuration's curve up to its rank's level cap; XP past the cap is lost, as in the game.
        /// </summary>
        private static void UseXpPacks(Account account, ServiceRequestStoreXpUpgrade request, GameRules rules)
        {
            CharacterItem character = account.Character(request.Character_id);
            int xp = 0;
            foreach (KeyValuePair<string, int> used in request.Xp_pack_quantities_by_id ?? new Dictionary<string, int>())
            {
                XpPackItem held = account.XpPacks.FirstOrDefault(x => x.StaticId == used.Key);
                if (used.Value < 0 || held == null || held.Quantity < used.Value)
                    throw new Refusal(406, "not enough XP packs");
                held.Quantity -= used.Value;
                xp += rules.Find<XpPack>(used.Key).Value * used.Value;
            }
            account.XpPacks.RemoveAll(x => x.Quantity == 0);
            rules.GainXp(account, character, xp);
        }

        /// <summary>
        /// Spends a character's shards: the unlock count joins a locked character to the crew,
        /// the count of its rarity raises it to the next rarity.
        /// </summary>
        private static void UpgradeRarity(Account account, int characterId, GameRules rules)
        {
            CharacterItem character = account.Characters.FirstOrDefault(c => Account.IdOf(c) == characterId);
            if (character == null)
                throw new Refusal(400, "no such character");
            CharacterUpgradeRequirements requirements = rules.Find<Character>(character.StaticId).CharacterUpgradeRequirements;
            int index = (int)character.Rarity;
            int needed = requirements == null ? 0
                : character.CrewState == CharacterCrewState.Locked ? requirements.Unlock
                : requirements.RarityUpgradeShards != null && index >= 0 && index < requirements.RarityUpgradeShards.Count ? requirements.RarityUpgradeShards[index] : 0;
            if (needed <= 0 || character.Shards < needed)
                throw new Refusal(406, "not enough shards");
            character.Shards -= needed;
            if (character.CrewState == CharacterCrewState.Locked)
                character.CrewState = CharacterCrewState.InCrew;
            else
                character.Rarity++;
        }

        /// <summary>
        /// Puts gear from the inventory into slots of the character's next gear set (the one its progression
        /// fills, as the client reads it): each slot takes the quantity of the weapon type and rarity its requirement names.
        /// </summary>
        private static void FillGearSlots(Account account, CharacterItem character, List<int> slots, GameRules rules)
        {
            GearSet set = NextGearSet(character, rules);
            foreach (int slot in slots)
            {
                if (slot < 0 || slot >= set.GearSetRequirements.Count)
                    throw new Refusal(400, "no such slot");
                while (character.CurrentGearSetProgression.Count <= slot)
                    character.CurrentGearSetProgression.Add(false);
                if (character.CurrentGearSetProgression[slot])
                    throw new Refusal(409, "slot already filled");
                GearSetRequirement requirement = set.GearSetRequirements[slot];
                GearItem held = account.Gears.FirstOrDefault(g => g.WeaponTypeId == requirement.WeaponTypeId && g.Rarity == requirement.RarityLevel);
                if (held == null || held.Quantity < requirement.Quantity)
                    throw new Refusal(406, "gear missing");
                held.Quantity -= requirement.Quantity;
                character.CurrentGearSetProgression[slot] = true;
            }
            account.Gears.RemoveAll(g => g.Quantity <= 0);
        }

        /// <summary>
        /// Moves a character whose gear set slots are all filled to its next gear set.
        /// </summary>
        private static void UpgradeGearSet(CharacterItem character, GameRules rules)
        {
            GearSet set = NextGearSet(character, rules);
            if (character.CurrentGearSetProgression.Count < set.GearSetRequirements.Count || character.CurrentGearSetProgression.Take(set.GearSetRequirements.Count).Any(filled => !filled))
                throw new Refusal(412, "gear set slots not all filled");
            character.GearSetLevel++;
            character.CurrentGearSetProgression = new List<bool>();
        }

        /// <summary>
        /// The gear set after the one the character is at (GearSetLevel counts from 1, as the client reads it).
        /// </summary>
        private static GearSet NextGearSet(CharacterItem character, GameRules rules)
        {
            List<GearSet> sets = rules.Find<Character>(character.StaticId).GearSets;
            if (sets == null || character.GearSetLevel < 0 || character.GearSetLevel >= sets.Count)
                throw new Refusal(412, "no higher gear set");
            if (character.CurrentGearSetProgression == null)
                character.CurrentGearSetProgression = new List<bool>();
            return sets[character.GearSetLevel];
        }
    }
}
