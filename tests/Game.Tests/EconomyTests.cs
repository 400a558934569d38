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
    /// Crew, items and economy against the game server stand-in: each test logs in a new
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
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Process.Port.ToString());
            // A new guest each test: the identifier the game keeps for this install.
            SystemInfoConfig.WriteGeneratedId(Guid.NewGuid().ToString("N"));
            StartSession();
        }

        /// <summary>A start of the game on this install, its guest logged in as the title boot logs it in.</summary>
        private static void StartSession()
        {
            EngineHost.Reset();
            new CreateSceneDispatcher().Run().MoveNext();
            Serializer.SetJsonSerializationAdapter(new Adapter());
            BuildInfo.RefreshConfiguration().MoveNext();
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

        /// <summary>The hero whose unlock starts the shipped promotion.</summary>
        private static Character Brigand
        {
            get { return DataManager.Instance.CharacterDatabase.Characters.Single(c => c.Name == "Brigand"); }
        }

        // The crew menu lists the crew the server holds; each hero keeps its server record,
        // which every crew, skill, training and gear action sends.
        [Fact]
        public void TheCrewRosterHoldsTheServersCrewWithTheirRecords()
        {
            Assert.Equal(new[] { "Captain", "Gunner" }, Player.Crew.InCrewCharacters.Select(c => c.Name).OrderBy(n => n));
            Assert.All(Player.Crew.InCrewCharacters, c => Assert.NotNull(((IServerSyncable)c).ServerItem));
        }

        // The item finder lists the loot packs and fights whose loot can give the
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

        // A cost in stones the player lacks asks for the missing stones;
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

        // Missing doubloons, then missing energy, are offered at the server's price in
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

        // When the stones fall short, the server refuses the pack (406), so the missing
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

        // The subscription controller's tick; with no subscription running no day begins.
        [Fact]
        public void ASubscriptionTickWithoutSubscriptionsStartsNoDay()
        {
            TickResult tick = null;
            ((ISubscriptionService)new SubscriptionService()).Tick(r => tick = r);
            RunFramesUntil(() => tick != null);

            Assert.Equal(SubscriptionServiceResult.Success, tick.Result);
            Assert.False(tick.NewMessageAvailable);
        }

        // The daily reward, claimed once a server day.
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

        // A main quest won completes the bounty; its reward is then claimed.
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

        // The reputation bar's menu shows the player's rank from the rank table.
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

        // Winning encounters earns reputation; reaching the next rank's total raises the rank and grants its reward.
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

        // A promotion once shown is in the player's tracking with its start, so after a restart (the game
        // quit as a user closes it, which saves the player, then started again) it is offered again while it runs, in the
        // promotion button's list and the store.
        [Fact]
        public void AShownPromotionIsOfferedAgainAfterARestartWhileItRuns()
        {
            // The Brigand unlocked as the loot menu unlocks him: his pack bought, then the unlock his drawn shards call for.
            LootPack pack = DataManager.Instance.LootDatabase.LootPacks.Single(p => p.Id == "LootPack_Brigand");
            List<StoreLootpack> offered = null;
            ServiceLocator.Get<IGameLogicService>().RetrieveLootPacksInfo(new[] { pack }, (r, packs) => offered = packs.ToList());
            RunFramesUntil(() => offered != null);
            GameCurrencyPurchaseResult? bought = null;
            StoreController().OnPurchaseLootPack.Invoke(pack, offered.Single(p => p.PackId == pack.Id).DefaultPurchaseOptions.First().LootPackOption, false, (r, item) => bought = r);
            RunFramesUntil(() => bought.HasValue);
            GameLogicResult? unlocked = null;
            ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(Player.Crew.GetCharacterById(Brigand.Id, true), r => unlocked = r);
            RunFramesUntil(() => unlocked.HasValue);
            Assert.Equal(GameLogicResult.Success, unlocked);

            PromotionManager.Instance.WorldMapEventDispatcher = new WorldMapEventDispatcher();
            new InitPromotionManagerStep().Run().MoveNext();
            Messenger.Default.Send(new OnPlayerCharacterUnlockEvent(Brigand));
            Assert.Equal(PromotionState.Display, PromotionManager.Instance.Promotions.Single().State);
            Application.Quit();
            Settle();

            StartSession();
            PromotionManager.Instance.WorldMapEventDispatcher = new WorldMapEventDispatcher();
            new InitPromotionManagerStep().Run().MoveNext();

            Promotion running = Assert.Single(PromotionManager.Instance.GetActivePromotionsInDropList());
            Assert.Equal("Promotion_Stones_Offer", running.Data.Id);
            Assert.InRange(running.TimeLeft.TotalHours, 47, 48);
            Assert.Equal("IAP_Stones_Offer", Assert.Single(PromotionManager.Instance.GetStoreItems()).Id);
        }
    }

    /// <summary>
    /// A test (or a part of one, in a using block) whose frames log no exception: what the game writes on standard error
    /// is checked at its end.
    /// </summary>
    public class NoExceptionLogged : IDisposable
    {
        private readonly StringWriter _errors = new StringWriter();
        private readonly TextWriter _stderr = Console.Error;

        public NoExceptionLogged()
        {
            Console.SetError(_errors);
        }

        public void Dispose()
        {
            Console.SetError(_stderr);
            Assert.DoesNotContain("Exception:", _errors.ToString());
        }
    }

    /// <summary>
    /// The crew, gear, forge, item finder, loot and store screens on the world map, as host/ starts the game for a new
    /// guest past its first run (the harbour fight) holding the starter kit (claimed as a tutorial's RequestReward step claims it), each screen driven
    /// through the handlers its buttons name; what the frames log as an exception fails the test.
    /// </summary>
    public class CrewScreenTests : NoExceptionLogged, IClassFixture<CrewScreenTests.Server>
    {
        /// <summary>One server stand-in for the class, and a new guest started by host/ through its first run, holding the starter kit.</summary>
        public class Server : IDisposable
        {
            internal readonly ServerProcess Process = new ServerProcess("CrewScreenTests");

            public Server()
            {
                FirstRunToWorldMap();
                ClaimTheDaysReward();
                GameLogicResult? claimed = null;
                ServiceLocator.Get<IGameLogicService>().ClaimReward("Reward_Starter_Kit", (r, item) => claimed = r);
                RunUntil(() => claimed.HasValue);
                Assert.Equal(GameLogicResult.Success, claimed);
            }

            /// <summary>The day's reward panel opens first on the map; its claim lets the map's other screens (promotions) come.</summary>
            internal static void ClaimTheDaysReward()
            {
                UIDailyReward daily = RegisterComponent.GetComponent<UIDailyReward>("DailyRewardPanel");
                var calendar = (Component)Field(daily, "_dailyRewardView");
                RunUntil(() => calendar.gameObject.activeSelf, 150);
                daily.OnClaimClick();
                RunUntil(() => !calendar.gameObject.activeSelf, 150);
            }

            public void Dispose()
            {
                Process.Dispose();
            }
        }

        public CrewScreenTests(Server server)
        {
        }

        internal static Character Crew(string name)
        {
            return DataManager.Instance.CurrentPlayer.Crew.AllCharacters.Single(c => c.Name == name);
        }

        internal static T Find<T>() where T : Component
        {
            return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
        }

        internal static T[] Shown<T>() where T : Component
        {
            return ((T[])UnityEngine.Object.FindObjectsOfType(typeof(T))).Where(c => c.gameObject.activeInHierarchy).ToArray();
        }

        internal static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                System.Reflection.FieldInfo field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>The main menu's Crew button unless the screen is open (else Back from the details shown), then a tap on the hero's card in the roster.</summary>
        internal static UICharacterScreenDetailsComponent OpenDetails(string name)
        {
            if (!Find<UICharacterScreenComponent>().IsActive)
            {
                Find<UIMainMenuComponent>().OnCrewClicked();
                GameHost.Frame();
            }
            else if (Find<UICharacterScreenDetailsComponent>() != null)
            {
                Find<UICharacterScreenDetailsComponent>().OnBackClicked();
            }
            Shown<UICharacterScreenListItemComponent>().Single(item => item.Character.Name == name).GetComponentInChildren<UICharacterCardComponent>().gameObject.SendMessage("OnClick");
            GameHost.Frame();
            return Find<UICharacterScreenDetailsComponent>();
        }

        // The roster lists the crew; a hero's details show its name and three tabs, and Next moves to the next hero;
        // Back returns to the roster and the roster's Back closes the screen.
        [Fact]
        public void TheRosterOpensAHerosDetailsWithItsTabs()
        {
            Find<UIMainMenuComponent>().OnCrewClicked();
            GameHost.Frame();
            Assert.Superset(new HashSet<string> { "Captain", "Gunner" }, Shown<UICharacterScreenListItemComponent>().Select(item => item.Character.Name).ToHashSet());

            UICharacterScreenDetailsComponent details = OpenDetails("Captain");
            Assert.Equal("Captain", ((UILabel)Field(details, "_titleLabel")).text);
            UITabController tabs = (UITabController)Field(details, "_tabController");
            foreach (int tab in new[] { 1, 2, 0 })
            {
                tabs.OnTabClicked(tab);
            }
            Assert.Equal(3, ((System.Collections.IList)Field(tabs, "_tabs")).Count);
            details.OnNextClicked();
            Assert.NotEqual("Captain", ((UILabel)Field(details, "_titleLabel")).text);

            details.OnBackClicked();
            Find<UICharacterScreenListComponent>().OnBackClicked();
            RunUntil(() => false, 5);
            Assert.False(Find<UICharacterScreenComponent>().IsActive);
        }

        // The Captain's next gear set asks for an uncommon sword; its card's Find lists the forge, whose
        // go-to opens the forge on swords, where the kit's swords melt into one. The Set button then equips it and the
        // kit's pistol, and raises the gear set.
        [Fact]
        public void TheForgeFoundFromAGearCardMakesTheSwordTheSetButtonEquipsWithThePistol()
        {
            UICharacterScreenDetailsEquipmentComponent equipment = ForgeTheCaptainsNextSword();
            Assert.Contains(DataManager.Instance.CurrentPlayer.Inventory.GetAllGear(), g => g.WeaponType.Id == "WeaponType_Sword" && g.RarityLevel == RarityLevel.Uncommon);

            equipment.OnSetButtonClicked();
            RunUntil(() => Crew("Captain").CurrentGearSetProgression.Count(filled => filled) == 2 && !(bool)Field(equipment, "_inVFXAnim"));
            equipment.OnSetButtonClicked();
            RunUntil(() => Crew("Captain").GearSetLevel == 2 && !(bool)Field(equipment, "_inVFXAnim"));

            Assert.Equal(2, Crew("Captain").GearSetLevel);
            Assert.DoesNotContain(DataManager.Instance.CurrentPlayer.Inventory.GetAllGear(), g => g.RarityLevel == RarityLevel.Uncommon);
        }

        /// <summary>
        /// The Captain's equipment tab; his next gear set's sword card finds the forge, whose go-to opens the forge on
        /// swords, where the common swords melt into one; the forged gear's popup tapped away, back to the equipment.
        /// </summary>
        internal static UICharacterScreenDetailsEquipmentComponent ForgeTheCaptainsNextSword()
        {
            ((UITabController)Field(OpenDetails("Captain"), "_tabController")).OnTabClicked(2);
            var equipment = Find<UICharacterScreenDetailsEquipmentComponent>();
            var cards = (List<UICharacterScreenWeaponSetItemComponent>)Field(equipment, "_setWeaponCards");
            cards[0].GetComponentInChildren<UIWeaponCardComponent>().gameObject.SendMessage("OnClick");
            equipment.OnFindItemClicked();
            var finder = Find<UIItemFinderScreenComponent>();
            ((UIItemFinderCellView)Field(finder, "_forgeCell")).OnButtonClicked();
            Func<UIInventoryListItemComponent[]> swords = () => Shown<UIInventoryListItemComponent>().Where(item => item.Gear.RarityLevel == RarityLevel.Common && item.Gear.Quantity > 0).ToArray();
            RunUntil(() => swords().Length > 0, 30);
            swords().Single().OnCardClicked();
            var forge = Find<UIUpgradePanelComponent>();
            RunUntil(() => ((UIButton)Field(forge, "_forgeButton")).isEnabled, 90);
            forge.OnForgeClick();
            RunUntil(() => !forge.IsForging);
            // The forged gear's popup, tapped away once it takes taps.
            RunUntil(() => false, 60);
            var tap = (UIFullScreenInputComponent)Field(forge, "_fullScreenInput");
            tap.OnPress();
            tap.OnRelease();
            forge.OnBackButton();
            finder.OnBackButton();
            return equipment;
        }

        // A long press on a hero's card in the roster opens his tooltip, on a gear card of his equipment the weapon's; the
        // release closes each (the tooltip gesture recognizer hands the press and the release to the card's tooltipable).
        [Fact]
        public void ALongPressOnAHerosCardAndOnAGearCardOpensItsTooltipAndTheReleaseClosesIt()
        {
            OpenDetails("Captain").OnBackClicked();
            ITooltipable hero = Shown<UICharacterScreenListItemComponent>().Single(item => item.Character.Name == "Captain").GetComponentInChildren<CharacterTooltipable>();
            ((UITabController)Field(OpenDetails("Captain"), "_tabController")).OnTabClicked(2);
            ITooltipable weapon = ((List<UICharacterScreenWeaponSetItemComponent>)Field(Find<UICharacterScreenDetailsEquipmentComponent>(), "_setWeaponCards"))[0].GetComponentInChildren<WeaponTooltipable>();
            foreach (KeyValuePair<ITooltipable, GameObject> tooltip in new Dictionary<ITooltipable, GameObject>
            {
                { hero, RegisterComponent.GetGameObject("CharacterTooltip") },
                { weapon, RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip").GearTooltipGroup },
            })
            {
                tooltip.Key.OnTooltipGesture(new TooltipInfo { Pressed = true });
                GameHost.Frame();
                Assert.True(tooltip.Value.activeSelf);
                tooltip.Key.OnTooltipGesture(new TooltipInfo());
                GameHost.Frame();
                Assert.False(tooltip.Value.activeSelf);
            }
            Find<UICharacterScreenDetailsComponent>().OnBackClicked();
            Find<UICharacterScreenListComponent>().OnBackClicked();
        }

        // Holding the Gunner's XP card consumes the packs held, no more, and levels him up; his shards raise his
        // rarity; the Find button lists where more shards drop.
        [Fact]
        public void AnXpPackHeldLevelsTheGunnerAndHisShardsRaiseHisRarity()
        {
            int level = Crew("Gunner").Level;
            TrainTheGunner().OnFindButtonClicked();
            GameHost.Frame();

            Assert.Equal(level + 1, Crew("Gunner").Level);
            Assert.DoesNotContain(DataManager.Instance.CurrentPlayer.Inventory.XpPackItems, p => p.Quantity != 0);
            Assert.Equal(RarityLevel.Uncommon, Crew("Gunner").Rarity);
            Assert.NotEmpty(Shown<UIItemFinderCellView>());
            Find<UIItemFinderScreenComponent>().OnBackButton();
        }

        /// <summary>
        /// The Gunner's train tab: his XP card held a while, feeding him the XP packs held, then his rarity upgraded from his shards.
        /// </summary>
        internal static UICharacterScreenDetailsTrainComponent TrainTheGunner()
        {
            RarityLevel rarity = Crew("Gunner").Rarity;
            ((UITabController)Field(OpenDetails("Gunner"), "_tabController")).OnTabClicked(0);
            UIXpCardView card = Shown<UIXpCardView>().Single(c => c.XpPack.Id == "XpPack_Small");

            card.OnPress(true);
            RunUntil(() => false, 60);
            card.OnPress(false);
            RunUntil(() => !RegisterComponent.GetGameObject("CharacterScreenInputBlocker").activeSelf);
            var train = Find<UICharacterScreenDetailsTrainComponent>();
            train.OnUpgradeRarity();
            RunUntil(() => Crew("Gunner").Rarity != rarity);
            return train;
        }

        // The loot menu's Brigand pack draws the shards that unlock him; the chest panel shows them, then
        // the unlock screen, and he joins at level 1 with his XP to level 2; his unlock starts the shipped promotion, whose
        // popup and map button offer it. A pack the doubloons left can't pay is refused with the missing doubloons offered,
        // and nothing changes hands.
        [Fact]
        public void TheBrigandsPackDrawsHisUnlockAndItsPromotionAndAPackBeyondTheDoubloonsIsRefused()
        {
            Find<UIMainMenuComponent>().OnLootClicked();
            RunUntil(() => Shown<UIGatchaPackOption>().Length == 2);
            var chest = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
            var unlock = RegisterComponent.GetComponent<UIGatchaCharacterUnlockComponent>("Prefab_Panel_GatchaCharacterUnlock");
            int doubloons = DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons;

            BrigandsPack().Purchase();
            bool opened = false;
            bool unlockShown = false;
            // Taps on the chest (to open it, then to go on once its cards are turned) and on the unlock screen, until the
            // menu's list is back.
            for (int tap = 0; tap < 12 && !(opened && Find<UIGatchaListComponent>() != null); tap++)
            {
                RunUntil(() => false, 45);
                opened |= ((GameObject)Field(chest, "_root")).activeSelf;
                unlockShown |= unlock.gameObject.activeSelf && Crew("Brigand").InCrew;
                foreach (UIFullScreenInputComponent input in new[] { (UIFullScreenInputComponent)Field(chest, "_fullScreenInput"), (UIFullScreenInputComponent)Field(unlock, "_fullScreenInput") })
                {
                    input.OnPress();
                    input.OnRelease();
                }
            }

            Assert.True(opened);
            Assert.True(unlockShown);
            Assert.True(Crew("Brigand").InCrew);
            Assert.Equal(DataManager.Instance.DesignConfiguration.GetXpForNextLevel(1), Crew("Brigand").XpForNextLevel);
            Assert.Equal(doubloons - 400, DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons);

            // The menu lists its packs again, and the Brigand's once more.
            RunUntil(() => Shown<UIGatchaPackOption>().Length == 2);
            BrigandsPack().Purchase();
            RunUntil(() => Find<InsufficientFundsPopupView>() != null);
            Find<InsufficientFundsPopupView>().OnCancelClicked();
            RunUntil(() => false, 10);
            Assert.Equal(doubloons - 400, DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons);
            Find<UIGatchaListComponent>().OnBackButtonClicked();
            RunUntil(() => false, 5);
            Assert.False(Find<UIGatchaComponent>().IsActive);

            // Back on the world map (as after a fight), the promotion shows; closed, the map's promotion button lists it.
            // Bought from there, the billing answers unpaid and the stones stay.
            var booted = new object();
            bool boot = false;
            Messenger.Default.Register<BootEvent>(booted, e => boot |= e.Type == BootEventType.BootCompleted);
            TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
            RunUntil(() => boot, 900);
            Messenger.Default.Unregister<BootEvent>(booted);
            var popup = RegisterComponent.GetComponent<UIPopupPromotion>("PopupPromotion");
            RunUntil(() => popup.gameObject.activeSelf, 300);
            Assert.True(popup.gameObject.activeSelf);
            popup.Close();
            var button = Find<UIPromotionButtonView>();
            button.OnButtonClicked();
            button.GetComponentInChildren<UIPromotionButtonCellView>().OnButtonClicked();
            Assert.True(popup.gameObject.activeSelf);
            int stones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
            bool unpaid = false;
            popup.StoreEventDispatcher.OnPurchaseServiceError.AddListener(code => unpaid = true);
            popup.Buy();
            RunUntil(() => unpaid);

            Assert.True(unpaid);
            Assert.Equal(stones, DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones);
            popup.Close();
        }

        /// <summary>The Brigand's pack's purchase option in the loot menu.</summary>
        private static UIGatchaPackOption BrigandsPack()
        {
            return Shown<UIGatchaPackOption>().Single(option => ((LootPackOption)Field(option, "_option")).Id == "LootPackOption_Brigand_1");
        }

        // The currency bar's stones open the store, which lists its items and the subscription with its
        // rewards; each bought for money comes out unpaid and the stones stay.
        [Fact]
        public void TheStoreListsItsItemsAndOneBoughtForMoneyComesOutUnpaid()
        {
            Find<UICurrencyDisplayComponent>().OnInAppClickHard();
            RunUntil(() => Shown<StoreItemView>().Length > 0, 60);
            StoreItemView item = Shown<StoreItemView>().Single(view => ((IStoreItemView)view).IAPItem.Id == "IAP_Stones_Small");
            StoreSubscriptionItemView subscription = Shown<StoreSubscriptionItemView>().Single();
            Assert.Equal("20 stones a day, 600 in all", ((UILabel)Field(subscription, "_descLabel")).text);
            IStoreEventDispatcher store = ((IStoreView)Find<StoreView>()).StoreEventDispatcher;
            int stones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
            bool unpaid = false;
            store.OnPurchaseServiceError.AddListener(code => unpaid = true);
            store.OnPurchaseFailed.AddListener(failed => unpaid = true);

            item.OnIAPItemClicked();
            RunUntil(() => unpaid);
            Assert.True(unpaid);
            unpaid = false;
            subscription.OnIAPItemClicked();
            RunUntil(() => unpaid);
            Find<StoreView>().OnBackButton();
            RunUntil(() => false, 5);

            Assert.True(unpaid);
            Assert.Equal(stones, DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones);
            Assert.Null(Find<StoreItemView>());
        }

        // The prefight a main quest's marker opens through its quest navigation shows the crew's power.
        [Fact]
        public void ThePrefightShowsTheCrewsPower()
        {
            RegisterComponent.GetComponent<WorldDataComponent>("WorldData").Entities.First(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Main).OnEntityClicked();
            var navigation = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
            ((List<UIQuestNavigationCellView>)Field(navigation, "_cells")).First().OnCellUIButtonClicked();
            RunUntil(() => false, 10);
            var prefight = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");
            string power = ((UILabel)Field(Field(prefight, "_playerTeam"), "_powerLabel")).text;
            prefight.OnBackButton();
            RunUntil(() => false, 5);

            Assert.EndsWith(" " + DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Sum(c => c.TotalPOW), power);
            Assert.NotEqual("0", power.Split(' ').Last());
        }

        // A tap on the melee skill's upgrade buys its next level; the level after needs a higher hero level, so
        // the next tap sends nothing.
        [Fact]
        public void ASkillUpgradeIsBoughtAndTheNextRefusedBelowItsLevel()
        {
            UICharacterScreenDetailsComponent details = OpenDetails("Captain");
            ((UITabController)Field(details, "_tabController")).OnTabClicked(1);
            var skills = Find<UICharacterScreenDetailsSkillsComponent>();
            Shown<UICharacterInspectionSkillComponent>().Single(s => s.TileType.AbilityType == AbilityType.AttackMelee).OnUpgradeClicked();
            int level = Crew("Captain").GetSkillLevel(AbilityType.AttackMelee);

            skills.OnUpgradePressed();
            skills.OnUpgradeReleased();
            RunUntil(() => !RegisterComponent.GetGameObject("CharacterScreenInputBlocker").activeSelf);
            skills.OnUpgradePressed();
            skills.OnUpgradeReleased();
            RunUntil(() => false, 30);

            Assert.Equal(level + 1, Crew("Captain").GetSkillLevel(AbilityType.AttackMelee));
        }
    }
}
