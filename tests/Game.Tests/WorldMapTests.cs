using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.LocalNotifications;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.Unity.BuildTools;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// A new guest's first run as host/ starts it (Frames.FirstRunToWorldMap), against the game server
    /// stand-in in a child process. Each test then loads host/'s world scene; the data, player and services stay, with
    /// what the boot keeps across scenes (the data registry, the server clock, the loading screen, the audio).
    /// </summary>
    public class LoggedInGuest : IDisposable
    {
        private readonly ServerProcess _server;

        public LoggedInGuest()
        {
            _server = new ServerProcess("WorldMapTests");
            FirstRunToWorldMap();
        }

        public int Port
        {
            get { return _server.Port; }
        }

        /// <summary>Points the game's gateway at a port of this machine.</summary>
        public static void UsePort(int? port)
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", port == null ? null : port.ToString());
            BuildInfo.RefreshConfiguration().MoveNext();
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }

    /// <summary>
    /// The jobs around the world map, after a new guest's first run, each test in host/'s world scene loaded afresh: the
    /// bundles in place, achievements, the markers, menus, popups and tooltips of the map, region travel, the level cap on
    /// fights, the daily, side and random quests, the event fetch and expiry, reminders, the rate-me prompt, music and audio
    /// settings, deep links, and the gateway's error paths (a busy server, an expired login).
    /// </summary>
    public class WorldMapTests : IClassFixture<LoggedInGuest>, IDisposable
    {
        private readonly LoggedInGuest _guest;
        private readonly WorldDataComponent _world;

        public WorldMapTests(LoggedInGuest guest)
        {
            _guest = guest;
            _world = WorldScene();
        }

        public void Dispose()
        {
            DataManager.Instance.EventDatabase.ClearEvents();
            Player.Progression.ClearTrackedEvents();
        }

        private static Player Player
        {
            get { return DataManager.Instance.CurrentPlayer; }
        }

        private static UIMainMenuComponent Menu
        {
            get { return UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>(); }
        }

        private static UICurrencyDisplayComponent CurrencyBar
        {
            get { return RegisterComponent.GetComponent<UICurrencyDisplayComponent>("CurrencyBar"); }
        }

        [Fact]
        public void TheBootBringsTheRequiredBundlesAndTheFirstRegionsScenesInPlace()
        {
            Assert.Equal(ContentProvider.State.Initialized, ContentProvider.Instance.CurrentState);
            foreach (string bundle in new[] { BundleDependencies.Data, BundleDependencies.Localization, BundleDependencies.UI, BundleDependencies.Characters, BundleDependencies.CaribbeanScenes })
            {
                Assert.True(AssetBundleManager.Instance.IsBundleLoaded(bundle), bundle);
            }
            Assert.False(AssetBundleManager.Instance.IsBundleLoaded(BundleDependencies.DesertScenes));
        }

        [Fact]
        public void AQuickAllMeleeWinUnlocksItsAchievementsForThePlayer()
        {
            List<string> unlocked = Player.Progression.Item.UnlockedAchievementIds;
            var before = new List<string>(unlocked);
            try
            {
                var tracker = new AchievementTracker();
                tracker.OnAttack(true);
                tracker.OnTurnEnd();
                var result = new EncounterCompletedResult { Encounter = DataManager.Instance.QuestDatabase.Quests.First().Encounters.First() };
                tracker.OnEncounterCompleted(result, GameResult.Victory);

                // Won in one turn, with melee only; the crew's health is not known outside the fight scene.
                Assert.Contains("achievement_battle_1", unlocked);
                Assert.Contains("achievement_battle_2", unlocked);
                Assert.DoesNotContain("achievement_battle_4", unlocked);

                tracker.OnAttack(false);
                tracker.OnTurnEnd();
                tracker.OnTurnEnd();
                unlocked.Clear();
                tracker.OnEncounterCompleted(result, GameResult.Victory);
                Assert.DoesNotContain("achievement_battle_1", unlocked);
                Assert.DoesNotContain("achievement_battle_2", unlocked);
            }
            finally
            {
                unlocked.Clear();
                unlocked.AddRange(before);
            }
        }

        [Fact]
        public void EachMenuButtonOpensItsPanelAndASecondTapClosesItWithTheButtonFollowing()
        {
            var taps = new Dictionary<MenuType, Action>
            {
                { MenuType.Crew, Menu.OnCrewClicked },
                { MenuType.Loot, Menu.OnLootClicked },
                { MenuType.Bounties, Menu.OnBountiesClicked },
                { MenuType.Inbox, Menu.OnSocialClicked },
                { MenuType.WorldOverview, Menu.OnWorldClicked },
            };
            foreach (KeyValuePair<MenuType, Action> tap in taps)
            {
                tap.Value();
                EngineHost.Frame(0.02f);
                Assert.Equal(tap.Key, UIMainMenuComponent.ActiveMenu);
                Assert.True(Menu.GetButtonByMenuType(tap.Key).ToggleState, tap.Key.ToString());

                tap.Value();
                EngineHost.Frame(0.02f);
                Assert.Equal(MenuType.None, UIMainMenuComponent.ActiveMenu);
                Assert.False(Menu.GetButtonByMenuType(tap.Key).ToggleState, tap.Key.ToString());
            }

            // A menu tapped while another is open takes its place.
            Menu.OnBountiesClicked();
            Menu.OnLootClicked();
            EngineHost.Frame(0.02f);
            Assert.Equal(MenuType.Loot, UIMainMenuComponent.ActiveMenu);
            Assert.True(Menu.GetButtonByMenuType(MenuType.Loot).ToggleState);
            Assert.False(Menu.GetButtonByMenuType(MenuType.Bounties).ToggleState);
            Menu.OnLootClicked();
        }

        // Each location of the region has its marker; the main and daily quests' markers open their quest navigation.
        [Fact]
        public void EachLocationOfTheRegionHasItsMarkerWhichOpensItsQuestNavigation()
        {
            UIQuestNavigationView navigation = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
            GameObject shown = navigation.transform.Find("_root").gameObject;
            Assert.False(shown.activeSelf);
            IEnumerable<Location> locations = DataManager.Instance.LocationDatabase.Locations.Where(l => l.Region == Player.Progression.CurrentRegion);
            IEnumerable<WorldEntity> entities = _world.Entities.Where(e => e.QuestNavigationInfo.Location.Region == Player.Progression.CurrentRegion);
            Assert.Equal(locations.Select(l => l.Name).OrderBy(n => n), entities.Select(e => e.QuestNavigationInfo.Location.Name).OrderBy(n => n));
            foreach (WorldEntity entity in entities.Where(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Main || e.QuestNavigationInfo.Data.QuestType == QuestType.Daily))
            {
                Marker(entity.QuestNavigationInfo.Location.Name).OnClick();
                Assert.True(shown.activeSelf, entity.QuestNavigationInfo.Location.Name);
                Assert.Same(entity.QuestNavigationInfo, Field<QuestNavigationInfo>(navigation, "_questNavigationInfo"));
                navigation.OnBackButton();
                Assert.False(shown.activeSelf);
            }
        }

        [Fact]
        public void TheFactionsPopupOpensFromTheCurrencyBarAndCloses()
        {
            UIPopupFactions popup = RegisterComponent.GetComponent<UIPopupFactions>("PopupFactions");
            Assert.False(popup.gameObject.activeSelf);

            CurrencyBar.OnFactionsClicked();
            Assert.True(popup.gameObject.activeSelf);
            popup.Close();
            Assert.False(popup.gameObject.activeSelf);
        }

        // The reputation bar opens the rank panel, listing each rank's reward; a second tap closes it and empties the list.
        [Fact]
        public void TheRankRewardsListHoldsACellForEachRank()
        {
            UIRankRewardCellComponent[] Cells() => UnityEngine.Object.FindObjectsOfType(typeof(UIRankRewardCellComponent)).Cast<UIRankRewardCellComponent>().ToArray();

            CurrencyBar.OnReputationBarClicked();
            Assert.Equal(DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.Count, Cells().Length);
            Assert.All(Cells(), cell => Assert.True(cell.gameObject.activeInHierarchy));

            CurrencyBar.OnReputationBarClicked();
            Assert.Empty(Cells());
        }

        [Fact]
        public void TheWorldsMusicPlaysForTheRegion()
        {
            Transform audioParent = RegisterComponent.GetGameObject(CRegistryKey.AudioParent).transform;
            Transform track = Assert.Single(audioParent.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith(AudioManager.WorldMusicPrefix)));
            Assert.Equal(AudioManager.WorldMusicPrefix + Player.Progression.CurrentRegion + "(Clone)", track.name);
            Assert.True(track.gameObject.activeInHierarchy);
        }

        [Fact]
        public void AFightAboveTheRanksLevelCapIsRefusedWithAPopup()
        {
            UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            Marker(_world.Entities.First(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Main).QuestNavigationInfo.Location.Name).OnClick();
            UIQuestNavigationCellView cell = NavigationCells().First(c => c.IsCurrent);
            Encounter encounter = cell.Encounter;
            int level = encounter.LevelRating;
            encounter.LevelRating = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetEncouterLevelCapForRank(Player.Progression.Rank) + 1;
            try
            {
                cell.OnCellUIButtonClicked();
            }
            finally
            {
                encounter.LevelRating = level;
            }

            GameObject shown = popup.transform.Find("_root").gameObject;
            Assert.True(shown.activeSelf);
            popup.OnCenterButtonClick();
            Assert.False(shown.activeSelf);
        }

        [Fact]
        public void TravelGoesOnlyToAnUnlockedRegionAndLoadsTheWorldLoader()
        {
            // From the Caribbean, the desert opens once the main quest's cove encounter is won.
            RegionType home = Player.Progression.CurrentRegion;
            Region desert = DataManager.Instance.RegionDatabase.Regions.Single(r => r.Type == RegionType.Desert);
            Encounter opener = DataManager.Instance.QuestDatabase.Quests.First().Encounters.Last();
            UIWorldOverviewMenuComponent overview = RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>(CRegistryKey.WorldOverviewMenu);
            Menu.OnWorldClicked();
            RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel").MoveToRegion(desert);
            EngineHost.Frames(60, 0.05f);
            List<string> loaded = NoteSceneLoads();
            try
            {
                overview.OnClick();
                EngineHost.Frames(3, 0.02f);
                Assert.Equal(RegionType.Caribbean, Player.Progression.CurrentRegion);
                Assert.True(overview.IsActive);

                Player.EncounterCompletions[opener.Id] = new EncounterCompletion();
                overview.OnClick();
                EngineHost.Frames(3, 0.02f);
                Assert.Equal(RegionType.Desert, Player.Progression.CurrentRegion);
                Assert.Equal(new[] { Scene.WorldLoaderScene }, loaded);
                Assert.False(overview.IsActive);
            }
            finally
            {
                EngineHost.SceneLoader = Scenes.Load;
                Player.EncounterCompletions.Remove(opener.Id);
                Player.Progression.CurrentRegion = home;
            }
        }

        [Fact]
        public void TheWorldBootFetchesTheEventsIntoTheEventDatabase()
        {
            ITimeLimitedEventDispatcher dispatcher = ((ITimeLimitedEventController)UnityEngine.Object.FindObjectOfType<TimeLimitedEventController>()).TimeLimitedEventDispatcher;
            var received = new List<string>();
            dispatcher.OnEventsReceived.AddListener(events => received.AddRange(events.Select(e => e.EventId)));
            Player.Progression.TrackedEventIdsAdd("Ended");

            var step = new Task(new RetreiveEventsBootStep().Run());
            RunFramesUntil(() => !step.Running, 10);

            // The server runs the shipped data's side quest, daily quest and multiplayer events this week; a guest is also
            // offered the Facebook one (no definition in the shipped data, so it is never tracked). The tracked ids are
            // rebuilt from the fetch.
            Assert.False(step.Running);
            Assert.Equal(new[] { "Event_Side_01", "Event_Daily_01", "Event_Multiplayer_01", "Facebook" }, received);
            Assert.DoesNotContain("Ended", Player.Progression.TrackedEventIds);
        }

        [Fact]
        public void AnExpiredTrackedEventIsDroppedAndAnnouncedAndAnActiveOneTracked()
        {
            var controller = UnityEngine.Object.FindObjectOfType<TimeLimitedEventController>();
            ITimeLimitedEventDispatcher dispatcher = ((ITimeLimitedEventController)controller).TimeLimitedEventDispatcher;
            var expired = new List<string>();
            dispatcher.OnEventExpired.AddListener(expired.Add);
            TimeTracker.Instance.SetServerTimeISO("2015-06-10T12:00:00Z");
            var definition = new Lorrorio.SabersEdge.Data.Event { AnnouncementType = AnnouncementType.SideQuest, ValueId = "Quest_Side" };
            DataManager.Instance.EventDatabase.UpdateEvents(new EventInfo[]
            {
                new SingleplayerEvent { EventId = "Old", Event = definition, EventActivationDateISO = "2015-06-01T00:00:00Z", EventEndDateISO = "2015-06-08T00:00:00Z" }
            });
            Player.Progression.TrackedEventIdsAdd("Old");

            var fresh = new SingleplayerEvent { EventId = "New", Event = definition, EventActivationDateISO = "2015-06-08T00:00:00Z", EventEndDateISO = "2015-06-15T00:00:00Z" };
            controller.OnEventsReceived(EventServiceResult.Success, new Events { SingleplayerEventList = new List<SingleplayerEvent> { fresh }, MultiplayerEventList = new List<MultiplayerEvent>() });
            // The server clock back to today for the other tests (this week's events).
            TimeTracker.Instance.SetServerTimeISO(DateTime.UtcNow.ToString("o"));

            Assert.Equal(new[] { "Old" }, expired);
            Assert.Equal(new[] { "New" }, DataManager.Instance.EventDatabase.AllEvents.Select(e => e.EventId));
            Assert.Equal(new[] { "New" }, Player.Progression.TrackedEventIds);
        }

        // The shipped data's reminders: the world boot replaces the scheduled ones with the comebacks, a day and three
        // days after leaving (beside the energy reminder the harbour fight's spend left); an energy spend (an encounter
        // started, then lost) posts the energy reminder again, due once energy is full.
        [Fact]
        public void TheWorldBootSchedulesTheComebackRemindersAndAnEnergySpendTheEnergyReminder()
        {
            var scheduled = (Dictionary<int, Notification>)typeof(NotificationService).GetField("_scheduled", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(NotificationService.Instance);
            NotificationService.Instance.Post(new Notification { Id = 5, Delay = 600 });
            new Task(new PostLocalNotifications().Run());
            EngineHost.Frame(0.02f);

            Assert.Equal(new[] { 24, 72 }, scheduled.Keys.Where(id => id != 77).OrderBy(id => id));
            Assert.Equal(72 * 3600, scheduled[72].Delay);
            Assert.Equal("Your crew is waiting", scheduled[24].Title);

            Quest randoms = DataManager.Instance.QuestDatabase.Quests.Single(q => q.Type == QuestType.Random);
            Encounter random = RandomEncounterManager.LoadRandomEncountersForRegion(randoms, Player.Progression.CurrentRegion).First();
            Assert.Equal(EncounterServiceResult.Success, Play(random, 0).Key);
            Notification energy = scheduled[77];
            Assert.Equal("Energy full", energy.Title);
            // Due a regeneration period a point from the energy's last update, which may lie up to one period back.
            int period = DataManager.Instance.GameConfiguration.GameplayConfiguration.EnergyRegenerationRateInSeconds;
            int refill = period * (Player.Inventory.MaxEnergy - Player.Inventory.Currency.Energy);
            Assert.InRange(energy.Delay, refill - period, refill);
            NotificationService.Instance.CancelAll();
        }

        [Fact]
        public void MusicTurnedOffInTheOptionsIsKeptWithThePlayerAndMutedAtTheNextBoot()
        {
            UIGameOptionsComponent options = RegisterComponent.GetComponent<UIGameOptionsComponent>("GameOptions");
            GameObject shown = Field<GameObject>(options, "_menuRoot");
            Assert.True(Player.Tracking.MusicActivated);
            try
            {
                // The options open from the currency bar, showing the account, and close from it.
                CurrencyBar.OnOptionClick();
                Assert.True(shown.activeSelf);
                Assert.Equal(ServiceLocator.Get<IAuthenticationService>().AccountID.ToString(), options.UserIdLabel.text);
                options.OnMusicButtonClicked();
                CurrencyBar.OnOptionClick();
                Assert.False(shown.activeSelf);
                Assert.False(Player.Tracking.MusicActivated);
                Assert.True(Player.Tracking.SFXActivated);

                // The next session starts unmuted until the boot step reads the player's settings.
                MasterAudio.PlaylistsMuted = false;
                MasterAudio.MixerMuted = true;
                new Task(new SetAudioPreferences().Run());
                Assert.True(MasterAudio.PlaylistsMuted);
                Assert.False(MasterAudio.MixerMuted);
            }
            finally
            {
                Player.Tracking.MusicActivated = true;
                MasterAudio.PlaylistsMuted = false;
                MasterAudio.MixerMuted = false;
            }
        }

        [Fact]
        public void ADeepLinkFromAnInAppMessageOpensItsMenu()
        {
            var clicked = new List<MenuType>();
            Menu.WorldMapEventDispatcher.OnMenuButtonClicked.AddListener(clicked.Add);

            Swrve.Messaging.ISwrveCustomButtonListener swrve = new Lorrorio.SabersEdge.Analytics.SwrveService();
            swrve.OnAction("sabersedge://open?goto=loot");
            swrve.OnAction("sabersedge://open?goto=Tavern");

            Assert.Equal(new[] { MenuType.Loot }, clicked);
            Assert.Equal(MenuType.Loot, UIMainMenuComponent.ActiveMenu);
            Menu.OnLootClicked();
        }

        [Fact]
        public void ASaveThatMeetsABusyServerWaitsBehindTheRetryPopupAndGoesThroughOnRetry()
        {
            UIPopupConnectionError popup = UnityEngine.Object.FindObjectOfType<UIPopupConnectionError>();
            GameObject shown = popup.transform.Find("_root").gameObject;
            Assert.False(shown.activeSelf);

            // A gateway that is busy for the first request, then saves.
            var statuses = new Queue<int>(new[] { 503, 200 });
            var paths = new List<string>();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var gateway = new HttpListener();
            gateway.Prefixes.Add("http://127.0.0.1:" + port + "/");
            gateway.Start();
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = gateway.GetContext();
                        lock (paths)
                        {
                            paths.Add(context.Request.Url.AbsolutePath);
                            context.Response.StatusCode = statuses.Dequeue();
                        }
                        if (context.Response.StatusCode == 200)
                        {
                            byte[] body = GameSerializer.EncodeWithConfigurableFormat(new ServiceResponseUpdateInventory());
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        }
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }) { IsBackground = true }.Start();
            LoggedInGuest.UsePort(port);
            ISaveGameService save = ServiceLocator.Get<ISaveGameService>();
            var results = new List<SaveGameResult>();
            Action<SaveGameResult> onSaved = results.Add;
            save.OnGameSaved += onSaved;
            try
            {
                save.Save();
                RunFramesUntil(() => shown.activeSelf, 10);
                Assert.True(shown.activeSelf);
                Assert.Equal("Server busy", Label(popup, "_titleLabel"));
                Assert.Empty(results);

                popup.OnCenterButtonClick();
                RunFramesUntil(() => results.Count > 0, 10);
                Assert.Equal(new[] { SaveGameResult.Success }, results);
                Assert.False(shown.activeSelf);
                lock (paths)
                {
                    Assert.Equal(new[] { "/player/inventory", "/player/inventory" }, paths.Select(p => p.Substring(p.LastIndexOf("/player/"))));
                }
            }
            finally
            {
                save.OnGameSaved -= onSaved;
                LoggedInGuest.UsePort(_guest.Port);
                gateway.Close();
            }
        }

        [Fact]
        public void AnExpiredLoginSendsThePlayerBackToTheTitle()
        {
            UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            GameObject shown = popup.transform.Find("_root").gameObject;
            string token = DataManager.Instance.Account.Token;
            DataManager.Instance.Account.Token = "expired";
            var results = new List<SaveGameResult>();
            try
            {
                Player.Progression.IsDirty = true;
                ServiceLocator.Get<ISaveGameService>().SavePlayerProgression(results.Add);
                RunFramesUntil(() => shown.activeSelf, 10);
            }
            finally
            {
                DataManager.Instance.Account.Token = token;
            }

            Assert.True(shown.activeSelf);
            Assert.Equal("Connection lost", Label(popup, "_titleLabel"));
            Assert.Empty(results);
            List<string> loaded = NoteSceneLoads();
            bool booted = false;
            Messenger.Default.Register<BootEvent>(loaded, e => booted |= e.Type == BootEventType.BootCompleted);
            popup.OnCenterButtonClick();
            // The title boots again, to its tap.
            RunFramesUntil(() => booted, 20);
            Messenger.Default.Unregister<BootEvent>(loaded);
            EngineHost.SceneLoader = Scenes.Load;
            Assert.Equal(Scene.LoginScene, loaded.First());
            Assert.True(booted);
        }

        /// <summary>The text a popup's label shows.</summary>
        private static string Label(UIPopup popup, string field)
        {
            return ((UILabel)typeof(UIPopup).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(popup)).text;
        }

        // Beyond the main quest, the week's daily quest has a marker whose quest navigation offers its encounter,
        // the random encounter configuration offers one of the region's random encounters at the player's rank, and that
        // one is started and won on the server as the prefight's Fight button and the fight's end do.
        [Fact]
        public void TheWorldMapOffersTheDailyQuestAndARandomEncounterWhichIsWonOnTheServer()
        {
            Marker(_world.Entities.Single(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Daily).QuestNavigationInfo.Location.Name).OnClick();
            List<UIQuestNavigationCellView> cells = NavigationCells();
            Assert.Equal(new[] { QuestType.Daily }, cells.Select(c => c.Encounter.Type));
            Assert.True(cells.Single().IsCurrent);

            Quest randoms = DataManager.Instance.QuestDatabase.Quests.Single(q => q.Type == QuestType.Random);
            Encounter random = Assert.Single(RandomEncounterManager.LoadRandomEncountersForRegion(randoms, Player.Progression.CurrentRegion));
            Assert.Equal(QuestType.Random, random.Type);
            Assert.Equal(Player.Progression.Rank, random.LevelRating);
            int reputation = Player.Progression.Reputation;
            KeyValuePair<EncounterServiceResult?, EncounterEndResult> played = Play(random, 3);

            Assert.Equal(EncounterServiceResult.Success, played.Key);
            Assert.Equal(random.EnergyCost, played.Value.ReputationEarned);
            Assert.Equal(reputation + random.EnergyCost, Player.Progression.Reputation);
        }

        /// <summary>
        /// An encounter started as the prefight's Fight button starts it and ended with the rating the fight gives (0 a
        /// loss); gives the start's result and the end's.
        /// </summary>
        private static KeyValuePair<EncounterServiceResult?, EncounterEndResult> Play(Encounter encounter, int rating)
        {
            EncounterServiceResult? started = null;
            ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, Player.Crew.ActiveCharacters, r => started = r);
            RunFramesUntil(() => started.HasValue, 10);
            EncounterEndResult end = null;
            ServiceLocator.Get<IEncounterService>().EndEncounter(new Currency(0, 0, 0), rating, (r, result) => end = result);
            RunFramesUntil(() => end != null, 10);
            return new KeyValuePair<EncounterServiceResult?, EncounterEndResult>(started, end);
        }

        // The rate-me prompt comes as the world map opens once a crew member stands at the data's level (2): here the
        // new player's Gunner, trained with the starter kit's XP pack (claimed as a tutorial RequestReward step claims a
        // reward).
        [Fact]
        public void TheRateMePromptComesOnTheWorldMapOnceACrewMemberReachesItsLevel()
        {
            GameLogicResult? claimed = null;
            ServiceLocator.Get<IGameLogicService>().ClaimReward("Reward_Starter_Kit", (r, item) => claimed = r);
            RunFramesUntil(() => claimed.HasValue, 10);
            Assert.Equal(GameLogicResult.Success, claimed);
            Character gunner = Player.Crew.AllCharacters.Single(c => c.Name == "Gunner");
            GameCurrencyPurchaseResult? xp = null;
            ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseXpUpgrade(new Dictionary<string, int> { { "XpPack_Small", 1 } }, gunner, r => xp = r);
            RunFramesUntil(() => xp.HasValue, 10);
            Assert.Equal(2, gunner.Level);

            // The world boot, then the loading screen tapped away.
            WorldScene();
            UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            for (int frame = 0; frame < 100 && Label(popup, "_titleLabel") != "Enjoying the game?"; frame++)
            {
                GameHost.Frame();
            }

            Assert.Equal("Enjoying the game?", Label(popup, "_titleLabel"));
            Assert.True(popup.transform.Find("_root").gameObject.activeSelf);
            Assert.Equal(1, Player.Tracking.RateMeNotificationIndex);
        }

        // The side quest opens at rank 2: its marker tells a rank 1 player so and opens no quest navigation.
        [Fact]
        public void ASideQuestMarkerBelowItsRankShowsTheRankRequiredInsteadOfTheQuest()
        {
            Assert.Equal(1, Player.Progression.Rank);

            Marker(_world.Entities.Single(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Side).QuestNavigationInfo.Location.Name).OnClick();

            UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            Assert.True(popup.transform.Find("_root").gameObject.activeSelf);
            Assert.Equal("Rank 2 required", Field<UILabel>(popup, "_titleLabel").text);
            Assert.Null(Field<QuestNavigationInfo>(RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView"), "_questNavigationInfo"));
        }

        // The Captain's item finder lists the harbour, whose reward gives his shard; the Gunner's lists the standard pack,
        // whose loot link opens the loot menu on that pack's drawer.
        [Fact]
        public void TheItemFinderListsTheHarbourForTheCaptainAndItsLootLinkOpensThePacksDrawer()
        {
            UIItemFinderScreenComponent finder = RegisterComponent.GetComponent<UIItemFinderScreenComponent>("ItemFinderScreen");
            CrewScreenTests.OpenDetails("Captain");
            UnityEngine.Object.FindObjectOfType<UICharacterScreenDetailsTrainComponent>().OnFindButtonClicked();
            Encounter harbour = DataManager.Instance.QuestDatabase.Quests.First(q => q.Type == QuestType.Main).Encounters.First();
            Assert.Contains(Field<List<UIQuestNavigationCellView>>(finder, "_questCells"), cell => cell.Encounter == harbour);
            finder.OnBackButton();

            CrewScreenTests.OpenDetails("Gunner");
            UnityEngine.Object.FindObjectOfType<UICharacterScreenDetailsTrainComponent>().OnFindButtonClicked();
            Field<UIItemFinderCellView>(finder, "_gachaCell").OnButtonClicked();
            // A collection while the loot list waits on the server, as the runtime may run one then.
            GC.Collect();
            RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(UIGatchaListSlotComponent)).Cast<UIGatchaListSlotComponent>().Any(drawer => drawer.DrawerOpened));
            Assert.Equal(MenuType.Loot, UIMainMenuComponent.ActiveMenu);
            Assert.Equal("LootPack_Standard", UnityEngine.Object.FindObjectsOfType(typeof(UIGatchaListSlotComponent)).Cast<UIGatchaListSlotComponent>().Single(drawer => drawer.DrawerOpened).LootPack.Id);
            Menu.OnLootClicked();
        }

        // The bounties list shows the time left to the day's reset and each bounty's reward in its cell, which only a
        // rebuild (at the reset) would take down.
        [Fact]
        public void TheBountiesListShowsTheTimeLeftToItsResetAndEachBountysReward()
        {
            Menu.OnBountiesClicked();
            UIDailyBountiesView view = UnityEngine.Object.FindObjectOfType<UIDailyBountiesView>();
            RunUntil(() => false, 10);
            TimeSpan left = DailyBountiesManager.Instance.NextReset - TimeTracker.Instance.ServerTime;

            Assert.StartsWith(string.Format("New bounties in {0}h {1}m ", (int)left.TotalHours, left.Minutes), Field<UILabel>(view, "_timeLeftLabel").text);
            List<UIDailyBountiesCellView> cells = Field<List<UIDailyBountiesCellView>>(view, "_dailyBountiesCellViews");
            Assert.NotEmpty(cells);
            Assert.All(cells, cell => Assert.Contains(Field<List<UIRewardComponent>>(Field<UIRewardScroller>(cell, "_rewardScroller"), "_rewardComponents"), reward => reward.gameObject.activeInHierarchy));
            Menu.OnBountiesClicked();
        }

        // Alone on the server, the player finds no opponent at the event's boat: the "No opponent" popup shows, and its
        // Continue closes it.
        [Fact]
        public void TheEventsNoOpponentPopupClosesOnContinue()
        {
            WorldEntityMultiplayer boat = _world.Entities.OfType<WorldEntityMultiplayer>().First();
            RunUntil(() => boat.MultiplayerEvent.IsJoined);
            UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            GameObject shown = popup.transform.Find("_root").gameObject;
            boat.OnEntityClicked();
            RunUntil(() => shown.activeSelf);
            Assert.Equal("No opponent", Label(popup, "_titleLabel"));

            popup.OnCenterButtonClick();
            Assert.False(shown.activeSelf);
        }

        // Touches fed to Input drag the map's camera: a finger moving left takes the view to the right.
        [Fact]
        public void TouchesDragTheMapsCamera()
        {
            Transform camera = Camera.main.transform;
            float x = camera.position.x;
            EngineHost.Frame(0.02f, new Touch { position = new Vector2(540f, 960f), phase = TouchPhase.Began });
            EngineHost.Frame(0.02f, new Touch { position = new Vector2(240f, 960f), phase = TouchPhase.Moved });
            EngineHost.Frame(0.02f, new Touch { position = new Vector2(240f, 960f), phase = TouchPhase.Ended });

            Assert.True(camera.position.x > x, camera.position.x + " after " + x);
        }

        /// <summary>The world scene as the game loads it after the title, its boot run to the end and the loading screen gone.</summary>
        private static WorldDataComponent WorldScene()
        {
            var recipient = new object();
            bool booted = false;
            Messenger.Default.Register<BootEvent>(recipient, e => booted |= e.Type == BootEventType.BootCompleted);
            EngineHost.SceneLoader = Scenes.Load;
            TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
            RunFramesUntil(() => booted, 10);
            Messenger.Default.Unregister<BootEvent>(recipient);
            Assert.True(booted);
            // The loading screen hides a frame later, which starts what waits for it (the subscription's first tick).
            EngineHost.Frame(0.02f);
            return RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
        }

        /// <summary>The names of the scenes the game loads from now on, each loaded as host/ loads it.</summary>
        private static List<string> NoteSceneLoads()
        {
            var loaded = new List<string>();
            EngineHost.SceneLoader = name =>
            {
                loaded.Add(name);
                Scenes.Load(name);
            };
            return loaded;
        }

        /// <summary>The marker of a location on the region's map.</summary>
        internal static LocationMarkerComponent Marker(string location)
        {
            return LocationNodeComponent.GetLocationNodeById(location).GetComponentsInChildren<LocationMarkerComponent>(true).Single();
        }

        private static List<UIQuestNavigationCellView> NavigationCells()
        {
            return Field<List<UIQuestNavigationCellView>>(RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView"), "_cells");
        }
    }
}
