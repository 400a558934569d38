using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.MessageBox;
using Lorrorio.SabersEdge.Services;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// The fight as host/ boots it (a new guest's first fight, against the game server stand-in in a child
    /// process), run on to the player's first turn; and an event's battle, whose participation reward the inbox claims.
    /// </summary>
    public class FightTests : IDisposable
    {
        private readonly ServerProcess _server;

        public FightTests()
        {
            _server = new ServerProcess("FightTests");
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// Runs frames until the player may drag on the current hero's face (the inputs taking touches, once the board has
        /// settled a moment, as a player sees it), or the fight is over.
        /// </summary>
        internal static bool WaitForPlayersTurn(StageManager stage)
        {
            InGameInputs inputs = RegisterComponent.GetComponent<InGameInputs>("Grid");
            int settled = 0;
            for (int frame = 0; frame < 3000 && !stage.IsGameOver && settled < 10; frame++)
            {
                EngineHost.Frame(GameHost.FrameTime);
                bool idle = stage.CurrentStageState == StageState.Idle && stage.GridManager.GridState == GridState.Idle && inputs.enabled;
                settled = idle && !stage.PlayerManager.IsCurrentPlayerAI ? settled + 1 : 0;
            }
            return settled == 10;
        }

        /// <summary>
        /// A drag across the slots as the grid's state machine takes the touches; if the connectivity takes the chain, the
        /// frames run until the hero's action is over (the stage back in Idle, or the fight over).
        /// </summary>
        private static bool Drag(StageManager stage, params SlotComponent[] chain)
        {
            GridStateMachine grid = stage.GridManager.StateMachine;
            grid.OnDragSlotStarted(chain[0]);
            foreach (SlotComponent slot in chain.Skip(1))
            {
                grid.OnConnectSlot(slot);
            }
            bool valid = stage.GridManager.GridComponent.ConnectivityController.IsConnectivityValid();
            grid.OnDragStopped();
            for (int frame = 0; frame < 300 && valid && stage.CurrentStageState == StageState.Idle; frame++)
            {
                EngineHost.Frame(GameHost.FrameTime);
            }
            for (int frame = 0; frame < 1500 && valid && stage.CurrentStageState != StageState.Idle && !stage.IsGameOver; frame++)
            {
                EngineHost.Frame(GameHost.FrameTime);
            }
            return valid;
        }

        /// <summary>The current hero's turn: of the chains of three like plain tiles on its face, the first in the given order that the connectivity takes.</summary>
        internal static TileType PlayATurn(StageManager stage, Func<SlotComponent[], int> order)
        {
            var slots = stage.PlayerManager.CurrentCharacter.GridFace.SlotComponents.SelectMany(column => column).Where(slot => slot.Tile.GetType() == typeof(GameplayTileComponent)).ToList();
            Func<SlotComponent, SlotComponent, bool> alike = (a, b) => Near(a, b) && a.Tile.TileType == b.Tile.TileType;
            var chains = from a in slots from b in slots where alike(a, b) from c in slots where c != a && alike(b, c) select new[] { a, b, c };
            foreach (SlotComponent[] chain in chains.OrderBy(order).ToList())
            {
                TileType type = chain[0].Tile.TileType;
                if (Drag(stage, chain))
                {
                    return type;
                }
            }
            return null;
        }

        private static bool Near(SlotComponent a, SlotComponent b)
        {
            return a != b && Math.Abs(a.Index.X - b.Index.X) <= 1 && Math.Abs(a.Index.Y - b.Index.Y) <= 1;
        }

        /// <summary>A tile of the kind dealt to the slot, as the face deals a reinforcement tile (GridFaceComponent.IntroduceReinforcementTile).</summary>
        internal static void Deal(SlotComponent slot, ETileTypeId kind)
        {
            BaseTileComponent tile = BaseTileComponent.Create(DataManager.Instance.TileTypeDatabase.GetTypeById(kind));
            slot.ReleaseTile(true);
            slot.SetTile(tile);
            slot.SetTileEnabled(true);
            tile.OnGenerate();
        }

        [Fact]
        public void TheHarbourFightPlayedByDragsGoesOnUntilTheEnemyFallsThenBackToTheWorldMapWithTheCaribbeanUnlocked()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent[] heroes = stage.PlayerManager.PlayerCharacters.ToArray();
            // The grid deals its exotic kinds at random: a doubloon tile dealt on the first hero's bottom row drops off after his turn.
            Assert.True(WaitForPlayersTurn(stage));
            Deal(stage.PlayerManager.CurrentCharacter.GridFace.GetSlotAt(0, GameplayConfig.GRID_SIZE - 1), ETileTypeId.EXOTIC_EXTRA_DOUBLOONS);
            var played = new Dictionary<AbilityType, int>();
            var seen = new HashSet<string>();
            // Each turn a heal as soon as a hero is wounded, else a chain under an exotic tile, of the kind played least.
            Func<SlotComponent[], int> order = chain =>
            {
                AbilityType ability = chain[0].Tile.TileType.AbilityType;
                bool wounded = heroes.Any(hero => hero.Character.Health < hero.Character.MaxHealth);
                bool underExotic = chain.Any(slot => Enumerable.Range(0, slot.Index.Y).Any(y => slot.Face.GetSlotAt(slot.Index.X, y).Tile is BaseExoticTileComponent));
                return ability == AbilityType.Special && wounded ? -1 : (played.TryGetValue(ability, out int count) ? count : 0) + (underExotic ? 0 : 4);
            };
            while (WaitForPlayersTurn(stage))
            {
                CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
                int heroesHealth = heroes.Sum(c => c.Character.Health);
                int enemiesHealth = stage.PlayerManager.EnemyCharacters.Sum(c => c.Character.Health);
                if (heroes.Any(c => c.Character.Health < c.Character.MaxHealth))
                {
                    seen.Add("the AI wounds");
                }
                TileType type = PlayATurn(stage, order);
                Assert.NotNull(type);
                played[type.AbilityType] = played.TryGetValue(type.AbilityType, out int count) ? count + 1 : 1;
                if (stage.PlayerManager.EnemyCharacters.Sum(c => c.Character.Health) < enemiesHealth)
                {
                    seen.Add(type.AbilityType + " wounds");
                }
                if (heroes.Sum(c => c.Character.Health) > heroesHealth)
                {
                    seen.Add(type.AbilityType + " heals");
                }
                if (type.AbilityType == AbilityType.Faction && hero.BuffHandler.ActiveBuffs.Count > 0)
                {
                    seen.Add("the faction rallies");
                }
            }

            Assert.True(stage.IsGameOver, stage.CurrentStageState + " " + stage.GridManager.GridState);
            Assert.Equal(GameResult.Victory, DataManager.Instance.LastGameResult.Victory);
            Assert.Subset(seen, new HashSet<string> { "AttackMelee wounds", "AttackRanged wounds", "Special heals", "the faction rallies", "the AI wounds" });
            BonusCounter bonus = stage.GridManager.BonusCounter;
            Assert.True(bonus.BonusGoldTiles + bonus.BonusStoneTiles > 0, "no exotic tile dropped off");
            Assert.Equal(bonus.BonusGoldAmount, DataManager.Instance.LastGameResult.BonusGoldAmount);
            // The new player's harbour win: the victory screen leads to the world map, where the tutorials are recorded
            // complete at that arrival (but the world's two holding steps, TutorialTests) and the world overview reveals
            // the Caribbean unlocked.
            TapToTheWorldMap(EndScreen<UIEndGameVictoryComponent>());
            Player player = DataManager.Instance.CurrentPlayer;
            Assert.All(DataManager.Instance.ScenarioTypeDatabase.ScenarioTypes.SkipLast(2), s => Assert.True(player.Progression.TutorialsCompletedContains(s.ProgressIndex), s.Name));
            UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnWorldClicked();
            RunFramesUntil(() => player.Progression.IsRegionUnlocked(RegionType.Caribbean), 10);
            Assert.True(player.Progression.IsRegionUnlocked(RegionType.Caribbean));
        }

        // An extra action tile dealt on the bottom row of the hero's face drops off after his turn, played by drags: the next
        // turn is his again. The grid's own extra action tile, if it has dealt it yet, is made a plain tile first: one that
        // falls to the bottom row in the same turn is counted twice (still dropping when the grid drops it off, its fall's
        // end finishes its consuming again).
        [Fact]
        public void AnExtraActionTileDroppedOffByTheHeroGivesHimTheNextTurn()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Assert.True(WaitForPlayersTurn(stage));
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            foreach (SlotComponent slot in stage.GridManager.GridComponent.Faces.SelectMany(face => face.SlotComponents.SelectMany(column => column)).Where(slot => slot.Tile.TileType.TypeId == ETileTypeId.EXOTIC_EXTRA_ACTION).ToList())
            {
                Deal(slot, ETileTypeId.ATTACK_SWORD);
            }
            Deal(hero.GridFace.GetSlotAt(0, GameplayConfig.GRID_SIZE - 1), ETileTypeId.EXOTIC_EXTRA_ACTION);

            Assert.NotNull(PlayATurn(stage, chain => 0));

            Assert.Equal(1, stage.GridManager.BonusCounter.BonusActionTiles);
            Assert.True(WaitForPlayersTurn(stage));
            Assert.Same(hero, stage.PlayerManager.CurrentCharacter);
        }

        [Fact]
        public void FirstFightOpensWithTheEncountersCrewsAndGivesThePlayerTheFirstTurn()
        {
            var states = new List<StageState>();
            StageManager stage = StartToFirstTurn(states);

            Assert.Equal(new[] { StageState.SceneOpen, StageState.GameStartIntro, StageState.BattleDialogue, StageState.UpdateSpeeds, StageState.Idle }, states);
            Assert.False(stage.PlayerManager.IsCurrentPlayerAI);
            Assert.Equal(new[] { "Character_Brigand" }, stage.PlayerManager.EnemyCharacters.Select(c => c.Character.Id));
            // A new guest's first fight: the harbour encounter, fought by the Captain and the Gunner.
            Assert.Equal("8b0ab686-efdf-4643-8110-bfb2d48d03b7", TransitionManager.Instance.Encounter.Id);
            Assert.Equal(new[] { "Captain", "Gunner" }, stage.PlayerManager.PlayerCharacters.Select(c => c.Character.Name));
            Assert.Contains(stage.PlayerManager.CurrentCharacter, stage.PlayerManager.PlayerCharacters);
            EachCrewInItsZone(stage);
        }

        [Fact]
        public void ALongerChainHitsHarder()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            CharacterComponent enemy = stage.PlayerManager.EnemyCharacters.First();

            float one = SkillHelper.GetSkillPower(hero, enemy, AbilityType.AttackMelee, 1);
            float three = SkillHelper.GetSkillPower(hero, enemy, AbilityType.AttackMelee, 3);

            Assert.True(one > 0);
            Assert.True(three > one);
        }

        [Fact]
        public void TwoHeroesChainedInOneDragAreAComboWithABonusAndACommandEach()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent[] heroes = stage.PlayerManager.PlayerCharacters.Take(2).ToArray();
            TileType sword = DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.ATTACK_SWORD);

            var combo = new ComboInfo(new List<ConnectionInfo> { new ConnectionInfo(heroes[0], sword, 3), new ConnectionInfo(heroes[1], sword, 3) }, false, true, 2);

            Assert.True(combo.ComboBonus > 1);
            Assert.Equal(2, stage.CommandManager.CommandCrafter.CreateCommands(combo).CommandList.Count);
        }

        [Fact]
        public void TheMoveButtonOpensTheTopViewWhereAHeroDraggedWalksToTheCellItIsDroppedOnAndClosesIt()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            BoardCell from = stage.GameBoard.GetCellByContent(hero);

            BoardCell to = Move(stage);

            Assert.True(stage.InTopView);
            Assert.Same(to, stage.GameBoard.GetCellByContent(hero));
            Assert.Null(from.Content);
            Assert.NotEqual(StageState.Action, stage.CurrentStageState);
            GameObject.Find("MoveButton").SendMessage("OnClick");
            Assert.False(stage.InTopView);
        }

        /// <summary>
        /// The current hero's Move: the move button's tap, then a drag in the top view from his cell to the first empty one
        /// of his side, where InGameInputs hands the touch on, at the points of the screen where the player sees them; run
        /// until the move's action is over. The view stays open (the button's second tap closes it).
        /// </summary>
        internal static BoardCell Move(StageManager stage)
        {
            BoardCell from = stage.GameBoard.GetCellByContent(stage.PlayerManager.CurrentCharacter);
            BoardCell to = stage.GameBoard.GetEmptyCellsByPlayerName(from.PlayerName).First();
            GameObject.Find("MoveButton").SendMessage("OnClick");
            Camera camera = GameObject.FindWithTag("Stage_Camera").camera;
            stage.StartMovementDrag(camera.WorldToScreenPoint(from.transform.position));
            stage.UpdateMovementDrag(camera.WorldToScreenPoint(to.transform.position));
            stage.EndMovementDrag(camera.WorldToScreenPoint(to.transform.position));
            for (int frame = 0; frame < 150 && stage.CurrentStageState == StageState.Action; frame++)
            {
                GameHost.Frame();
            }
            return to;
        }

        [Fact]
        public void TiltingTheDeviceInAnIdleTurnPeeksAtTheSideFaceWhoseHerosCameoTapShowsHisFace()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Assert.True(WaitForPlayersTurn(stage));
            Transform camera = GameObject.Find("PuzzleCameraView").transform;
            float level = camera.localPosition.x;

            // The device tilted to the left for a second: the grid's camera slides to that side and its cameo shows the side face's hero.
            for (int frame = 0; frame < 30; frame++)
            {
                EngineHost.Frame(GameHost.FrameTime, new Vector3(0.8f, 0f, -0.6f));
            }
            CameoComponent cameo = Field<CameoComponent>(RegisterComponent.GetComponent<CameoHolderComponent>(CRegistryKey.CameoHolder), "_leftCameo");
            CharacterComponent side = stage.GridManager.GridComponent.CurrentCubeFace.LeftFaceFrame.Face.CharacterComponent;
            Assert.True(camera.localPosition.x < level - 10f);
            Assert.True(cameo.gameObject.activeInHierarchy);
            Assert.Same(side, cameo.CharComp);
            Assert.NotSame(side, stage.GridManager.ActiveCharacter);

            cameo.gameObject.SendMessage("OnClick");
            Assert.Same(side, stage.GridManager.ActiveCharacter);
        }

        [Fact]
        public void ExoticCurrencyTilesCountTowardTheRewardsWhileOtherExoticsStopOnceTheEnemiesFell()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            GridFaceComponent face = stage.PlayerManager.CurrentCharacter.GridFace;
            BonusCounter bonus = stage.GridManager.BonusCounter;

            EGridEvents.ExoticTileConsumed(face, ETileTypeId.EXOTIC_HEALING_POTION, 0);
            Assert.Equal(1, bonus.BonusHealingTiles);
            foreach (CharacterComponent enemy in stage.PlayerManager.EnemyCharacters)
            {
                enemy.Character.Health = 0;
            }
            EGridEvents.ExoticTileConsumed(face, ETileTypeId.EXOTIC_HEALING_POTION, 0);
            EGridEvents.ExoticTileConsumed(face, ETileTypeId.EXOTIC_EXTRA_DOUBLOONS, 5);
            Assert.Equal(1, bonus.BonusHealingTiles);

            stage.PlayerManager.OnStageStateChanged(StageState.Idle);
            Assert.Equal(5, DataManager.Instance.LastGameResult.BonusGoldAmount);
            Assert.Equal(1, DataManager.Instance.LastGameResult.NbGoldTiles);
        }

        [Fact]
        public void AChainThroughTheBoardsFocusSwordTileIsAFocusAttackWhoseSkillAlsoHealsTheHero()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Assert.True(WaitForPlayersTurn(stage));
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            TileType sword = DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.ATTACK_SWORD);
            SlotComponent[] slots = hero.GridFace.SlotComponents.SelectMany(column => column).ToArray();
            SlotComponent focus = Assert.Single(slots, slot => slot.Tile.IsFocusTile);
            Assert.Same(sword, focus.Tile.TileType);
            hero.Character.Health = hero.Character.MaxHealth / 2;

            // A drag across the focus tile and two plain tiles beside it, dealt alike.
            SlotComponent[] sides = slots.Where(slot => Near(slot, focus) && slot.Tile.GetType() == typeof(GameplayTileComponent)).Take(2).ToArray();
            foreach (SlotComponent slot in sides)
            {
                slot.Tile.TileType = sword;
            }
            Assert.True(Drag(stage, sides[0], focus, sides[1]));

            Assert.True(hero.Character.Health > hero.Character.MaxHealth / 2, hero.Character.Health + "/" + hero.Character.MaxHealth);
        }

        [Fact]
        public void APermaBuffRuleGivesThePlayersSideItsMeleeBonusForGood()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            CharacterComponent enemy = stage.PlayerManager.EnemyCharacters.First();
            // The crew's own melee bonus before the rule (the captain's Rally trait, which his first gear set unlocks).
            double before = hero.BuffModifiers.GetCombatStatsMultiplierBonus(enemy).GetStatRatioByAbilityType(AbilityType.AttackMelee);
            new FightRulePermaBuff { BuffDataId = "Buff_Rally", BuffLevel = 1, ApplyToPlayer = true }.InitRule(stage.AdvancedFightRulesManager);
            GameHost.Frame();

            // What a melee hit multiplies its power by (SkillEffectTypeDamage): Rally's first level adds 10%.
            Assert.Equal(before + 0.1, hero.BuffModifiers.GetCombatStatsMultiplierBonus(enemy).GetStatRatioByAbilityType(AbilityType.AttackMelee), 3);
            Assert.Equal(before + 0.1, hero.BuffModifiers.GetCombatStatsMultiplierBonus(enemy).GetStatRatioByAbilityType(AbilityType.AttackMelee), 3);
            Assert.Equal(0, enemy.BuffModifiers.GetCombatStatsMultiplierBonus(hero).GetStatRatioByAbilityType(AbilityType.AttackMelee), 3);
            Assert.True(Assert.Single(hero.BuffHandler.ActiveTraitBuffs).IsPermanent);
        }

        [Fact]
        public void ReachingTheRulesActionLimitLosesTheFightWithNoStars()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            new FightRuleMaxActions { MaxActions = 2 }.InitRule(stage.AdvancedFightRulesManager);

            stage.AdvancedFightRulesManager.EndOfPlayerCharacterTurn();
            stage.PlayerManager.OnStageStateChanged(StageState.Idle);
            Assert.False(stage.IsGameOver);
            stage.AdvancedFightRulesManager.EndOfPlayerCharacterTurn();
            stage.PlayerManager.OnStageStateChanged(StageState.Idle);

            Assert.True(stage.IsGameOver);
            Assert.Equal(GameResult.Defeat, DataManager.Instance.LastGameResult.Victory);
            Assert.Equal(0, DataManager.Instance.LastGameResult.Rating);
        }

        [Fact]
        public void AChainEndingOnAGroupAcrossTheFacesEdgeGoesOnAsAComboOfBothHeroes()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Assert.True(WaitForPlayersTurn(stage));
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            // Three sword tiles down the face's right edge and three beside them on the next hero's face.
            GridFaceComponent next = stage.GridManager.GridComponent.GetAdjacentFace(hero.GridFace, BoardDirection.EBoardDirection.RIGHT);
            int last = GameplayConfig.GRID_SIZE - 1;
            Func<int, SlotComponent[]> pair = y => new[] { hero.GridFace.GetSlotAt(last, y), next.GetSlotAt(0, y) };
            int top = Enumerable.Range(0, last - 1).First(y => Enumerable.Range(y, 3).SelectMany(pair).All(slot => slot.Tile.GetType() == typeof(GameplayTileComponent)));
            TileType sword = DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.ATTACK_SWORD);
            foreach (SlotComponent slot in Enumerable.Range(top, 3).SelectMany(pair))
            {
                slot.Tile.TileType = sword;
            }
            // Nothing else alike beside them on the next face: the combo there ends on its top tile, beside the chain's first.
            TileType pistol = DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.ATTACK_PISTOL);
            foreach (SlotComponent slot in next.SlotComponents.Take(2).SelectMany(column => column).Where(slot => slot.Tile.TileType == sword && (slot.Index.X == 1 || slot.Index.Y < top || slot.Index.Y > top + 2)))
            {
                slot.Tile.TileType = pistol;
            }
            hero.GridFace.CheckEdgeGroup(next);

            GridStateMachine grid = stage.GridManager.StateMachine;
            grid.OnDragSlotStarted(hero.GridFace.GetSlotAt(last, top));
            grid.OnConnectSlot(hero.GridFace.GetSlotAt(last, top + 1));
            grid.OnConnectSlot(hero.GridFace.GetSlotAt(last, top + 2));
            grid.OnDragStopped();
            for (int frame = 0; frame < 120 && stage.CommandManager.CurrentCommandGroup == null; frame++)
            {
                GameHost.Frame();
            }

            Assert.Equal(new[] { hero, next.CharacterComponent }, stage.CommandManager.CurrentCommandGroup.CommandList.Select(command => command.Character));
            Assert.True(WaitForPlayersTurn(stage));
        }

        [Fact]
        public void FellingEveryEnemyWinsWithThreeStarsShowsTheVictoryScreenThenGoesBackToTheWorldMapWhereItsBountyThenTheFinalBountyAreClaimed()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            int reputation = DataManager.Instance.CurrentPlayer.Progression.Reputation;
            Fell(stage, stage.PlayerManager.EnemyCharacters);

            Assert.True(stage.IsGameOver);
            Assert.Equal(StageState.GameOver, stage.CurrentStageState);
            Assert.Equal(GameResult.Victory, DataManager.Instance.LastGameResult.Victory);
            Assert.Equal(3, DataManager.Instance.LastGameResult.Rating);
            // The victory screen shows once the server has ended the encounter, with the reputation it earned.
            UIEndGameVictoryComponent victory = EndScreen<UIEndGameVictoryComponent>();
            int earned = DataManager.Instance.CurrentPlayer.Progression.Reputation - reputation;
            Assert.True(earned > 0);
            UILabel reputationText = victory.transform.Find("_reputationTxtValue").GetComponent<UILabel>();
            Assert.EndsWith("(+" + earned + ")", reputationText.text);
            // The stars play up to the rating, then the bar counts the earned reputation in (a first win's, from 0), untapped.
            RunFramesUntil(() => reputationText.text.StartsWith(earned + " / "), 5);
            Assert.StartsWith(earned + " / ", reputationText.text);
            TapToTheWorldMap(victory);
            DailyBounty bounty = DailyBountiesManager.Instance.CurrentDailyBounties.Single(b => b.Id == "DailyBounty_WinMain");
            Assert.True(bounty.Completed);
            // The bounties menu claims it.
            UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnBountiesClicked();
            RunUntil(() => false, 10);
            UnityEngine.Object.FindObjectsOfType(typeof(UIDailyBountiesCellView)).Cast<UIDailyBountiesCellView>().Single(cell => cell.DailyBounty == bounty).OnClaimClicked();
            RunUntil(() => bounty.Claimed);
            Assert.True(bounty.Claimed);
            // With the others claimed, the final bounty has completed; its claim pays.
            DailyBounty final = DailyBountiesManager.Instance.CurrentDailyBounties.Single(b => b.Id == "DailyBounty_Final");
            Assert.True(final.Completed);
            int stones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
            UnityEngine.Object.FindObjectsOfType(typeof(UIDailyBountiesCellView)).Cast<UIDailyBountiesCellView>().Single(cell => cell.DailyBounty == final).OnClaimClicked();
            RunUntil(() => DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones == stones + final.Reward.Currency.Stones);
            Assert.True(final.Claimed);
            Assert.Equal(stones + final.Reward.Currency.Stones, DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones);
            // The currency bar's reputation button opens the reputation bar, showing the reputation reached within the rank.
            UnityEngine.Object.FindObjectOfType<UICurrencyDisplayComponent>().OnReputationBarClicked();
            PlayerProgression progression = DataManager.Instance.CurrentPlayer.Progression;
            Assert.Equal((progression.Reputation - DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(progression.Rank)).ToString(), UnityEngine.Object.FindObjectOfType<UIReputationMenuComponent>().RankLowerBoundLabel.text);
        }

        // The bounties seen, then a fight won (the harbour again, from its marker): a bounty claimed after it is paid and
        // leaves the list, and no exception is logged (the world's exit with its reward scrollers filled, the cells it
        // took down).
        [Fact]
        public void ABountyClaimedAfterAWonFightIsPaidAndLeavesTheList()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Fell(stage, stage.PlayerManager.EnemyCharacters);
            TapToTheWorldMap(EndScreen<UIEndGameVictoryComponent>());
            using (new NoExceptionLogged())
            {
                UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnBountiesClicked();
                RunUntil(() => false, 10);
                UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnBountiesClicked();
                stage = ContentTests.FightFrom(WorldMapTests.Marker("Location_Harbour"), DataManager.Instance.QuestDatabase.Quests.First().Encounters.First());
                Fell(stage, stage.PlayerManager.EnemyCharacters);
                TapToTheWorldMap(EndScreen<UIEndGameVictoryComponent>());
                DailyBounty bounty = DailyBountiesManager.Instance.CurrentDailyBounties.Single(b => b.Id == "DailyBounty_WinMain");
                int doubloons = DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons;
                UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnBountiesClicked();
                RunUntil(() => false, 10);
                UIDailyBountiesView view = UnityEngine.Object.FindObjectOfType<UIDailyBountiesView>();
                Field<List<UIDailyBountiesCellView>>(view, "_dailyBountiesCellViews").Single(cell => cell.DailyBounty == bounty).OnClaimClicked();
                RunUntil(() => Field<List<UIDailyBountiesCellView>>(view, "_dailyBountiesCellViews").All(cell => cell.DailyBounty != bounty));

                Assert.Equal(doubloons + bounty.Reward.Currency.Doubloons, DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons);
                Assert.DoesNotContain(Field<List<UIDailyBountiesCellView>>(view, "_dailyBountiesCellViews"), cell => cell.DailyBounty == bounty);
            }
        }

        [Fact]
        public void AnEventBattleLostByPlayToTheOtherCrewsBlowsIsReportedToTheServerThenGoesBackToTheWorldMap()
        {
            LoseAnEventsBattle();
            Assert.Equal(1, DataManager.Instance.EventDatabase.MultiplayerEvents.Single().BattlesPlayed);
        }

        // Once the event's week has ended, the next start's event fetch claims its participation reward, which the inbox
        // lists: the row's tap reads it on the server, the message popup's claim claims it and brings its reward; its
        // delete then takes it off the server and the inbox.
        [Fact]
        public void AnEndedEventsParticipationRewardReachesTheInboxWhereItIsReadAndClaimed()
        {
            LoseAnEventsBattle();
            _server.MoveClock(TimeSpan.FromDays(7));
            StartToWorldMap();
            int stones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;

            UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnSocialClicked();
            MessageItemView row = Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(MessageItemView)).Cast<MessageItemView>().Where(r => r.gameObject.activeInHierarchy));
            Message message = ((IMessageItemView)row).Message;
            Assert.Equal(MessageType.MultiplayerParticipationReward, message.Type);
            row.Read();
            MessagePopupView popup = null;
            RunUntil(() => (popup = UnityEngine.Object.FindObjectOfType<MessagePopupView>()) != null);
            Assert.True(message.IsRead());
            popup.Claim();
            RunUntil(() => !popup.gameObject.activeSelf);

            Assert.True(message.Claimed);
            Assert.Equal(stones + message.Gift.Currency.Stones, DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones);
            row.Read();
            RunUntil(() => popup.gameObject.activeSelf);
            popup.DeleteMessage();
            RunUntil(() => !row.gameObject.activeInHierarchy);
            Assert.False(row.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// A new guest's first fight won; then another player joins the week's event, the boat's matchmaking offers its
        /// crew, whose battle the prefight starts with the Gunner alone; he falls to that crew's blows, and the defeat screen leads back to the world map.
        /// </summary>
        private static void LoseAnEventsBattle()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Fell(stage, stage.PlayerManager.EnemyCharacters);
            TapToTheWorldMap(EndScreen<UIEndGameVictoryComponent>());
            // Another player joins the week's event; the boat's matchmaking offers its crew, whose battle the prefight starts.
            string other = SocialTests.OtherPlayer();
            SocialTests.Send(other, HttpMethod.Put, "/player/nickname", new ServiceRequestSetNickname { Nickname = "Other" + Guid.NewGuid().ToString("N").Substring(0, 8) });
            WorldEntityMultiplayer boat = RegisterComponent.GetComponent<WorldDataComponent>("WorldData").Entities.OfType<WorldEntityMultiplayer>().First();
            RunUntil(() => boat.MultiplayerEvent.IsJoined);
            SocialTests.Send(other, HttpMethod.Post, "/multiplayer/events/join", new ServiceRequestMultiplayerJoinEvent { Event_id = boat.MultiplayerEvent.Id });
            boat.OnEntityClicked();
            UIMultiplayerEventView view = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
            RunUntil(() => view.GetMatchesCount() > 0);
            ((List<UIMultiplayerFightCellView>)typeof(UIMultiplayerEventView).GetField("_fightCells", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view)).Single().OnFightButtonClicked();
            UIPrefightScreenComponent prefight = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");
            // The tap on the Captain's card in the crew's team leaves the Gunner alone.
            prefight.transform.Find("_playerTeam").GetComponentsInChildren<UIPrefightCharacterCardSlotComponent>().Single(slot => slot.Character?.Name == "Captain").GetComponentInChildren<UICharacterCardComponent>().gameObject.SendMessage("OnClick");
            Assert.Equal("Gunner", DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Single().Name);
            prefight.OnFightClicked();
            StageManager battle = null;
            RunUntil(() => (battle = Application.loadedLevelName == Scene.MainGameScene ? RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager : null) != null && battle.CurrentStageState == StageState.Idle, 2400);

            EachCrewInItsZone(battle);
            // The Gunner's turns, his weakest blow if any, else the other, else a defence, else a heal, each clear of the
            // exotic tiles' columns (a potion dropping off would bring him back to full health, an extra action give him
            // a turn more), until the other crew's blows fell him.
            AbilityType[] least = { AbilityType.AttackMelee, AbilityType.AttackRanged, AbilityType.Faction, AbilityType.Special };
            Func<SlotComponent, bool> belowAnExotic = slot => slot.Face.SlotComponents[slot.Index.X].Any(s => s.Tile is BaseExoticTileComponent);
            while (WaitForPlayersTurn(battle))
            {
                Assert.NotNull(PlayATurn(battle, chain => chain.Count(belowAnExotic) * least.Length + Array.IndexOf(least, chain[0].Tile.TileType.AbilityType)));
            }
            Assert.Equal(GameResult.Defeat, DataManager.Instance.LastGameResult.Victory);
            TapToTheWorldMap(EndScreen<UIEndGameDefeatComponent>());
        }

        /// <summary>Each crew stands in its own zone of the board: the player's in columns 0-1, the opponent's in 2-3.</summary>
        private static void EachCrewInItsZone(StageManager stage)
        {
            Assert.All(stage.PlayerManager.PlayerCharacters, hero => Assert.Equal(1, stage.GameBoard.GetCellByContent(hero).Zone));
            Assert.All(stage.PlayerManager.EnemyCharacters, enemy => Assert.Equal(2, stage.GameBoard.GetCellByContent(enemy).Zone));
        }

        /// <summary>Brings the characters' health to 0 and lets the turn's check end the fight.</summary>
        private static void Fell(StageManager stage, IEnumerable<CharacterComponent> characters)
        {
            foreach (CharacterComponent character in characters)
            {
                character.Character.Health = 0;
            }
            stage.PlayerManager.OnStageStateChanged(StageState.Idle);
        }

        /// <summary>Runs frames until the end screen T shows.</summary>
        internal static T EndScreen<T>() where T : Component
        {
            T screen = null;
            for (int frame = 0; frame < 300 && screen == null; frame++)
            {
                GameHost.Frame();
                screen = UnityEngine.Object.FindObjectOfType<T>();
            }
            Assert.NotNull(screen);
            return screen;
        }

        /// <summary>Taps the end screen through (its panel's map button), then runs until the world map's boot completes.</summary>
        internal static void TapToTheWorldMap(Component screen)
        {
            UIEndCombatComponent panel = screen.transform.parent.GetComponent<UIEndCombatComponent>();
            for (int tap = 0; tap < 10 && screen.gameObject.activeSelf; tap++)
            {
                panel.OnMapClick();
                for (int frame = 0; frame < 30; frame++)
                {
                    GameHost.Frame();
                }
            }
            Assert.False(screen.gameObject.activeSelf);
            WorldMap();
        }

        /// <summary>Runs until the world map's boot completes.</summary>
        private static void WorldMap()
        {
            var recipient = new object();
            bool booted = false;
            Messenger.Default.Register<BootEvent>(recipient, e => booted |= e.Type == BootEventType.BootCompleted && Application.loadedLevelName == Scene.WorldGameScene);
            for (int frame = 0; frame < 1800 && !booted; frame++)
            {
                GameHost.Frame();
            }
            Messenger.Default.Unregister<BootEvent>(recipient);
            Assert.True(booted);
        }

        [Fact]
        public void TheHeaderOpensAndClosesTheOptionsAndTheFactionChartAndTheSpeedUpDoublesTheTimeScale()
        {
            StartToFirstTurn(new List<StageState>());
            var header = RegisterComponent.GetComponent<UIFightHeaderComponent>("FightHeader");
            GameObject menu = RegisterComponent.GetGameObject("GameOptions").transform.Find("_menuRoot").gameObject;
            var factions = RegisterComponent.GetComponent<UIPopupFactions>("PopupFactions");
            var speedUp = RegisterComponent.GetComponent<UISpeedUpComponent>("SpeedUpComponent");

            header.OnOptionClick();
            Assert.True(menu.activeInHierarchy);
            header.OnOptionClick();
            Assert.False(menu.activeInHierarchy);
            header.OnFactionsClick();
            Assert.True(factions.gameObject.activeInHierarchy);
            factions.Close();
            Assert.False(factions.gameObject.activeInHierarchy);
            speedUp.OnClicked();
            Assert.Equal(2f, Time.timeScale);
            speedUp.OnClicked();
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void ConfirmingTheAbandonEndsTheFightAsARetreatAndGoesBackToTheWorldMap()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            var abandon = RegisterComponent.GetComponent<UIAbandonConfirmComponent>("ConfirmAbandonPopup");

            RegisterComponent.GetComponent<UIFightOptionsComponent>("GameOptions").OnAbandonFightClicked();
            Assert.True(abandon.root.activeInHierarchy);
            abandon.OnAbandonConfirm();

            Assert.False(abandon.root.activeSelf);
            Assert.Equal(StageState.GameOver, stage.CurrentStageState);
            Assert.Equal(GameResult.Retreat, DataManager.Instance.LastGameResult.Victory);
            Assert.Same(TransitionManager.Instance.Encounter, DataManager.Instance.LastGameResult.Encounter);
            WorldMap();
        }
    }
}
