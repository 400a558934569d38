// Stand-in for the game's server (not the maker's code): the rules the server applies, all read
// from the game data file: the server clock, energy regeneration, paying a cost (406 when it can't
// be paid) and granting a reward into an account.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;

namespace GameServer
{
    public class GameRules
    {
        public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly Random _random = new Random();

        public GameRules(GameData data, DesignConfiguration design)
        {
            Data = data;
            Design = design;
        }

        public GameData Data { get; private set; }

        /// <summary>
        /// The level and rank curves.
        /// </summary>
        public DesignConfiguration Design { get; private set; }

        public GameConfiguration Configuration
        {
            get { return Data.GameConfigurations[0]; }
        }

        /// <summary>
        /// How far the server clock stands from this machine's (moved by the lines on the server's standard input).
        /// </summary>
        public static TimeSpan ClockOffset { get; set; }

        /// <summary>
        /// The server clock.
        /// </summary>
        public static DateTime UtcNow
        {
            get { return DateTime.UtcNow + ClockOffset; }
        }

        /// <summary>
        /// The server clock in milliseconds since the Unix epoch, the form the profile stores.
        /// </summary>
        public static double Now
        {
            get { return (UtcNow - Epoch).TotalMilliseconds; }
        }

        public static string NowIso
        {
            get { return UtcNow.ToString("o"); }
        }

        /// <summary>
        /// The data component with this id; 404 when the data has none.
        /// </summary>
        public T Find<T>(string id) where T : class, IComponent
        {
            T found = ComponentManager.Instance.GetComponent<T>(id);
            if (found == null)
                throw new Refusal(404, typeof(T).Name + " " + id + " unknown");
            return found;
        }

        public PlayerItem NewPlayer(ServiceRequestInit request)
        {
            Currency start = Configuration.DefaultCurrency;
            return new PlayerItem
            {
                InGameCurrency = new Currency(start.Doubloons, start.Stones, start.Energy, start.CustomCurrencies == null ? null : new Dictionary<CustomCurrency, int>(start.CustomCurrencies)),
                EnergyLastUpdated = Now,
                TrackingItem = PlayerTrackingItem.Default,
                ProgressionItem = PlayerProgressionItem.Default,
                TimeZone = request.TimeZone,
                SwrveUserId = request.SwrveUserId,
                Platform = request.Platform,
                EncounterCompletions = new Dictionary<string, EncounterCompletion>(),
                DailyBountyCompletionTimestamps = new Dictionary<string, double>(),
                FreeLootProgress = new List<FreeLootProgress>(),
                Subscriptions = new Dictionary<string, ActiveSubscriptionInfo>()
            };
        }

        public int Rank(Account account)
        {
            return account.Player.ProgressionItem.Rank;
        }

        /// <summary>
        /// Brings the energy up to date as the client counts it: the regeneration value per period
        /// since EnergyLastUpdated, up to the rank's maximum; at the maximum the clock restarts.
        /// </summary>
        public void RegenerateEnergy(Account account)
        {
            PlayerItem player = account.Player;
            int max = MaxEnergy(account);
            double period = Configuration.GameplayConfiguration.EnergyRegenerationRateInSeconds * 1000.0;
            double now = Now;
            if (player.InGameCurrency.Energy >= max || period <= 0)
            {
                player.EnergyLastUpdated = now;
                return;
            }
            int ticks = (int)Math.Floor((now - player.EnergyLastUpdated) / period);
            if (ticks <= 0)
                return;
            player.InGameCurrency.Energy = Math.Min(max, player.InGameCurrency.Energy + ticks * Configuration.GameplayConfiguration.EnergyRegenerationValue);
            player.EnergyLastUpdated = player.InGameCurrency.Energy >= max ? now : player.EnergyLastUpdated + ticks * period;
        }

        /// <summary>
        /// Takes the cost from the account's currency, or refuses with the status given when any
        /// part of it (custom currencies too) is more than the account holds.
        /// </summary>
        public void Pay(Account account, Currency cost, int refusal = 406)
        {
            if (cost == null)
                return;
            RegenerateEnergy(account);
            Currency wallet = account.Player.InGameCurrency;
            var custom = wallet.CustomCurrencies != null ? new Dictionary<CustomCurrency, int>(wallet.CustomCurrencies) : new Dictionary<CustomCurrency, int>();
            foreach (KeyValuePair<CustomCurrency, int> due in cost.CustomCurrencies ?? new Dictionary<CustomCurrency, int>())
            {
                int held;
                if (due.Value > 0 && (!custom.TryGetValue(due.Key, out held) || held < due.Value))
                    throw new Refusal(refusal, "not enough " + due.Key.Id);
                custom[due.Key] -= due.Value;
            }
            if (cost.Doubloons > wallet.Doubloons || cost.Stones > wallet.Stones || cost.Energy > wallet.Energy
                || cost.Doubloons < 0 || cost.Stones < 0 || cost.Energy < 0)
                throw new Refusal(refusal, "not enough currency");
            bool wasFull = wallet.Energy >= MaxEnergy(account);
            account.Player.InGameCurrency = new Currency(wallet.Doubloons - cost.Doubloons, wallet.Stones - cost.Stones, wallet.Energy - cost.Energy, custom);
            if (wasFull && cost.Energy > 0)
                account.Player.EnergyLastUpdated = Now;
        }

        /// <summary>
        /// Adds reputation and raises the rank while the reputation reaches the next rank's total (the design
        /// configuration's points), granting each rank reached its reward. Gives the reputation added.
        /// </summary>
        public int GainReputation(Account account, int reputation)
        {
            PlayerProgressionItem progression = account.Player.ProgressionItem;
            progression.Reputation += reputation;
            RankConfiguration next;
            while ((next = Configuration.RewardsConfiguration.Ranks.FirstOrDefault(r => r.Rank == progression.Rank + 1)) != null
                && progression.Reputation >= Design.GetTotalReputationForRank(next.Rank))
            {
                progression.Rank = next.Rank;
                Grant(account, next.Reward);
            }
            return reputation;
        }

        /// <summary>
        /// Adds experience to a character, levelling it along the design configuration's curve up to its
        /// rank's level cap; XP past the cap is lost, as in the game. XpForNextLevel is the XP still needed.
        /// </summary>
        public void GainXp(Account account, CharacterItem character, int xp)
        {
            RankConfiguration rank = Configuration.RewardsConfiguration.Ranks.FirstOrDefault(r => r.Rank == Rank(account));
            int cap = rank != null ? rank.CharacterLevelCap : character.Level;
            if (character.XpForNextLevel <= 0)
                character.XpForNextLevel = Design.GetXpForNextLevel(character.Level);
            while (xp > 0 && character.Level < cap)
            {
                if (xp >= character.XpForNextLevel)
                {
                    xp -= character.XpForNextLevel;
                    character.Level++;
                    character.XpForNextLevel = Design.GetXpForNextLevel(character.Level);
                }
                else
                {
                    character.XpForNextLevel -= xp;
                    xp = 0;
                }
            }
        }

        public int MaxEnergy(Account account)
        {
            RankConfiguration rank = Configuration.RewardsConfiguration.Ranks.FirstOrDefault(r => r.Rank == Rank(account));
            return rank != null ? rank.MaxEnergyValue : 0;
        }

        /// <summary>
        /// Puts a reward into the account: its currency, character shards unless left out (unlocking
        /// the character when the reward says so), gear and XP packs. Random loot is drawn from its loot
        /// table's weights: a gear of a drawn weapon type and rarity, a shard of a drawn character, or an XP pack.
        /// No reward grants nothing.
        /// </summary>
        public RewardItem Grant(Account account, Reward reward, bool withCharacters = true)
        {
            reward = reward ?? new Reward { Currency = new Currency() };
            var granted = new RewardItem
            {
                Reward = reward,
                Currency = reward.Currency,
                CharacterShardItems = new List<CharacterShardItem>(),
                GearItems = new List<GearItem>(),
                XpPacksItems = new List<XpPackItem>()
            };
            account.Player.InGameCurrency = account.Player.InGameCurrency + reward.Currency;
            foreach (RewardCharacter shard in withCharacters && reward.RewardCharacters != null ? reward.RewardCharacters : new List<RewardCharacter>())
                GrantShards(account, granted, shard.Character, shard.ShardsQuantity, shard.Unlock);
            foreach (RewardGear gear in reward.RewardGears ?? new List<RewardGear>())
                GrantGear(account, granted, gear.WeaponTypeId, gear.Rarity);
            foreach (RewardRandom random in reward.RewardRandoms ?? new List<RewardRandom>())
            {
                LootTable table = random.LootTable;
                for (int i = 0; table != null && i < random.Quantity; i++)
                {
                    // A draw is one of the table's loot types or one of its XP packs, by their weights.
                    object drawn = Pick(table.LootTypeWeights.Cast<object>().Concat(table.XpPackLootWeights ?? new List<XpPackLootWeight>()).ToList(), w => w is XpPackLootWeight ? ((XpPackLootWeight)w).Weight : ((LootTypeWeight)w).Weight);
                    XpPackLootWeight xpPack = drawn as XpPackLootWeight;
                    LootTypeWeight type = drawn as LootTypeWeight;
                    if (xpPack != null)
                        GrantXpPack(account, granted, xpPack.XpPackId, xpPack.Quantity);
                    else if (type != null && type.Type == LootType.CharacterShards)
                    {
                        CharacterLootWeight character = Pick(table.CharacterLootWeights, w => w.Weight);
                        if (character != null)
                            GrantShards(account, granted, character.Character, 1, false);
                    }
                    else if (type != null)
                    {
                        WeaponTypeLootWeight weapon = Pick(table.WeaponTypeLootWeights, w => w.Weight);
                        RarityLevelLootWeight rarity = Pick(table.RarityLevelLootWeights, w => w.Weight);
                        if (weapon != null && rarity != null)
                            GrantGear(account, granted, weapon.WeaponTypeId, rarity.Rarity);
                    }
                }
            }
            foreach (RewardXpPack pack in reward.RewardXpPacks ?? new List<RewardXpPack>())
                GrantXpPack(account, granted, pack.XpPackId, pack.Quantity);
            return granted;
        }

        private static void GrantXpPack(Account account, RewardItem granted, string xpPackId, int quantity)
        {
            XpPackItem held = account.XpPacks.FirstOrDefault(x => x.StaticId == xpPackId);
            if (held == null)
                account.XpPacks.Add(held = account.Register(new XpPackItem { StaticId = xpPackId }));
            held.Quantity += quantity;
            granted.XpPacksItems.Add(new XpPackItem { StaticId = xpPackId, Quantity = quantity });
        }

        private void GrantShards(Account account, RewardItem granted, Character character, int shards, bool unlock)
        {
            CharacterItem held = account.Characters.FirstOrDefault(c => c.StaticId == character.Id) ?? AddCharacter(account, character, false);
            held.Shards += shards;
            if (unlock && held.CrewState == CharacterCrewState.Locked)
                held.CrewState = CharacterCrewState.InCrew;
            granted.CharacterShardItems.Add(new CharacterShardItem { StaticId = character.Id, Shards = shards, Unlock = unlock });
        }

        private static void GrantGear(Account account, RewardItem granted, string weaponTypeId, RarityLevel rarity)
        {
            GearItem held = account.Gears.FirstOrDefault(g => g.WeaponTypeId == weaponTypeId && g.Rarity == rarity);
            if (held == null)
                account.Gears.Add(held = account.Register(new GearItem { WeaponTypeId = weaponTypeId, Rarity = rarity }));
            held.Quantity++;
            granted.GearItems.Add(new GearItem { WeaponTypeId = weaponTypeId, Rarity = rarity, Quantity = 1 });
        }

        /// <summary>
        /// One of the entries, drawn with the odds of their weights; null when there is none.
        /// </summary>
        private T Pick<T>(List<T> entries, Func<T, double> weight) where T : class
        {
            double total = entries == null ? 0 : entries.Sum(weight);
            if (total <= 0)
                return null;
            double draw = _random.NextDouble() * total;
            foreach (T entry in entries)
            {
                draw -= weight(entry);
                if (draw < 0)
                    return entry;
            }
            return entries.Last();
        }

        /// <summary>
        /// The character joins at level 1, its gear set and skills at level 1, the first the screens read; one joining the
        /// crew brings the gear its first gear set shows.
        /// </summary>
        public CharacterItem AddCharacter(Account account, Character character, bool inCrew)
        {
            CharacterItem item = account.Register(new CharacterItem
            {
                StaticId = character.Id,
                Level = 1,
                XpForNextLevel = Design.GetXpForNextLevel(1),
                GearSetLevel = 1,
                MeleeSkillLevel = 1,
                RangedSkillLevel = 1,
                SpecialSkillLevel = 1,
                FactionSkillLevel = 1,
                Rarity = character.Rarity,
                CrewState = inCrew ? CharacterCrewState.InCrew : CharacterCrewState.Locked,
                CurrentGearSetProgression = new List<bool>()
            });
            account.Characters.Add(item);
            foreach (GearSetRequirement requirement in inCrew && character.GearSets != null && character.GearSets.Count > 0 ? character.GearSets[0].GearSetRequirements : new List<GearSetRequirement>())
                for (int i = 0; i < requirement.Quantity; i++)
                    GrantGear(account, new RewardItem { GearItems = new List<GearItem>() }, requirement.WeaponTypeId, requirement.RarityLevel);
            return item;
        }

        /// <summary>
        /// Whether two server times (ms) fall on the same UTC day.
        /// </summary>
        public static bool SameDay(double a, double b)
        {
            return Epoch.AddMilliseconds(a).Date == Epoch.AddMilliseconds(b).Date;
        }
    }
}
