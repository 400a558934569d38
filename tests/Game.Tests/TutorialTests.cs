using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using Lorrorio.Boot;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Social;
using Lorrorio.SabersEdge.Tutorial.Action;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// What only the world's tutorial steps or the Android widget open, each test from host/'s start against a game server
    /// stand-in of its own: the multiplayer tutorial's name popup, the training tutorial's starter kit, the widget's Crew.
    /// </summary>
    public class TutorialTests
    {
        private static Player Player
        {
            get { return DataManager.Instance.CurrentPlayer; }
        }

        // Two games with their own data folders: the first player's first visit to the event's panel leads through the
        // multiplayer tutorial to the name popup; the second sees the name chosen in his matchmaking row and leaderboard.
        [Fact]
        public void TheEventsPanelFirstVisitLeadsToTheNamePopupWhoseNameTheOtherPlayerSees()
        {
            string folder = Environment.GetEnvironmentVariable(UnityEngine.Application.PersistentDataPathVariable);
            try
            {
                using (new ServerProcess("TutorialTests"))
                {
                    string own = Environment.GetEnvironmentVariable(UnityEngine.Application.PersistentDataPathVariable);
                    Environment.SetEnvironmentVariable(UnityEngine.Application.PersistentDataPathVariable, own + "-first");
                    string name = NameChosenAtTheFirstVisit();

                    Environment.SetEnvironmentVariable(UnityEngine.Application.PersistentDataPathVariable, own + "-second");
                    FirstRunToWorldMap();
                    UIMultiplayerEventView view = OpenTheEventsPanel();
                    Func<string[]> rows = () => Field<List<UIMultiplayerFightCellView>>(view, "_fightCells").Select(c => Field<UILabel>(c, "_nameLabel").text).ToArray();
                    RunUntil(() => rows().Contains(name));

                    Assert.Contains(name, rows());
                    Assert.Contains(name, Field<List<UIMultiplayerLeaderboardCellView>>(view, "_leaderboardCells").Select(c => Field<UILabel>(c, "_nameLabel").text));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(UnityEngine.Application.PersistentDataPathVariable, folder);
            }
        }

        // The training tutorial follows the multiplayer one: the next start's tutorials claim the starter kit, once. The
        // Facebook reminder skipped at the last start, while the multiplayer tutorial ran, was saved with the world map's
        // arrival, so it is not shown again.
        [Fact]
        public void TheTrainingTutorialPaysTheStarterKitOnceAfterTheNameIsChosen()
        {
            using (new ServerProcess("TutorialTests"))
            {
                NameChosenAtTheFirstVisit();
                Character gunner = Player.Crew.AllCharacters.Single(c => c.Name == "Gunner");
                int shards = gunner.Shards;

                StartToWorldMap();
                GameObject reminder = UnityEngine.Object.FindObjectOfType<UIFacebookLoginPopupComponent>().transform.Find("_root").gameObject;
                RunUntil(() => reminder.activeSelf, 150);
                Assert.False(reminder.activeSelf);
                RunUntil(() => Player.Progression.HasCompletedTutorial("ScenarioType_Training"));

                Assert.True(Player.Progression.HasCompletedTutorial("ScenarioType_Training"));
                gunner = Player.Crew.AllCharacters.Single(c => c.Name == "Gunner");
                Assert.Equal(shards + 20, gunner.Shards);
                GameLogicResult? again = null;
                ServiceLocator.Get<IGameLogicService>().ClaimReward("Reward_Starter_Kit", (r, item) => again = r);
                RunUntil(() => again.HasValue);
                Assert.NotEqual(GameLogicResult.Success, again);
                Assert.Equal(shards + 20, gunner.Shards);
            }
        }

        // The widget's Crew, sent to the title's boot object as Android sends it, waits for the world map, which opens the crew menu.
        [Fact]
        public void TheWidgetsCrewReceivedDuringTheTitleBootOpensTheCrewMenuOnTheWorldMap()
        {
            using (new ServerProcess("TutorialTests"))
            {
                FirstRunToWorldMap();
                GameHost.Start();
                Func<BootComponent> boot = () => UnityEngine.Object.FindObjectOfType<BootComponent>();
                RunUntil(() => boot() != null && boot().BootProcedureType == BootComponent.BootProcedures.Start);
                boot().gameObject.SendMessage("ReceiveOpenWorldUIFromAndroid", "Crew", SendMessageOptions.RequireReceiver);

                RunUntil(() => UIMainMenuComponent.ActiveMenu == MenuType.Crew, 2400);

                Assert.Equal(Scene.WorldGameScene, UnityEngine.Application.loadedLevelName);
                Assert.Equal(MenuType.Crew, UIMainMenuComponent.ActiveMenu);
            }
        }

        /// <summary>
        /// A new player's first run to the world map, the day's reward claimed and the Facebook reminder skipped, so that the
        /// map's tutorials start; the event's
        /// panel opened leads the multiplayer tutorial to its name popup, where a name is chosen; gives the name.
        /// </summary>
        private static string NameChosenAtTheFirstVisit()
        {
            FirstRunToWorldMap();
            UIDailyReward daily = RegisterComponent.GetComponent<UIDailyReward>("DailyRewardPanel");
            GameObject calendar = Field<DailyRewardView>(daily, "_dailyRewardView").gameObject;
            RunUntil(() => calendar.activeSelf, 150);
            daily.OnClaimClick();
            RunUntil(() => !calendar.activeSelf, 150);
            SkipTheFacebookReminder();
            Assert.False(Player.Progression.HasCompletedTutorial("ScenarioType_Multiplayer"));

            OpenTheEventsPanel();
            Func<MultiplayerChoseName> step = () => UnityEngine.Object.FindObjectOfType<MultiplayerChoseName>();
            RunUntil(() => step() != null);
            UIPopupNameCreation popup = Field<UIPopupNameCreation>(step(), "_popup");
            string name = "Anne" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Field<UIInput>(popup, "_nameInput").value = name;
            RunUntil(() => Field<UIButton>(popup, "_button").isEnabled, 2);
            popup.OnSelectNameClicked();
            RunUntil(() => Player.Progression.HasCompletedTutorial("ScenarioType_Multiplayer"));

            Assert.Equal(name, Player.Nickname);
            Assert.True(Player.Progression.HasCompletedTutorial("ScenarioType_Multiplayer"));
            return name;
        }

        /// <summary>The Facebook reminder the world map shows before its tutorials, skipped.</summary>
        private static void SkipTheFacebookReminder()
        {
            UIFacebookLoginPopupComponent reminder = UnityEngine.Object.FindObjectOfType<UIFacebookLoginPopupComponent>();
            RunUntil(() => reminder.transform.Find("_root").gameObject.activeSelf, 150);
            reminder.OnSkip();
        }

        /// <summary>The event's boat tapped, once the world boot has joined the player to the week's event; gives its panel.</summary>
        private static UIMultiplayerEventView OpenTheEventsPanel()
        {
            WorldEntityMultiplayer boat = RegisterComponent.GetComponent<WorldDataComponent>("WorldData").Entities.OfType<WorldEntityMultiplayer>().First();
            RunUntil(() => boat.MultiplayerEvent.IsJoined);
            boat.OnEntityClicked();
            return RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
        }
    }
}
