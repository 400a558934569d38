using System;
using System.Linq;
using System.Reflection;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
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
            Assert.All(DataManager.Instance.ScenarioTypeDatabase.ScenarioTypes, s => Assert.True(Player.Progression.TutorialsCompletedContains(s.ProgressIndex), s.Name));
            Assert.Equal(0, Player.LastDailyRewardIndex);

            // The world button opens the world overview, whose carousel reveals the region the win unlocked.
            UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnWorldClicked();
            RunFramesUntil(() => Player.Progression.IsRegionUnlocked(RegionType.Caribbean), 10);
            Assert.True(Player.Progression.IsRegionUnlocked(RegionType.Caribbean));
            var title = (UILocalize)typeof(UIWorldOverviewMenuComponent).GetField("_titleLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UnityEngine.Object.FindObjectOfType<UIWorldOverviewMenuComponent>());
            Assert.Equal("Region_Caribbean_Name", title.key);
        }
    }
}
