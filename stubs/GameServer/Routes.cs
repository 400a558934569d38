// Stand-in for the game's server (not the maker's code): the answers to an authenticated caller,
// computed from the request, the account's state and the game data. Receipts are never accepted:
// there is no app store here to check one with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Lorrorio.SabersEdge.Data;

namespace GameServer
{
    public class Routes
    {
        /// <summary>The experience a fighting character earns per energy point of the encounter won.</summary>
        private const int XpPerEnergy = 10;

        private readonly GameRules _rules;
        private readonly GameServer _server;

        public Routes(GameRules rules, GameServer server)
        {
            _rules = rules;
            _server = server;
        }

        public object Answer(string key, string[] path, Account account, HttpListenerContext context)
        {
            switch (key)
            {
                case "GET /time":
                    return new ServiceResponseServerTimeISO { DateISO = GameRules.NowIso };
                case "PUT /player/progression":
                    KeepProgression(account, GameServer.Read<PlayerProgressionItem>(context));
                    return null;
                case "PUT /player/tracking":
                    account.Player.TrackingItem = GameServer.Read<PlayerTrackingItem>(context);
                    return null;
                case "PUT /player/inventory":
                    UpdateInventory(account, GameServer.Read<ServiceRequestUpdateInventory>(context));
                    return new ServiceResponseUpdateInventory();
                case "POST /player/exists":
                    return new ServiceResponseExists { Exists = false };
                case "PUT /player/migrate":
                case "PUT /player/remigrate":
                    throw new Refusal(403, "no Facebook to check the token with");
                case "POST /encounters/start":
                    return StartEncounter(account, GameServer.Read<ServiceRequestEncounterStart>(context));
                case "POST /encounters/end":
                    return EndEncounter(account, GameServer.Read<ServiceRequestEncounterEnd>(context));
                case "POST /encounters/simulate":
                    return Simulate(account, GameServer.Read<ServiceRequestEncounterSimulate>(context));
                case "POST /encounters/refresh":
                    return Refresh(account, GameServer.Read<ServiceRequestEncounterRefreshReward>(context));
                case "POST /multiplayer/battles/start":
                    return StartBattle(account, GameServer.Read<ServiceRequestBattleStart>(context));
                case "POST /multiplayer/battles/end":
                    return EndBattle(account, GameServer.Read<ServiceRequestBattleEnd>(context));
                case "GET /events":
                    return new Events { SingleplayerEventList = SingleplayerEvents().ToList(), MultiplayerEventList = MultiplayerEvents(account).ToList() };
                case "POST /multiplayer/events/join":
                    return JoinEvent(account, GameServer.Read<ServiceRequestMultiplayerJoinEvent>(context).Event_id);
                case "POST /multiplayer/matchmaking/match":
                    return Matches(account, GameServer.Read<ServiceRequestMultiplayerGetMatches>(context).Event_id);
                case "POST /multiplayer/events/reward":
                    ParticipationReward(account, GameServer.Read<ServiceRequestMultiplayerSendParticipationReward>(context).Event_id);
                    return new ServiceResponseMultiplayerSendParticipationReward();
                case "GET /messages":
                    return new Messages { MessageList = account.Messages.ToList() };
                case "POST /messages/*/claim":
                    return ClaimGift(account, Message(account, path[1]));
                case "POST /messages/*/read":
                    Message read = Message(account, path[1]);
                    read.ReadDateIso = read.ReadDateIso ?? GameRules.NowIso;
                    return read;
                case "DELETE /messages/*":
                    Message deleted = Message(account, path[1]);
                    account.Messages.Remove(deleted);
                    return deleted;
                case "GET /store/selection/iap":
                    // The items promotions sell are not the store's own: the game offers them while a promotion runs.
                    return new StoreIAPSelection { Items = _rules.Data.IAPItems.Where(i => !(i.CanOnlyBePurchasedOnce && account.Claims.Contains("iap:" + i.Id)) && !_rules.Data.PromotionDatas.Any(p => p.IAPItemId == i.Id)).Select(i => new StoreIAP { Item_id = i.Id }).ToList() };
                case "GET /store/selection/lootpack":
                    return new StoreLootpackSelection { Items = _rules.Data.LootPacks.Where(p => p.Visible).Select(StoreLootpack).ToList() };
                case "POST /store/transaction/lootpack/purchase":
                    return BuyLootPack(account, GameServer.Read<ServiceRequestStoreLootpackPurchase>(context));
                case "POST /store/transaction/virtual":
                    return BuyWithStones(account, GameServer.Read<ServiceRequestStoreVirtualIAP>(context).Item_id);
                case "GET /store/rate/doubloons/*":
                    StoreCurrencyConversionBracket quote = Bracket(int.Parse(path[3]));
                    return new ServiceResponseStoreCurrencyConversionBracket { Cost = quote.Cost, Amount = quote.Amount };
                case "GET /store/rate/energy/refill":
                    return new ServiceResponseStoreCurrencyExchangeRate { Value = _rules.Configuration.StoreConfiguration.EnergyRefillCost };
                case "POST /store/transaction/doubloons/exchange":
                    return BuyDoubloons(account, GameServer.Read<ServiceRequestStoreCurrencyExchange>(context).Amount);
                case "POST /store/transaction/energy/refill":
                    return RefillEnergy(account);
                case "POST /store/transaction/google":
                case "POST /store/transaction/apple":
                case "POST /store/subscription/google":
                case "POST /store/subscription/apple":
                    throw new Refusal(403, "no app store to check the receipt with");
                case "POST /store/subscription/tick":
                    return new ServiceResponseStoreSubscriptionTick { Is_new_subscription_day = TickSubscriptions(account) };
                case "POST /reward/request":
                    return RequestReward(account, GameServer.Read<ServiceRequestClaimReward>(context).Reward_id);
                case "GET /reward/daily":
                    return DailyReward(account);
                case "POST /reward/bounty":
                    return BountyReward(account, GameServer.Read<ServiceRequestClaimDailyBountyReward>(context).Bounty_id);
                default:
                    return Upgrades.Answer(key, account, context, _rules);
            }
        }

        /// <summary>
        /// The client's progression, with the rank and reputation the server holds: those only the
        /// server changes.
        /// </summary>
        private static void KeepProgression(Account account, PlayerProgressionItem progression)
        {
            if (progression == null)
                return;
            PlayerProgressionItem held = account.Player.ProgressionItem;
            progression.Rank = held.Rank;
            progression.Reputation = held.Reputation;
            account.Player.ProgressionItem = progression;
        }

        /// <summary>
        /// The client may move its characters between crew and fight and throw gear away; it adds
        /// nothing and changes nothing else.
        /// </summary>
        private static void UpdateInventory(Account account, ServiceRequestUpdateInventory request)
        {
            if (request.Items_to_add != null && request.Items_to_add.Count > 0)
                throw new Refusal(403, "items are added by the server");
            List<CharacterItem> characters;
            List<GearItem> gears;
            List<XpPackItem> xpPacks;
            ServerData.Parse(request.Items_to_update, out characters, out gears, out xpPacks);
            foreach (CharacterItem update in characters)
            {
                CharacterItem held = account.Character(Account.IdOf(update));
                if (update.CrewState != CharacterCrewState.Locked)
                    held.CrewState = update.CrewState;
            }
            if (request.Items_to_remove != null)
                account.Gears.RemoveAll(g => request.Items_to_remove.Contains(Account.IdOf(g)));
        }

        private ServerProfile StartEncounter(Account account, ServiceRequestEncounterStart request)
        {
            Encounter encounter = _rules.Find<Encounter>(request.Id);
            if (request.Type != encounter.Type)
                throw new Refusal(400, "encounter type differs");
            foreach (int characterId in request.CharacterIds ?? new List<int>())
                account.Character(characterId);
            _rules.Pay(account, new Currency(0, 0, encounter.EnergyCost));
            account.EncounterInProgress = encounter.Id;
            account.FightingCrew = request.CharacterIds ?? new List<int>();
            return account.Profile;
        }

        /// <summary>
        /// Ends the encounter started last: a rating above 0 is a win, which grants the encounter's
        /// reward, the currency looted on the board, a reputation point per energy the encounter
        /// costs and the fighting crew's experience, and keeps the best rating.
        /// </summary>
        private ServiceResponseEncounterEnd EndEncounter(Account account, ServiceRequestEncounterEnd request)
        {
            if (account.EncounterInProgress == null)
                throw new Refusal(409, "no encounter in progress");
            Encounter encounter = _rules.Find<Encounter>(account.EncounterInProgress);
            account.EncounterInProgress = null;
            KeepProgression(account, request.ProgressionItem);
            RewardItem reward = _rules.Grant(account, null);
            int reputation = 0, xp = 0;
            if (request.Rating > 0)
            {
                reward = GrantEncounterReward(account, encounter);
                reputation = _rules.GainReputation(account, encounter.EnergyCost);
                xp = GainCrewXp(account, encounter);
                if (request.Bonus != null)
                    account.Player.InGameCurrency = account.Player.InGameCurrency + new Currency(Math.Max(0, request.Bonus.Doubloons), Math.Max(0, request.Bonus.Stones), 0);
                Completion(account, encounter).Rating = Math.Max(Completion(account, encounter).Rating, request.Rating);
            }
            return new ServiceResponseEncounterEnd { Profile = account.Profile, Inventory = account.Inventory, Reward = reward, ReputationEarned = reputation, TotalXpEarned = xp };
        }

        /// <summary>
        /// Each character of the fighting crew earns XpPerEnergy experience per energy the encounter costs; gives the total.
        /// </summary>
        private int GainCrewXp(Account account, Encounter encounter)
        {
            List<CharacterItem> crew = account.Characters.Where(c => account.FightingCrew.Contains(Account.IdOf(c))).ToList();
            foreach (CharacterItem character in crew)
                _rules.GainXp(account, character, XpPerEnergy * encounter.EnergyCost);
            return crew.Count * XpPerEnergy * encounter.EnergyCost;
        }

        /// <summary>
        /// Plays an encounter already won, for its energy and its simulation cost in stones, with a
        /// win's reward, reputation and experience (for the crew that fought last).
        /// </summary>
        private ServiceResponseEncounterEnd Simulate(Account account, ServiceRequestEncounterSimulate request)
        {
            Encounter encounter = _rules.Find<Encounter>(request.EncounterId);
            if (Completion(account, encounter).Rating <= 0)
                throw new Refusal(412, "only an encounter won before can be simulated");
            _rules.Pay(account, new Currency(0, encounter.SimulationCost, encounter.EnergyCost));
            RewardItem reward = GrantEncounterReward(account, encounter);
            int reputation = _rules.GainReputation(account, encounter.EnergyCost);
            return new ServiceResponseEncounterEnd { Profile = account.Profile, Inventory = account.Inventory, Reward = reward, ReputationEarned = reputation, TotalXpEarned = GainCrewXp(account, encounter) };
        }

        /// <summary>
        /// Makes an encounter's character reward lootable again, for the day's next price in stones
        /// of the encounter's quest type.
        /// </summary>
        private ServerProfile Refresh(Account account, ServiceRequestEncounterRefreshReward request)
        {
            Encounter encounter = _rules.Find<Encounter>(request.EncounterId);
            EncounterCompletion completion = Completion(account, encounter);
            if (!GameRules.SameDay(completion.LastRewardCharacterRefreshTimestamp, GameRules.Now))
                completion.RewardCharacterRefreshCountToday = 0;
            RefreshCostInfo prices = _rules.Configuration.RewardsConfiguration.RefreshCostInfos.FirstOrDefault(i => i.QuestType == encounter.Type);
            if (prices == null || prices.SoulstonesCostPerUse == null || prices.SoulstonesCostPerUse.Count == 0)
                throw new Refusal(412, "no refresh for this quest type");
            _rules.Pay(account, new Currency(0, prices.SoulstonesCostPerUse[Math.Min(completion.RewardCharacterRefreshCountToday, prices.SoulstonesCostPerUse.Count - 1)], 0));
            completion.RewardCharacterRefreshCountToday++;
            completion.LastRewardCharacterRefreshTimestamp = GameRules.Now;
            return account.Profile;
        }

        /// <summary>
        /// The encounter's reward; its character shards only once a server day, unless the
        /// reward was refreshed since they were taken (the client's IsCharacterShardCollected).
        /// </summary>
        private RewardItem GrantEncounterReward(Account account, Encounter encounter)
        {
            EncounterCompletion completion = Completion(account, encounter);
            bool collected = GameRules.SameDay(completion.LastRewardCharacterLootTimestamp, GameRules.Now)
                && completion.LastRewardCharacterRefreshTimestamp < completion.LastRewardCharacterLootTimestamp;
            if (!collected && encounter.Reward != null && encounter.Reward.RewardCharacters != null && encounter.Reward.RewardCharacters.Count > 0)
                completion.LastRewardCharacterLootTimestamp = GameRules.Now;
            return _rules.Grant(account, encounter.Reward, !collected);
        }

        private static EncounterCompletion Completion(Account account, Encounter encounter)
        {
            EncounterCompletion completion;
            if (!account.Player.EncounterCompletions.TryGetValue(encounter.Id, out completion))
                account.Player.EncounterCompletions[encounter.Id] = completion = new EncounterCompletion();
            return completion;
        }

        /// <summary>
        /// The events of the game data, each running this week (Monday to Monday, server time).
        /// </summary>
        private IEnumerable<Event> ScheduledEvents
        {
            get { return _rules.Data.Events ?? new List<Event>(); }
        }

        private static DateTime WeekStart
        {
            get { return GameRules.UtcNow.Date.AddDays(-(((int)GameRules.UtcNow.DayOfWeek + 6) % 7)); }
        }

        private IEnumerable<SingleplayerEvent> SingleplayerEvents()
        {
            return ScheduledEvents.Where(e => !IsMultiplayer(e)).Select(e => new SingleplayerEvent
            {
                EventId = e.Id,
                Master_event_id = e.Id,
                EventActivationDateISO = WeekStart.ToString("o"),
                EventEndDateISO = WeekStart.AddDays(7).ToString("o")
            });
        }

        private bool IsMultiplayer(Event e)
        {
            return Lorrorio.SabersEdge.Data.ComponentManager.Instance.GetComponent<MultiplayerEventData>(e.ValueId) != null;
        }

        private IEnumerable<MultiplayerEvent> MultiplayerEvents(Account account)
        {
            // Each week's run of an event has an id of its own: a run that ended leaves the list, and the client then asks its reward.
            int firstId = (int)(WeekStart.Ticks / TimeSpan.TicksPerDay / 7) * ScheduledEvents.Count() + 1;
            return ScheduledEvents.Select((e, index) => new { e, id = firstId + index }).Where(x => IsMultiplayer(x.e)).Select(x =>
            {
                MultiplayerEvent joined;
                return account.JoinedEvents.TryGetValue(x.id, out joined) ? joined : new MultiplayerEvent
                {
                    Id = x.id,
                    EventId = x.e.Id,
                    Master_event_id = x.e.Id,
                    EventActivationDateISO = WeekStart.ToString("o"),
                    EventEndDateISO = WeekStart.AddDays(7).ToString("o")
                };
            });
        }

        /// <summary>
        /// An event this account joined, still running; 410 otherwise.
        /// </summary>
        private static MultiplayerEvent RunningEvent(Account account, int eventId)
        {
            MultiplayerEvent joined;
            if (!account.JoinedEvents.TryGetValue(eventId, out joined) || DateTime.Parse(joined.EventEndDateISO).ToUniversalTime() <= GameRules.UtcNow)
                throw new Refusal(410, "event not running");
            return joined;
        }

        private ServiceResponseMultiplayerJoinEvent JoinEvent(Account account, int eventId)
        {
            MultiplayerEvent joined = account.JoinedEvents.ContainsKey(eventId) ? account.JoinedEvents[eventId] : MultiplayerEvents(account).FirstOrDefault(e => e.Id == eventId);
            if (joined == null)
                throw new Refusal(410, "event not running");
            joined.IsJoined = true;
            account.JoinedEvents[eventId] = joined;
            Rank(eventId);
            return new ServiceResponseMultiplayerJoinEvent { Event = joined };
        }

        /// <summary>
        /// The other accounts in the same event that have a crew to fight, with their crews.
        /// </summary>
        private ServiceResponseMultiplayerGetMatches Matches(Account account, int eventId)
        {
            RunningEvent(account, eventId);
            return new ServiceResponseMultiplayerGetMatches
            {
                Matches = _server.Accounts.Where(a => a != account && a.JoinedEvents.ContainsKey(eventId) && a.Characters.Any(c => c.CrewState != CharacterCrewState.Locked)).Select(a => new MatchmakingOpponent
                {
                    AccountId = a.Id,
                    Name = a.Nickname,
                    ReputationRank = _rules.Rank(a),
                    LeaderboardRank = a.JoinedEvents[eventId].Rank,
                    Characters = a.Characters.Where(c => c.CrewState != CharacterCrewState.Locked).ToList()
                }).ToList()
            };
        }

        private ServerProfile StartBattle(Account account, ServiceRequestBattleStart request)
        {
            MultiplayerEvent running = RunningEvent(account, request.EventId);
            if (!_server.Accounts.Any(a => a.Id == request.OpponentId && a != account && a.JoinedEvents.ContainsKey(request.EventId)))
                throw new Refusal(404, "no such opponent");
            foreach (int characterId in request.CharacterIds ?? new List<int>())
                account.Character(characterId);
            Currency cost = running.BattleCost;
            if (cost == null)
                throw new Refusal(412, "no battle left in this event");
            _rules.Pay(account, cost, 406);
            account.EventBattleInProgress = request.EventId;
            return account.Profile;
        }

        private ServiceResponseBattleEnd EndBattle(Account account, ServiceRequestBattleEnd request)
        {
            if (account.EventBattleInProgress != request.EventId)
                throw new Refusal(409, "no battle in progress");
            account.EventBattleInProgress = 0;
            MultiplayerEvent running = RunningEvent(account, request.EventId);
            running.BattlesPlayed++;
            if (request.Victory)
            {
                running.Score++;
                if (request.Bonus != null)
                    account.Player.InGameCurrency = account.Player.InGameCurrency + new Currency(Math.Max(0, request.Bonus.Doubloons), Math.Max(0, request.Bonus.Stones), 0);
            }
            Rank(request.EventId);
            return new ServiceResponseBattleEnd
            {
                Profile = account.Profile,
                Inventory = account.Inventory,
                Reward = _rules.Grant(account, null),
                MultiplayerEventStatus = new MultiplayerEventStatus { EventName = running.EventId, Score = running.Score, Rank = running.Rank, PercentileRank = running.PercentileRank }
            };
        }

        /// <summary>
        /// Ranks the event's players by score (rank from 0) and gives each the leaderboards: the top five, and
        /// the five rows around its own.
        /// </summary>
        private void Rank(int eventId)
        {
            List<Account> standings = _server.Accounts.Where(a => a.JoinedEvents.ContainsKey(eventId)).OrderByDescending(a => a.JoinedEvents[eventId].Score).ToList();
            for (int i = 0; i < standings.Count; i++)
            {
                MultiplayerEvent joined = standings[i].JoinedEvents[eventId];
                joined.Rank = i;
                joined.PercentileRank = (int)Math.Ceiling(100.0 * (i + 1) / standings.Count);
                Func<Account, LeaderboardRow> row = a => new LeaderboardRow { Name = a.Nickname, Score = a.JoinedEvents[eventId].Score, ReputationRank = _rules.Rank(a), IsSelf = a == standings[i] };
                joined.TopLeaderboard = standings.Take(5).Select(row).ToList();
                joined.PersonalLeaderboard = standings.Skip(Math.Max(0, Math.Min(i - 2, standings.Count - 5))).Take(5).Select(row).ToList();
            }
        }

        /// <summary>
        /// Once an event has ended, each player who fought in it gets the reward of the best
        /// percentile bracket it reached, once, in its inbox.
        /// </summary>
        private void ParticipationReward(Account account, int eventId)
        {
            MultiplayerEvent joined;
            if (!account.JoinedEvents.TryGetValue(eventId, out joined) || joined.BattlesPlayed == 0)
                throw new Refusal(404, "no participation in this event");
            if (DateTime.Parse(joined.EventEndDateISO).ToUniversalTime() > GameRules.UtcNow)
                throw new Refusal(412, "event still running");
            if (!account.Claims.Add("event:" + eventId))
                throw new Refusal(409, "already claimed");
            MultiplayerEventRewardData bracket = (joined.Data != null && joined.Data.MultiplayerEventRewardDatas != null ? joined.Data.MultiplayerEventRewardDatas : new List<MultiplayerEventRewardData>()).OrderBy(r => r.MaxPercentRanking).FirstOrDefault(r => joined.PercentileRank <= r.MaxPercentRanking);
            if (bracket != null)
            {
                Send(account, MessageType.MultiplayerParticipationReward, bracket.RewardId, new MultiplayerEventStatus { EventName = joined.EventId, Score = joined.Score, Rank = joined.Rank, PercentileRank = joined.PercentileRank });
                // Titled and worded as the data's event, in each locale of the game's localization table.
                Event data = _rules.Find<Event>(joined.EventId);
                account.Messages.Last().TitleLocalizationMap = Texts(data.TitleLocId);
                account.Messages.Last().MessageLocalizationMap = Texts(data.CallToActionLocId);
            }
        }

        private static void Send(Account account, MessageType type, string giftId, MultiplayerEventStatus status)
        {
            account.Messages.Add(new Message
            {
                Id = account.Messages.Select(m => m.Id).DefaultIfEmpty(0).Max() + 1,
                Type = type,
                ReceiverId = account.Id,
                ReceptionDateIso = GameRules.NowIso,
                GiftId = giftId,
                MultiplayerEventStatus = status
            });
        }

        /// <summary>A key's texts in the game's localization table (a KEY column, then one a locale), by locale.</summary>
        private static Dictionary<string, string> Texts(string key)
        {
            List<string[]> rows = File.ReadAllLines("Assets/StreamingAssets/AssetBundles/localization/localization_data.hiberloc.bytes").Select(line => line.Split('\t')).ToList();
            string[] row = rows.FirstOrDefault(r => r[0] == key) ?? new[] { key };
            return Enumerable.Range(1, row.Length - 1).ToDictionary(i => rows[0][i], i => row[i]);
        }

        private static Message Message(Account account, string id)
        {
            Message message = account.Messages.FirstOrDefault(m => m.Id.ToString() == id);
            if (message == null)
                throw new Refusal(404, "no such message");
            return message;
        }

        private ServiceResponseClaimGift ClaimGift(Account account, Message message)
        {
            if (string.IsNullOrEmpty(message.GiftId))
                throw new Refusal(412, "no gift in this message");
            if (message.Claimed)
                throw new Refusal(409, "already claimed");
            message.Claimed = true;
            RewardItem gift = _rules.Grant(account, _rules.Find<Reward>(message.GiftId));
            return new ServiceResponseClaimGift { Profile = account.Profile, Inventory = account.Inventory, Gift = gift, Message = message };
        }

        private StoreLootpack StoreLootpack(LootPack pack)
        {
            Func<string, LootpackPurchaseOption> option = id => new LootpackPurchaseOption { LootPackOptionId = id, CustomCurrencyTypeId = pack.CustomCurrencyId };
            return new StoreLootpack
            {
                PackId = pack.Id,
                DefaultPurchaseOptions = (pack.DefaultOptionIds ?? new List<string>()).Select(option).ToList(),
                SpecialPurchaseOption = string.IsNullOrEmpty(pack.SpecialOptionId) ? null : option(pack.SpecialOptionId)
            };
        }

        /// <summary>
        /// Buys one of a loot pack's options at the option's cost. Nothing is handed out free.
        /// </summary>
        private ServiceResponseClaimReward BuyLootPack(Account account, ServiceRequestStoreLootpackPurchase request)
        {
            LootPack pack = _rules.Find<LootPack>(request.Lootpack_id);
            if (!pack.Visible || !((pack.DefaultOptionIds ?? new List<string>()).Contains(request.Purchase_option_id) || pack.SpecialOptionId == request.Purchase_option_id))
                throw new Refusal(404, "option not offered");
            if (request.Free_expectation)
                throw new Refusal(412, "no free option");
            LootPackOption option = _rules.Find<LootPackOption>(request.Purchase_option_id);
            _rules.Pay(account, option.Cost);
            return new ServiceResponseClaimReward { Reward = _rules.Grant(account, option.Reward), Profile = account.Profile, Inventory = account.Inventory };
        }

        /// <summary>
        /// Buys an offer priced in stones (an offer for money needs a receipt, never accepted here).
        /// </summary>
        private ServiceResponseClaimReward BuyWithStones(Account account, string itemId)
        {
            IAPItem item = _rules.Find<IAPItem>(itemId);
            if (item.CurrencyCost == null || item.CurrencyCost.Stones <= 0)
                throw new Refusal(412, "not sold for stones");
            if (item.CanOnlyBePurchasedOnce && account.Claims.Contains("iap:" + item.Id))
                throw new Refusal(409, "already bought");
            _rules.Pay(account, item.CurrencyCost);
            account.Claims.Add("iap:" + item.Id);
            return new ServiceResponseClaimReward { Reward = _rules.Grant(account, item.Reward), Profile = account.Profile, Inventory = account.Inventory };
        }

        /// <summary>
        /// The smallest pack of doubloons the game data sells for stones that covers the amount asked for.
        /// </summary>
        private StoreCurrencyConversionBracket Bracket(int doubloons)
        {
            StoreCurrencyConversionBracket bracket = (_rules.Data.StoreCurrencyConversionBrackets ?? new List<StoreCurrencyConversionBracket>()).Where(b => b.Amount >= doubloons).OrderBy(b => b.Amount).FirstOrDefault();
            if (bracket == null)
                throw new Refusal(412, "no pack of doubloons this large");
            return bracket;
        }

        private ServerProfile BuyDoubloons(Account account, int doubloons)
        {
            StoreCurrencyConversionBracket bracket = Bracket(doubloons);
            _rules.Pay(account, new Currency(0, bracket.Cost, 0));
            account.Player.InGameCurrency = account.Player.InGameCurrency + new Currency(bracket.Amount, 0, 0);
            return account.Profile;
        }

        /// <summary>
        /// Adds the store configuration's refill to the energy, for its price in stones.
        /// </summary>
        private ServerProfile RefillEnergy(Account account)
        {
            StoreConfiguration store = _rules.Configuration.StoreConfiguration;
            _rules.Pay(account, new Currency(0, store.EnergyRefillCost, 0));
            account.Player.InGameCurrency = account.Player.InGameCurrency + new Currency(0, 0, store.EnergyRefillValue);
            return account.Profile;
        }

        /// <summary>
        /// Moves each running subscription to its next day once that day has come, with the day's
        /// reward in the inbox; true when a day began.
        /// </summary>
        private bool TickSubscriptions(Account account)
        {
            bool newDay = false;
            foreach (ActiveSubscriptionInfo active in (account.Player.Subscriptions ?? new Dictionary<string, ActiveSubscriptionInfo>()).Values)
            {
                Subscription subscription = _rules.Find<Subscription>(active.SubscriptionId);
                while (active.DayIndex + 1 < active.DayCount && active.NextDayTimestamp <= GameRules.Now)
                {
                    active.DayIndex++;
                    active.NextDayTimestamp += TimeSpan.FromDays(1).TotalMilliseconds;
                    if (subscription.RewardIds != null && subscription.RewardIds.Count > 0)
                        Send(account, MessageType.Subscription, subscription.RewardIds[active.DayIndex % subscription.RewardIds.Count], null);
                    newDay = true;
                }
            }
            return newDay;
        }

        /// <summary>
        /// A reward the game data lists as one the client may ask for, once per account.
        /// </summary>
        private ServiceResponseClaimReward RequestReward(Account account, string rewardId)
        {
            if (_rules.Data.RewardRequestWhiteList == null || !_rules.Data.RewardRequestWhiteList.Any(w => w.Id == rewardId))
                throw new Refusal(403, "reward not on the request white list");
            if (!account.Claims.Add("reward:" + rewardId))
                throw new Refusal(409, "already claimed");
            return new ServiceResponseClaimReward { Reward = _rules.Grant(account, _rules.Find<Reward>(rewardId)), Profile = account.Profile, Inventory = account.Inventory };
        }

        /// <summary>
        /// The day's daily reward, once per server day; 406 until it is due. The profile's DailyRewardIndex counts the days
        /// claimed (1 on the first, as the client's calendar reads it), the rewards' list wrapping around.
        /// </summary>
        private ServiceResponseClaimReward DailyReward(Account account)
        {
            PlayerItem player = account.Player;
            List<Reward> rewards = _rules.Configuration.RewardsConfiguration.DailyRewards;
            bool claimedBefore = player.DailyRewardLastClaimed > 0;
            if ((claimedBefore && GameRules.SameDay(player.DailyRewardLastClaimed, GameRules.Now)) || rewards == null || rewards.Count == 0)
                throw new Refusal(406, "not claimable yet");
            player.DailyRewardIndex = claimedBefore ? player.DailyRewardIndex + 1 : 1;
            player.DailyRewardLastClaimed = GameRules.Now;
            return new ServiceResponseClaimReward { Reward = _rules.Grant(account, rewards[(player.DailyRewardIndex - 1) % rewards.Count]), Profile = account.Profile, Inventory = account.Inventory };
        }

        /// <summary>
        /// A daily bounty's reward, once its progress reaches its count, once a day.
        /// </summary>
        private ServiceResponseClaimReward BountyReward(Account account, string bountyId)
        {
            DailyBountyData bounty = _rules.Find<DailyBountyData>(bountyId);
            PlayerProgressionItem progression = account.Player.ProgressionItem;
            DailyBountyStateItem state = null;
            if (progression == null || progression.DailyBountiesProgression == null || progression.DailyBountiesProgression.DailyBountyProgressions == null
                || !progression.DailyBountiesProgression.DailyBountyProgressions.TryGetValue(bountyId, out state) || state.Progress < bounty.Count)
                throw new Refusal(412, "bounty not completed");
            double last;
            if (account.Player.DailyBountyCompletionTimestamps.TryGetValue(bountyId, out last) && GameRules.SameDay(last, GameRules.Now))
                throw new Refusal(409, "already claimed today");
            account.Player.DailyBountyCompletionTimestamps[bountyId] = GameRules.Now;
            return new ServiceResponseClaimReward { Reward = _rules.Grant(account, bounty.Reward), Profile = account.Profile, Inventory = account.Inventory };
        }
    }
}
