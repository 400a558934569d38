using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.JsonNet;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// Crew, items and economy (jobs 24-35) against the game server stand-in: each test logs in a new
    /// guest through LoginController with the shipped game data loaded, then runs the services,
    /// controllers and managers the menus call.
    /// </summary>
    public class EconomyTests : IClassFixture<EconomyTests.Server>, IDisposable
    {
        private const string CaptainId = "bbeb0f22-7324-4ac5-8c2c-4c41771f5949";

        /// <summary>
        /// One server stand-in for the class.
        /// </summary>
        public class Server : IDisposable
        {
            internal readonly ServerProcess Process = new ServerProcess("EconomyTests");

            public void Dispose()
            {
                Process.Dispose();
            }
        }

        public EconomyTests(Server server)
        {
            Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, Path.Combine(Path.GetTempPath(), "EconomyTests", Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(Application.persistentDataPath);
            EngineHost.Reset();
            Serializer.SetJsonSerializationAdapter(new Adapter());
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Process.Port.ToString());
            BuildInfo.RefreshConfiguration().MoveNext();

            // A new guest each test: the identifier the game keeps for this install.
            SystemInfoConfig.WriteGeneratedId(Guid.NewGuid().ToString("N"));
            new RegisterServices().Run().MoveNext();
            new Task(ContentProvider.Instance.Init());
            DataManager.Instance.Reset();
            // The title boot's order: login, tracking, the game data (the login's player load waits
            // for it), then the daily bounties.
            LoginResult? login = null;
            ((ILoginController)new LoginController()).LoginAsGuest(r => login = r);
            RunFramesUntil(() => login.HasValue);
            Assert.Equal(LoginResult.Success, login);
            foreach (BaseBootStep step in new BaseBootStep[] { new MobileAppTracking(), new LoadTemplateBootStep() })
            {
                var task = new Task(step.Run());
                RunFramesUntil(() => !task.Running);
            }
            RunFramesUntil(() => DataManager.Instance.CurrentPlayer != null);
            new InitDailyBountiesManagerStep().Run().MoveNext();
            // LoginController saves the new player last; let that save land first.
            Settle();
        }

        public void Dispose()
        {
            EngineHost.Reset();
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
            BuildInfo.RefreshConfiguration().MoveNext();
        }

        private static Lorrorio.SabersEdge.Player Player
        {
            get { return DataManager.Instance.CurrentPlayer; }
        }

        private static Character Crew(string name)
        {
            return Player.Crew.AllCharacters.Single(c => c.Name == name);
        }

        // Job 24: the crew menu lists the crew the server holds; each hero keeps its server record,
        // which every crew, skill, training and gear action sends.
        [Fact]
        public void TheCrewRosterHoldsTheServersCrewWithTheirRecords()
        {
            Assert.Equal(new[] { "Captain", "Gunner" }, Player.Crew.InCrewCharacters.Select(c => c.Name).OrderBy(n => n));
            Assert.All(Player.Crew.InCrewCharacters, c => Assert.NotNull(((IServerSyncable)c).ServerItem));
        }

        // Job 26: the skills tab's long press buys skill levels with the skill's price.
        [Fact]
        public void ASkillUpgradeRaisesTheSkillLevel()
        {
            Character captain = Crew("Captain");
            int before = captain.GetSkillLevel(AbilityType.AttackMelee);

            GameCurrencyPurchaseResult? result = null;
            ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseSkillUpgrade(captain, "Skill_Attack_Melee", AbilityType.AttackMelee, 1, r => result = r);
            RunFramesUntil(() => result.HasValue);

            Assert.True(result.Value.Succeeded);
            Assert.Equal(before + 1, Crew("Captain").GetSkillLevel(AbilityType.AttackMelee));
        }

        // Job 29's rule: the item finder lists the loot packs and fights whose loot can give the
        // searched hero's shards or weapon.
        [Fact]
        public void TheItemFinderFindsTheLootPacksThatDropAHerosShardsOrWeapon()
        {
            LootPack pack = DataManager.Instance.LootDatabase.LootPacks.Single(p => p.Id == "LootPack_Standard");
            WeaponType sword = ServiceLocator.Get<IDataService>().WeaponTypes.Single(w => w.Id == "WeaponType_Sword");

            Assert.True(pack.YieldsCharacter(Crew("Gunner")));
            Assert.False(pack.YieldsCharacter(Crew("Captain")));
            Assert.DoesNotContain(ServiceLocator.Get<IDataService>().Encounters, e => e.Reward != null && e.Reward.YieldsCharacter(Crew("Gunner")));
            Assert.True(pack.YieldsItem(sword));
        }

        // Job 30: a loot pack bought through the store controller, as the loot menu raises it.
        [Fact]
        public void ALootPackPurchasePaysTheOptionAndGrantsItsLoot()
        {
            IStoreEventDispatcher store = StoreController();
            LootPack pack = DataManager.Instance.LootDatabase.LootPacks.Single(p => p.Id == "LootPack_Standard");
            List<StoreLootpack> offered = null;
            ServiceLocator.Get<IGameLogicService>().RetrieveLootPacksInfo(new[] { pack }, (r, packs) => offered = packs.ToList());
            RunFramesUntil(() => offered != null);
            LootPackOption option = offered.Single(p => p.PackId == pack.Id).DefaultPurchaseOptions.First().LootPackOption;
            int doubloons = Player.Inventory.Currency.Doubloons;

            GameCurrencyPurchaseResult? result = null;
            RewardItem reward = null;
            store.OnPurchaseLootPack.Invoke(pack, option, false, (r, item) => { result = r; reward = item; });
            RunFramesUntil(() => result.HasValue);

            Assert.True(result.Value.Succeeded);
            Assert.Equal(1, reward.CharacterShardItems.Count + reward.GearItems.Count);
            Assert.Equal(doubloons - option.Cost.Doubloons, Player.Inventory.Currency.Doubloons);
        }

        // Job 31: an offer sold for money goes through the platform billing, which answers unpaid.
        [Fact]
        public void AnIapBoughtForMoneyComesOutUnpaid()
        {
            IStoreEventDispatcher store = StoreController();
            IAPItem item = ServiceLocator.Get<IDataService>().IAPItems.Single(i => i.Id == "IAP_Stones_Small");
            int stones = Player.Inventory.Currency.Stones;
            bool succeeded = false;
            bool failed = false;
            store.OnPurchaseSuccessful.AddListener(i => succeeded = true);
            store.OnPurchaseFailed.AddListener(i => failed = true);
            store.OnPurchaseServiceError.AddListener(code => failed = true);
            store.OnPurchaseCancelled.AddListener(() => failed = true);

            store.OnIAPItemClicked.Invoke(item);
            RunFramesUntil(() => succeeded || failed);

            Assert.True(failed);
            Assert.False(succeeded);
            Assert.Equal(stones, Player.Inventory.Currency.Stones);
        }

        // Job 31's shortfall rule: a cost in stones the player lacks asks for the missing stones;
        // accepting opens the store on the stone packs and answers the asker that nothing was bought.
        [Fact]
        public void AStoneShortfallOffersTheMissingStonesThenTheStonePacks()
        {
            IStoreEventDispatcher store = StoreController();
            int missing = -1;
            StoreTab? opened = null;
            InsufficientFundsResult? answer = null;
            store.OnOpenInsufficientStones.AddListener(m => missing = m);
            store.OnOpenStore.AddListener((items, tab, id) => opened = tab);

            store.OnInsufficientFunds.Invoke(new Currency(0, Player.Inventory.Currency.Stones + 30, 0), r => answer = r);
            Assert.Equal(30, missing);
            store.OnAcceptBuyMoreStones.Invoke();

            Assert.Equal(StoreTab.StonePacks, opened);
            Assert.Equal(InsufficientFundsResult.Failure, answer);
        }

        // Job 31's top-up: missing doubloons, then missing energy, are offered at the server's price in
        // stones; accepting each buys it, and the asker is answered that the funds are there.
        [Fact]
        public void MissingDoubloonsAndEnergyAreBoughtWithStones()
        {
            IStoreEventDispatcher store = StoreController();
            Currency before = new Currency(Player.Inventory.Currency.Doubloons, Player.Inventory.Currency.Stones, Player.Inventory.Currency.Energy);
            int packAmount = 0, packCost = 0, refillCost = 0;
            var answers = new List<InsufficientFundsResult>();
            store.OnOpenInsufficientDoubloons.AddListener((missing, amount, cost) => { packAmount = amount; packCost = cost; });
            store.OnOpenInsufficientEnergy.AddListener(cost => refillCost = cost);

            store.OnInsufficientFunds.Invoke(new Currency(before.Doubloons + 50, 0, 0), answers.Add);
            RunFramesUntil(() => packCost > 0);
            store.OnAcceptBuyDoubloonsPack.Invoke();
            RunFramesUntil(() => answers.Count == 1);
            store.OnInsufficientFunds.Invoke(new Currency(0, 0, before.Energy + 1), answers.Add);
            RunFramesUntil(() => refillCost > 0);
            store.OnAcceptBuyEnergy.Invoke();
            RunFramesUntil(() => answers.Count == 2);

            Assert.Equal(new[] { InsufficientFundsResult.Success, InsufficientFundsResult.Success }, answers);
            Assert.True(packAmount >= 50);
            Assert.Equal(before.Doubloons + packAmount, Player.Inventory.Currency.Doubloons);
            Assert.Equal(before.Energy + DataManager.Instance.GameConfiguration.StoreConfiguration.EnergyRefillValue, Player.Inventory.Currency.Energy);
            Assert.Equal(before.Stones - packCost - refillCost, Player.Inventory.Currency.Stones);
        }

        // Job 31's top-up when the stones fall short: the server refuses the pack (406), so the missing
        // stones are offered instead and nothing changes hands.
        [Fact]
        public void ADoubloonPackBeyondTheStonesOffersTheMissingStones()
        {
            IStoreEventDispatcher store = StoreController();
            Currency before = new Currency(Player.Inventory.Currency.Doubloons, Player.Inventory.Currency.Stones, Player.Inventory.Currency.Energy);
            int packCost = 0;
            int missingStones = -1;
            store.OnOpenInsufficientDoubloons.AddListener((missing, amount, cost) => packCost = cost);
            store.OnOpenInsufficientStones.AddListener(m => missingStones = m);

            store.OnInsufficientFunds.Invoke(new Currency(before.Doubloons + 500, 0, 0), r => { });
            RunFramesUntil(() => packCost > 0);
            store.OnAcceptBuyDoubloonsPack.Invoke();
            RunFramesUntil(() => missingStones >= 0);

            Assert.Equal(packCost - before.Stones, missingStones);
            Assert.Equal(before.Doubloons, Player.Inventory.Currency.Doubloons);
            Assert.Equal(before.Stones, Player.Inventory.Currency.Stones);
        }

        // Job 32: the subscription controller's tick; with no subscription running no day begins.
        [Fact]
        public void ASubscriptionTickWithoutSubscriptionsStartsNoDay()
        {
            TickResult tick = null;
            ((ISubscriptionService)new SubscriptionService()).Tick(r => tick = r);
            RunFramesUntil(() => tick != null);

            Assert.Equal(SubscriptionServiceResult.Success, tick.Result);
            Assert.False(tick.NewMessageAvailable);
        }

        // Job 34: the daily reward, claimed once a server day.
        [Fact]
        public void TheDailyRewardIsGrantedOnceADay()
        {
            int doubloons = Player.Inventory.Currency.Doubloons;
            IGameLogicService logic = ServiceLocator.Get<IGameLogicService>();

            GameLogicResult? first = null;
            int index = -2;
            logic.RetrieveDailyReward((r, i, claimed, currency) => { first = r; index = i; });
            RunFramesUntil(() => first.HasValue);
            GameLogicResult? second = null;
            logic.RetrieveDailyReward((r, i, claimed, currency) => second = r);
            RunFramesUntil(() => second.HasValue);

            Assert.Equal(GameLogicResult.Success, first);
            Assert.Equal(1, index);
            Assert.Equal(doubloons + 100, Player.Inventory.Currency.Doubloons);
            Assert.Equal(GameLogicResult.Failure, second);
            Assert.Equal(doubloons + 100, Player.Inventory.Currency.Doubloons);
        }

        // Job 33: a main quest won completes the bounty; its reward is then claimed.
        [Fact]
        public void AWonQuestCompletesTheBountyWhoseRewardIsThenClaimed()
        {
            IGameLogicService logic = ServiceLocator.Get<IGameLogicService>();
            DailyBounty bounty = DailyBountiesManager.Instance.CurrentDailyBounties.Single(b => b.Id == "DailyBounty_WinMain");
            GameLogicResult? early = null;
            logic.ClaimDailyBountyReward(bounty.Id, r => early = r);
            RunFramesUntil(() => early.HasValue);
            Assert.Equal(GameLogicResult.Error, early);

            Messenger.Default.Send(new QuestWonEvent(QuestType.Main));
            Assert.True(bounty.Completed);
            // The manager saves the progress the server checks the claim against.
            Settle();
            int doubloons = Player.Inventory.Currency.Doubloons;
            GameLogicResult? claim = null;
            logic.ClaimDailyBountyReward(bounty.Id, r => claim = r);
            RunFramesUntil(() => claim.HasValue);

            Assert.Equal(GameLogicResult.Success, claim);
            Assert.Equal(doubloons + bounty.Reward.Currency.Doubloons, Player.Inventory.Currency.Doubloons);
            Assert.True(bounty.Claimed);
        }

        // Job 35: the reputation bar's menu shows the player's rank from the rank table.
        [Fact]
        public void TheReputationMenuShowsThePlayersRank()
        {
            var menu = new GameObject("Reputation").AddComponent<UIReputationMenuComponent>();
            foreach (System.Reflection.FieldInfo field in typeof(UIReputationMenuComponent).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(menu, new GameObject(field.Name).AddComponent(field.FieldType));
                }
            }

            menu.Open();

            RankConfiguration rank = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.Single(r => r.Rank == Player.Progression.Rank);
            Assert.Equal(rank.Localization.Name, menu.RankNameLabel.key);
            Assert.Equal(rank.Rank.ToString(), ((UILabel)typeof(UIReputationMenuComponent).GetField("_rankNumber", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(menu)).text);
        }

        // Job 35: winning encounters earns reputation; reaching the next rank's total raises the rank and grants its reward.
        [Fact]
        public void WinsEarnReputationUpToTheNextRankAndItsReward()
        {
            Encounter encounter = DataManager.Instance.QuestDatabase.Quests.First().Encounters.First();
            RankConfiguration next = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.Single(r => r.Rank == 2);
            int doubloons = Player.Inventory.Currency.Doubloons;
            var earned = new List<int>();
            while (Player.Progression.Rank == 1 && earned.Count < 5)
            {
                EncounterServiceResult? started = null;
                ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, Player.Crew.ActiveCharacters, r => started = r);
                RunFramesUntil(() => started.HasValue);
                EncounterEndResult end = null;
                ServiceLocator.Get<IEncounterService>().EndEncounter(new Currency(0, 0, 0), 3, (r, result) => end = result);
                RunFramesUntil(() => end != null);
                earned.Add(end.ReputationEarned);
            }

            Assert.All(earned, reputation => Assert.Equal(encounter.EnergyCost, reputation));
            Assert.Equal(2, Player.Progression.Rank);
            Assert.Equal(DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(2), Player.Progression.Reputation);
            Assert.Equal(doubloons + earned.Count * encounter.Reward.Currency.Doubloons + next.Reward.Currency.Doubloons, Player.Inventory.Currency.Doubloons);
        }

        /// <summary>
        /// The store's controller as StoreContext wires it.
        /// </summary>
        private static IStoreEventDispatcher StoreController()
        {
            IStoreEventDispatcher dispatcher = new StoreEventDispatcher();
            IStoreController controller = new GameObject("Store").AddComponent<StoreController>();
            controller.StoreEventDispatcher = dispatcher;
            controller.StoreService = ServiceLocator.Get<IStoreService>();
            return dispatcher;
        }

        /// <summary>
        /// Frames for half a second, for the requests sent without a callback to land.
        /// </summary>
        private static void Settle()
        {
            DateTime until = DateTime.UtcNow.AddMilliseconds(500);
            RunFramesUntil(() => DateTime.UtcNow > until);
        }

        // Job 25: the Equip buttons fill the gear set's slots with the starter kit's gear; the Set
        // button then moves the hero to its next gear set.
        [Fact]
        public void FilledGearSetSlotsRaiseTheHerosGearSet()
        {
            ClaimStarterKit();
            IGameLogicService logic = ServiceLocator.Get<IGameLogicService>();
            GameLogicResult? equip = null;
            logic.EquipGearSetSlots(Crew("Captain"), new List<int> { 0, 1 }, r => equip = r);
            RunFramesUntil(() => equip.HasValue);
            Assert.Equal(GameLogicResult.Success, equip);
            Assert.Equal(new List<bool> { true, true }, Crew("Captain").CurrentGearSetProgression);

            GameLogicResult? upgrade = null;
            logic.UpgradeGearSet(Crew("Captain"), r => upgrade = r);
            RunFramesUntil(() => upgrade.HasValue);

            Assert.Equal(GameLogicResult.Success, upgrade);
            Assert.Equal(2, Crew("Captain").GearSetLevel);
        }

        // Job 27: the Train tab; an XP pack levels the hero up, its shards raise its rarity.
        [Fact]
        public void TrainingLevelsUpWithXpPacksAndRaisesRarityWithShards()
        {
            ClaimStarterKit();
            int level = Crew("Gunner").Level;
            GameCurrencyPurchaseResult? xp = null;
            ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseXpUpgrade(new Dictionary<string, int> { { "XpPack_Small", 1 } }, Crew("Gunner"), r => xp = r);
            RunFramesUntil(() => xp.HasValue);
            GameLogicResult? upgrade = null;
            ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(Crew("Gunner"), r => upgrade = r);
            RunFramesUntil(() => upgrade.HasValue);

            Assert.True(xp.Value.Succeeded);
            Assert.Equal(level + 1, Crew("Gunner").Level);
            Assert.Equal(GameLogicResult.Success, upgrade);
            Assert.Equal(RarityLevel.Uncommon, Crew("Gunner").Rarity);
        }

        // Job 28: the forge melts a stack's copies into one gear of the next rarity, for its price.
        [Fact]
        public void TheForgeMeltsCopiesIntoGearOfTheNextRarity()
        {
            ClaimStarterKit();
            Gear sword = Player.Inventory.GetAllGear().Single(g => g.WeaponType.Id == "WeaponType_Sword");
            int doubloons = Player.Inventory.Currency.Doubloons;

            GameCurrencyPurchaseResult? result = null;
            ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseGearUpgrade(sword, r => result = r);
            RunFramesUntil(() => result.HasValue);

            Assert.True(result.Value.Succeeded);
            Assert.Equal(RarityLevel.Uncommon, Player.Inventory.GetAllGear().Single(g => g.WeaponType.Id == "WeaponType_Sword").RarityLevel);
            Assert.Equal(doubloons - GearUpgradeParameters.GetUpgradeCost(sword), Player.Inventory.Currency.Doubloons);
        }

        /// <summary>
        /// The starter kit (gear, an XP pack, shards), claimed as a tutorial RequestReward step claims a reward.
        /// </summary>
        private static void ClaimStarterKit()
        {
            GameLogicResult? kit = null;
            ServiceLocator.Get<IGameLogicService>().ClaimReward("Reward_Starter_Kit", (r, item) => kit = r);
            RunFramesUntil(() => kit.HasValue);
            Assert.Equal(GameLogicResult.Success, kit);
        }

        // Job 32: the Gunner's unlock (as the standard chest's shards unlock him) triggers the shipped promotion:
        // its popup shows the stone offer, then the map's promotion button lists it; bought from there, it goes to the
        // store, whose billing answers unpaid, and the offer stays with the stones unchanged.
        [Fact]
        public void TheGunnersUnlockOffersAStoneOfferThatTheStoreSellsOnlyForMoney()
        {
            IStoreEventDispatcher store = StoreController();
            var map = new WorldMapEventDispatcher();
            // The map's popup and button as the world scene holds them, awake once filled.
            GameObject ui = new GameObject("UI");
            ui.SetActive(false);
            Blank.Registered(Blank.Make<UIPopup>("Popup", ui.transform).gameObject, "Popup");
            UIPopupPromotion popup = Blank.Make<UIPopupPromotion>("PopupPromotion", ui.transform);
            Blank.Registered(popup.gameObject, "PopupPromotion");
            UIPromotionButtonView button = Blank.Make<UIPromotionButtonView>("PromotionButton", ui.transform);
            Blank.Set(button, "_buttonCellPrefab", Prefabs.With<UIPromotionButtonCellView>("Prefab_PromotionButtonCell"));
            Blank.Fill(ui);
            ui.SetActive(true);
            EngineHost.Frame(0.02f);
            // As StoreContext, WorldMapContext and the world boot's InitPromotionManager step wire them.
            popup.StoreEventDispatcher = store;
            button.WorldMapEventDispatcher = map;
            PromotionManager.Instance.WorldMapEventDispatcher = map;
            new InitPromotionManagerStep().Run().MoveNext();
            IAPItem offer = ServiceLocator.Get<IDataService>().IAPItems.Single(i => i.Id == "IAP_Stones_Offer");
            Func<object, string, object> field = (view, name) => view.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view);

            Messenger.Default.Send(new OnPlayerCharacterUnlockEvent(Crew("Gunner")));
            Assert.True(popup.gameObject.activeSelf);
            Assert.Equal(Lorrorio.Localization.Localization.GetString(offer.IAPVisual.PackName), ((UILabel)field(popup, "_labelBuyDetail")).text);
            popup.Close();
            EngineHost.Frame(0.02f);
            Assert.True(((GameObject)field(button, "_buttonRoot")).activeSelf);
            button.OnButtonClicked();
            button.GetComponentInChildren<UIPromotionButtonCellView>().OnButtonClicked();
            Assert.True(popup.gameObject.activeSelf);

            int stones = Player.Inventory.Currency.Stones;
            bool failed = false;
            store.OnPurchaseServiceError.AddListener(code => failed = true);
            popup.Buy();
            RunFramesUntil(() => failed);

            Assert.True(failed);
            Assert.Equal(stones, Player.Inventory.Currency.Stones);
            Assert.Contains(offer, PromotionManager.Instance.GetStoreItems());
        }

        // Job 32's rule: a promotion once shown is in the player's tracking, so after a restart of the promotion
        // singletons (as ResetStaticContent and the next world boot do) the same trigger offers it no more.
        [Fact]
        public void AShownPromotionIsNotOfferedAgainAfterARestart()
        {
            PromotionManager.Instance.WorldMapEventDispatcher = new WorldMapEventDispatcher();
            new InitPromotionManagerStep().Run().MoveNext();
            Messenger.Default.Send(new OnPlayerCharacterUnlockEvent(Crew("Gunner")));
            Assert.Equal(PromotionState.Display, PromotionManager.Instance.Promotions.Single().State);

            PromotionManager.Instance.Reset();
            PromotionTriggerHandler.Instance.Reset();
            PromotionManager.Instance.WorldMapEventDispatcher = new WorldMapEventDispatcher();
            new InitPromotionManagerStep().Run().MoveNext();
            Messenger.Default.Send(new OnPlayerCharacterUnlockEvent(Crew("Gunner")));

            Assert.Empty(PromotionManager.Instance.Promotions);
        }
    }
}
