/*
 * Builds one GameData object and writes it as Thrift binary, together with a small
 * DesignConfiguration, into two folders. BuildGameData first gives every list table an empty list,
 * then runs a fixed chain of Add steps, each appending records that name one another by id
 * strings. Because links are plain strings, a record may name one that a later step adds. Several
 * steps, however, fetch earlier records with Find or by index [0] and edit them, so the call order
 * in BuildGameData matters. The static TextureNames list also grows while characters are added,
 * which is why Main writes the texture files only after the data is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;

namespace GameDataGenerator
{
    /// <summary>
    /// Builds the smallest game data that lets the game boot, show the world map, open the store and the daily
    /// bounties and play one fight, through the game's own Data classes, and writes it with their Write (Thrift
    /// binary): MarcoTransfer.bin.txt and DesignConfiguration.bin.txt, into the Data bundle folder (read by
    /// RemoteDataService) and into Assets/Data/Design (read by LocalDataService). Records name each other by id.
    /// Run from the repo root: dotnet run --project Assets/Data/Design/Generator
    /// </summary>
    public static class Program
    {
        // Player characters: the crew ids the tutorial looks for (LoginController). A new guest gets the Captain and the
        // Gunner (the default characters), so LoginController sends the player into the harbour fight first.
        private const string CaptainId = "bbeb0f22-7324-4ac5-8c2c-4c41771f5949";
        private const string GunnerId = "61e0d655-a345-4513-bcb1-597cc71be93a";
        /// <summary>
        /// Unlike the two crew ids, this one is a readable name. The same id serves as the Brigand
        /// enemy's character, his loot weight, his loot pack's draws and the promotion trigger's
        /// value, so renaming it must keep all of those in step.
        /// </summary>
        private const string BrigandId = "Character_Brigand";

        // The first two encounters are the tutorial fights LoginController starts for a crew holding the tutorial characters.
        private const string HarbourEncounterId = "8b0ab686-efdf-4643-8110-bfb2d48d03b7";
        /// <summary>
        /// UnlockConfiguration keys its RegionIds by encounter id: the harbour id maps to the
        /// Caribbean and this cove id to the desert. Both ids also form Quest_Main_01's encounter
        /// list, harbour first.
        /// </summary>
        private const string CoveEncounterId = "2a3e3fe8-560d-4cd7-8927-c2c73cdcbf73";

        // Tutorial scenario types, their progress index their place here. Those the code looks up by id: LoginController's,
        // in progress order, then the quest cell's (automaton), DataTracker's and the loot list's; then those it checks by
        // progress index only: 9 (the carousel goes to a quest's region), 10 (the world overview's main button), 11 (the
        // item finder, the Facebook reminder) and 12 (TutorialId.Daily, the daily reward). Then the world's two tutorials
        // holding steps (host/'s Scenes): the multiplayer one, which names the player, and the training one, which claims the starter kit.
        private static readonly string[] TutorialScenarioIds =
        {
            "28da0a7e-ab58-4619-a767-3d153b488700",
            "4d36e7f1-b8cd-46a6-827d-5cf83f37bd4d",
            "3006dcf2-1ec7-48b1-b4a0-38f25f1edde0",
            "31a9d886-fe4a-4282-8ff8-11a12c400588",
            "4e895d98-9447-4b9c-9253-a10064b6f030",
            "a7e42381-c642-4f3a-a29e-ad5574d7ddc0",
            "657144d2-f82c-4336-8a46-8e03162e6880",
            "90ab135c-bbe7-4fab-8e07-26553b32fb9e",
            "7d76eaec-bb7c-4328-b2e8-b72fb7dd8383",
            "ScenarioType_GoToRegion",
            "ScenarioType_WorldOverview",
            "ScenarioType_ItemFinder",
            "ScenarioType_Daily",
            "ScenarioType_Multiplayer",
            "ScenarioType_Training"
        };

        // The textures the data names (the characters add theirs), shipped as blank placeholders.
        private static readonly List<string> TextureNames = new List<string> { "Tex_BRDF_Crew", "Tex_BRDF_Prefight" };

        /// <summary>A 1x1 transparent PNG.</summary>
        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGNgYGBgAAAABQABpfZFQAAAAABJRU5ErkJggg==");

        /// <summary>
        /// Takes an optional root folder as its first argument, otherwise the current folder. Every
        /// output path is joined onto it, so running from anywhere but the repo root needs the root
        /// passed in.
        /// </summary>
        public static void Main(string[] args)
        {
            string root = args.Length > 0 ? args[0] : ".";
            // Built before any file is written. Building also appends each hero's gacha and cameo
            // texture names to TextureNames, and the texture loop at the end must see them.
            GameData data = BuildGameData();
            // The whole table set travels as the transfer's Components. Entities is set to an
            // empty list, so the transfer carries no entities.
            var transfer = new MarcoTransfer { Components = data, Entities = new List<Entity>() };
            // Only these three values make up the design file. XpForNextLevel holds nine
            // thresholds, from 100 to 5000. ReputationPointsForRank holds ten, starting at 0 for
            // its first entry.
            var design = new DesignConfiguration
            {
                Id = "DesignConfiguration_Default",
                XpForNextLevel = new List<int> { 100, 250, 500, 900, 1400, 2000, 2800, 3800, 5000 },
                ReputationPointsForRank = new List<int> { 0, 15, 30, 60, 100, 150, 210, 280, 360, 450 }
            };

            // The same two objects are encoded for each folder, so the bundle folder and the
            // design folder receive the same data under the same two file names.
            foreach (string folder in new[] { "Assets/StreamingAssets/AssetBundles/data", "Assets/Data/Design" })
            {
                string path = Path.Combine(root, folder);
                // CreateDirectory does nothing when the folder already exists, and WriteAllBytes
                // replaces an existing file, so running again overwrites the previous output in
                // place.
                Directory.CreateDirectory(path);
                File.WriteAllBytes(Path.Combine(path, "MarcoTransfer.bin.txt"), ThriftSerializer.Encode(transfer, ThriftFormat.Binary));
                File.WriteAllBytes(Path.Combine(path, "DesignConfiguration.bin.txt"), ThriftSerializer.Encode(design, ThriftFormat.Binary));
                Console.WriteLine("Wrote " + path);
            }

            // The textures the data names, as blank placeholders in the Textures bundle.
            string textures = Path.Combine(root, "Assets/StreamingAssets/AssetBundles/textures");
            // Same handling for the textures folder: it is created if missing, and existing files
            // are overwritten.
            Directory.CreateDirectory(textures);
            // Two base names plus a gacha and a cameo name for each of the four AddCharacter calls
            // (Captain, Gunner, Brigand, Nomad) give ten files, all holding the same PNG bytes.
            foreach (string texture in TextureNames)
            {
                File.WriteAllBytes(Path.Combine(textures, texture + ".png"), BlankPng);
            }
        }

        /// <summary>
        /// Returns the filled tables. Each step that looks up or edits earlier records runs after
        /// the step that added them. Records named only by id may come in any order, since ids are
        /// matched by string once everything exists.
        /// </summary>
        private static GameData BuildGameData()
        {
            var data = new GameData();
            // Every table is present, empty when the jobs need nothing in it: the loaders enumerate them.
            foreach (PropertyInfo property in typeof(GameData).GetProperties())
            {
                // Only settable properties whose type is some List<T> are filled. For example, a
                // List<Region> property gets a new empty List<Region>. Dictionaries and all other
                // property types stay as the GameData constructor left them.
                if (property.CanWrite && property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    property.SetValue(data, Activator.CreateInstance(property.PropertyType));
                }
            }

            // Runs first because later steps index GameConfigurations[0],
            // GameplayConfigurations[0], EncounterConfigurations[0], UpgradeConfigurations[0],
            // NotificationConfigurations and RewardsConfigurations[0]. On a still empty list,
            // indexing [0] would throw ArgumentOutOfRangeException.
            AddConfigurations(data);
            AddCurrencies(data);
            // Adds the melee skill that AddFocusTiles then finds and edits, and the default tile
            // distribution that AddOtherTiles copies for the Brigand.
            AddTilesAndSkills(data);
            AddExoticTiles(data);
            // Must follow AddTilesAndSkills. Its Find for Skill_Attack_Melee returns null
            // otherwise, and the next member access would throw.
            AddFocusTiles(data);
            // Adds the Brigand and the Captain and the default upgrade requirements.
            // AddOtherTiles, AddLoot and AddCrewUpgrades look these up with Find, so it must come
            // before all three.
            AddCharacters(data);
            AddWorld(data);
            // Appends Quest_Main_02 after Quest_Main_01 in the game configuration's main quest
            // list. It also adds the Nomad's gear set before AddCrewUpgrades tags every gear set
            // with its bonus stats.
            AddDesert(data);
            AddOtherTiles(data);
            AddLoot(data);
            // Stamps the gear bonus stats onto every gear set and gear set requirement present at
            // that moment. Anything added to those two tables by a later step would lack the bonus
            // id.
            AddCrewUpgrades(data);
            AddStore(data);
            AddPromotions(data);
            AddCurrencyTopUps(data);
            AddDailyBounties(data);
            AddAchievements(data);
            AddMultiplayerEvent(data);
            AddSideAndDailyQuests(data);
            AddRandomEncounters(data);
            // Fills the reminder lists of the notification configuration that AddConfigurations
            // created empty.
            AddReminders(data);
            // Runs last, and must at least follow AddWorld and AddConfigurations. It replaces the
            // harbour encounter's reward id and adds an entry to RewardsConfigurations[0].
            AddRewardRefresh(data);
            return data;
        }

        /// <summary>
        /// Adds the root GameConfiguration and each configuration it names by id, plus ranks, stat
        /// infos, loading tips and the tutorial scenario types. Every configuration id written in
        /// the root must equal the Id of a record added in this method.
        /// </summary>
        private static void AddConfigurations(GameData data)
        {
            // DefaultCurrencyId names the Currency_Start wallet that AddCurrencies adds.
            // MainQuestIds starts with the harbour and cove quest, and AddDesert appends the
            // desert one after it. The three currency visual ids must match those AddCurrencies
            // creates.
            data.GameConfigurations.Add(new GameConfiguration
            {
                Id = "GameConfiguration_Default",
                DefaultCharacterIds = new List<string> { CaptainId, GunnerId },
                DefaultCurrencyId = "Currency_Start",
                GameplayConfigurationId = "GameplayConfiguration_Default",
                CharacterConfigurationId = "CharacterConfiguration_Default",
                GearConfigurationId = "GearConfiguration_Default",
                CommandConfigurationId = "CommandConfiguration_Default",
                AiConfigurationId = "AIConfiguration_Default",
                RewardConfigurationId = "RewardsConfiguration_Default",
                EncounterConfigurationId = "EncounterConfiguration_Default",
                RandomEncounterConfigurationId = "RandomEncounterConfiguration_Default",
                EnvironmentConfigurationId = "EnvironmentsConfiguration_Default",
                NotificationConfigurationId = "NotificationConfiguration_Default",
                UnlockConfigurationId = "UnlockConfiguration_Default",
                UpgradeConfigurationId = "UpgradeConfiguration_Default",
                StoreConfigurationId = "StoreConfiguration_Default",
                NotifiersConfigurationId = "NotifiersConfiguration_Default",
                UiConfigurationId = "UIConfiguration_Default",
                MainQuestIds = new List<string> { "Quest_Main_01" },
                StoneCurrencyVisualId = "CurrencyVisual_Stones",
                DoubloonCurrencyVisualId = "CurrencyVisual_Doubloons",
                EnergyCurrencyVisualId = "CurrencyVisual_Energy",
                AutomatonCustomCurrencyId = "CustomCurrency_Automaton",
                MultiplayerCurrencyIds = new List<string>()
            });
            // The exotic caps set here are edited later. AddOtherTiles raises
            // MaxExoticTilesPerGame from 2 to 4 and adds the extra action and healing potion
            // weights, each limited to one tile.
            data.GameplayConfigurations.Add(new GameplayConfiguration
            {
                Id = "GameplayConfiguration_Default",
                EnergyRegenerationRateInSeconds = 300,
                EnergyHardCap = 200,
                EnergyRegenerationValue = 1,
                MaxExoticTilesPerGame = 2,
                MaxExoticTilesPerBoard = 1,
                ExtraDoubloonsTileWeight = 1,
                MaxExtraDoubloonsTiles = 1,
                ExtraStonesTileWeight = 1,
                MaxExtraStonesTiles = 1,
                MaxBuffsAtSameTime = 4,
                MaxFocusTilesPerGrid = 1,
                FocusTileProbabilities = 1,
                SpeedUpMultiplier = 2
            });
            // Starts with Common and Rare. AddCrewUpgrades appends Uncommon at the end, so the
            // final order is Common, Rare, Uncommon.
            data.CharacterConfigurations.Add(new CharacterConfiguration
            {
                Id = "CharacterConfiguration_Default",
                CharacterSpeedMax = 100,
                CharacterMinSpeedRatio = 0.5f,
                RarityLevelIds = new List<string> { "RarityLevel_Common", "RarityLevel_Rare" }
            });
            // Each id in the rarity lists above and in the gear configuration needs one of these
            // records. Both come from Rarity, so they differ only in id and level.
            data.RarityLevelConfigurations.Add(Rarity("RarityLevel_Common", RarityLevel.Common));
            data.RarityLevelConfigurations.Add(Rarity("RarityLevel_Rare", RarityLevel.Rare));
            data.GearConfigurations.Add(new GearConfiguration
            {
                Id = "GearConfiguration_Default",
                RarityLevelIds = new List<string> { "RarityLevel_Common", "RarityLevel_Rare" },
                UnequippedGearLimit = 50
            });
            // Only fixed tuning numbers. No other step here reads the command configuration back,
            // so these values can change without touching the rest of the file.
            data.CommandConfigurations.Add(new CommandConfiguration
            {
                Id = "CommandConfiguration_Default",
                DamagePowVariance = 0.1,
                DamagePowVarianceMinRegulator = 0.9,
                DamagePowVarianceMaxRegulator = 1.1,
                MeleeAttackChainBonusModifier = 0.1,
                MeleeAttackMaxChainBonus = 1,
                RangedAttackChainBonusModifier = 0.1,
                RangedAttackMaxChainBonus = 1,
                FactionChainBonusModifier = 0.1,
                FactionMaxModifier = 1,
                SpecialChainBonusModifier = 0.1,
                SpecialMaxModifier = 1,
                CriticalHitModifier = 1.5,
                FumbleHitModifier = 0.5,
                EffectTurnCounter = 2,
                LifeDrainHealRatio = 0.5,
                ExoticHealPercentage = 0.2,
                ExoticXenolithDamage = 50,
                ComboValueModifiers = new List<double> { 1, 1.2, 1.5 },
                FactionModifiers = new List<double> { 1, 1.25, 0.75 },
                ChainLengthForce2 = 3,
                ChainLengthForce3 = 5
            });
            // Both the default and the multiplayer difficulty point at the one AIDifficulty record
            // below. Encounter() also gives every enemy that same difficulty id.
            data.AIConfigurations.Add(new AIConfiguration
            {
                Id = "AIConfiguration_Default",
                DefaultDifficultyId = "AIDifficulty_Default",
                DefaultActionModifiersId = "ActionModifiers_Default",
                MultiplayerDifficultyId = "AIDifficulty_Default"
            });
            data.AIDifficulties.Add(new AIDifficulty { Id = "AIDifficulty_Default", MinChainForce = 1, MaxChainForce = 2 });
            data.ActionModifiers.Add(new ActionModifiers { Id = "ActionModifiers_Default" });
            // RefreshCostInfoIds starts empty, and AddRewardRefresh adds its single entry. The two
            // exotic ids point at the per-level payouts that AddExoticTiles adds.
            data.RewardsConfigurations.Add(new RewardsConfiguration
            {
                Id = "RewardsConfiguration_Default",
                RankIds = new List<string> { "Rank_1", "Rank_2" },
                RefreshCostInfoIds = new List<string>(),
                DailyRewardIds = new List<string> { "Reward_Daily_1", "Reward_Daily_2" },
                LootIncentivePopupMaxAliveChar = 1,
                ExoticDoubloonConfigurationId = "ExoticCurrency_Doubloons",
                ExoticStoneConfigurationId = "ExoticCurrency_Stones"
            });
            // Loc("Rank_1") yields the id Rank_1_Loc, which the rank record below names as its
            // LocalizationId.
            data.LocalizationInfos.Add(Loc("Rank_1"));
            data.LocalizationInfos.Add(Loc("Rank_2"));
            // Both ranks grant Reward_Rank, added in AddStore. Rank 2 raises the character and
            // encounter level caps from 10 to 20 and MaxEnergyValue from 30 to 35.
            data.RankConfigurations.Add(new RankConfiguration { Id = "Rank_1", Rank = 1, LocalizationId = "Rank_1_Loc", RewardId = "Reward_Rank", CharacterLevelCap = 10, EncounterLevelCap = 10, MaxEnergyValue = 30 });
            data.RankConfigurations.Add(new RankConfiguration { Id = "Rank_2", Rank = 2, LocalizationId = "Rank_2_Loc", RewardId = "Reward_Rank", CharacterLevelCap = 20, EncounterLevelCap = 20, MaxEnergyValue = 35 });
            // Three player slots for MaxCharacters 3, in columns x 0 and 1. Encounter() places
            // enemies from x = 2 onward, so the two sides never share a point.
            data.EncounterConfigurations.Add(new EncounterConfiguration
            {
                Id = "EncounterConfiguration_Default",
                MaxCharacters = 3,
                PlayerPositions = new List<Point> { new Point { X = 1, Y = 0 }, new Point { X = 1, Y = 1 }, new Point { X = 0, Y = 0 } },
                MediumDifficultyStrengthRatio = 1.2,
                HardDifficultyStrengthRatio = 1.5
            });
            // One random encounter at a time, with exactly one enemy: its minimum and maximum are
            // both 1.
            data.RandomEncounterConfigurations.Add(new RandomEncounterConfiguration
            {
                Id = "RandomEncounterConfiguration_Default",
                RandomEncounterQuantity = 1,
                MinRandomEnemies = 1,
                MaxRandomEnemies = 1,
                EnergyCost = 1,
                RandomEncounterTitlesIds = new List<string>()
            });
            // Both texture names are in TextureNames, so Main writes a file for each of them.
            data.EnvironmentsConfigurations.Add(new EnvironmentsConfiguration { Id = "EnvironmentsConfiguration_Default", CrewBRDFTexture = "Tex_BRDF_Crew", PrefightBRDFTexture = "Tex_BRDF_Prefight" });
            // The comeback list and the rate-the-app levels start empty. AddReminders fills them
            // and sets the free loot and energy notification ids.
            data.NotificationConfigurations.Add(new NotificationConfiguration
            {
                Id = "NotificationConfiguration_Default",
                ComebackNotificationIds = new List<string>(),
                RateThisAppCharacterLevels = new List<int>(),
                WorldBannerDuration = 3,
                FacebookReminderSessionCooldown = 5
            });
            // SideQuestRank and WorldTravelRank are 2, while every other feature listed opens at
            // rank 1. CharacterIds and FactionIds are given as empty dictionaries.
            data.UnlockConfigurations.Add(new UnlockConfiguration
            {
                Id = "UnlockConfiguration_Default",
                RegionIds = new Dictionary<string, RegionType> { { HarbourEncounterId, RegionType.Caribbean }, { CoveEncounterId, RegionType.Desert } },
                CharacterIds = new Dictionary<string, string>(),
                FactionIds = new Dictionary<string, string>(),
                DefaultAIDifficultyIds = new List<string> { "UnlockAIDifficulty_Harbour" },
                RandomEncounterRank = 1,
                MultiplayerRank = 1,
                EventsRank = 1,
                ExoticRank = 1,
                FocusRank = 1,
                DailyBountiesRank = 1,
                ForgeRank = 1,
                WorldTravelRank = 2,
                MessageBoxRank = 1,
                SideQuestRank = 2,
                DailyQuestRank = 1,
                PromotionRank = 1
            });
            // The only entry of DefaultAIDifficultyIds. It ties the harbour encounter to the
            // default difficulty.
            data.UnlockRequirementAIDifficultyData.Add(new UnlockRequirementAIDifficulty { Id = "UnlockAIDifficulty_Harbour", EncounterId = HarbourEncounterId, AiDifficultyId = "AIDifficulty_Default" });
            // CommonUpgradeCost 5 also decides how many swords AddCrewUpgrades puts in the starter
            // kit, so changing it changes that kit.
            data.UpgradeConfigurations.Add(new UpgradeConfiguration { Id = "UpgradeConfiguration_Default", DelayBeforeBatchUpgrades = 0.5f, DelayBetweenBatchUpgrades = 0.1f, CommonUpgradeCost = 5, UncommonUpgradeCost = 20, RareUpgradeCost = 40, EpicUpgradeCost = 80, LegendaryUpgradeCost = 160 });
            data.StoreConfigurations.Add(new StoreConfiguration { Id = "StoreConfiguration_Default", EnergyRefillValue = 30, AutomatonRefillValue = 1, EnergyRefillCost = 10 });
            data.NotifiersConfigurations.Add(new NotifiersConfiguration { Id = "NotifiersConfiguration_Default" });
            // Starts with the Health info only. The loop below appends the other stats' ids to
            // this same list through UiConfigurations[0].
            data.UiConfigurations.Add(new UIConfiguration { Id = "UIConfiguration_Default", TooltipPressDelay = 0.5f, TooltipPressScreenWidthRatioSensibility = 0.05f, HealthSeparatorValue = 100, StatsTypeInfoIds = new List<string> { "StatsTypeInfo_Health" } });
            data.StatsTypeInfos.Add(new StatsTypeInfo { Id = "StatsTypeInfo_Health", StatsType = StatsType.Health, StatLocKey = "UI_Stat_Health", SpriteName = "Icon_Health", UpgradeTitleLocKey = "UI_Stat_Health_Upgrade", UpgradeDescLocKey = "UI_Stat_Health_Upgrade_Desc" });
            // The other stats the crew's stat sheet lists, each text holding its value.
            foreach (StatsType stat in new[] { StatsType.SpeedRatio, StatsType.SpeedAtStart, StatsType.AttackMelee, StatsType.AttackRanged, StatsType.Special, StatsType.Faction, StatsType.MeleeDefenseRatio, StatsType.RangedDefenseRatio, StatsType.SpecialDefenseRatio, StatsType.FactionDefenseRatio, StatsType.CriticalHitRatio, StatsType.FumbleHitRatio, StatsType.ResistanceRatio })
            {
                // Ids and keys come from the enum name. For example, StatsType.AttackMelee gives
                // StatsTypeInfo_AttackMelee, UI_Stat_AttackMelee and Icon_AttackMelee. Unlike
                // Health, these thirteen get no UpgradeTitleLocKey, and with Health they make
                // fourteen stat infos.
                data.StatsTypeInfos.Add(new StatsTypeInfo { Id = "StatsTypeInfo_" + stat, StatsType = stat, StatLocKey = "UI_Stat_" + stat, SpriteName = "Icon_" + stat, UpgradeDescLocKey = "UI_Stat_" + stat + "_Upgrade_Desc" });
                // Adds each new id to the UI configuration's list in the same pass, so the list
                // and the StatsTypeInfos table stay in the same order.
                data.UiConfigurations[0].StatsTypeInfoIds.Add("StatsTypeInfo_" + stat);
            }
            // Tex_Cameo_Captain is one of the textures AddCharacter registers, so the loading
            // screen's portrait has a file.
            data.LoadingTips.Add(new LoadingTips
            {
                Id = "LoadingTips_Default",
                CameoPortraitPaths = new List<string> { "Tex_Cameo_Captain" },
                TipLocalizationKeys = new List<string> { "UI_LoadingTip_01" }
            });
            for (int i = 0; i < TutorialScenarioIds.Length; i++)
            {
                // ProgressIndex is the array position counted from 0, while the name counts from
                // 1. The first id becomes Tutorial_1 at index 0, and ScenarioType_Daily becomes
                // Tutorial_13 at index 12. Inserting an entry shifts every later index and name.
                data.ScenarioTypes.Add(new ScenarioType { Id = TutorialScenarioIds[i], Name = "Tutorial_" + (i + 1), ProgressIndex = i });
            }
        }

        /// <summary>The names of a record shown on screen: the keys key_Name and key_Desc, under the id key_Loc.</summary>
        private static LocalizationInfo Loc(string key)
        {
            // Example: Loc("Location_Harbour") gives the id Location_Harbour_Loc with the keys
            // Location_Harbour_Name and Location_Harbour_Desc. Records then point at it through
            // that _Loc id.
            return new LocalizationInfo { Id = key + "_Loc", Name = key + "_Name", Description = key + "_Desc" };
        }

        private static RarityLevelConfiguration Rarity(string id, RarityLevel rarity)
        {
            // All three colors of every rarity are opaque white, 255 on each channel, so rarities
            // differ only in id and level.
            var white = new Color { R = 255, G = 255, B = 255, A = 255 };
            return new RarityLevelConfiguration { Id = id, RarityLevel = rarity, TextGradientTop = white, TextGradientBottom = white, Frame = white };
        }

        private static void AddCurrencies(GameData data)
        {
            // One visual per currency the game configuration names, plus the automaton's. The icon
            // names repeat across the tiny, small and large sizes.
            data.CurrencyVisuals.Add(new CurrencyVisual { Id = "CurrencyVisual_Stones", NameLoc = "UI_Currency_Stones", Rarity = RarityLevel.Common, TinyIconName = "Icon_Stones", SmallIconName = "Icon_Stones", LargeIconName = "Icon_Stones" });
            data.CurrencyVisuals.Add(new CurrencyVisual { Id = "CurrencyVisual_Doubloons", NameLoc = "UI_Currency_Doubloons", Rarity = RarityLevel.Common, TinyIconName = "Icon_Doubloons", SmallIconName = "Icon_Doubloons", LargeIconName = "Icon_Doubloons" });
            data.CurrencyVisuals.Add(new CurrencyVisual { Id = "CurrencyVisual_Energy", NameLoc = "UI_Currency_Energy", Rarity = RarityLevel.Common, TinyIconName = "Icon_Energy", SmallIconName = "Icon_Energy", LargeIconName = "Icon_Energy" });
            data.CurrencyVisuals.Add(new CurrencyVisual { Id = "CurrencyVisual_Automaton", NameLoc = "UI_Currency_Automaton", Rarity = RarityLevel.Common, TinyIconName = "Icon_Automaton", SmallIconName = "Icon_Automaton", LargeIconName = "Icon_Automaton" });
            // The automaton currency the game configuration names. It is shown through its own
            // visual, added just above.
            data.CustomCurrencies.Add(new CustomCurrency { Id = "CustomCurrency_Automaton", TrackingName = "automaton", CurrencyVisualId = "CurrencyVisual_Automaton" });
            // The starting wallet the game configuration names as default. The other Currency
            // values in this file follow the order doubloons, stones, energy: the loot pack passes
            // its doubloons first, the small stone pack's 100 sit second, and the multiplayer
            // cost's 5 energy sit third. This wallet is therefore 500 doubloons, 50 stones and 30
            // energy.
            data.Currencies.Add(new Currency(500, 50, 30) { Id = "Currency_Start" });
        }

        private static void AddTilesAndSkills(GameData data)
        {
            // Tiles: a melee and a ranged attack, a heal special and the pirates' faction tile (it rallies the crew).
            data.TileTypes.Add(Tile("TileType_Sword", ETileTypeId.ATTACK_SWORD, AbilityType.AttackMelee, TargetingType.TargetedEnemy, "Skill_Attack_Melee", true));
            // The last argument marks the two attack tiles. The heal and faction tiles are not
            // attacks and act on all allies instead of a chosen enemy.
            data.TileTypes.Add(Tile("TileType_Pistol", ETileTypeId.ATTACK_PISTOL, AbilityType.AttackRanged, TargetingType.TargetedEnemy, "Skill_Attack_Ranged", true));
            data.TileTypes.Add(Tile("TileType_Heal", ETileTypeId.SPECIAL_HEAL, AbilityType.Special, TargetingType.AllAllies, "Skill_Special_Heal", false));
            data.TileTypes.Add(Tile("TileType_Faction_Pirates", ETileTypeId.FACTION_PIRATES, AbilityType.Faction, TargetingType.AllAllies, "Skill_Faction_Rally", false));
            // The heal special's effects, tied to the heal tile by its tile type. OffensiveSkills
            // names it as the crew's special.
            data.SpecialTypes.Add(new SpecialType { Id = "SpecialType_Heal", TileType = ETileTypeId.SPECIAL_HEAL, VfxTargetPrefab = "VFX_Heal_Target", VfxCastPrefab = "VFX_Heal_Cast", VfxCentralTargetPrefab = "VFX_Heal_Target" });
            // Weights 3, 3, 1 and 1, plus the exotic slot's 1 from AddExoticTiles, total 9. The
            // sword's 3 is a third of that total.
            data.TileWeights.Add(new TileWeight { Id = "TileWeight_Sword", TypeId = "TileType_Sword", Weight = 3 });
            data.TileWeights.Add(new TileWeight { Id = "TileWeight_Pistol", TypeId = "TileType_Pistol", Weight = 3 });
            data.TileWeights.Add(new TileWeight { Id = "TileWeight_Heal", TypeId = "TileType_Heal", Weight = 1 });
            data.TileWeights.Add(new TileWeight { Id = "TileWeight_Faction_Pirates", TypeId = "TileType_Faction_Pirates", Weight = 1 });
            // TileWeight_Exotic is listed here although AddExoticTiles adds it later. Only the id
            // has to exist once all steps have run. AddOtherTiles copies this list for the
            // Brigand.
            data.OffensiveSkills.Add(new OffensiveSkills
            {
                Id = "OffensiveSkills_Default",
                TileDistributionIds = new List<string> { "TileWeight_Sword", "TileWeight_Pistol", "TileWeight_Heal", "TileWeight_Faction_Pirates", "TileWeight_Exotic" },
                SpecialTypeId = "SpecialType_Heal"
            });

            // Worked from the lists: upgrading from level 1 needs hero level 1 and costs 100 of
            // the first currency. Upgrading from level 2 needs hero level 5 and costs 1000.
            // MaxLevel 3 matches the three entries of each list.
            data.SkillLevelsInfos.Add(new SkillLevelsInfo
            {
                Id = "SkillLevelsInfo_Default",
                // Skills start at level 1: index level holds the hero level and the cost of the upgrade from it.
                MaxLevel = 3,
                CharacterLevelRequirements = new List<int> { 1, 1, 5 },
                Costs = new List<Currency> { new Currency(0, 0, 0), new Currency(100, 0, 0), new Currency(1000, 0, 0) }
            });
            // Skill_Trait_Rally belongs to no tile. AddCharacters gives it to the Captain as a
            // trait.
            data.Skills.Add(Skill("Skill_Attack_Melee", "SkillEffect_Melee"));
            data.Skills.Add(Skill("Skill_Attack_Ranged", "SkillEffect_Ranged"));
            data.Skills.Add(Skill("Skill_Special_Heal", "SkillEffect_Heal"));
            data.Skills.Add(Skill("Skill_Trait_Rally", "SkillEffect_Rally"));
            data.Skills.Add(Skill("Skill_Faction_Rally", "SkillEffect_Faction_Rally"));
            // All five effects name SkillEffectConditions_Always, the empty condition set added
            // below. Melee and ranged share the damage type and differ only in id.
            data.SkillEffects.Add(new SkillEffect { Id = "SkillEffect_Melee", SkillEffectTypeId = "SkillEffectType_Damage", TargetingType = TargetingType.TargetedEnemy, SkillTrigger = SkillTrigger.OnSkill, ActivationConditionsId = "SkillEffectConditions_Always" });
            data.SkillEffects.Add(new SkillEffect { Id = "SkillEffect_Ranged", SkillEffectTypeId = "SkillEffectType_Damage", TargetingType = TargetingType.TargetedEnemy, SkillTrigger = SkillTrigger.OnSkill, ActivationConditionsId = "SkillEffectConditions_Always" });
            data.SkillEffects.Add(new SkillEffect { Id = "SkillEffect_Heal", SkillEffectTypeId = "SkillEffectType_Heal", TargetingType = TargetingType.AllAllies, SkillTrigger = SkillTrigger.OnSkill, ActivationConditionsId = "SkillEffectConditions_Always" });
            // The trait's copy fires when the game starts, and the faction tile's copy when its
            // skill is used. Both apply Buff_Rally through the ApplyRally type.
            data.SkillEffects.Add(new SkillEffect { Id = "SkillEffect_Rally", SkillEffectTypeId = "SkillEffectType_ApplyRally", TargetingType = TargetingType.AllAllies, SkillTrigger = SkillTrigger.OnGameStart, ActivationConditionsId = "SkillEffectConditions_Always" });
            data.SkillEffects.Add(new SkillEffect { Id = "SkillEffect_Faction_Rally", SkillEffectTypeId = "SkillEffectType_ApplyRally", TargetingType = TargetingType.AllAllies, SkillTrigger = SkillTrigger.OnSkill, ActivationConditionsId = "SkillEffectConditions_Always" });
            // An effect with no condition to meet still holds its (empty) conditions, as every effect does.
            data.SkillEffectConditions.Add(new SkillEffectConditions { Id = "SkillEffectConditions_Always", ConditionIds = new List<string>() });
            // One entry per skill level, up to MaxLevel 3. Power rises 1, 1.1, 1.2, and the focus
            // factor rises only at level 3.
            data.SkillEffectTypesDamage.Add(new SkillEffectTypeDamage
            {
                Id = "SkillEffectType_Damage",
                DescLocKey = "Skill_Damage_Desc",
                PowerModifierLvls = new List<double> { 1, 1.1, 1.2 },
                FocusModiferLvls = new List<double> { 1, 1, 1.1 },
                ApplyFactionModifier = true
            });
            // Power factors 0.2, 0.25 and 0.3 by level. The focus heal in AddFocusTiles reuses
            // this same type.
            data.SkillEffectTypesHeal.Add(new SkillEffectTypeHeal { Id = "SkillEffectType_Heal", DescLocKey = "Skill_Heal_Desc", PowerModifierLvls = new List<double> { 0.2, 0.25, 0.3 } });
            // The link from both rally effects to the buff data below.
            data.SkillEffectTypesApplyBuff.Add(new SkillEffectTypeApplyBuff { Id = "SkillEffectType_ApplyRally", BuffDataId = "Buff_Rally" });

            // The buff the captain's trait gives the crew: more melee power for two turns.
            data.BuffInfos.Add(new BuffInfo { Id = "BuffInfo_Rally", NameLocKey = "Buff_Rally_Name", HudSpriteName = "Icon_Buff_Rally", BuffConnotation = BuffConnotation.Positive, IsStackable = false });
            // By level, the buff lasts 2, 3 or 4 turns. Nothing removes it on an ability, because
            // RemoveOnAbility is empty.
            data.BuffDatas.Add(new BuffData
            {
                Id = "Buff_Rally",
                BuffInfoId = "BuffInfo_Rally",
                BuffEffectDataIds = new List<string> { "BuffEffect_Rally_Melee" },
                RemoveOnAbility = new List<AbilityType>(),
                TurnDurationLvls = new List<int> { 2, 3, 4 }
            });
            // Adds 10%, 15% or 20% by level to melee attack only, as percentages because
            // ValueIsPercentage is true.
            data.BuffEffectsModifierStat.Add(new BuffEffectModifierStat
            {
                Id = "BuffEffect_Rally_Melee",
                DescLocKey = "Buff_Rally_Desc",
                ValueLvls = new List<double> { 0.1, 0.15, 0.2 },
                StatsTypes = new List<StatsType> { StatsType.AttackMelee },
                ValueIsPercentage = true,
                CharacterProfileInfoIds = new List<string>()
            });
        }

        /// <summary>
        /// Every tile gets the same white connection color and a prefab path built from its id:
        /// TileType_Sword gives Gameplay/Prefabs/Tiles/Prefab_TileType_Sword. IsExotic always
        /// starts false, and the exotic steps set it afterwards.
        /// </summary>
        private static TileType Tile(string id, ETileTypeId typeId, AbilityType ability, TargetingType targeting, string skillId, bool isAttack)
        {
            return new TileType
            {
                Id = id,
                TypeId = typeId,
                AbilityType = ability,
                TargetingType = targeting,
                SkillId = skillId,
                Connection = new Color { R = 255, G = 255, B = 255, A = 255 },
                Prefab = "Gameplay/Prefabs/Tiles/Prefab_" + id,
                IsAttack = isAttack,
                IsExotic = false
            };
        }

        /// <summary>
        /// Keys are derived from the id: Skill_Attack_Melee gives Skill_Attack_Melee_Name,
        /// Skill_Attack_Melee_Upgrade and Icon_Skill_Attack_Melee. The two effect lists are
        /// separate list objects, so AddFocusTiles can add to SkillEffectIds alone.
        /// FocusUnlockLevel 99 is above MaxLevel 3, and AddFocusTiles lowers the melee skill's to
        /// 1.
        /// </summary>
        private static Skill Skill(string id, string effectId)
        {
            return new Skill
            {
                Id = id,
                NameLocKey = id + "_Name",
                DescLocKey = id + "_Desc",
                UpgradeTitleLocKey = id + "_Upgrade",
                SkillIcon = "Icon_" + id,
                SkillLevelsInfoId = "SkillLevelsInfo_Default",
                SkillEffectIds = new List<string> { effectId },
                SkillLevelEffectIds = new List<string> { effectId },
                FocusUnlockLevel = 99
            };
        }

        /// <summary>
        /// Exotic tiles: the exotic slot in every crew's tile distribution deals, up to twice a fight and once a board,
        /// a doubloon or a stone tile, paid with the fight's rewards once it drops off the bottom of the board.
        /// </summary>
        private static void AddExoticTiles(GameData data)
        {
            // The generic exotic slot carries no skill (a null skill id) and keeps IsExotic false.
            // The concrete payout tiles below are the ones flagged exotic.
            data.TileTypes.Add(Tile("TileType_Exotic", ETileTypeId.VARIATION_EXOTIC, AbilityType.None, TargetingType.None, null, false));
            TileType doubloons = Tile("TileType_Exotic_Doubloons", ETileTypeId.EXOTIC_EXTRA_DOUBLOONS, AbilityType.None, TargetingType.None, null, false);
            doubloons.IsExotic = true;
            data.TileTypes.Add(doubloons);
            TileType stones = Tile("TileType_Exotic_Stones", ETileTypeId.EXOTIC_EXTRA_STONES, AbilityType.None, TargetingType.None, null, false);
            stones.IsExotic = true;
            data.TileTypes.Add(stones);
            // Weight 1 in the default distribution, which lists this id. The Brigand's copy
            // inherits it.
            data.TileWeights.Add(new TileWeight { Id = "TileWeight_Exotic", TypeId = "TileType_Exotic", Weight = 1 });
            // What a tile pays at the encounter's level rating (a level past the list pays its last).
            data.ExoticCurrencyConfigurations.Add(new ExoticCurrencyConfiguration { Id = "ExoticCurrency_Doubloons", CurrencyLvls = new List<int> { 10 } });
            // With one entry in each list, every encounter pays 10 doubloons or 1 stone per tile,
            // whatever its level rating.
            data.ExoticCurrencyConfigurations.Add(new ExoticCurrencyConfiguration { Id = "ExoticCurrency_Stones", CurrencyLvls = new List<int> { 1 } });
        }

        /// <summary>
        /// Focus tiles: while a board holds none, the next sword tile it deals is one; a chain through it is a focus
        /// chain, whose melee skill also heals the hero.
        /// </summary>
        private static void AddFocusTiles(GameData data)
        {
            // Find returns null if AddTilesAndSkills has not run yet, and the next line would then
            // throw.
            Skill melee = data.Skills.Find(skill => skill.Id == "Skill_Attack_Melee");
            melee.FocusUnlockLevel = 1;
            // Only SkillEffectIds gains the focus heal. SkillLevelEffectIds keeps the plain melee
            // effect alone.
            melee.SkillEffectIds.Add("SkillEffect_Melee_Focus");
            // Heals the caster (Self) through the shared heal type, and only when the focus
            // condition set below holds.
            data.SkillEffects.Add(new SkillEffect { Id = "SkillEffect_Melee_Focus", SkillEffectTypeId = "SkillEffectType_Heal", TargetingType = TargetingType.Self, SkillTrigger = SkillTrigger.OnSkill, ActivationConditionsId = "SkillEffectConditions_Focus" });
            data.SkillEffectConditions.Add(new SkillEffectConditions { Id = "SkillEffectConditions_Focus", ConditionIds = new List<string> { "SkillEffectCondition_Focus" } });
            // The single condition the focus set names; the record holds nothing but its id.
            data.SkillEffectConditionsFocusAction.Add(new SkillEffectConditionFocusAction { Id = "SkillEffectCondition_Focus" });
        }

        private static void AddCharacters(GameData data)
        {
            data.LocalizationInfos.Add(Loc("Faction_Pirates"));
            // FactionStrengthModifiers holds one pair only: pirates against pirates at factor 1.
            data.Factions.Add(new Faction
            {
                Id = "Faction_Pirates",
                LocalizationId = "Faction_Pirates_Loc",
                LargeIconName = "Icon_Faction_Pirates",
                MediumIconName = "Icon_Faction_Pirates",
                SmallIconName = "Icon_Faction_Pirates",
                FlagPrefab = "Environments/Prefabs/Prefab_Flag_Pirates",
                FactionStrengthModifiers = new Dictionary<string, double> { { "Faction_Pirates", 1 } }
            });
            data.CharacterClasses.Add(new CharacterClass { Id = "CharacterClass_Fighter", LocalizationKey = "CharacterClass_Fighter" });
            data.CharacterTypes.Add(new CharacterType { Id = "CharacterType_Human", LocalizationKey = "CharacterType_Human" });
            // The one profile every character uses, so all heroes and enemies share faction, class
            // and type.
            data.CharacterProfileInfos.Add(new CharacterProfileInfo
            {
                Id = "Profile_Pirate",
                FactionId = "Faction_Pirates",
                ClassId = "CharacterClass_Fighter",
                TypeMainId = "CharacterType_Human",
                TypeSecondaryId = "CharacterType_Human",
                Gender = Gender.Male
            });
            // Unlock 10 also becomes the Brigand pack's draw count in AddLoot, which reads it back
            // with Find.
            data.CharacterUpgradeRequirements.Add(new CharacterUpgradeRequirements { Id = "UpgradeRequirements_Default", Unlock = 10, RarityUpgradeShards = new List<int> { 10, 50, 100 } });
            // Per-level growth shared by every character, including the enemy-only Nomad.
            data.CombatStats.Add(new CombatStats { Id = "Stats_Per_Level", Melee = 2, Ranged = 2, Special = 1, Faction = 1, Health = 10 });
            AddWeapon(data, "WeaponType_Sword", GearType.Melee, "Weapon_Sword_01");
            AddWeapon(data, "WeaponType_Pistol", GearType.Range, "Weapon_Pistol_01");
            // The weapons a character's first gear set wields (the fight shows them).
            data.GearSetRequirements.Add(new GearSetRequirement { Id = "GearRequirement_Sword", WeaponTypeId = "WeaponType_Sword", RarityLevel = RarityLevel.Common, Quantity = 1 });
            data.GearSetRequirements.Add(new GearSetRequirement { Id = "GearRequirement_Pistol", WeaponTypeId = "WeaponType_Pistol", RarityLevel = RarityLevel.Common, Quantity = 1 });

            // The numbers are melee, ranged and health. StartWithRangedWeapon is false for the
            // Captain (14 melee over 8 ranged) and the Brigand (10 over 6), and true for the
            // Gunner (14 ranged over 8 melee). Only the Captain has a trait.
            AddCharacter(data, CaptainId, "Captain", RarityLevel.Rare, 14, 8, 260, new List<string> { "Skill_Trait_Rally" });
            AddCharacter(data, GunnerId, "Gunner", RarityLevel.Common, 8, 14, 220, new List<string>());
            AddCharacter(data, BrigandId, "Brigand", RarityLevel.Common, 10, 6, 200, new List<string>());
        }

        /// <summary>
        /// Builds the weapon's common visual, its visual list named id_Visuals, and the weapon
        /// type. AddCrewUpgrades later appends uncommon and rare visuals to that list, reading its
        /// first entry as the common one.
        /// </summary>
        private static void AddWeapon(GameData data, string id, GearType gearType, string visualId)
        {
            data.LocalizationInfos.Add(Loc(visualId));
            // The visual's localization comes from Loc(visualId) one line up. Its prefab path
            // follows the id, for example Weapons/Prefabs/Prefab_Weapon_Sword_01.
            data.GearVisuals.Add(new GearVisual { Id = visualId, Name = visualId, RarityLevel = RarityLevel.Common, LocalizationId = visualId + "_Loc", Icon = "Icon_" + visualId, Prefab = "Weapons/Prefabs/Prefab_" + visualId });
            data.WeaponTypeLevelVisuals.Add(new WeaponTypeLevelVisual { Id = id + "_Visuals", VisualIds = new List<string> { visualId } });
            data.WeaponTypes.Add(new WeaponType
            {
                Id = id,
                Name = id,
                IconAtlas = "Atlas_Weapons",
                FilterIcon = "Icon_" + id,
                GearType = gearType,
                WieldingType = WieldingType.RightHanded,
                AnimationId = 0,
                WeaponTypeLevelVisualId = id + "_Visuals",
                // An attack's cast and hit effects by its level (1 to 3, by the chain's length).
                VfxAttackPrefabs = new List<string> { "VFX_" + id + "_Attack_01", "VFX_" + id + "_Attack_02", "VFX_" + id + "_Attack_03" },
                VfxHitPrefabs = new List<string> { "VFX_" + id + "_Hit_01", "VFX_" + id + "_Hit_02", "VFX_" + id + "_Hit_03" }
            });
        }

        /// <summary>
        /// Every record id except the character's own comes from name. For Captain these are
        /// Character_Captain_Loc, _BaseStats, _Skin and _GearSet_1, while the Character Id is the
        /// passed id, which may differ from that key. Each call also adds two texture names.
        /// </summary>
        private static void AddCharacter(GameData data, string id, string name, RarityLevel rarity, int melee, int ranged, int health, List<string> traits)
        {
            string key = "Character_" + name;
            data.LocalizationInfos.Add(Loc(key));
            // Special, faction, the ratios and speed are the same for every character. Only melee,
            // ranged and health vary with the arguments.
            data.CombatStats.Add(new CombatStats
            {
                Id = key + "_BaseStats",
                Melee = melee,
                Ranged = ranged,
                Special = 10,
                Faction = 5,
                Health = health,
                HealingRatio = 1,
                ShieldRatio = 1,
                CriticalHitRatio = 0.05,
                FumbleHitRatio = 0.05,
                SpeedAtStart = 10,
                SpeedRatio = 1,
                ModifierPOW = 1
            });
            // Appends to the static list that Main writes out after building, so each hero gets a
            // gacha and a cameo file named after it.
            TextureNames.Add("Tex_Gacha_" + name);
            TextureNames.Add("Tex_Cameo_" + name);
            data.CharacterSkins.Add(new CharacterSkin
            {
                Id = key + "_Skin",
                TitleLocKey = key + "_Skin_Title",
                GachaPortrait = "Tex_Gacha_" + name,
                CameoPortrait = "Tex_Cameo_" + name,
                PrefabPath = "Characters/Prefabs/Prefab_" + name
            });
            // Skin 0 is the character's only skin. The set needs the common sword and pistol, and
            // TraitsIndexes {0} points at the first trait.
            data.GearSets.Add(new GearSet { Id = key + "_GearSet_1", SkinIndex = 0, GearSetRequirementIds = new List<string> { "GearRequirement_Sword", "GearRequirement_Pistol" }, TraitsIndexes = new List<int> { 0 } });
            // StartWithRangedWeapon is derived, not passed: it is true only when ranged exceeds
            // melee. The traits list is stored as given.
            data.Characters.Add(new Character
            {
                Id = id,
                Name = name,
                Rarity = rarity,
                ProfileId = "Profile_Pirate",
                LocalizationId = key + "_Loc",
                OffensiveSkillsId = "OffensiveSkills_Default",
                BaseStatsId = key + "_BaseStats",
                StatsPerLevelId = "Stats_Per_Level",
                CharacterSkinIds = new List<string> { key + "_Skin" },
                GearSetIds = new List<string> { key + "_GearSet_1" },
                CharacterUpgradeRequirementsId = "UpgradeRequirements_Default",
                HealthBarHeight = 2,
                EquipmentScale = 1,
                StartWithRangedWeapon = ranged > melee,
                IsAvailable = true,
                TraitSkillIds = traits
            });
        }

        private static void AddWorld(GameData data)
        {
            // Loc entries for the region and both locations. Their _Loc ids are named by the
            // records below.
            data.LocalizationInfos.Add(Loc("Region_Caribbean"));
            data.LocalizationInfos.Add(Loc("Location_Harbour"));
            data.LocalizationInfos.Add(Loc("Location_Cove"));
            data.Regions.Add(new Region { Id = "Region_Caribbean", Type = RegionType.Caribbean, LocalizationId = "Region_Caribbean_Loc", Prefab = "scn_worldmap_caribbean" });
            // The desert, to travel to once the cove is won (its unlock entry is with the configurations).
            data.LocalizationInfos.Add(Loc("Region_Desert"));
            data.Regions.Add(new Region { Id = "Region_Desert", Type = RegionType.Desert, LocalizationId = "Region_Desert_Loc", Prefab = "scn_worldmap_desert" });
            // Both tutorial locations lie in the Caribbean, each with its own scene.
            // AddSideAndDailyQuests reuses these two scenes for its locations.
            data.Locations.Add(new Location { Id = "Location_Harbour", Name = "Location_Harbour", Region = RegionType.Caribbean, Environment = "scn_r01_s01_v01_day", LocalizationId = "Location_Harbour_Loc" });
            data.Locations.Add(new Location { Id = "Location_Cove", Name = "Location_Cove", Region = RegionType.Caribbean, Environment = "scn_r01_s02_v01_day", LocalizationId = "Location_Cove_Loc" });

            // The Brigand as an enemy, on the default action modifiers. Most encounters here list
            // this id.
            data.Enemies.Add(new Enemy { Id = "Enemy_Brigand", CharacterId = BrigandId, BehaviorType = BehaviorType.Default, ActionModifiersId = "ActionModifiers_Default" });
            // The harbour encounter's Name is Asset_Encounter_Default, while the other encounters
            // use their own id or a readable key. With one enemy, Encounter() places it at (2,0).
            data.Encounters.Add(Encounter(HarbourEncounterId, "Asset_Encounter_Default", "Encounter_Harbour_01_Title", new List<string> { "Enemy_Brigand" }));
            // Two Brigands, placed by Encounter() at (2,0) and (2,1).
            data.Encounters.Add(Encounter(CoveEncounterId, "Encounter_Cove_01", "Encounter_Cove_01_Title", new List<string> { "Enemy_Brigand", "Enemy_Brigand" }));
            // A Brigand waits on the cove's bench: a reinforcement tile dealt to a hero's face brings him in once chained or
            // dropped off the bottom (or sends him away).
            data.Encounters.Find(e => e.Id == CoveEncounterId).ReinforcementIds.Add("Enemy_Brigand");
            // The reinforcement tile type, with no skill. The cove's reinforcement list is filled
            // just above.
            data.TileTypes.Add(Tile("TileType_Reinforcement", ETileTypeId.VARIATION_REINFORCEMENT, AbilityType.None, TargetingType.None, null, false));
            // The default reward every Encounter() starts with: 50 of the first currency.
            // AddRewardRefresh later gives the harbour its own reward.
            data.Rewards.Add(new Reward { Id = "Reward_Encounter", Currency = new Currency(50, 0, 0), Count = 1 });

            // The rank 1 main quest holding both tutorial encounters, harbour first.
            data.Quests.Add(new Quest
            {
                Id = "Quest_Main_01",
                Name = "Quest_Main_01",
                Type = QuestType.Main,
                EncounterIds = new List<string> { HarbourEncounterId, CoveEncounterId },
                RankRequirement = 1
            });
            // The quest's map entry: two locations in the same order as the quest's two
            // encounters, with the Captain's cameo as portrait.
            data.QuestEntitiesData.Add(new QuestEntityData
            {
                Id = "QuestEntity_Main_01",
                TitleId = "Quest_Main_01_Title",
                DescriptionId = "Quest_Main_01_Desc",
                CharacterPortraitName = "Tex_Cameo_Captain",
                LocationIds = new List<string> { "Location_Harbour", "Location_Cove" },
                QuestIds = new List<string> { "Quest_Main_01" },
                GoToWorldRegionId = "Region_Caribbean",
                QuestType = QuestType.Main
            });
            // The one grid configuration, with a fixed seed and a single face. The face forces no
            // tile types.
            data.GridConfigurations.Add(new GridConfiguration { Id = "GridConfiguration_Default", Seed = 1, FaceConfigurationIds = new List<string> { "GridFace_Default" } });
            data.GridFaceConfigurations.Add(new GridFaceConfiguration { Id = "GridFace_Default", Seed = 1, ForcedTypes = new List<int>() });
        }

        /// <summary>
        /// The desert's main quest: two locations, an encounter at each, fought under a rule that loses the fight once the
        /// player has taken as many actions as it allows (its counter shows on the fight's rules board).
        /// </summary>
        private static void AddDesert(GameData data)
        {
            var locations = new List<string> { "Location_Oasis", "Location_Ruins" };
            var encounters = new List<string>();
            // The desert's enemy, an enemy only, frail enough that two blows fell him, within the rule's actions.
            AddCharacter(data, "Character_Nomad", "Nomad", RarityLevel.Common, 6, 4, 1, new List<string>());
            // Then flagged unavailable, so he stays an enemy only. This Find relies on the
            // AddCharacter call just above.
            data.Characters.Find(c => c.Id == "Character_Nomad").IsAvailable = false;
            data.Enemies.Add(new Enemy { Id = "Enemy_Nomad", CharacterId = "Character_Nomad", BehaviorType = BehaviorType.Default, ActionModifiersId = "ActionModifiers_Default" });
            for (int i = 0; i < locations.Count; i++)
            {
                data.LocalizationInfos.Add(Loc(locations[i]));
                // Worked: i = 0 gives Location_Oasis with scene scn_r02_s01_v01_day, fought as
                // Encounter_Desert_01. i = 1 gives Location_Ruins with scn_r02_s02_v01_day and
                // Encounter_Desert_02, which AddOtherTiles names as the xenolith encounter.
                data.Locations.Add(new Location { Id = locations[i], Name = locations[i], Region = RegionType.Desert, Environment = "scn_r02_s0" + (i + 1) + "_v01_day", LocalizationId = locations[i] + "_Loc" });
                encounters.Add("Encounter_Desert_0" + (i + 1));
                // Name equals id, and the title key is the id plus _Title. Each desert encounter
                // has one Nomad at (2,0).
                data.Encounters.Add(Encounter(encounters[i], encounters[i], encounters[i] + "_Title", new List<string> { "Enemy_Nomad" }));
            }
            // The single rule that AdvancedFightRules_Desert names: at most 4 actions.
            data.FightRuleMaxActions.Add(new FightRuleMaxActions { Id = "FightRule_Desert_MaxActions", MaxActions = 4 });
            // Allows one to three heroes. There are no fight conditions, only the max-actions
            // rule.
            data.AdvancedFightRules.Add(new AdvancedFightRules
            {
                Id = "AdvancedFightRules_Desert",
                DescLocKey = "AdvancedFightRules_Desert_Desc",
                PrefightTipLocKey = "AdvancedFightRules_Desert_Tip",
                MinPartySize = 1,
                MaxPartySize = 3,
                FightConditionIds = new List<string>(),
                FightRuleIds = new List<string> { "FightRule_Desert_MaxActions" }
            });
            // Quest_Main_02 holds the encounters list built above (the same list object) and
            // carries the desert fight rules.
            data.Quests.Add(new Quest { Id = "Quest_Main_02", Name = "Quest_Main_02", Type = QuestType.Main, EncounterIds = encounters, RankRequirement = 1, AdvancedFightRulesId = "AdvancedFightRules_Desert" });
            // Its map entry lists the two desert locations in the order of the quest's encounters
            // and sends the player to Region_Desert.
            data.QuestEntitiesData.Add(new QuestEntityData
            {
                Id = "QuestEntity_Main_02",
                TitleId = "Quest_Main_02_Title",
                DescriptionId = "Quest_Main_02_Desc",
                CharacterPortraitName = "Tex_Cameo_Captain",
                LocationIds = locations,
                QuestIds = new List<string> { "Quest_Main_02" },
                GoToWorldRegionId = "Region_Desert",
                QuestType = QuestType.Main
            });
            // Appended after Quest_Main_01, making the desert quest the second main quest.
            data.GameConfigurations[0].MainQuestIds.Add("Quest_Main_02");
        }

        /// <summary>
        /// The other exotic tiles and the obstacles. An extra action and a healing potion join the exotic deal (one of each
        /// a fight, beside the doubloons and the stones); in the final encounter (the desert's ruins) each exotic dealt is a
        /// xenolith, a blow to every enemy. The Brigand's tiles hold the obstacles: garbage (falls, never chains), a wall
        /// (never drops off), a no-drop tile and a blocking one (never move).
        /// </summary>
        private static void AddOtherTiles(GameData data)
        {
            foreach (var exotic in new Dictionary<string, ETileTypeId> { { "ExtraAction", ETileTypeId.EXOTIC_EXTRA_ACTION }, { "HealingPotion", ETileTypeId.EXOTIC_HEALING_POTION }, { "Xenolith", ETileTypeId.EXOTIC_XENOLITH } })
            {
                // Gives TileType_Exotic_ExtraAction, TileType_Exotic_HealingPotion and
                // TileType_Exotic_Xenolith, each skill-less and flagged exotic.
                TileType tile = Tile("TileType_Exotic_" + exotic.Key, exotic.Value, AbilityType.None, TargetingType.None, null, false);
                tile.IsExotic = true;
                data.TileTypes.Add(tile);
            }
            // Edits the single gameplay configuration. Four exotic kinds are each capped at one
            // tile (doubloons, stones, extra action, potion), so the per-game cap goes from 2 to
            // 4.
            GameplayConfiguration gameplay = data.GameplayConfigurations[0];
            gameplay.ExtraActionTileWeight = 1;
            gameplay.MaxExtraActionTiles = 1;
            gameplay.HealingPotionTileWeight = 1;
            gameplay.MaxHealingPotionTiles = 1;
            gameplay.MaxExoticTilesPerGame = 4;
            // Names by id the ruins encounter that AddDesert built.
            data.EncounterConfigurations[0].XenolithEncounterId = "Encounter_Desert_02";

            OffensiveSkills tiles = data.OffensiveSkills.Find(skills => skills.Id == "OffensiveSkills_Default");
            // A new list copied from the default distribution, so adding obstacles changes only
            // the Brigand's tiles. The default's five entries plus four obstacles make nine.
            var brigand = new OffensiveSkills { Id = "OffensiveSkills_Brigand", TileDistributionIds = new List<string>(tiles.TileDistributionIds), SpecialTypeId = tiles.SpecialTypeId };
            foreach (var obstacle in new Dictionary<string, ETileTypeId> { { "Garbage", ETileTypeId.VARIATION_GARBAGE }, { "NoDrop", ETileTypeId.VARIATION_NO_DROP }, { "NoDropBlocking", ETileTypeId.VARIATION_NO_DROP_BLOCKING }, { "Wall", ETileTypeId.VARIATION_WALL } })
            {
                data.TileTypes.Add(Tile("TileType_" + obstacle.Key, obstacle.Value, AbilityType.None, TargetingType.None, null, false));
                // Each obstacle gets weight 1 and is listed in the Brigand's copy only.
                data.TileWeights.Add(new TileWeight { Id = "TileWeight_" + obstacle.Key, TypeId = "TileType_" + obstacle.Key, Weight = 1 });
                brigand.TileDistributionIds.Add("TileWeight_" + obstacle.Key);
            }
            data.OffensiveSkills.Add(brigand);
            // Repoints the Brigand's character from the default distribution to this one. It needs
            // AddCharacters to have run, or Find returns null and this line throws.
            data.Characters.Find(c => c.Id == BrigandId).OffensiveSkillsId = brigand.Id;
        }

        private static Encounter Encounter(string id, string name, string titleId, List<string> enemyIds)
        {
            // Encounter places enemies in columns of two from x = 2: index i goes to (2 + i / 2, i
            // % 2) with integer division, so 0 gives (2,0), 1 gives (2,1) and 2 gives (3,0). Every
            // enemy gets the default difficulty, and an empty enemy list yields no positions.
            var positions = new List<Point>();
            var difficulties = new List<string>();
            for (int i = 0; i < enemyIds.Count; i++)
            {
                positions.Add(new Point { X = 2 + i / 2, Y = i % 2 });
                difficulties.Add("AIDifficulty_Default");
            }
            // Every encounter starts as a main-quest encounter: 5 energy, level rating 1 and
            // Reward_Encounter. Callers change Type or RewardId afterwards, and ReinforcementIds
            // is a fresh empty list they may add to.
            return new Encounter
            {
                Id = id,
                Name = name,
                TitleId = titleId,
                Type = QuestType.Main,
                EnemyIds = enemyIds,
                EnemyPositions = positions,
                EnemyDifficultyIds = difficulties,
                ReinforcementIds = new List<string>(),
                EnergyCost = 5,
                SimulationCost = 1,
                LevelRating = 1,
                RewardId = "Reward_Encounter",
                ForcedCharacterIds = new List<string>(),
                IsBossBattle = false
            };
        }

        private static void AddLoot(GameData data)
        {
            // A draw gives a Gunner shard, a common sword or pistol, or an XP pack.
            data.LootTypeWeights.Add(new LootTypeWeight { Id = "LootTypeWeight_Shards", Type = LootType.CharacterShards, Weight = 1 });
            // Shards and gear weigh 1 each. With the XP pack weight below, a draw chooses among
            // the three.
            data.LootTypeWeights.Add(new LootTypeWeight { Id = "LootTypeWeight_Gear", Type = LootType.Gear, Weight = 1 });
            data.RarityLevelLootWeights.Add(new RarityLevelLootWeight { Id = "RarityLootWeight_Common", Rarity = RarityLevel.Common, Weight = 1 });
            // The Gunner is the only character in this table, so every shard drawn is his.
            data.CharacterLootWeight.Add(new CharacterLootWeight { Id = "CharacterLootWeight_Gunner", CharacterId = GunnerId, Weight = 1 });
            // Sword 2 against pistol 1: a sword carries two thirds of the weapon weight.
            data.WeaponTypeLootWeights.Add(new WeaponTypeLootWeight { Id = "WeaponTypeLootWeight_Sword", WeaponTypeId = "WeaponType_Sword", Weight = 2 });
            data.WeaponTypeLootWeights.Add(new WeaponTypeLootWeight { Id = "WeaponTypeLootWeight_Pistol", WeaponTypeId = "WeaponType_Pistol", Weight = 1 });
            data.LootTables.Add(new LootTable
            {
                Id = "LootTable_Standard",
                LootTypeWeightIds = new List<string> { "LootTypeWeight_Shards", "LootTypeWeight_Gear" },
                RarityLevelLootWeightIds = new List<string> { "RarityLootWeight_Common" },
                WeaponTypeLootWeightIds = new List<string> { "WeaponTypeLootWeight_Sword", "WeaponTypeLootWeight_Pistol" },
                CharacterLootWeightIds = new List<string> { "CharacterLootWeight_Gunner" },
                XpPackLootWeightIds = new List<string> { "XpPackLootWeight_Small" }
            });
            // Weight 0.5 beside the loot types' weights of 1. XpPack_Small itself is added in
            // AddCrewUpgrades.
            data.XpPackLootWeights.Add(new XpPackLootWeight { Id = "XpPackLootWeight_Small", XpPackId = "XpPack_Small", Weight = 0.5, Quantity = 1 });
            // The pack's option draws ten times from the pack's loot table.
            AddLootPack(data, "Standard", "Reward_LootPack", 100, 10, 0, "Tex_Gacha_Gunner");

            // The Brigand's pack: its option draws as many of his shards as unlock him.
            data.CharacterLootWeight.Add(new CharacterLootWeight { Id = "CharacterLootWeight_Brigand", CharacterId = BrigandId, Weight = 1 });
            // A separate shards-only loot type weight, so the Brigand table can deal nothing but
            // his shards.
            data.LootTypeWeights.Add(new LootTypeWeight { Id = "LootTypeWeight_ShardsOnly", Type = LootType.CharacterShards, Weight = 1 });
            // Its rarity, weapon and XP pack lists are empty, and its only character is the
            // Brigand.
            data.LootTables.Add(new LootTable
            {
                Id = "LootTable_Brigand",
                LootTypeWeightIds = new List<string> { "LootTypeWeight_ShardsOnly" },
                RarityLevelLootWeightIds = new List<string>(),
                WeaponTypeLootWeightIds = new List<string>(),
                CharacterLootWeightIds = new List<string> { "CharacterLootWeight_Brigand" },
                XpPackLootWeightIds = new List<string>()
            });
            // Reads Unlock (now 10) so the pack's draw count follows the requirement. Needs
            // AddCharacters first, or Find returns null and the member access throws.
            int unlock = data.CharacterUpgradeRequirements.Find(requirements => requirements.Id == "UpgradeRequirements_Default").Unlock;
            // 400 doubloons for 10 draws, shown in grid slot 1 beside the standard pack's slot 0.
            AddLootPack(data, "Brigand", "Reward_LootPack_Brigand", 400, unlock, 1, "Tex_Gacha_Brigand");
        }

        /// <summary>The loot pack LootPack_key: its one option, for the doubloons given, draws from the loot table LootTable_key.</summary>
        private static void AddLootPack(GameData data, string key, string rewardId, int doubloons, int draws, int gridIndex, string preview)
        {
            // Worked for key Brigand: LootPack_Brigand, LootPack_Brigand_Loc,
            // LootPackOption_Brigand_1 and RewardRandom_Brigand. The caller must add
            // LootTable_Brigand itself.
            data.LocalizationInfos.Add(Loc("LootPack_" + key));
            data.LootPackOptions.Add(new LootPackOption { Id = "LootPackOption_" + key + "_1", Cost = new Currency(doubloons, 0, 0), RewardId = rewardId, LocalizationInfoId = "LootPack_" + key + "_Loc" });
            // The reward's one random part draws `draws` times from the named table.
            data.RewardRandoms.Add(new RewardRandom { Id = "RewardRandom_" + key, LootTableId = "LootTable_" + key, Quantity = draws });
            // rewardId links the option to this reward. Its only contents are the random draws,
            // with no currency.
            data.Rewards.Add(new Reward { Id = rewardId, Count = 1, RewardRandomIds = new List<string> { "RewardRandom_" + key } });
            // The pack's only option is its default one. It has no re-engagement options or
            // preview contents.
            data.LootPacks.Add(new LootPack
            {
                Id = "LootPack_" + key,
                Name = "LootPack_" + key,
                LocalizationInfoId = "LootPack_" + key + "_Loc",
                LootCategory = LootCategory.Standard,
                PreviewTextureName = preview,
                GridIndex = gridIndex,
                DefaultOptionIds = new List<string> { "LootPackOption_" + key + "_1" },
                ReengagementOptionIds = new List<string>(),
                Visible = true,
                PreviewContentIds = new List<string>(),
                LootTableId = "LootTable_" + key
            });
        }

        /// <summary>
        /// What training, the gear sets and the forge spend: an XP pack, the Gunner's shards for its next rarity, and
        /// common swords and pistols, in a starter kit a tutorial RequestReward step claims with /reward/request (the
        /// forge melts as many copies as the upgrade configuration's common figure); the uncommon rarity they raise
        /// to; and the Captain's second gear set, which its filled first set moves it to.
        /// </summary>
        private static void AddCrewUpgrades(GameData data)
        {
            // The rarity a rarity upgrade and the forge raise common heroes and gear to.
            data.RarityLevelConfigurations.Add(Rarity("RarityLevel_Uncommon", RarityLevel.Uncommon));
            // Uncommon is appended after Common and Rare in both rarity lists.
            data.CharacterConfigurations[0].RarityLevelIds.Add("RarityLevel_Uncommon");
            data.GearConfigurations[0].RarityLevelIds.Add("RarityLevel_Uncommon");
            // The XP pack the loot table's XP weight and the starter kit both name.
            data.XpPacks.Add(new XpPack { Id = "XpPack_Small", Rarity = RarityLevel.Common, Value = 100 });
            data.RewardXpPacks.Add(new RewardXpPack { Id = "RewardXpPack_Small", XpPackId = "XpPack_Small", Quantity = 1 });
            // 20 Gunner shards, granted without unlocking him.
            data.RewardCharacters.Add(new RewardCharacter { Id = "RewardCharacter_Gunner_Shards", CharacterId = GunnerId, ShardsQuantity = 20, Unlock = false });
            data.RewardGears.Add(new RewardGear { Id = "RewardGear_Sword", WeaponTypeId = "WeaponType_Sword", Rarity = RarityLevel.Common });
            data.RewardGears.Add(new RewardGear { Id = "RewardGear_Pistol", WeaponTypeId = "WeaponType_Pistol", Rarity = RarityLevel.Common });
            var gears = new List<string> { "RewardGear_Pistol" };
            // One pistol plus one sword per CommonUpgradeCost. With a cost of 5, the kit holds one
            // pistol and five swords, six gear rewards.
            for (int i = 0; i < data.UpgradeConfigurations[0].CommonUpgradeCost; i++)
            {
                gears.Add("RewardGear_Sword");
            }
            // The kit has no currency, only shards, gear and the XP pack.
            data.Rewards.Add(new Reward
            {
                Id = "Reward_Starter_Kit",
                Currency = new Currency(0, 0, 0),
                Count = 1,
                RewardCharacterIds = new List<string> { "RewardCharacter_Gunner_Shards" },
                RewardGearIds = gears,
                RewardXpPackIds = new List<string> { "RewardXpPack_Small" }
            });
            // Lists the kit by the same id as the reward, so a /reward/request for it is on the
            // white list.
            data.RewardRequestWhiteList.Add(new RewardRequestWhiteListElement { Id = "Reward_Starter_Kit" });

            // The Captain's next gear set takes the kit's pistol and the sword its swords forge into.
            data.GearSetRequirements.Add(new GearSetRequirement { Id = "GearRequirement_Sword_Uncommon", WeaponTypeId = "WeaponType_Sword", RarityLevel = RarityLevel.Uncommon, Quantity = 1 });
            // Needs the uncommon sword and the common pistol. It gets the same skin and trait
            // indexes as the first set.
            data.GearSets.Add(new GearSet { Id = "Character_Captain_GearSet_2", SkinIndex = 0, GearSetRequirementIds = new List<string> { "GearRequirement_Sword_Uncommon", "GearRequirement_Pistol" }, TraitsIndexes = new List<int> { 0 } });
            // Each weapon's look at the other rarities gear comes in (the forge shows a card for each).
            foreach (WeaponTypeLevelVisual visuals in data.WeaponTypeLevelVisuals)
            {
                // VisualIds[0] stays the common visual because additions go to the end.
                // Weapon_Sword_01 gives Weapon_Sword_01_Uncommon and Weapon_Sword_01_Rare. The
                // outer loop walks WeaponTypeLevelVisuals while only each inner list grows, so its
                // enumeration is undisturbed.
                foreach (RarityLevel rarity in new[] { RarityLevel.Uncommon, RarityLevel.Rare })
                {
                    string visualId = visuals.VisualIds[0] + "_" + rarity;
                    data.LocalizationInfos.Add(Loc(visualId));
                    data.GearVisuals.Add(new GearVisual { Id = visualId, Name = visualId, RarityLevel = rarity, LocalizationId = visualId + "_Loc", Icon = "Icon_" + visualId, Prefab = "Weapons/Prefabs/Prefab_" + visualId });
                    visuals.VisualIds.Add(visualId);
                }
            }
            // Appended after GearSet_1, so the Captain's sets are his first and then this one.
            data.Characters.Find(c => c.Id == CaptainId).GearSetIds.Add("Character_Captain_GearSet_2");
            // What a gear set and each of its slots add to the hero's stats.
            data.CombatStats.Add(new CombatStats { Id = "Stats_Gear_Bonus", Melee = 1, Ranged = 1, Health = 5 });
            // Covers every gear set present now: the four first sets (Captain, Gunner, Brigand,
            // Nomad) and the Captain's second.
            data.GearSets.ForEach(set => set.BonusCombatStatsId = "Stats_Gear_Bonus");
            // Covers the three requirements present now: common sword, common pistol and uncommon
            // sword.
            data.GearSetRequirements.ForEach(requirement => requirement.BonusCombatStatsId = "Stats_Gear_Bonus");
        }

        private static void AddStore(GameData data)
        {
            // 100 stones, granted by the small stone IAP below.
            data.Rewards.Add(new Reward { Id = "Reward_Stones_Small", Currency = new Currency(0, 100, 0), Count = 1 });
            // The reward both rank configurations name: 100 doubloons and 10 stones.
            data.Rewards.Add(new Reward { Id = "Reward_Rank", Currency = new Currency(100, 10, 0), Count = 1 });
            // The two daily rewards that RewardsConfigurations lists in this order: 100, then 200
            // doubloons.
            data.Rewards.Add(new Reward { Id = "Reward_Daily_1", Currency = new Currency(100, 0, 0), Count = 1 });
            data.Rewards.Add(new Reward { Id = "Reward_Daily_2", Currency = new Currency(200, 0, 0), Count = 1 });
            // The win bounty's reward and the final bounty's reward, named in AddDailyBounties.
            data.Rewards.Add(new Reward { Id = "Reward_Bounty", Currency = new Currency(50, 0, 0), Count = 1 });
            data.Rewards.Add(new Reward { Id = "Reward_Bounties_Final", Currency = new Currency(0, 10, 0), Count = 1 });
            data.IAPVisuals.Add(new IAPVisual { Id = "IAPVisual_Stones_Small", PackName = "IAP_Stones_Small_Name", BannerColor = new Color { R = 255, G = 255, B = 255, A = 255 }, SortIndex = 0, PackIconCurrencySprite = "Icon_Stones", PackIconGearVisuals = new List<string>() });
            // CurrencyCost is zero because the pack is sold for money, tracked at 0.99 USD. It
            // grants Reward_Stones_Small and can be bought repeatedly.
            data.IAPItems.Add(new IAPItem
            {
                Id = "IAP_Stones_Small",
                Name = "IAP_Stones_Small",
                SKU = "stones_small",
                Type = IAPType.StonePack,
                CurrencyCost = new Currency(0, 0, 0),
                RewardId = "Reward_Stones_Small",
                IAPVisualId = "IAPVisual_Stones_Small",
                TrackingPrice = "0.99",
                TrackingCurrencyCode = "USD",
                CanOnlyBePurchasedOnce = false,
                VisibleInPromotion = false
            });
            // Rewards a client may claim with /reward/request: the one the IAP grants (the starter kit is listed with the crew upgrades).
            data.RewardRequestWhiteList.Add(new RewardRequestWhiteListElement { Id = "Reward_Stones_Small" });
            // A subscription sold for money: its rewards, the day's stones and the stones of its whole month, as the store's card shows them.
            data.Rewards.Add(new Reward { Id = "Reward_Subscription_Day", Currency = new Currency(0, 20, 0), Count = 1 });
            // The month's 600 stones are thirty times the day's 20.
            data.Rewards.Add(new Reward { Id = "Reward_Subscription_Month", Currency = new Currency(0, 600, 0), Count = 1 });
            data.Subscriptions.Add(new Subscription { Id = "Subscription_Stones", RewardIds = new List<string> { "Reward_Subscription_Day", "Reward_Subscription_Month" } });
            // SortIndex 2 puts the subscription after the small pack (0) and the promotion offer
            // (1).
            data.IAPVisuals.Add(new IAPVisual { Id = "IAPVisual_Subscription_Stones", PackName = "IAP_Subscription_Stones_Name", BannerText = "IAP_Subscription_Stones_Banner", BannerColor = new Color { R = 255, G = 255, B = 255, A = 255 }, SortIndex = 2, PackIconCurrencySprite = "Icon_Stones", PackIconGearVisuals = new List<string>() });
            // Typed as a subscription, it names Subscription_Stones instead of a reward.
            data.IAPItems.Add(new IAPItem { Id = "IAP_Subscription_Stones", Name = "IAP_Subscription_Stones", SKU = "subscription_stones", Type = IAPType.Subscription, CurrencyCost = new Currency(0, 0, 0),
                SubscriptionId = "Subscription_Stones", IAPVisualId = "IAPVisual_Subscription_Stones", TrackingPrice = "4.99", TrackingCurrencyCode = "USD", CanOnlyBePurchasedOnce = false, VisibleInPromotion = false });
        }

        /// <summary>
        /// One promotion: when the Brigand joins the crew (unlocked from his chest's shards), a one-time stone
        /// offer, sold for money through the store's billing, is shown in the promotion popup, then listed under the
        /// map's promotion button and in the store while it runs. The store's own selection leaves it out.
        /// </summary>
        private static void AddPromotions(GameData data)
        {
            // 300 stones, the offer's contents.
            data.Rewards.Add(new Reward { Id = "Reward_Stones_Offer", Currency = new Currency(0, 300, 0), Count = 1 });
            data.IAPVisuals.Add(new IAPVisual { Id = "IAPVisual_Stones_Offer", PackName = "IAP_Stones_Offer_Name", BannerText = "IAP_Stones_Offer_Banner", TagText = "IAP_Stones_Offer_Tag", BannerColor = new Color { R = 255, G = 255, B = 255, A = 255 }, SortIndex = 1, PackIconCurrencySprite = "Icon_Stones", PackIconGearVisuals = new List<string>() });
            // Unlike the other packs, this one can be bought only once and is visible in
            // promotions.
            data.IAPItems.Add(new IAPItem
            {
                Id = "IAP_Stones_Offer",
                Name = "IAP_Stones_Offer",
                SKU = "stones_offer",
                Type = IAPType.StonePack,
                CurrencyCost = new Currency(0, 0, 0),
                RewardId = "Reward_Stones_Offer",
                IAPVisualId = "IAPVisual_Stones_Offer",
                TrackingPrice = "0.99",
                TrackingCurrencyCode = "USD",
                CanOnlyBePurchasedOnce = true,
                VisibleInPromotion = true
            });
            // Fires when the character with the Brigand's id is unlocked.
            data.PromotionTriggers.Add(new PromotionTrigger { Id = "PromotionTrigger_Unlock_Brigand", Type = PromotionTriggerType.UnlockCharacter, ValueId = BrigandId });
            // Active from the start and tied to the one trigger above and the offer IAP.
            data.PromotionDatas.Add(new PromotionData
            {
                Id = "Promotion_Stones_Offer",
                IAPItemId = "IAP_Stones_Offer",
                VisualType = PopupVisualType.Empty,
                TriggerIds = new List<string> { "PromotionTrigger_Unlock_Brigand" },
                Active = true,
                Duration = 48,
                Cooldown = 7
            });
        }

        /// <summary>
        /// The doubloon packs the server sells for stones when the player lacks doubloons: the smallest pack
        /// covering the lack is offered (the energy refill's price is the store configuration's).
        /// </summary>
        private static void AddCurrencyTopUps(GameData data)
        {
            // Worked: lacking 80 doubloons, the 100 pack covers it for 5 stones. Lacking 300, only
            // the 1000 pack does, for 60.
            data.StoreCurrencyConversionBrackets.Add(new StoreCurrencyConversionBracket { Id = "Bracket_Doubloons_100", Cost = 5, Amount = 100 });
            data.StoreCurrencyConversionBrackets.Add(new StoreCurrencyConversionBracket { Id = "Bracket_Doubloons_1000", Cost = 60, Amount = 1000 });
        }

        private static void AddDailyBounties(GameData data)
        {
            // Its QuestTypes list holds only Main, the type of both tutorial encounters.
            data.DailyBountyTypeWinQuestDatas.Add(new DailyBountyTypeWinQuestData { Id = "DailyBountyType_WinMain", QuestTypes = new List<QuestType> { QuestType.Main } });
            data.DailyBountyTypeCompleteBountiesDatas.Add(new DailyBountyTypeCompleteBountiesData { Id = "DailyBountyType_CompleteAll" });
            // Needs one completion and pays Reward_Bounty, 50 of the first currency.
            data.DailyBountyDatas.Add(new DailyBountyData
            {
                Id = "DailyBounty_WinMain",
                NameLocKey = "DailyBounty_WinMain_Name",
                DescLocKey = "DailyBounty_WinMain_Desc",
                Count = 1,
                DailyBountyTypeId = "DailyBountyType_WinMain",
                ShowMe = DailyBountyShowMe.MainQuestMenu,
                RewardId = "Reward_Bounty"
            });
            // The final bounty of the complete-all type, with no show-me target. It pays
            // Reward_Bounties_Final, 10 stones.
            data.DailyBountyDatas.Add(new DailyBountyData
            {
                Id = "DailyBounty_Final",
                NameLocKey = "DailyBounty_Final_Name",
                DescLocKey = "DailyBounty_Final_Desc",
                Count = 1,
                DailyBountyTypeId = "DailyBountyType_CompleteAll",
                ShowMe = DailyBountyShowMe.None,
                RewardId = "Reward_Bounties_Final"
            });
            // Rank 1's set. The final bounty is named by FinalDailyBountyId, not in the bounty
            // list.
            data.DailyBountiesDatas.Add(new DailyBountiesData
            {
                Id = "DailyBounties_Rank1",
                RankRequirement = 1,
                FinalDailyBountyId = "DailyBounty_Final",
                DailyBountyDataIds = new List<string> { "DailyBounty_WinMain" }
            });
        }

        /// <summary>The achievements AchievementTracker looks up by id (each group's steps need more completions).</summary>
        private static void AddAchievements(GameData data)
        {
            // Step counts per group: 5 + 4 + 4 + 3 + 3 + 5 + 4 + 8 = 36 achievements.
            var groups = new Dictionary<string, int> { { "battle", 5 }, { "character", 4 }, { "forging", 4 }, { "grid", 3 }, { "loot", 3 }, { "multiplayer", 5 }, { "progression", 4 }, { "story", 8 } };
            foreach (KeyValuePair<string, int> group in groups)
            {
                for (int step = 1; step <= group.Value; step++)
                {
                    // Example: achievement_battle_3, with 30 target completions. The same string
                    // serves as the name and all three platform ids.
                    string id = "achievement_" + group.Key + "_" + step;
                    data.AchievementsData.Add(new AchievementData { Id = id, AchievementName = id, GoogleID = id, AmazonID = id, IosID = id, TargetCompletions = step * 10 });
                }
            }
        }

        /// <summary>
        /// One multiplayer event, which the server stand-in schedules for the current week: its banner opens the
        /// event view, whose quest's one encounter is the template of a fight against a matched opponent's crew,
        /// fought at the multiplayer location (a "_pvp_" name); five battles at 5 energy, and one participation
        /// reward bracket for every player who fought.
        /// </summary>
        private static void AddMultiplayerEvent(GameData data)
        {
            // The event's ValueId names the multiplayer event data below. Its banner has no asset
            // ids.
            data.Events.Add(new Event
            {
                Id = "Event_Multiplayer_01",
                ValueId = "MultiplayerEvent_01",
                AnnouncementType = AnnouncementType.MultiplayerEvent,
                TitleLocId = "Event_Multiplayer_01_Title",
                CallToActionLocId = "Event_Multiplayer_01_CallToAction",
                BannerAssetIds = new List<string>(),
                DisplayBanner = true,
                Template = BannerTemplate.Default,
                ActionType = BannerActionType.OpenMultiplayer
            });
            // Ties the event to the quest entity, one cost record and one reward bracket, all
            // added in this method.
            data.MultiplayerEventDatas.Add(new MultiplayerEventData
            {
                Id = "MultiplayerEvent_01",
                QuestEntityDataId = "QuestEntity_Multiplayer_01",
                CostIds = new List<string> { "MultiplayerEventCost_01" },
                MultiplayerEventRewardDataIds = new List<string> { "MultiplayerEventReward_01" }
            });
            // Five battles, each costing 5 of the third currency.
            data.MultiplayerEventCostDatas.Add(new MultiplayerEventCostData { Id = "MultiplayerEventCost_01", Count = 5, Cost = new Currency(0, 0, 5) });
            // MaxPercentRanking 100 makes this single bracket cover every ranking.
            data.MultiplayerEventRewardDatas.Add(new MultiplayerEventRewardData { Id = "MultiplayerEventReward_01", MaxPercentRanking = 100, RewardId = "Reward_Event_Participation" });
            data.Rewards.Add(new Reward { Id = "Reward_Event_Participation", Currency = new Currency(0, 20, 0), Count = 1 });

            // Excluded from random encounters and, unlike the other locations, given no
            // LocalizationId.
            data.Locations.Add(new Location { Id = "Location_pvp_Boats", Name = "Location_pvp_Boats", Region = RegionType.Caribbean, Environment = "scn_floatingboats_day", ExcludeFromRandomEncounter = true });
            // Built with no enemies, so Encounter() gives no positions or difficulties, and with a
            // null title.
            Encounter battle = Encounter("Encounter_Multiplayer_01", "Encounter_Multiplayer_01", null, new List<string>());
            // Its enemies are the opponent's crew; a battle's reward is the server's.
            battle.Type = QuestType.Multiplayer;
            // No fixed reward for this encounter, unlike every Encounter() default.
            battle.RewardId = null;
            data.Encounters.Add(battle);
            // Rank 1 multiplayer quest of the one template encounter.
            data.Quests.Add(new Quest
            {
                Id = "Quest_Multiplayer_01",
                Name = "Quest_Multiplayer_01",
                Type = QuestType.Multiplayer,
                EncounterIds = new List<string> { "Encounter_Multiplayer_01" },
                RankRequirement = 1
            });
            // Has no TitleId, only a description and the single pvp location.
            data.QuestEntitiesData.Add(new QuestEntityData
            {
                Id = "QuestEntity_Multiplayer_01",
                DescriptionId = "Quest_Multiplayer_01_Desc",
                CharacterPortraitName = "Tex_Cameo_Captain",
                LocationIds = new List<string> { "Location_pvp_Boats" },
                QuestIds = new List<string> { "Quest_Multiplayer_01" },
                QuestType = QuestType.Multiplayer
            });
        }

        /// <summary>
        /// A side quest and a daily quest: each a quest entity of one quest of one encounter, at a Caribbean location of its
        /// own, offered by an event of its announcement type that the server runs this week (the world map adds their
        /// markers from the events received). Side quests open at rank 2, daily quests at rank 1.
        /// </summary>
        private static void AddSideAndDailyQuests(GameData data)
        {
            // Side lands at Location_Lagoon with the harbour's scene, and Daily at Location_Fort
            // with the cove's.
            AddEventQuest(data, "Side", QuestType.Side, AnnouncementType.SideQuest, "Location_Lagoon", "scn_r01_s01_v01_day");
            AddEventQuest(data, "Daily", QuestType.Daily, AnnouncementType.DailyType, "Location_Fort", "scn_r01_s02_v01_day");
        }

        private static void AddEventQuest(GameData data, string name, QuestType type, AnnouncementType announcement, string locationId, string environment)
        {
            // Worked for name Side: Location_Lagoon_Loc, Encounter_Side_01, Quest_Side_01,
            // QuestEntity_Side_01 and Event_Side_01.
            data.LocalizationInfos.Add(Loc(locationId));
            data.Locations.Add(new Location { Id = locationId, Name = locationId, Region = RegionType.Caribbean, Environment = environment, LocalizationId = locationId + "_Loc" });
            // One Brigand at (2,0). Its Type is then switched from Main to the quest's type.
            Encounter encounter = Encounter("Encounter_" + name + "_01", "Encounter_" + name + "_01", "Encounter_" + name + "_01_Title", new List<string> { "Enemy_Brigand" });
            encounter.Type = type;
            data.Encounters.Add(encounter);
            // The quest holds only the encounter just built and requires rank 1.
            data.Quests.Add(new Quest
            {
                Id = "Quest_" + name + "_01",
                Name = "Quest_" + name + "_01",
                Type = type,
                EncounterIds = new List<string> { encounter.Id },
                RankRequirement = 1
            });
            data.QuestEntitiesData.Add(new QuestEntityData
            {
                Id = "QuestEntity_" + name + "_01",
                TitleId = "Quest_" + name + "_01_Title",
                DescriptionId = "Quest_" + name + "_01_Desc",
                CharacterPortraitName = "Tex_Cameo_Captain",
                LocationIds = new List<string> { locationId },
                QuestIds = new List<string> { "Quest_" + name + "_01" },
                QuestType = type
            });
            // ValueId names the quest entity, not the quest, and the event shows no banner.
            data.Events.Add(new Event
            {
                Id = "Event_" + name + "_01",
                ValueId = "QuestEntity_" + name + "_01",
                AnnouncementType = announcement,
                BannerAssetIds = new List<string>(),
                DisplayBanner = false
            });
        }

        /// <summary>
        /// The random encounters: a quest of two encounters, of which the random encounter configuration offers one in the
        /// player's region (fought at any of its locations open to random encounters), at the player's rank as level.
        /// </summary>
        private static void AddRandomEncounters(GameData data)
        {
            var encounterIds = new List<string>();
            // One encounter per enemy list. The encounter id follows the enemy count, so one
            // Brigand gives Encounter_Random_01 and two give Encounter_Random_02, both sharing one
            // title key.
            foreach (var enemies in new[] { new List<string> { "Enemy_Brigand" }, new List<string> { "Enemy_Brigand", "Enemy_Brigand" } })
            {
                Encounter encounter = Encounter("Encounter_Random_0" + enemies.Count, "Encounter_Random_0" + enemies.Count, "Encounter_Random_Title", enemies);
                // Retyped as a random encounter, keeping the default 5 energy and
                // Reward_Encounter.
                encounter.Type = QuestType.Random;
                data.Encounters.Add(encounter);
                encounterIds.Add(encounter.Id);
            }
            // The Caribbean random quest, holding both random encounters in order.
            data.Quests.Add(new Quest { Id = "Quest_Random_Caribbean", Name = "Quest_Random_Caribbean", Type = QuestType.Random, EncounterIds = encounterIds, RankRequirement = 1 });
            // Lists no locations, and has no title, description or portrait.
            data.QuestEntitiesData.Add(new QuestEntityData
            {
                Id = "QuestEntity_Random_Caribbean",
                LocationIds = new List<string>(),
                QuestIds = new List<string> { "Quest_Random_Caribbean" },
                QuestType = QuestType.Random
            });
        }

        /// <summary>
        /// The local reminders LocalNotificationController schedules: comebacks a day and three days after leaving, the
        /// next free loot pack and full energy; and the crew level at which the world map asks to rate the game.
        /// </summary>
        private static void AddReminders(GameData data)
        {
            // Fills the lists AddConfigurations created empty on this same record.
            NotificationConfiguration notifications = data.NotificationConfigurations.Find(n => n.Id == "NotificationConfiguration_Default");
            foreach (int days in new[] { 1, 3 })
            {
                string key = "Notification_Comeback_" + days;
                // Comeback delays in hours: 1 day gives 24 and 3 days give 72.
                data.NotificationDescriptions.Add(new NotificationDescription { Id = key, LocalizationTitleId = key + "_Title", LocalizationDescId = key + "_Desc", ComebackTimeHours = days * 24 });
                notifications.ComebackNotificationIds.Add(key);
            }
            data.NotificationDescriptions.Add(new NotificationDescription { Id = "Notification_FreeLoot", LocalizationTitleId = "Notification_FreeLoot_Title", LocalizationDescId = "Notification_FreeLoot_Desc" });
            data.NotificationDescriptions.Add(new NotificationDescription { Id = "Notification_Energy", LocalizationTitleId = "Notification_Energy_Title", LocalizationDescId = "Notification_Energy_Desc" });
            // Links the two reminders added just above by their ids.
            notifications.FreeLootNotificationId = "Notification_FreeLoot";
            notifications.EnergyNotificationId = "Notification_Energy";
            // Crew level 2 is the only level listed for the rate prompt.
            notifications.RateThisAppCharacterLevels.Add(2);
        }

        /// <summary>
        /// A won main quest encounter's character reward, lootable once a day, can be made lootable again for stones:
        /// the harbour's reward holds a Captain shard.
        /// </summary>
        private static void AddRewardRefresh(GameData data)
        {
            // Main-quest rewards cost 5 stones to refresh on the first use and 10 on the second.
            data.RefreshCostInfos.Add(new RefreshCostInfo { Id = "RefreshCost_Main", QuestType = QuestType.Main, SoulstonesCostPerUse = new List<int> { 5, 10 } });
            // The entry that RewardsConfigurations left empty in AddConfigurations.
            data.RewardsConfigurations[0].RefreshCostInfoIds.Add("RefreshCost_Main");
            // One Captain shard, granted without an unlock.
            data.RewardCharacters.Add(new RewardCharacter { Id = "RewardCharacter_Captain_Shard", CharacterId = CaptainId, ShardsQuantity = 1, Unlock = false });
            // The same 50 of the first currency as Reward_Encounter, plus the Captain shard.
            data.Rewards.Add(new Reward { Id = "Reward_Encounter_Harbour", Currency = new Currency(50, 0, 0), Count = 1, RewardCharacterIds = new List<string> { "RewardCharacter_Captain_Shard" } });
            // Replaces the harbour's shared Reward_Encounter, while the cove and the other
            // encounters keep it. Needs AddWorld first, or Find returns null and this line throws.
            data.Encounters.Find(e => e.Id == HarbourEncounterId).RewardId = "Reward_Encounter_Harbour";
        }
    }
}
