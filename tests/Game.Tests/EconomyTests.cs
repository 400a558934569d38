using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GalaSoft.MvvmLight.Messaging;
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
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Crew, items and economy (jobs 24-35) against the game server stand-in: each test logs in a new
    /// guest through LoginController with the shipped game data loaded, then runs the services,
    /// controllers and managers the menus call.
    /// </summary>
    public class EconomyTests : IClassFixture<EconomyTests.ServerProcess>, IDisposable
    {
        private const string CaptainId = "bbeb0f22-7324-4ac5-8c2c-4c41771f5949";

        /// <summary>
        /// One server stand-in for the class, on a free loopback port.
        /// </summary>
        public class ServerProcess : IDisposable
        {
            public readonly int Port;
            private readonly Process _process;

            public ServerProcess()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                string root = RepoRoot();
                string built = Path.Combine(root, "stubs", "GameServer", "bin", "Debug", "net10.0", "GameServer.dll");
                var start = File.Exists(built)
                    ? new ProcessStartInfo("dotnet", "\"" + built + "\" " + Port)
                    : new ProcessStartInfo("dotnet", "run --project stubs/GameServer -- " + Port);
                start.WorkingDirectory = root;
                start.UseShellExecute = false;
                _process = Process.Start(start);
            }

            public void Dispose()
            {
                _process.Kill(true);
                _process.Dispose();
            }
        }

        public EconomyTests(ServerProcess server)
        {
            Directory.SetCurrentDirectory(RepoRoot());
            Environment.SetEnvironmentVariable(Application.PersistentDataPathVariable, Path.Combine(Path.GetTempPath(), "EconomyTests", Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(Application.persistentDataPath);
            EngineHost.Reset();
            Serializer.SetJsonSerializationAdapter(new Adapter());
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
            BuildInfo.RefreshConfiguration().MoveNext();
            string root = BuildInfo.ServiceAppBasedConnectRootUrl(ServiceId.LorrorioGameGateway, ConfiguredItem.app);
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (!Answers(root) && DateTime.UtcNow < end)
            {
                System.Threading.Thread.Sleep(200);
            }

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
            // The starter crew, claimed as the tutorial's RequestReward step claims it.
            GameLogicResult? crew = null;
            ServiceLocator.Get<IGameLogicService>().ClaimReward("Reward_Starter_Crew", (r, item) => crew = r);
            RunFramesUntil(() => crew.HasValue);
            Assert.Equal(GameLogicResult.Success, crew);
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

        // Job 25: the Equip and Set buttons; the shipped data grants no gear, so the server refuses
        // and the hero's gear set stays as it was.
        [Fact]
        public void GearSetSlotsWithoutTheirGearAreRefused()
        {
            IGameLogicService logic = ServiceLocator.Get<IGameLogicService>();
            GameLogicResult? equip = null;
            logic.EquipGearSetSlots(Crew("Captain"), new List<int> { 0 }, r => equip = r);
            RunFramesUntil(() => equip.HasValue);
            GameLogicResult? upgrade = null;
            logic.UpgradeGearSet(Crew("Captain"), r => upgrade = r);
            RunFramesUntil(() => upgrade.HasValue);

            Assert.Equal(GameLogicResult.Error, equip);
            Assert.Equal(GameLogicResult.Error, upgrade);
            Assert.Equal(1, Crew("Captain").GearSetLevel);
            Assert.DoesNotContain(true, Crew("Captain").CurrentGearSetProgression ?? new List<bool>());
        }

        // Job 27: the Train tab; a rarity upgrade without its shards and XP packs not held are
        // refused, and the hero is unchanged.
        [Fact]
        public void TrainingWithoutShardsOrXpPacksIsRefused()
        {
            Character gunner = Crew("Gunner");
            RarityLevel rarity = gunner.Rarity;
            int level = gunner.Level;
            GameLogicResult? upgrade = null;
            ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(gunner, r => upgrade = r);
            RunFramesUntil(() => upgrade.HasValue);
            GameCurrencyPurchaseResult? xp = null;
            ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseXpUpgrade(new Dictionary<string, int> { { "XpPack_Small", 1 } }, gunner, r => xp = r);
            RunFramesUntil(() => xp.HasValue);

            Assert.Equal(GameLogicResult.Failure, upgrade);
            Assert.False(xp.Value.Succeeded);
            Assert.Equal(GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds, xp.Value.ErrorCode);
            Assert.Equal(rarity, Crew("Gunner").Rarity);
            Assert.Equal(level, Crew("Gunner").Level);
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
        // searched hero's shards.
        [Fact]
        public void TheItemFinderFindsAHerosShardsInTheLootPacksThatDropThem()
        {
            LootPack pack = DataManager.Instance.LootDatabase.LootPacks.Single(p => p.Id == "LootPack_Standard");

            Assert.True(pack.YieldsCharacter(Crew("Gunner")));
            Assert.False(pack.YieldsCharacter(Crew("Captain")));
            Assert.DoesNotContain(ServiceLocator.Get<IDataService>().Encounters, e => e.Reward != null && e.Reward.YieldsCharacter(Crew("Gunner")));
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
            Assert.NotNull(reward);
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
            Assert.Equal(0, index);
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

        private static bool Answers(string root)
        {
            IHttpRequest request = new HttpFactory().CreateSecure(root + "/", HttpMethod.GET, new Dictionary<string, string>(), null, 2000);
            bool done = false;
            request.Send(r => done = true);
            RunFramesUntil(() => done);
            return request.StatusCode == 200;
        }

        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        /// <summary>
        /// Frames for half a second, for the requests sent without a callback to land.
        /// </summary>
        private static void Settle()
        {
            DateTime until = DateTime.UtcNow.AddMilliseconds(500);
            RunFramesUntil(() => DateTime.UtcNow > until);
        }

        private static void RunFramesUntil(Func<bool> done)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(20);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Frame(0.02f);
                System.Threading.Thread.Sleep(5);
            }
        }
    }
}
