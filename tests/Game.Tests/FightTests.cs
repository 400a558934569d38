using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;
using Xunit;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// The fight as host/ boots it (a new guest's first fight, against the game server stand-in in a child
    /// process), run on to the player's first turn.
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
        public void ASwordChainIsAMeleeAttackThatWoundsTheEnemyWhenItsAnimationHits()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            CharacterComponent enemy = stage.PlayerManager.EnemyCharacters.First();
            int health = enemy.Character.Health;
            var chain = new ConnectionInfo(hero, DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.ATTACK_SWORD), 3);

            CommandGroup group = stage.CommandManager.CommandCrafter.CreateCommands(new ComboInfo(new List<ConnectionInfo> { chain }));
            Assert.IsType<AttackMeleeCommand>(Assert.Single(group.CommandList));
            Assert.True(group.IsSequential);
            stage.AddCommands(group);
            EStageEvents.ForceStageState(StageState.Action);
            for (int frame = 0; frame < 30 && stage.CommandManager.CurrentCommandGroup == null; frame++)
            {
                GameHost.Frame();
            }
            GameHost.Frame();
            // The event the hero's attack animation sends when the blow lands.
            RegisterComponent.GetComponent<GameplayManager>("GameplayManager").SequenceManager.Trigger(new SequenceTriggerInfo(hero.CharacterAnimator.SequenceID + "_attack", "AttackOnHit", 0f), null);

            Assert.True(enemy.Character.Health < health);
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
        public void OnAnEnemysTurnTheAIQueuesItsChainAndEndsTheTurn()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent enemy = stage.PlayerManager.EnemyCharacters.First();
            stage.PlayerManager.CurrentCharacter = enemy;

            DataManager.Instance.AIPlayer.Play();
            for (int frame = 0; frame < 90 && stage.CurrentStageState == StageState.Idle; frame++)
            {
                GameHost.Frame();
            }

            Assert.NotEqual(StageState.Idle, stage.CurrentStageState);
            Assert.True(stage.CommandManager.HasPendingCommands());
            for (int frame = 0; frame < 150 && stage.CommandManager.CurrentCommandGroup == null; frame++)
            {
                GameHost.Frame();
            }
            CommandGroup group = stage.CommandManager.CurrentCommandGroup;
            Assert.NotEmpty(group.CommandList);
            Assert.All(group.CommandList, command => Assert.Same(enemy, command.Character));
        }

        [Fact]
        public void AMoveWalksTheHeroToTheCellChosenOnItsSide()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            BoardCell from = stage.GameBoard.GetCellByContent(hero);
            BoardCell to = stage.GameBoard.GetEmptyCellsByPlayerName(from.PlayerName).First();

            stage.AddCommands(stage.CommandManager.CommandCrafter.CraftMoveCommands(hero, to));
            EStageEvents.ForceStageState(StageState.Action);
            for (int frame = 0; frame < 150 && stage.CurrentStageState == StageState.Action; frame++)
            {
                GameHost.Frame();
            }

            Assert.Same(to, stage.GameBoard.GetCellByContent(hero));
            Assert.Null(from.Content);
            Assert.NotEqual(StageState.Action, stage.CurrentStageState);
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
        public void AnExoticTileTheGridDealsPaysItsCurrencyWithTheWinOnceItDropsOffTheBottomOfTheBoard()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            for (int frame = 0; frame < 10 && stage.GridManager.GridState != GridState.Idle; frame++)
            {
                GameHost.Frame();
            }
            // A new player's board holds a doubloon or stone tile the grid dealt, at most one a face, above the bottom row.
            GridFaceComponent[] faces = stage.GridManager.GridComponent.Faces;
            Assert.All(faces, face => Assert.True(face.SlotComponents.SelectMany(column => column).Count(slot => slot.Tile is BaseExoticTileComponent) <= 1));
            var exotic = faces.SelectMany(face => face.SlotComponents.SelectMany(column => column)).Select(slot => slot.Tile).OfType<BaseExoticTileComponent>().First();
            bool gold = exotic is ExtraDoubloonsTileComponent;
            Assert.Equal(gold ? 10 : 1, exotic.RewardValue);
            SlotComponent from = exotic.Slot;
            GridFaceComponent board = from.Face;
            Assert.True(from.Index.Y < GameplayConfig.GRID_SIZE - 1);

            // A chain consumed the tiles under it: the grid's refill lets it fall to the bottom row.
            for (int y = from.Index.Y + 1; y < GameplayConfig.GRID_SIZE; y++)
            {
                board.GetSlotAt(from.Index.X, y).ReleaseTile(true);
            }
            board.CheckForEmptySlotToFill();
            Assert.Same(exotic, board.GetSlotAt(from.Index.X, GameplayConfig.GRID_SIZE - 1).Tile);
            // The turn's evaluation drops it off the board, and its consume clip ends (the event the clip sends).
            EStageEvents.ForceStageState(StageState.Standby);
            for (int frame = 0; frame < 60 && exotic.State != TileState.Consuming; frame++)
            {
                GameHost.Frame();
            }
            exotic.FinishState();

            // The evaluation's commands go to the stage once nothing more drops (the other tiles' clips send no event
            // here, so the test hands them on): the tile's command shows what it gave.
            CommandGroup evaluation = stage.GridManager.EvaluationCommandGroup;
            Assert.IsType(gold ? typeof(ExtraDoubloonsCommand) : typeof(ExtraStonesCommand), Assert.Single(evaluation.CommandList));
            stage.AddCommands(evaluation);
            EStageEvents.ForceStageState(StageState.Action);
            UILabel label = null;
            for (int frame = 0; frame < 60 && (label == null || label.text.Contains("@")); frame++)
            {
                GameHost.Frame();
                label = RegisterComponent.GetGameObject("GridFX_Camera").GetComponentInChildren<UILabel>();
            }
            Assert.Equal(gold ? "+10 doubloons" : "+1 stones", label.text);

            // The amount counts toward the fight's rewards, which the server pays with the win.
            foreach (CharacterComponent enemy in stage.PlayerManager.EnemyCharacters)
            {
                enemy.Character.Health = 0;
            }
            stage.PlayerManager.OnStageStateChanged(StageState.Idle);
            int doubloons = DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons;
            int stones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
            EncounterEndResult end = null;
            EncounterManager.Instance.EndEncounter((result, endResult) => end = endResult);
            for (int frame = 0; frame < 300 && end == null; frame++)
            {
                GameHost.Frame();
            }
            Assert.Equal(doubloons + end.RewardItem.Currency.Doubloons + (gold ? 10 : 0), DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons);
            Assert.Equal(stones + end.RewardItem.Currency.Stones + (gold ? 0 : 1), DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones);
        }

        [Fact]
        public void AChainThroughTheBoardsFocusSwordTileIsAFocusAttackWhoseSkillAlsoHealsTheHero()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            TileType sword = DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.ATTACK_SWORD);
            BaseTileComponent focus = Assert.Single(hero.GridFace.SlotComponents.SelectMany(column => column), slot => slot.Tile.IsFocusTile).Tile;
            Assert.Same(sword, focus.TileType);
            hero.Character.Health = hero.Character.MaxHealth / 2;

            // The combo the connectivity builds from a chain holding the focus tile.
            stage.AddCommands(stage.CommandManager.CommandCrafter.CreateCommands(new ComboInfo(new List<ConnectionInfo> { new ConnectionInfo(hero, sword, 3) }, true, true, 1)));
            EStageEvents.ForceStageState(StageState.Action);
            for (int frame = 0; frame < 30 && stage.CommandManager.CurrentCommandGroup == null; frame++)
            {
                GameHost.Frame();
            }
            Assert.True(Assert.Single(stage.CommandManager.CurrentCommandGroup.CommandList).IsFocusCommand);
            GameHost.Frame();
            RegisterComponent.GetComponent<GameplayManager>("GameplayManager").SequenceManager.Trigger(new SequenceTriggerInfo(hero.CharacterAnimator.SequenceID + "_attack", "AttackOnHit", 0f), null);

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
        public void AHealChainHealsTheWoundedHeroWhenItsAnimationReachesTheHealingEffect()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            hero.Character.Health = hero.Character.MaxHealth / 2;
            var chain = new ConnectionInfo(hero, DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.SPECIAL_HEAL), 3);

            stage.AddCommands(stage.CommandManager.CommandCrafter.CreateCommands(new ComboInfo(new List<ConnectionInfo> { chain })));
            EStageEvents.ForceStageState(StageState.Action);
            for (int frame = 0; frame < 30 && stage.CommandManager.CurrentCommandGroup == null; frame++)
            {
                GameHost.Frame();
            }
            Assert.IsType<HealCommand>(Assert.Single(stage.CommandManager.CurrentCommandGroup.CommandList));
            GameHost.Frame();
            // The event the caster's healing animation sends.
            RegisterComponent.GetComponent<GameplayManager>("GameplayManager").SequenceManager.Trigger(new SequenceTriggerInfo(hero.CharacterAnimator.SequenceID + "_special", "HealingEffect", 0f), null);

            Assert.True(hero.Character.Health > hero.Character.MaxHealth / 2, hero.Character.Health + "/" + hero.Character.MaxHealth);
            Assert.True(hero.Character.Health <= hero.Character.MaxHealth);
        }

        [Fact]
        public void AFactionChainCraftsAFactionCommandThatRunsAlongsideTheRest()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            TileType faction = DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.FACTION_PIRATES);

            CommandGroup group = stage.CommandManager.CommandCrafter.CreateCommands(new ComboInfo(new List<ConnectionInfo> { new ConnectionInfo(hero, faction, 3) }));

            Assert.IsType<FactionCommand>(Assert.Single(group.CommandList));
            Assert.False(group.IsSequential);
        }

        [Fact]
        public void DraggingAcrossThreeLikeTilesOfTheHerosFaceQueuesTheHerosAction()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            ConnectivityController connectivity = stage.GridManager.GridComponent.ConnectivityController;
            for (int frame = 0; frame < 10 && stage.GridManager.GridState != GridState.Idle; frame++)
            {
                GameHost.Frame();
            }
            Assert.Equal(GridState.Idle, stage.GridManager.GridState);
            // Three neighbouring plain tiles of the hero's face, away from its edges, dealt alike.
            SlotComponent[] path = Enumerable.Range(0, GameplayConfig.GRID_SIZE)
                .Select(y => Enumerable.Range(1, 3).Select(x => hero.GridFace.GetSlotAt(x, y)).ToArray())
                .First(row => row.All(slot => slot.Tile.GetType() == typeof(GameplayTileComponent) && !slot.Tile.IsFocusTile));
            foreach (SlotComponent slot in path)
            {
                slot.Tile.TileType = path[0].Tile.TileType;
            }

            // The drag as the grid's state machine receives it from the touches on the slots.
            GridStateMachine grid = stage.GridManager.StateMachine;
            grid.OnDragSlotStarted(path[0]);
            grid.OnConnectSlot(path[1]);
            Assert.False(connectivity.IsConnectivityValid());
            grid.OnConnectSlot(path[2]);
            Assert.True(connectivity.IsConnectivityValid());
            grid.OnDragStopped();

            for (int frame = 0; frame < 60 && stage.CommandManager.CurrentCommandGroup == null; frame++)
            {
                GameHost.Frame();
            }
            Assert.Same(hero, Assert.Single(stage.CommandManager.CurrentCommandGroup.CommandList).Character);
        }

        [Fact]
        public void AChainEndingOnAGroupAcrossTheFacesEdgeGoesOnAsAComboOfBothHeroes()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            CharacterComponent hero = stage.PlayerManager.CurrentCharacter;
            for (int frame = 0; frame < 10 && stage.GridManager.GridState != GridState.Idle; frame++)
            {
                GameHost.Frame();
            }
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
        }

        [Fact]
        public void FellingEveryEnemyWinsWithThreeStarsShowsTheVictoryScreenThenGoesBackToTheWorldMapWhereItsBountyIsClaimed()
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
            Assert.EndsWith("(+" + earned + ")", victory.transform.Find("_reputationTxtValue").GetComponent<UILabel>().text);
            TapToTheWorldMap(victory);
            DailyBounty bounty = DailyBountiesManager.Instance.CurrentDailyBounties.Single(b => b.Id == "DailyBounty_WinMain");
            Assert.True(bounty.Completed);
            // The bounties menu claims it.
            UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>().OnBountiesClicked();
            SocialTests.RunUntil(() => false, 10);
            UnityEngine.Object.FindObjectsOfType(typeof(UIDailyBountiesCellView)).Cast<UIDailyBountiesCellView>().Single(cell => cell.DailyBounty == bounty).OnClaimClicked();
            SocialTests.RunUntil(() => bounty.Claimed);
            Assert.True(bounty.Claimed);
        }

        [Fact]
        public void ALostFightShowsTheDefeatScreenThenGoesBackToTheWorldMap()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Fell(stage, stage.PlayerManager.PlayerCharacters);

            TapToTheWorldMap(EndScreen<UIEndGameDefeatComponent>());
        }

        [Fact]
        public void AMultiplayerBattleLostIsReportedToTheServerThenGoesBackToTheWorldMap()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            Fell(stage, stage.PlayerManager.EnemyCharacters);
            TapToTheWorldMap(EndScreen<UIEndGameVictoryComponent>());
            // Another player joins the week's event; the boat's matchmaking offers its crew, whose battle the prefight starts.
            string other = SocialTests.OtherPlayer();
            SocialTests.Send(other, HttpMethod.Put, "/player/nickname", new ServiceRequestSetNickname { Nickname = "Other" + Guid.NewGuid().ToString("N").Substring(0, 8) });
            WorldEntityMultiplayer boat = RegisterComponent.GetComponent<WorldDataComponent>("WorldData").Entities.OfType<WorldEntityMultiplayer>().First();
            SocialTests.RunUntil(() => boat.MultiplayerEvent.IsJoined);
            SocialTests.Send(other, HttpMethod.Post, "/multiplayer/events/join", new ServiceRequestMultiplayerJoinEvent { Event_id = boat.MultiplayerEvent.Id });
            boat.OnEntityClicked();
            UIMultiplayerEventView view = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
            SocialTests.RunUntil(() => view.GetMatchesCount() > 0);
            ((List<UIMultiplayerFightCellView>)typeof(UIMultiplayerEventView).GetField("_fightCells", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view)).Single().OnFightButtonClicked();
            RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel").OnFightClicked();
            StageManager battle = null;
            SocialTests.RunUntil(() => (battle = Application.loadedLevelName == Scene.MainGameScene ? RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager : null) != null && battle.CurrentStageState == StageState.Idle, 2400);

            Fell(battle, battle.PlayerManager.PlayerCharacters);
            TapToTheWorldMap(EndScreen<UIEndGameDefeatComponent>());
            Assert.Equal(1, DataManager.Instance.EventDatabase.MultiplayerEvents.Single().BattlesPlayed);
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
        private static T EndScreen<T>() where T : Component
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
        private static void TapToTheWorldMap(Component screen)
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
