using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;
using Xunit;
using static Game.Tests.CrewScreenTests;
using static Game.Tests.Frames;

namespace Game.Tests
{
    /// <summary>
    /// The crew's progression by play, as host/ starts the game for a new guest past its first run (the harbour fight won)
    /// with the day's reward claimed: experience from fights, skill upgrades, loot packs' XP packs, gear copies and shards
    /// spent on training, the forge and a rarity upgrade, a locked hero's details and the stat sheet, all through the
    /// handlers the screens' buttons name; what the frames log as an exception fails the test.
    /// </summary>
    public class ProgressionTests : NoExceptionLogged, IClassFixture<ProgressionTests.Server>
    {
        /// <summary>One server stand-in for the class, and a new guest started by host/ through its first run.</summary>
        public class Server : IDisposable
        {
            internal readonly ServerProcess Process = new ServerProcess("ProgressionTests");

            public Server()
            {
                FirstRunToWorldMap();
                CrewScreenTests.Server.ClaimTheDaysReward();
            }

            public void Dispose()
            {
                Process.Dispose();
            }
        }

        public ProgressionTests(Server server)
        {
        }

        private static Player Player
        {
            get { return DataManager.Instance.CurrentPlayer; }
        }

        // The harbour fought again from its marker, by drags: the win's experience levels the Captain up on the victory
        // screen's cameo, and his details' stat sheet then shows his level and each stat's value.
        [Fact]
        public void AWonFightLevelsTheCrewUpOnTheVictoryScreenAndInTheDetailsStatSheet()
        {
            int level = Crew("Captain").Level;
            RegisterComponent.GetComponent<WorldDataComponent>("WorldData").Entities.First(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Main).OnEntityClicked();
            ((List<UIQuestNavigationCellView>)Field(RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView"), "_cells")).First().OnCellUIButtonClicked();
            RunUntil(() => false, 10);
            RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel").OnFightClicked();
            StageManager stage = null;
            RunUntil(() => (stage = Application.loadedLevelName == Scene.MainGameScene ? RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager : null) != null && stage.CurrentStageState == StageState.Idle, 2400);
            while (FightTests.WaitForPlayersTurn(stage))
            {
                Assert.NotNull(FightTests.PlayATurn(stage, chain => chain[0].Tile.TileType.AbilityType == AbilityType.Special ? 1 : 0));
            }
            UIEndGameVictoryComponent victory = FightTests.EndScreen<UIEndGameVictoryComponent>();
            UIEndCombatComponent panel = victory.transform.parent.GetComponent<UIEndCombatComponent>();
            Func<bool> levelShown = () => Shown<UIEndGameVictoryCameoComponent>().Any(cameo => ((UILabel)Field(cameo, "_levelLabel")).text.EndsWith(" " + (level + 1)));
            for (int tap = 0; tap < 3 && !levelShown(); tap++)
            {
                RunUntil(levelShown, 90);
                panel.OnMapClick();
            }

            Assert.True(levelShown());
            Assert.Equal(level + 1, Crew("Captain").Level);
            FightTests.TapToTheWorldMap(victory);
            OpenDetails("Captain");
            string[] sheet = ((UILabel)Field(Find<UICharacterScreenDetailsSheetComponent>(), "_statsLabel")).text.Split('\n');
            Find<UICharacterScreenDetailsComponent>().OnBackClicked();
            Find<UICharacterScreenListComponent>().OnBackClicked();
            Assert.Equal("Level " + (level + 1), sheet[0]);
            Assert.All(sheet, line => Assert.Matches("[0-9]", line));
        }

        // Skills start at level 1, whose upgrade a level 1 hero may buy: the tap takes its doubloons and raises the skill,
        // whose next level then shows a gain. The next level costs more than the doubloons left: its tap is refused with
        // the missing doubloons offered.
        [Fact]
        public void ASkillUpgradeIsBoughtAndTheNextRefusedWhenTheDoubloonsFallShort()
        {
            ((UITabController)Field(OpenDetails("Captain"), "_tabController")).OnTabClicked(1);
            var skills = Find<UICharacterScreenDetailsSkillsComponent>();
            Shown<UICharacterInspectionSkillComponent>().Single(s => s.TileType.AbilityType == AbilityType.AttackRanged).OnUpgradeClicked();
            Skill skill = Shown<UICharacterInspectionSkillComponent>().Single(s => s.TileType.AbilityType == AbilityType.AttackRanged).TileType.Skill;
            int doubloons = Player.Inventory.Currency.Doubloons;
            Assert.Equal(1, Crew("Captain").GetSkillLevel(AbilityType.AttackRanged));
            Assert.Equal("Upgrade " + skill.GetName() + " (level 1)", ((UILabel)Field(skills, "_skillNameLabel")).text);
            Assert.Matches("Next level:\n.+", ((UILabel)Field(skills, "_messageLabel")).text);

            skills.OnUpgradePressed();
            skills.OnUpgradeReleased();
            RunUntil(() => !RegisterComponent.GetGameObject("CharacterScreenInputBlocker").activeSelf);
            Assert.Equal(2, Crew("Captain").GetSkillLevel(AbilityType.AttackRanged));
            Assert.Equal(doubloons - skill.SkillLevelsInfo.Costs[1].Doubloons, Player.Inventory.Currency.Doubloons);
            Assert.Equal("Upgrade " + skill.GetName() + " (level 2)", ((UILabel)Field(skills, "_skillNameLabel")).text);
            Assert.Matches("Next level:\n.*\\+[1-9]", ((UILabel)Field(skills, "_messageLabel")).text);
            skills.OnUpgradePressed();
            skills.OnUpgradeReleased();
            RunUntil(() => Find<InsufficientFundsPopupView>() != null);
            Find<InsufficientFundsPopupView>().OnCancelClicked();
            RunUntil(() => false, 10);

            Assert.Equal(2, Crew("Captain").GetSkillLevel(AbilityType.AttackRanged));
            Assert.Equal(doubloons - skill.SkillLevelsInfo.Costs[1].Doubloons, Player.Inventory.Currency.Doubloons);
            Find<UICharacterScreenDetailsComponent>().OnBackClicked();
            Find<UICharacterScreenListComponent>().OnBackClicked();
        }

        /// <summary>
        /// Standard loot packs bought in the loot menu, each chest tapped through, until the player holds enough (or the
        /// doubloons run out).
        /// </summary>
        private static void BuyPacksUntil(Func<bool> enough)
        {
            if (enough())
            {
                return;
            }
            Find<UIMainMenuComponent>().OnLootClicked();
            var chest = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
            var input = (UIFullScreenInputComponent)Field(chest, "_fullScreenInput");
            while (!enough() && Player.Inventory.Currency.Doubloons >= 100)
            {
                RunUntil(() => Shown<UIGatchaPackOption>().Length == 2);
                Shown<UIGatchaPackOption>().Single(option => ((LootPackOption)Field(option, "_option")).Id == "LootPackOption_Standard_1").Purchase();
                bool opened = false;
                for (int tap = 0; tap < 12 && !(opened && Find<UIGatchaListComponent>() != null); tap++)
                {
                    RunUntil(() => false, 45);
                    opened |= ((GameObject)Field(chest, "_root")).activeSelf;
                    input.OnPress();
                    input.OnRelease();
                }
            }
            RunUntil(() => Shown<UIGatchaPackOption>().Length == 2);
            Find<UIGatchaListComponent>().OnBackButtonClicked();
            RunUntil(() => false, 5);
            Assert.True(enough());
        }

        // XP packs and the Gunner's shards drawn from standard packs: holding his XP card feeds him the packs and he levels
        // up; his shards raise his rarity.
        [Fact]
        public void XpPacksAndShardsDrawnFromLootPacksLevelTheGunnerUpAndRaiseHisRarity()
        {
            BuyPacksUntil(() => Player.Inventory.XpPackItems.Sum(p => p.Quantity * p.XpPack.Value) >= Crew("Gunner").XpForNextLevel && Crew("Gunner").Shards >= Crew("Gunner").ShardsForNextUpgrade());
            int level = Crew("Gunner").Level;
            RarityLevel rarity = Crew("Gunner").Rarity;

            TrainTheGunner();
            Find<UICharacterScreenDetailsComponent>().OnBackClicked();
            Find<UICharacterScreenListComponent>().OnBackClicked();

            Assert.True(Crew("Gunner").Level > level);
            Assert.Equal(rarity + 1, Crew("Gunner").Rarity);
        }

        // The swords drawn from standard packs: the Captain's next gear set's sword card finds the forge, which melts them
        // into an uncommon sword.
        [Fact]
        public void TheForgeMeltsSwordsDrawnFromLootPacksIntoTheNextRarity()
        {
            BuyPacksUntil(() => Player.Inventory.GetAllGear().Any(g => g.WeaponType.Id == "WeaponType_Sword" && g.RarityLevel == RarityLevel.Common && g.Quantity >= DataManager.Instance.GameConfiguration.UpgradeConfiguration.GetXpRequiredForUpgradingGear(RarityLevel.Common)));
            ForgeTheCaptainsNextSword();
            Find<UICharacterScreenDetailsComponent>().OnBackClicked();
            Find<UICharacterScreenListComponent>().OnBackClicked();

            Assert.Contains(Player.Inventory.GetAllGear(), g => g.WeaponType.Id == "WeaponType_Sword" && g.RarityLevel == RarityLevel.Uncommon);
        }

        // The Brigand, not yet unlocked, reached by Next from the last crew member: his details show his name and his shards
        // toward the unlock.
        [Fact]
        public void TheLockedBrigandsDetailsShowHisShards()
        {
            UICharacterScreenDetailsComponent details = OpenDetails("Gunner");
            for (int next = 0; next < 3 && ((UILabel)Field(details, "_titleLabel")).text != "Brigand"; next++)
            {
                details.OnNextClicked();
            }
            Character brigand = DataManager.Instance.CharacterDatabase.Characters.Single(c => c.Name == "Brigand");

            Assert.Equal("Brigand", ((UILabel)Field(details, "_titleLabel")).text);
            Assert.Equal(brigand.Shards + "/" + brigand.ShardsForNextUpgrade(), ((UILabel)Field(Shown<UIShardsPanelComponent>().Single(), "_shardQtyField")).text);
            details.OnBackClicked();
            Find<UICharacterScreenListComponent>().OnBackClicked();
        }
    }
}
