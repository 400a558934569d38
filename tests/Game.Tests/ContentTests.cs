using System;
using System.Collections.Generic;
using System.Linq;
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
    /// The content the data deals beyond the first fights, each test from host's start for the guest past its first run
    /// (LoggedInGuest): the desert's quest, the cove's reinforcement, the desert's fight rule, and the exotic and
    /// obstacle tiles.
    /// </summary>
    public class ContentTests : IClassFixture<LoggedInGuest>
    {
        public ContentTests()
        {
            StartToWorldMap();
        }

        private static Player Player
        {
            get { return DataManager.Instance.CurrentPlayer; }
        }

        // The cove won, the overview travels to the desert, whose map shows a marker for each of its locations; the
        // desert quest's first marker opens its quest navigation, whose fight starts under the quest's rule, its counter
        // on the fight's rules board.
        [Fact]
        public void TheDesertsMarkersShowAfterTravelAndItsFirstFightStartsFromItsMarker()
        {
            StageManager stage = TravelToTheDesertAndStartItsFirstFight();

            Assert.Equal("Encounter_Desert_01", TransitionManager.Instance.Encounter.Id);
            Assert.Equal(StageState.Idle, stage.CurrentStageState);
            var counter = Field<UIAdvancedRuleCounterComponent>(RegisterComponent.GetComponent<UIAdvancedRulesBoardComponent>("AdvancedRulesBoard"), "_counterComponent");
            Assert.Equal("0/4", Field<UILabel>(counter, "_counterLabel").text);
        }

        /// <summary>
        /// The cove marked won (as WorldMapTests' travel does), the overview's desert tapped, the world map loaded there;
        /// its markers are checked, then the first's quest navigation cell and the prefight's Fight button tapped, run to
        /// the fight's first turn.
        /// </summary>
        private static StageManager TravelToTheDesertAndStartItsFirstFight()
        {
            string cove = DataManager.Instance.QuestDatabase.Quests.First().Encounters.Last().Id;
            Player.EncounterCompletions[cove] = new EncounterCompletion();
            Region desert = DataManager.Instance.RegionDatabase.Regions.Single(r => r.Type == RegionType.Desert);
            UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnWorldClicked();
            RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel").MoveToRegion(desert);
            RunUntil(() => false, 60);
            bool loaded = false;
            Messenger.Default.Register<BootEvent>(desert, e => loaded |= e.Type == BootEventType.LoadingCompleted);
            RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>(CRegistryKey.WorldOverviewMenu).OnClick();
            RunUntil(() => loaded, 1200);
            Messenger.Default.Unregister<BootEvent>(desert);

            Assert.Equal(RegionType.Desert, Player.Progression.CurrentRegion);
            string[] locations = { "Location_Oasis", "Location_Ruins" };
            LocationMarkerComponent[] markers = locations.Select(location => LocationNodeComponent.GetLocationNodeById(location).GetComponentsInChildren<LocationMarkerComponent>(true).Single()).ToArray();
            Assert.All(markers, marker => Assert.Equal("QuestEntity_Main_02", Field<WorldEntity>(marker, "_entity").QuestNavigationInfo.Data.Id));
            markers[0].OnClick();
            var navigation = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
            Field<List<UIQuestNavigationCellView>>(navigation, "_cells").First(c => c.IsCurrent).OnCellUIButtonClicked();
            RunUntil(() => false, 10);
            RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel").OnFightClicked();
            StageManager stage = null;
            RunUntil(() => (stage = Application.loadedLevelName == Scene.MainGameScene ? RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager : null) != null
                && stage.CurrentStageState == StageState.Idle, 2400);
            return stage;
        }

        private static T Field<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
        }
    }
}
