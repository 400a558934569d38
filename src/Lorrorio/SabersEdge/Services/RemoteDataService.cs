/*
 * Offers the same IDataService surface as LocalDataService but takes both Thrift binary blobs from
 * the Data asset bundle through ContentProvider instead of the file system. RetrieveData loads
 * MarcoTransfer.bin.txt as a TextAsset, deserializes it and passes it to the inherited
 * ReadMarcoTransfer, then loads DesignConfiguration.bin.txt into _designConfiguration. Each stream
 * and protocol is disposed by its using block once its object has been read. The IDataService
 * properties only return data from the inherited _gameData and _designConfiguration, so they
 * depend on RetrieveData having completed.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using System;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace Lorrorio.SabersEdge.Services
{
	public class RemoteDataService : BaseDataService, IDataService
	{
        public RemoteDataService() : base()
        {
        }

        #region IDataService implementation
        DesignConfiguration IDataService.DesignConfiguration { get { return _designConfiguration; } }

        /// <summary>
        /// Indexes the first GameConfigurations entry, so the loaded data must contain one or the
        /// getter throws.
        /// </summary>
        GameConfiguration IDataService.GameConfiguration { get { return _gameData.GameConfigurations[0]; } }

        System.Collections.Generic.IEnumerable<AIDifficulty> IDataService.AIDifficulties { get { return _gameData.AIDifficulties; } }

        System.Collections.Generic.IEnumerable<Character> IDataService.Characters { get { return _gameData.Characters; } }

        System.Collections.Generic.IEnumerable<ScenarioType> IDataService.ScenarioTypes { get { return _gameData.ScenarioTypes; } }

        System.Collections.Generic.IEnumerable<Encounter> IDataService.Encounters { get { return _gameData.Encounters; } }

        System.Collections.Generic.IEnumerable<Enemy> IDataService.Enemies { get { return _gameData.Enemies; } }

        System.Collections.Generic.IEnumerable<Event> IDataService.Events { get { return _gameData.Events; } }

        System.Collections.Generic.IEnumerable<Faction> IDataService.Factions { get { return _gameData.Factions; } }

        System.Collections.Generic.IEnumerable<GearVisual> IDataService.GearVisuals { get { return _gameData.GearVisuals; } }

        System.Collections.Generic.IEnumerable<IAPItem> IDataService.IAPItems { get { return _gameData.IAPItems; } }

        System.Collections.Generic.IEnumerable<IAPVisual> IDataService.IAPVisuals { get { return _gameData.IAPVisuals; } }

        System.Collections.Generic.IEnumerable<Location> IDataService.Locations { get { return _gameData.Locations; } }

        System.Collections.Generic.IEnumerable<LootPack> IDataService.LootPacks { get { return _gameData.LootPacks; } }

        System.Collections.Generic.IEnumerable<LootTable> IDataService.LootTables { get { return _gameData.LootTables; } }

        System.Collections.Generic.IEnumerable<Quest> IDataService.Quests { get { return _gameData.Quests; } }

        System.Collections.Generic.IEnumerable<QuestEntityData> IDataService.QuestEntitiesData { get { return _gameData.QuestEntitiesData; } }

        System.Collections.Generic.IEnumerable<Region> IDataService.Regions { get { return _gameData.Regions; } }

        System.Collections.Generic.IEnumerable<SpecialType> IDataService.SpecialTypes { get { return _gameData.SpecialTypes; } }

        System.Collections.Generic.IEnumerable<TileType> IDataService.TileTypes { get { return _gameData.TileTypes; } }

        System.Collections.Generic.IEnumerable<WeaponType> IDataService.WeaponTypes { get { return _gameData.WeaponTypes; } }

        System.Collections.Generic.IEnumerable<AchievementData> IDataService.AchievementsData { get { return _gameData.AchievementsData; } }

        System.Collections.Generic.IEnumerable<Reward> IDataService.Rewards { get { return _gameData.Rewards; } }

        System.Collections.Generic.IEnumerable<DailyBountiesData> IDataService.DailyBountiesData { get { return _gameData.DailyBountiesDatas; } }

        System.Collections.Generic.IEnumerable<PowerRegulator> IDataService.PowerRegulators { get { return _gameData.PowerRegulators; } }

        System.Collections.Generic.IEnumerable<RandomEncounterDialogue> IDataService.RandomEncounterDialogues { get { return _gameData.RandomEncounterDialogues; } }

        System.Collections.Generic.IEnumerable<XpPack> IDataService.XpPacks { get { return _gameData.XpPacks; } }

        System.Collections.Generic.IEnumerable<StatsTypeInfo> IDataService.StatsTypeInfos { get { return _gameData.StatsTypeInfos; } }

        System.Collections.Generic.IEnumerable<GridConfiguration> IDataService.GridConfigurations { get { return _gameData.GridConfigurations; } }

        System.Collections.Generic.IEnumerable<PrefightTip> IDataService.PrefightTips { get { return _gameData.PrefightTips; } }

        /// <summary>
        /// Only the first LoadingTips entry is served, and it must exist.
        /// </summary>
        LoadingTips IDataService.LoadingTips { get { return _gameData.LoadingTips[0]; } }
        #endregion IDataService implementation

        /// <summary>
        /// Runs synchronously, calling onComplete before it returns. If LoadBundledAsset gives back
        /// null or an asset that is not a TextAsset, the as cast yields null and reading bytes
        /// throws, so the exception leaves this method and onComplete is never called.
        /// </summary>
        void IDataService.RetrieveData(Action<DataServiceResult> onComplete)
        {
            TextAsset dataAssetFile = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Data, "MarcoTransfer.bin.txt", null) as TextAsset;
            using (MemoryStream ms = new MemoryStream(dataAssetFile.bytes))
            using (TProtocol prot = new TBinaryProtocol(new TStreamTransport(ms, ms)))
            {
                    MarcoTransfer transfer = new MarcoTransfer();
                    transfer.Read(prot);

                    ReadMarcoTransfer(transfer);
            }

            // Loaded from the same bundle after the transfer has been applied, keeping the same
            // order as LocalDataService.
            TextAsset configurationAssetFile = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Data, "DesignConfiguration.bin.txt", null) as TextAsset;
            using (MemoryStream ms = new MemoryStream(configurationAssetFile.bytes))
            using (TProtocol prot = new TBinaryProtocol(new TStreamTransport(ms, ms)))
            {
                    // The new object is assigned to the inherited field first and then filled by
                    // Read, so RetrieveData stores it without a separate helper.
                    _designConfiguration = new DesignConfiguration();
                    _designConfiguration.Read(prot);
            }
            



            // _designConfiguration was just assigned a new instance, so it is never null here; the
            // outcome therefore turns on whether _gameData is set, which depends on what
            // ReadMarcoTransfer stored.
            if (_gameData == null || _designConfiguration == null)
            {
                onComplete.Invoke(DataServiceResult.Failure);
            }
            else
            {

                onComplete.Invoke(DataServiceResult.Success);
            }
        }
    }
}
