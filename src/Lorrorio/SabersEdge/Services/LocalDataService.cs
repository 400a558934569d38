/*
 * Loads the game design data from two Thrift binary files read straight from Assets/Data/Design
 * and serves it through IDataService. RetrieveData reads MarcoTransfer.bin.txt into a
 * MarcoTransfer, hands it to the inherited ReadMarcoTransfer, then reads
 * DesignConfiguration.bin.txt through GetDesignConfiguration. The IDataService properties only
 * return collections from the inherited _gameData and _designConfiguration, so what they give back
 * depends on RetrieveData having run first. The relative paths are resolved against the process's
 * working directory.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace Lorrorio.SabersEdge.Services
{
	public class LocalDataService : BaseDataService, IDataService
	{
      

        private List<AchievementData> _achievementData;

        public LocalDataService() : base()
        {
        }

        #region IDataService implementation

        DesignConfiguration IDataService.DesignConfiguration { get { return _designConfiguration; } }

        /// <summary>
        /// Returns the first entry of GameConfigurations, so at least one configuration must have
        /// been loaded or this getter throws.
        /// </summary>
        GameConfiguration IDataService.GameConfiguration { get { return _gameData.GameConfigurations[0]; } }

        IEnumerable<AIDifficulty> IDataService.AIDifficulties { get { return _gameData.AIDifficulties; } }

        IEnumerable<Character> IDataService.Characters { get { return _gameData.Characters; } }

        IEnumerable<ScenarioType> IDataService.ScenarioTypes { get { return _gameData.ScenarioTypes; } }

        IEnumerable<Encounter> IDataService.Encounters { get { return _gameData.Encounters; } }

        IEnumerable<Enemy> IDataService.Enemies { get { return _gameData.Enemies; } }

        IEnumerable<Event> IDataService.Events { get { return _gameData.Events; } }

        IEnumerable<Faction> IDataService.Factions { get { return _gameData.Factions; } }

        IEnumerable<GearVisual> IDataService.GearVisuals { get { return _gameData.GearVisuals; } }

        IEnumerable<IAPItem> IDataService.IAPItems { get { return _gameData.IAPItems; } }

        IEnumerable<IAPVisual> IDataService.IAPVisuals { get { return _gameData.IAPVisuals; } }

        IEnumerable<Location> IDataService.Locations { get { return _gameData.Locations; } }

        IEnumerable<LootPack> IDataService.LootPacks { get { return _gameData.LootPacks; } }

        IEnumerable<LootTable> IDataService.LootTables { get { return _gameData.LootTables; } }

        IEnumerable<Quest> IDataService.Quests { get { return _gameData.Quests; } }

        IEnumerable<QuestEntityData> IDataService.QuestEntitiesData { get { return _gameData.QuestEntitiesData; } }

        IEnumerable<Region> IDataService.Regions { get { return _gameData.Regions; } }

        IEnumerable<SpecialType> IDataService.SpecialTypes { get { return _gameData.SpecialTypes; } }

        IEnumerable<TileType> IDataService.TileTypes { get { return _gameData.TileTypes; } }

        IEnumerable<WeaponType> IDataService.WeaponTypes { get { return _gameData.WeaponTypes; } }

        IEnumerable<AchievementData> IDataService.AchievementsData { get { return _gameData.AchievementsData; } }

        IEnumerable<Reward> IDataService.Rewards { get { return _gameData.Rewards; } }

        IEnumerable<DailyBountiesData> IDataService.DailyBountiesData { get { return _gameData.DailyBountiesDatas; } }

        IEnumerable<PowerRegulator> IDataService.PowerRegulators { get { return _gameData.PowerRegulators; } }

        IEnumerable<RandomEncounterDialogue> IDataService.RandomEncounterDialogues { get { return _gameData.RandomEncounterDialogues; } }

        IEnumerable<XpPack> IDataService.XpPacks { get { return _gameData.XpPacks; } }

        IEnumerable<StatsTypeInfo> IDataService.StatsTypeInfos { get { return _gameData.StatsTypeInfos; } }

        IEnumerable<GridConfiguration> IDataService.GridConfigurations { get { return _gameData.GridConfigurations; } }

        IEnumerable<PrefightTip> IDataService.PrefightTips { get { return _gameData.PrefightTips; } }

        /// <summary>
        /// Like GameConfiguration, only the first LoadingTips entry is served and one must exist.
        /// </summary>
        LoadingTips IDataService.LoadingTips { get { return _gameData.LoadingTips[0]; } }

        #endregion IDataService implementation

        /// <summary>
        /// Runs synchronously and calls onComplete before returning, always with Success; a missing
        /// file or a read error throws out of this method and onComplete is not called at all.
        /// </summary>
        void IDataService.RetrieveData(Action<DataServiceResult> onComplete)
        {
            byte[] bytes = File.ReadAllBytes("Assets/Data/Design/MarcoTransfer.bin.txt");
            MemoryStream ms = new MemoryStream(bytes);
            // The same MemoryStream is passed as both input and output of the transport; only the
            // input side is used, since the object is read, not written.
            TProtocol prot = new TBinaryProtocol(new TStreamTransport(ms, ms));
            MarcoTransfer transfer = new MarcoTransfer();
            transfer.Read(prot);

            // The transfer is applied first; the design configuration is read only after
            // ReadMarcoTransfer returns.
            ReadMarcoTransfer(transfer);


            _designConfiguration = GetDesignConfiguration();
            onComplete.Invoke(DataServiceResult.Success);
        }

        /// <summary>
        /// Expose the inherited data directly to callers holding the concrete LocalDataService,
        /// outside the IDataService surface.
        /// </summary>
        public GameData GameData { get { return _gameData; } }
        public List<Entity> Entities { get { return _entities; } }

        /// <summary>
        /// Reads the whole file into memory and deserializes it with the Thrift binary protocol
        /// into a new DesignConfiguration, which RetrieveData stores in the inherited field.
        /// </summary>
        private DesignConfiguration GetDesignConfiguration()
        {
            byte[] bytes = File.ReadAllBytes("Assets/Data/Design/DesignConfiguration.bin.txt");
            MemoryStream ms = new MemoryStream(bytes);

            TProtocol prot = new TBinaryProtocol(new TStreamTransport(ms, ms));
            DesignConfiguration designConfiguration = new DesignConfiguration();
            designConfiguration.Read(prot);
            return designConfiguration;
        }
    }
}
