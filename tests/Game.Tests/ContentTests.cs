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

        // The desert's rule: once the player has taken its 4 actions (a Move, then drags), the fight is lost, the board's
        // counter full. The enemy is given more health than 4 actions take, whatever the board deals and the blows roll.
        [Fact]
        public void TheDesertsRuleLosesTheFightOnceItsActionsAreSpent()
        {
            StageManager stage = TravelToTheDesertAndFight(0);
            Character enemy = stage.PlayerManager.EnemyCharacters.Single().Character;
            enemy.ChangeMaxHealthModifier(1000);
            enemy.InitForCombat();
            int actions = 0;
            while (FightTests.WaitForPlayersTurn(stage))
            {
                if (actions == 0)
                {
                    MoveAndCloseTheTopView(stage);
                }
                else
                {
                    Assert.NotNull(FightTests.PlayATurn(stage, chain => 0));
                }
                actions++;
            }

            Assert.True(stage.IsGameOver);
            Assert.Equal(4, actions);
            Assert.Equal(GameResult.Defeat, DataManager.Instance.LastGameResult.Victory);
            var counter = Field<UIAdvancedRuleCounterComponent>(RegisterComponent.GetComponent<UIAdvancedRulesBoardComponent>("AdvancedRulesBoard"), "_counterComponent");
            Assert.Equal("4/4", Field<UILabel>(counter, "_counterLabel").text);
        }

        // The cove won, the overview travels to the desert, whose map shows a marker for each of its locations; each
        // marker opens the desert quest's navigation, whose fight starts under the quest's rule, its counter on the fight's
        // rules board, and is won within its actions: the oasis by three Moves, then a drag that fells the Nomad on the
        // last action (his health brought to 1, whatever the blow rolls); then the ruins, the final encounter (its exotics
        // xenoliths), by drags, blows first. Back on the world map after the last, the game says the story is to be
        // continued.
        [Fact]
        public void TheDesertsFightsStartFromTheirMarkersAfterTravelAndAreWonByDragsWithinTheRulesActionsThenToBeContinued()
        {
            for (int location = 0; location < 2; location++)
            {
                StageManager stage = TravelToTheDesertAndFight(location);
                Assert.Equal("Encounter_Desert_0" + (location + 1), TransitionManager.Instance.Encounter.Id);
                Assert.Equal(location == 1, stage.IsFinalEncounter);
                var counter = Field<UIAdvancedRuleCounterComponent>(RegisterComponent.GetComponent<UIAdvancedRulesBoardComponent>("AdvancedRulesBoard"), "_counterComponent");
                Assert.Equal("0/4", Field<UILabel>(counter, "_counterLabel").text);
                Assert.True(counter.gameObject.activeInHierarchy);
                int actions = 0;
                while (FightTests.WaitForPlayersTurn(stage))
                {
                    if (location == 0 && actions < 3)
                    {
                        MoveAndCloseTheTopView(stage);
                    }
                    else
                    {
                        if (location == 0)
                        {
                            stage.PlayerManager.EnemyCharacters.Single().Character.Health = 1;
                        }
                        Assert.NotNull(FightTests.PlayATurn(stage, chain => chain[0].Tile.TileType.IsAttack ? 0 : 1));
                    }
                    actions++;
                }

                Assert.Equal(GameResult.Victory, DataManager.Instance.LastGameResult.Victory);
                Assert.InRange(actions, 1, 4);
                FightTests.TapToTheWorldMap(FightTests.EndScreen<UIEndGameVictoryComponent>());
            }
            UILabel title = Field<UILabel>(RegisterComponent.GetComponent<UIPopup>("Popup"), "_titleLabel");
            RunUntil(() => title.text == "To be continued");
            Assert.Equal("To be continued", title.text);
        }

        // The cove's Brigand waits on the bench; the fight started from the cove's marker and played by drags (clear of
        // the reinforcement tile's column, and not ending on an edge group, whose auto combo carries on across the next
        // face and could drop that face's reinforcement tile off), he walks into the enemy's zone once an enemy falls,
        // and the panel counts none left.
        [Fact]
        public void TheCovesReinforcementJoinsTheEnemyOnceAnEnemyFalls()
        {
            TravelTo(RegionType.Caribbean);
            StageManager stage = FightFrom(WorldMapTests.Marker("Location_Cove"));
            CharacterComponent reinforcement = Assert.Single(stage.PlayerManager.ReinforcementCharacters);
            Func<SlotComponent, bool> belowTheReinforcement = slot => slot.Face.SlotComponents[slot.Index.X].Any(s => s.Tile is ReinforcementTileComponent);
            while (!stage.PlayerManager.EnemyCharacters.Contains(reinforcement) && FightTests.WaitForPlayersTurn(stage))
            {
                Assert.NotNull(FightTests.PlayATurn(stage, chain => chain.Count(belowTheReinforcement) + (chain[2].Tile.IsEdgeGrouping ? GameplayConfig.GRID_SIZE : 0)));
            }

            Assert.Contains(reinforcement, stage.PlayerManager.EnemyCharacters);
            Assert.Empty(stage.PlayerManager.ReinforcementCharacters);
            Assert.Equal(2, stage.GameBoard.GetCellByContent(reinforcement).Zone);
            Assert.Equal("x0", RegisterComponent.GetComponent<ReinforcementPanelComponent>("ReinforcementPanel").label.text);
        }

        // The other exotic and obstacle tiles, dealt on the bottom row of the first hero's face in the cove's fight (from
        // its marker), then a turn played by drags above them: the potion, the extra action and the xenolith drop off and
        // do what their commands do (the wounded hero healed, an extra action counted, every enemy hit), the garbage drops
        // off too, while the wall and the no-drop tiles hold their places.
        [Fact]
        public void TheExoticTilesDoTheirCommandsAsTheyDropOffAndTheObstaclesHoldOrFall()
        {
            TravelTo(RegionType.Caribbean);
            StageManager stage = FightFrom(WorldMapTests.Marker("Location_Cove"));
            Assert.True(FightTests.WaitForPlayersTurn(stage));
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            int bottom = GameplayConfig.GRID_SIZE - 1;
            ETileTypeId[] kinds = { ETileTypeId.EXOTIC_HEALING_POTION, ETileTypeId.EXOTIC_EXTRA_ACTION, ETileTypeId.EXOTIC_XENOLITH, ETileTypeId.VARIATION_GARBAGE, ETileTypeId.VARIATION_WALL, ETileTypeId.VARIATION_NO_DROP };
            for (int x = 0; x < kinds.Length; x++)
            {
                FightTests.Deal(hero.GridFace.GetSlotAt(x, bottom), kinds[x]);
            }
            hero.Character.Health = hero.Character.MaxHealth / 2;
            int enemies = stage.PlayerManager.EnemyCharacters.Sum(enemy => enemy.Character.Health);

            Assert.NotNull(FightTests.PlayATurn(stage, chain => chain.Count(slot => slot.Index.Y == bottom)));

            BonusCounter bonus = stage.GridManager.BonusCounter;
            Assert.True(bonus.BonusHealingTiles > 0 && bonus.BonusActionTiles > 0);
            Assert.True(hero.Character.Health > hero.Character.MaxHealth / 2, hero.Character.Health + "/" + hero.Character.MaxHealth);
            Assert.True(stage.PlayerManager.EnemyCharacters.Sum(enemy => enemy.Character.Health) <= enemies - DataManager.Instance.GameConfiguration.CommandConfiguration.ExoticXenolithDamage);
            Assert.DoesNotContain(hero.GridFace.SlotComponents.SelectMany(column => column), slot => slot.Tile is GarbageTileComponent);
            Assert.IsType<WallTileComponent>(hero.GridFace.GetSlotAt(4, bottom).Tile);
            Assert.IsType<NoDropTileComponent>(hero.GridFace.GetSlotAt(5, bottom).Tile);
        }

        /// <summary>
        /// The cove marked won (as WorldMapTests' travel does), travelled to the desert; its markers are checked, then the
        /// fight of the given one (0 the oasis, 1 the ruins) started.
        /// </summary>
        private static StageManager TravelToTheDesertAndFight(int location)
        {
            string cove = DataManager.Instance.QuestDatabase.Quests.First().Encounters.Last().Id;
            Player.EncounterCompletions[cove] = new EncounterCompletion();
            TravelTo(RegionType.Desert);
            Assert.Equal(RegionType.Desert, Player.Progression.CurrentRegion);
            string[] locations = { "Location_Oasis", "Location_Ruins" };
            LocationMarkerComponent[] markers = locations.Select(WorldMapTests.Marker).ToArray();
            Assert.All(markers, marker => Assert.Equal("QuestEntity_Main_02", Field<WorldEntity>(marker, "_entity").QuestNavigationInfo.Data.Id));
            return FightFrom(markers[location]);
        }

        /// <summary>The current hero's Move (FightTests.Move), then the move button's second tap closing the top view.</summary>
        private static void MoveAndCloseTheTopView(StageManager stage)
        {
            FightTests.Move(stage);
            GameObject.Find("MoveButton").SendMessage("OnClick");
        }

        /// <summary>The world overview's region tapped, unless the player is there, run until the world map has loaded there.</summary>
        private static void TravelTo(RegionType type)
        {
            if (Player.Progression.CurrentRegion == type)
            {
                return;
            }
            Region region = DataManager.Instance.RegionDatabase.Regions.Single(r => r.Type == type);
            UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnWorldClicked();
            RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel").MoveToRegion(region);
            RunUntil(() => Player.Progression.IsRegionUnlocked(type), 300);
            RunUntil(() => false, 60);
            bool loaded = false;
            Messenger.Default.Register<BootEvent>(region, e => loaded |= e.Type == BootEventType.LoadingCompleted);
            RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>(CRegistryKey.WorldOverviewMenu).OnClick();
            RunUntil(() => loaded, 1200);
            Messenger.Default.Unregister<BootEvent>(region);
        }

        /// <summary>A marker's quest navigation opened, its current encounter's cell (or the given one's) and the prefight's Fight button tapped, run to the fight's first turn.</summary>
        internal static StageManager FightFrom(LocationMarkerComponent marker, Encounter encounter = null)
        {
            marker.OnClick();
            var navigation = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
            Field<List<UIQuestNavigationCellView>>(navigation, "_cells").First(c => encounter == null ? c.IsCurrent : c.Encounter == encounter).OnCellUIButtonClicked();
            RunUntil(() => false, 10);
            RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel").OnFightClicked();
            StageManager stage = null;
            RunUntil(() => (stage = Application.loadedLevelName == Scene.MainGameScene ? RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager : null) != null
                && stage.CurrentStageState == StageState.Idle, 2400);
            return stage;
        }
    }
}
