using System;
using System.IO;
using System.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The shipped game data (Assets/StreamingAssets/AssetBundles/data) loaded as the boot loads it: the
    /// LoadTemplateBootStep runs DataManager.LoadGameData, which reads both files through RemoteDataService and
    /// ContentProvider; DataManager's lookups then find the records and what they name by id.
    /// </summary>
    public class GameDataLoadTests
    {
        public GameDataLoadTests()
        {
            // The game reads Assets/ relative to the working directory: the repo root.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            Directory.SetCurrentDirectory(dir.FullName);
            EngineHost.Reset();
        }

        [Fact]
        public void ShippedGameDataLoadsThroughTheBootStepAndAnswersLookups()
        {
            // As RegisterServices does: the first registration stays.
            ServiceLocator.Register<IDataService>(new RemoteDataService());
            Assert.IsType<RemoteDataService>(ServiceLocator.Get<IDataService>());
            new Task(ContentProvider.Instance.Init());
            DataManager.Instance.Reset();

            var step = new Task(new LoadTemplateBootStep().Run());
            EngineHost.Frames(5, 0.02f);

            Assert.False(step.Running);
            DataManager data = DataManager.Instance;
            Assert.True(data.DataLoaded);

            Character captain = data.CharacterDatabase.GetCharacterById("bbeb0f22-7324-4ac5-8c2c-4c41771f5949");
            Assert.Equal("Captain", captain.Name);
            Assert.Equal(260, captain.BaseStats.Health);
            Assert.NotEmpty(captain.OffensiveSkills.TileDistribution);

            Encounter encounter = data.QuestDatabase.Quests.SelectMany(q => q.Encounters).Single(e => e.Id == "8b0ab686-efdf-4643-8110-bfb2d48d03b7");
            Assert.Equal("Asset_Encounter_Default", encounter.Name);
            Assert.Equal("Quest_Main_01", data.QuestDatabase.GetQuestForEncounter(encounter).Id);
            Assert.Equal("Character_Brigand", encounter.Enemies.Single().Character.Id);

            LootPack pack = data.LootDatabase.LootPacks.Single(p => p.Id == "LootPack_Standard");
            Assert.NotNull(data.LootDatabase.GetLootTable(pack.LootTableId));

            Assert.Equal("GameConfiguration_Default", data.GameConfiguration.Id);
            Assert.Equal("DailyBounties_Rank1", data.DailyBountiesDatabase.GetDailyBountiesDataForRank(1).Id);
            Assert.NotNull(data.DesignConfiguration);
        }
    }
}
