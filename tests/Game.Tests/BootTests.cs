using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// The start as host/ runs it: from BootScene, against the game server stand-in in a child process.
    /// A new guest holds the default crew, so its first start goes from the login scene's boot into the harbour fight.
    /// </summary>
    public class BootTests : IDisposable
    {
        private const string HarbourEncounterId = "8b0ab686-efdf-4643-8110-bfb2d48d03b7";

        private readonly ServerProcess _server;

        public BootTests()
        {
            _server = new ServerProcess("BootTests");
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private static Player Player
        {
            get { return DataManager.Instance.CurrentPlayer; }
        }

        [Fact]
        public void BootSceneLogsANewGuestInLoadsTheGameDataAndSendsItIntoTheHarbourFight()
        {
            int bootsCompleted = 0;
            Messenger.Default.Register<BootEvent>(this, e => bootsCompleted += e.Type == BootEventType.BootCompleted ? 1 : 0);
            GameHost.Start();
            for (int frame = 0; frame < 1800 && !(Application.loadedLevelName == Scene.MainGameScene && bootsCompleted == 2); frame++)
            {
                GameHost.Frame();
            }
            Messenger.Default.Unregister<BootEvent>(this);

            Assert.True(DataManager.Instance.Account.Is_new);
            Assert.True(DataManager.Instance.DataLoaded);
            Assert.Equal(Scene.MainGameScene, Application.loadedLevelName);
            Assert.Equal(2, bootsCompleted);
            Assert.Equal(HarbourEncounterId, TransitionManager.Instance.Encounter.Id);
            Assert.Equal(new[] { "Captain", "Gunner" }, Player.Crew.ActiveCharacters.Select(c => c.Name).OrderBy(n => n));
        }

        [Fact]
        public void AfterTheHarbourWinTheWorldMapOpensWithTheCaribbeanTheTutorialsDoneAndTheDailyReward()
        {
            FirstRunToWorldMap();

            Assert.Equal(Scene.WorldGameScene, Application.loadedLevelName);
            Assert.False(DataManager.Instance.Account.Is_new);
            Assert.True(Player.EncounterCompletions.ContainsKey(HarbourEncounterId));
            // All but the world's two tutorials holding steps (the multiplayer and training ones, TutorialTests).
            Assert.All(DataManager.Instance.ScenarioTypeDatabase.ScenarioTypes.SkipLast(2), s => Assert.True(Player.Progression.TutorialsCompletedContains(s.ProgressIndex), s.Name));
            // This start asked the server for the day's reward (the panel showing it is the world scene's DailyRewardPanel).
            Assert.True(Player.DailyRewardLastClaimed > 0);

            UIMainMenuComponent menu = UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>();
            // The world button opens the world overview, whose carousel reveals the region the win unlocked.
            menu.OnWorldClicked();
            RunFramesUntil(() => Player.Progression.IsRegionUnlocked(RegionType.Caribbean), 10);
            Assert.True(Player.Progression.IsRegionUnlocked(RegionType.Caribbean));
            var title = (UILocalize)typeof(UIWorldOverviewMenuComponent).GetField("_titleLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UnityEngine.Object.FindObjectOfType<UIWorldOverviewMenuComponent>());
            Assert.Equal("Region_Caribbean_Name", title.key);
        }

        [Fact]
        public void TheWonHarbourEncounterIsAutomatedAndItsCharacterRewardRefreshedFromItsQuestCell()
        {
            FirstRunToWorldMap();
            // The main quest's marker opens its quest navigation, whose harbour cell offers the automaton and the refresh.
            RegisterComponent.GetComponent<WorldDataComponent>("WorldData").Entities.First(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Main).OnEntityClicked();
            UIQuestNavigationView navigation = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
            var cells = (List<UIQuestNavigationCellView>)typeof(UIQuestNavigationView).GetField("_cells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(navigation);
            UIQuestNavigationCellView harbour = cells.Single(c => c.Encounter != null && c.Encounter.Id == HarbourEncounterId);
            Assert.True(Field<GameObject>(harbour, "_automatonRoot").activeSelf);
            Assert.True(Field<UICustomButton>(harbour, "_automatonButton").isEnabled);
            Assert.True(Field<GameObject>(harbour, "_refreshRoot").activeSelf);
            Assert.True(Field<UICustomButton>(harbour, "_refreshButton").isEnabled);
            Currency now = Player.Inventory.Currency;
            var before = new Currency(now.Doubloons, now.Stones, now.Energy);
            int shards = Player.Crew.AllCharacters.Single(c => c.Name == "Captain").Shards;

            // Refreshed, the day's Captain shard can be looted again: the automated win brings it.
            harbour.OnRefreshRewardsClicked();
            RunFramesUntil(() => !Player.Progression.IsCharacterShardCollected(harbour.Encounter), 10);
            Assert.False(Player.Progression.IsCharacterShardCollected(harbour.Encounter));
            harbour.OnAutomateClicked();
            RunFramesUntil(() => Player.Progression.IsCharacterShardCollected(harbour.Encounter), 10);

            Assert.True(Player.Progression.IsCharacterShardCollected(harbour.Encounter));
            Assert.Equal(shards + 1, Player.Crew.AllCharacters.Single(c => c.Name == "Captain").Shards);
            int refresh = DataManager.Instance.GameConfiguration.RewardsConfiguration.RefreshCostInfos.Single(i => i.QuestType == QuestType.Main).SoulstonesCostPerUse[0];
            Assert.Equal(before.Stones - refresh - harbour.Encounter.SimulationCost, Player.Inventory.Currency.Stones);
            Assert.Equal(before.Energy - harbour.Encounter.EnergyCost, Player.Inventory.Currency.Energy);
            Assert.Equal(before.Doubloons + harbour.Encounter.Reward.Currency.Doubloons, Player.Inventory.Currency.Doubloons);
        }

        [Fact]
        public void TheNextDaysStartShowsThatDaysRewardInTheDailyRewardPanelWhoseClaimButtonClosesIt()
        {
            FirstRunToWorldMap();
            int doubloons = Player.Inventory.Currency.Doubloons;
            _server.MoveClock(TimeSpan.FromDays(1));
            StartToWorldMap();
            UIDailyReward panel = RegisterComponent.GetComponent<UIDailyReward>("DailyRewardPanel");
            DailyRewardView calendar = Field<DailyRewardView>(panel, "_dailyRewardView");
            RunFramesUntil(() => calendar.gameObject.activeSelf, 5);

            // The server granted the second day's reward; the calendar shows its day and holds it on the day's card.
            Reward reward = DataManager.Instance.GameConfiguration.RewardsConfiguration.DailyRewards[1];
            Assert.True(calendar.gameObject.activeSelf);
            Assert.Equal(2, Player.LastDailyRewardIndex);
            Assert.Equal(doubloons + reward.Currency.Doubloons, Player.Inventory.Currency.Doubloons);
            Assert.Equal("Day 2", Field<UILabel>(calendar, "_daysLabel").text);
            UIRewardComponent card = Field<UIRewardComponent>(Field<DailyRewardItemView>(calendar, "_activeReward"), "_uiRewardComponent");
            Assert.Equal(reward.Currency.Doubloons.ToString(), Field<UILabel>(card, "_currencyQuantityLabel").text);

            // The claim stamps the card, then closes the panel.
            panel.OnClaimClick();
            RunFramesUntil(() => !calendar.gameObject.activeSelf, 5);
            Assert.False(calendar.gameObject.activeSelf);
        }
    }
}
