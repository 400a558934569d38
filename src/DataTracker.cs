/*
 * Collects gameplay, economy and UI analytics and sends them to a SwrveService as named events and
 * user-profile updates. Along the way it also feeds an AchievementTracker and raises persistent
 * counters on the current player's Tracking data. A single lazily created instance holds two
 * layers of state: session totals, summed up and sent when a quit or pause SceneEvent arrives, and
 * per-fight counters that OnEncounterStarted resets and the in-fight callbacks fill until
 * OnEncounterCompleted reports them. Initialize must run before any method that sends events, and
 * OnDataLoaded before any that notifies achievements; ResetTracking drops the service so
 * Initialize can start over.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lorrorio.IAP;
using Lorrorio.SabersEdge.Social;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.GST;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Analytics;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Unity.BuildTools;

public class DataTracker
{
    /// <summary>
    /// Per-character counts of linked tiles by ability type for the current fight. Being a struct,
    /// each dictionary lookup returns a copy, so every change must be written back into the
    /// dictionary to be kept.
    /// </summary>
    struct Attacks
    {
        public int nbActionsMelee;
        public int nbActionsRanged;
        public int nbActionsSpecial;
        /// <summary>
        /// Filled from AbilityType.Faction links and reported back under the Faction key.
        /// </summary>
        public int nbActionsDefense;
    }

    /// <summary>
    /// Backing field for the lazily created instance; the private constructor leaves Instance as
    /// the only way to obtain an object.
    /// </summary>
    private static DataTracker _instance;
    /// <summary>
    /// Null until Initialize and again after ResetTracking. IsInitialized is derived from it, and
    /// almost every tracking method dereferences it without a check, so those methods need
    /// Initialize to have run.
    /// </summary>
    private SwrveService _swrveService;
    /// <summary>
    /// Created by OnDataLoaded. The fight, gacha, forge and message callbacks call it directly, so
    /// they need OnDataLoaded to have run first.
    /// </summary>
    private AchievementTracker _achievementTracker;

    private float _timePlayedTimestamp;

    /// <summary>
    /// Session totals from here down to _nbEncounterLevelCap live only in memory. They are reported
    /// by OnApplicationQuit and zeroed by ResetTracking.
    /// </summary>
    private int _nbEncounterSession;
    private int _nbMainEncounterSession;
    private int _nbSideEncounterSession;
    private int _nbDailyEncounterSession;
    private int _nbRandomEncounterSession;
    private int _nbEncounterLost;
    private int _nbEquipmentSwapSession;
    /// <summary>
    /// Every opened pack adds here; _nbGachaNormal, _nbGachaPremium and _nbGachaReward then split
    /// it by loot category.
    /// </summary>
    private int _nbGachaSession;
    private int _nbGachaNormal;
    private int _nbGachaPremium;
    private int _nbGachaReward;
    private int _nbIAPSession;
    private int _nbGiftClaimed;
    private int _nbBountiesCompleted;
    private int _nbBountiesClaimed;
    private int _nbSkillUpgradeSession;
    private int _nbForgeSession;
    /// <summary>
    /// Set by OnSessionStarted. It picks the loading-duration key and makes OnApplicationQuit
    /// restart the stored session count at 1.
    /// </summary>
    private bool _isNew;
    private bool _boughtIAP;
    /// <summary>
    /// Sum of the parsed IAP tracking prices from OnIAPValidated, reported only in the
    /// first-sessions event.
    /// </summary>
    private float _dollarsSpent;
    /// <summary>
    /// Total seconds of completed fights this session, uncapped here; the session-end payload caps
    /// it at 3000.
    /// </summary>
    private float _timeInFight;
    /// <summary>
    /// Counts OnEncounterLevelCap calls and is sent as ReputationBlockedInstances.
    /// </summary>
    private int _nbEncounterLevelCap;

    /// <summary>
    /// Ids of characters that levelled up or died in the current fight. OnEncounterStarted replaces
    /// both lists with new empty ones, and the per-character fight info events read them.
    /// </summary>
    private List<string> _leveledUpCharacterIds = new List<string>();
    private List<string> _deadCharacterIds = new List<string>();
    /// <summary>
    /// Set by OnPrefightOpened and kept until the next call, so every later prefight, fight and
    /// summary event reports the most recent prefight's location. Simulation also turns off the
    /// in-fight details.
    /// </summary>
    private PrefightLocation _prefightLocation;
    /// <summary>
    /// Per-fight counters from here down to _usedSpeedUp are zeroed in OnEncounterStarted and read
    /// when the fight completes.
    /// </summary>
    private int _nbFightMoves;
    private int _nbChangedTarget;
    private int _nbCombos;
    private int _nbActions;
    private int _nbTurns;
    private int _nbConnectionLinks;
    private int _nbCharacterDefeated;
    private int _nbOpponentsDefeated;
    private int _totalTilesLinked;
    /// <summary>
    /// Difficulty of the encounter against the crew, captured when the fight starts.
    /// </summary>
    private float _encounterDifficulty;
    private bool _usedSpeedUp;
    /// <summary>
    /// True when the encounter was already in the CompletedReplayable state at start.
    /// </summary>
    private bool _isReplay;
    private string _weaponId;
    /// <summary>
    /// Keyed by character Name, not Id. For a non-simulated fight it is seeded with empty Attacks
    /// for each active character, and OnConnectionLink looks characters up by name.
    /// </summary>
    private Dictionary<string, Attacks> _characterAttacks;
    /// <summary>
    /// Set by OnCheckBeforeGachaTransaction and read by the next OnGachaLootPack to report Success
    /// or Fail.
    /// </summary>
    private bool _hadEnoughCurrencyOnClick;
    private string _lootPackOptionId;
    /// <summary>
    /// Rewards payload from the last TrackEncounterReward call, kept so the multiplayer rewards
    /// event can build on it.
    /// </summary>
    private Dictionary<string, string> _lastRewardsPayload;

    private DataTracker()
    {
    }

    /// <summary>
    /// Creates the instance on first access and returns that same instance afterwards.
    /// </summary>
    public static DataTracker Instance
    {
        get
        {
            if (_instance == null)
                _instance = new DataTracker();
            return _instance;
        }
    }

    /// <summary>
    /// True only between Initialize and ResetTracking.
    /// </summary>
    public bool IsInitialized
    {
        get { return _swrveService != null; }
    }

    /// <summary>
    /// A second call while initialized does nothing, so the SceneEvent handler is registered once
    /// per service instance.
    /// </summary>
    public void Initialize()
    {
        if (!IsInitialized)
        {
            _swrveService = new SwrveService();
            // OnApplicationQuit receives every SceneEvent and filters for quit and pause itself.
            Messenger.Default.Register<SceneEvent>(this, OnApplicationQuit);
        }
    }

    public bool IsShowingDeepLink
    {
        get
        {
            // Returns false instead of throwing when the service is missing.
            if (!IsInitialized || _swrveService == null) return false;

            return _swrveService.IsShowingDeepLink;
        }
    }

    /// <summary>
    /// Does nothing when not initialized. Otherwise it stops listening to scene events, writes
    /// pending events to disk, shuts the service down and clears the session totals, so the next
    /// Initialize starts a fresh session. Per-fight counters are left for OnEncounterStarted to
    /// reset.
    /// </summary>
    public void ResetTracking()
    {
        if (_swrveService == null) return;

        Messenger.Default.Unregister<SceneEvent>(this, OnApplicationQuit);
        // The flush comes before Uninitialize and before the reference is dropped, while the
        // service can still write.
        _swrveService.FlushToDisk();
        _swrveService.Uninitialize();
        _swrveService = null;

        _nbEncounterSession = 0;
        _nbMainEncounterSession = 0;
        _nbSideEncounterSession = 0;
        _nbDailyEncounterSession = 0;
        _nbRandomEncounterSession = 0;
        _nbEncounterLost = 0;
        _nbEquipmentSwapSession = 0;
        _nbGachaSession = 0;
        _nbGachaNormal = 0;
        _nbGachaPremium = 0;
        _nbGachaReward = 0;
        _nbIAPSession = 0;
        _nbGiftClaimed = 0;
        _nbBountiesCompleted = 0;
        _nbBountiesClaimed = 0;
        _nbSkillUpgradeSession = 0;
        _nbForgeSession = 0;
        _isNew = false;
        _boughtIAP = false;
        _dollarsSpent = 0;
        _timeInFight = 0;
        _nbEncounterLevelCap = 0;
    }

    /// <summary>
    /// Each load of player data replaces any previous AchievementTracker.
    /// </summary>
    public void OnDataLoaded()
    {
        _achievementTracker = new AchievementTracker();
    }

    /// <summary>
    /// Both download events send the status enum name as the outcome.
    /// </summary>
    public void TrackFirstDownload(DownloadStatus status)
    {
        _swrveService.TrackNamedEvent(DesignCategory.Session, "DownloadFirstTimeUser", status.ToString());
    }

    /// <summary>
    /// Same as TrackFirstDownload, but under the plain Download name.
    /// </summary>
    public void TrackDownload(DownloadStatus status)
    {
        _swrveService.TrackNamedEvent(DesignCategory.Session, "Download", status.ToString());
    }

    /// <summary>
    /// Runs on both ApplicationQuit and ApplicationPause. One run of the app can therefore send the
    /// session summary several times, and each pause advances the stored session count. Other scene
    /// event types are ignored.
    /// </summary>
    private void OnApplicationQuit(SceneEvent sceneEvent)
    {
        if (sceneEvent.Type == SceneEventType.ApplicationQuit || sceneEvent.Type == SceneEventType.ApplicationPause)
        {
            // If player quits the app, but has NO crew  (pretty much only when loading is interrupted), we don't track any event.
            if (DataManager.Instance.CurrentPlayer == null
                || DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count() == 0
                || DataManager.Instance.CurrentPlayer.Inventory.GearItems.Count() == 0)
                return;

            // Session summary: seconds since startup truncated by the int cast, the in-memory
            // session counters and the player's rank.
            var sessionSummaryPayload = new Dictionary<string, string>
            {
                {DesignCategory.SessionDuration, ((int)UnityEngine.Time.realtimeSinceStartup).ToString()},
                {DesignCategory.Encounter + DesignOutcome.Count, _nbEncounterSession.ToString()},
                {DesignSubCategory.EquipItem + DesignOutcome.Count, _nbEquipmentSwapSession.ToString()},
                {DesignSubCategory.GachaPack + DesignOutcome.Count, _nbGachaSession.ToString()},
                {DesignCategory.Purchase + DesignOutcome.Count, _nbIAPSession.ToString()},
                {DesignCategory.Forge + DesignOutcome.Count, _nbForgeSession.ToString()},
                {DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString()},
            };
            _swrveService.TrackNamedEvent(DesignCategory.Session, DesignOutcome.End, sessionSummaryPayload);

            // Profile snapshot of weapon and character counts per rarity. The early return above
            // guarantees at least one crew member, which the Max over character levels needs,
            // because Max throws on an empty sequence.
            var payload = new Dictionary<string, string>
            {
                {"weapon.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Count().ToString()},
                {"character.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count().ToString()},

                {"Weapon_Common.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Common).Count().ToString()},
                {"Weapon_Uncommon.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Uncommon).Count().ToString()},
                {"Weapon_Rare.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Rare).Count().ToString()},
                {"Weapon_Epic.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Epic).Count().ToString()},
                {"Weapon_Legendary.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Legendary).Count().ToString()},
                {"Weapon_Unique.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Unique).Count().ToString()},

                {"Character_Common.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Common).Count().ToString()},
                {"Character_Uncommon.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Uncommon).Count().ToString()},
                {"Character_Rare.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Rare).Count().ToString()},
                {"Character_Epic.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Epic).Count().ToString()},
                {"Character_Legendary.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Legendary).Count().ToString()},
                {"Character_Unique.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Unique).Count().ToString()},

                {"Character.top_lvl", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Select(c=>c.Level).Max().ToString()},

                {"encounters_completed", DataManager.Instance.CurrentPlayer.Tracking.NbEncountersCompleted.ToString()},
            };
            // Sent as user properties rather than as an event.
            _swrveService.UserUpdate(payload);

            // Session numbering: a new player stores 1 and reports 1; otherwise the stored count
            // is used. For example, a new player reports session 1 and leaves 2 stored, so the
            // next non-new launch reports 2.
            int numSession = 1;
            if (_isNew)
            {
                DataManager.Instance.CurrentPlayer.Tracking.SessionCount = numSession;
            }
            else
            {
                numSession = DataManager.Instance.CurrentPlayer.Tracking.SessionCount;
            }

            // Only sessions 1 to 4 get the detailed funnel event; a stored count of 0, or of 5 and
            // above, skips it.
            if (numSession > 0 && numSession < 5)
            {
                // Caps play time at 3600 seconds and fight time at 3000. For example, 5000 seconds
                // since startup is reported as 3600.
                var stat = UnityEngine.Mathf.Min(3600, UnityEngine.Time.realtimeSinceStartup);
                var statb = UnityEngine.Mathf.Min(3000, _timeInFight);
                payload = new Dictionary<string, string>
                {
                    {"Duration", stat.ToString()},
                    {"BoughtIAP", _boughtIAP ? YN.Yes : YN.No},
                    {"DollarsSpent", _dollarsSpent.ToString()},
                    {"TutorialCompleted", DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(9) ? YN.Yes : YN.No},
                    {"DurationInFight", statb.ToString()},
                    {"EncountersFinished", _nbEncounterSession.ToString()},
                    {"NbCharacterOwned", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count().ToString()},
                    {"MainStoryFinished", _nbMainEncounterSession.ToString()},
                    {"SideQuestFinished", _nbSideEncounterSession.ToString()},
                    {"DailyQuestFinished", _nbDailyEncounterSession.ToString()},
                    {"RandomEncountersFinished", _nbRandomEncounterSession.ToString()},
                    {"LostEncounters", _nbEncounterLost.ToString()},
                    {"ReputationBlockedInstances", _nbEncounterLevelCap.ToString()},
                    {"CollectedGifts", _nbGiftClaimed.ToString()},
                    {"BountiesCompleted", _nbBountiesCompleted.ToString()},
                    {"BountiesCollected", _nbBountiesClaimed.ToString()},
                    {"PremiumGacha", _nbGachaPremium.ToString()},
                    {"NormalGacha", _nbGachaNormal.ToString()},
                    {"RewardGacha", _nbGachaReward.ToString()},
                    {"SkillUpgrades", _nbSkillUpgradeSession.ToString()},
                    {"ForgeUses", _nbForgeSession.ToString()}
                };
                // Counts 1 to 3 get their own names, and 4 is the only value left for the last
                // branch here.
                string sessionName;
                if (numSession == 1)
                    sessionName = "01_FirstSession";
                else if (numSession == 2)
                    sessionName = "02_SecondSession";
                else if (numSession == 3)
                    sessionName = "03_ThirdSession";
                else
                    sessionName = "04_FourthSession";

                _swrveService.TrackNamedEvent(DesignCategory.Session, sessionName, payload);
            }

            // Events are flushed before the session count and save are updated.
            _swrveService.FlushToDisk();
            // Stores the next session number: a new player ends with 2, and an existing player
            // with 3 stored moves to 4.
            DataManager.Instance.CurrentPlayer.Tracking.SessionCount = ++numSession;

            // Persists the updated SessionCount together with the rest of the player.
            ServiceLocator.Get<ISaveGameService>().SavePlayer(true);
        }
    }

    /// <summary>
    /// The finalizer removes every Messenger registration held by this object.
    /// </summary>
    ~DataTracker()
    {
        Messenger.Default.Unregister(this);
    }

    /// <summary>
    /// Sends the first funnel step only while no tutorial is completed; OnTutorialFunnelStep keeps
    /// it from repeating across launches. Language and country are sent only for a new player.
    /// </summary>
    public void OnSessionStarted(bool isNew, AppLaunchMethod method)
    {
        if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedCount == 0)
        {
            OnTutorialFunnelStep("Tuto.0.AppStart.a.FirstLogin");
        }
        _isNew = isNew;
        if (isNew)
        {
            _swrveService.TrackNamedEvent(DesignCategory.Session, DesignSubCategory.Language, UnityEngine.Application.systemLanguage.ToString());
            _swrveService.TrackNamedEvent(DesignCategory.Session, "Country", new Dictionary<string, string>() { { "Country", LocalizationHelper.GetCountry() } });
        }
    }

    /// <summary>
    /// Reports loading time under a key that depends on _isNew, so OnSessionStarted must come first
    /// for the first session to be told apart from later ones.
    /// </summary>
    public void OnLoadingComplete(float timeSinceStartup)
    {
        string name = _isNew
            ? DesignSubCategory.Duration + "Session1"
            : DesignSubCategory.Duration + "AllSession";
        var payload = new Dictionary<string, string>
        {
            {name, timeSinceStartup.ToString()}
        };
        _swrveService.TrackNamedEvent(DesignCategory.Session, DesignSubCategory.Loading, payload);
    }

    /// <summary>
    /// Sends the funnel step only while no tutorial is completed.
    /// </summary>
    public void OnLoadingTapToContinue()
    {
        if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedCount == 0)
        {
            OnTutorialFunnelStep("Tuto.0.AppStart.b.Tap_to_continue");
        }
    }

    /// <summary>
    /// The location enum name is sent as the payload.
    /// </summary>
    public void OnFacebookLoginTapped(FacebookLocation location)
    {
        var payload = new Dictionary<string, string> { { "Location", location.ToString() } };
        _swrveService.TrackNamedEvent(DesignCategory.Social, "Connect_to_FB_tap", payload);
    }

    /// <summary>
    /// Every login adds one to the Facebook reminder counter, whatever the platform. Any platform
    /// other than Facebook is reported as Guest.
    /// </summary>
    public void OnPlayerLogin(Platform loginType)
    {
        var player = DataManager.Instance.CurrentPlayer;

        player.Tracking.SessionCountSinceLastFacebookReminder += 1;

        if (loginType == Platform.Facebook)
            _swrveService.UserUpdate(new Dictionary<string, string> { { "LoginType", FirstDimensions.Facebook.ToString() } });
        else
            _swrveService.UserUpdate(new Dictionary<string, string> { { "LoginType", FirstDimensions.Guest.ToString() } });
    }

    /// <summary>
    /// The event name is the given name with "_tap" appended. PreviousMenu is whatever
    /// UIMainMenuComponent.ActiveMenu holds at the moment of the call.
    /// </summary>
    public void OnOpenMenuPopup(string name)
    {
        var payload = new Dictionary<string, string> { { "PreviousMenu", UIMainMenuComponent.ActiveMenu.ToString() } };
        _swrveService.TrackNamedEvent(DesignCategory.UI, name + "_tap", payload);
    }

    /// <summary>
    /// Same as OnOpenMenuPopup, with the menu enum name as the prefix.
    /// </summary>
    public void OnOpenMenu(MenuType menu)
    {
        var payload = new Dictionary<string, string> { { "PreviousMenu", UIMainMenuComponent.ActiveMenu.ToString() } };
        _swrveService.TrackNamedEvent(DesignCategory.UI, menu.ToString() + "_tap", payload);
    }

    /// <summary>
    /// The quest type goes through GetQuestTypeTrackingName, so Side gives "QuestNavigatorSpecial".
    /// </summary>
    public void OnOpenQuestNavigator(QuestType type, bool available)
    {
        var payload = new Dictionary<string, string> { { "Available", available ? YN.Yes : YN.No } };
        _swrveService.TrackNamedEvent(DesignCategory.UI, "QuestNavigator" + GetQuestTypeTrackingName(type), payload);
    }

    public void OnAchievementOpened()
    {
        _swrveService.TrackNamedEvent(DesignCategory.UI, "Achievements");
    }

	/// <summary>
	/// Must be called before OnPrefightClosed and the fight callbacks; until then the field holds
	/// the enum default.
	/// </summary>
	public void OnPrefightOpened(PrefightLocation location)
	{
		_prefightLocation = location;
	}

    /// <summary>
    /// Payment keys depend on the encounter. For a multiplayer event with a BattleCost,
    /// EnergyPayment is "0" and SoulstonePayment carries the stone cost; otherwise EnergyPayment is
    /// the encounter's energy cost and SoulstonePayment is "0". AutomatonPayment is non-zero only
    /// when the last prefight location was Simulation.
    /// </summary>
    public void OnPrefightClosed(Encounter encounter, string action)
    {
        var eventDefinition = encounter.EventInfo as MultiplayerEvent;
        var payload = new Dictionary<string, string>
        {
            {"EnterFight", action},
            {DesignSubCategory.TransactionLocation, _prefightLocation.ToString()},
            {"EnergyPayment", (eventDefinition != null && eventDefinition.BattleCost != null) ? "0" : encounter.EnergyCost.ToString()},
            {"SoulstonePayment", (eventDefinition != null && eventDefinition.BattleCost != null) ? eventDefinition.BattleCost.Stones.ToString() : "0"},
            {"AutomatonPayment", (_prefightLocation == PrefightLocation.Simulation) ? encounter.SimulationCost.ToString() : "0" },
            {"NbRefresh", DataManager.Instance.CurrentPlayer.Progression.GetRefreshRewardUseCount(encounter).ToString() }
        };
        _swrveService.TrackNamedEvent(DesignCategory.Encounter, DesignCategory.Prefight, GetQuestTypeTrackingName(encounter.Type), ShortEncounterName(encounter.Name), payload);

        // Multiplayer encounters also get their own prefight event.
        if (encounter.Type == QuestType.Multiplayer)
        {
            TrackMultiplayerPrefight(action, encounter);
        }
    }

    /// <summary>
    /// The reported cost is the entry at index useCount in the refresh costs configured for the
    /// quest type. For example, with costs [10, 20, 30] and 1 earlier use it reports 20; with 3
    /// uses, or no configuration for the type, it reports -1.
    /// </summary>
    public void OnRefreshShard(Encounter encounter, PrefightLocation location)
    {
        var refreshConfiguration = DataManager.Instance.GameConfiguration.RewardsConfiguration.RefreshCostInfos.FirstOrDefault((q) => q.QuestType == encounter.Type);
        var useCount = DataManager.Instance.CurrentPlayer.Progression.GetRefreshRewardUseCount(encounter);
        var payload = new Dictionary<string, string>
        {
            {DesignSubCategory.TransactionLocation, location.ToString()},
            {"EnergyPayment", (refreshConfiguration != null && useCount < refreshConfiguration.SoulstonesCostPerUse.Count) ? refreshConfiguration.SoulstonesCostPerUse[useCount].ToString() : "-1"},
        };
        _swrveService.TrackNamedEvent(DesignCategory.Encounter, "Refresh", GetQuestTypeTrackingName(encounter.Type), ShortEncounterName(encounter.Name), payload);
    }

    /// <summary>
    /// Counts the block toward the session total and sends the encounter's chapter keys.
    /// </summary>
    public void OnEncounterLevelCap(Encounter encounter)
    {
        _nbEncounterLevelCap++;
        var payload = new Dictionary<string, string>();
        AddChapterEncounter(encounter, payload);
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, "ImproveReputation", payload);
    }

    /// <summary>
    /// Starts a new fight. All per-fight counters and lists are reset whether or not the fight is
    /// simulated, so values from the previous fight never carry over. A simulated start sends no
    /// event, seeds no per-character attacks and does not notify achievements.
    /// </summary>
    public void OnEncounterStarted(Encounter encounter, bool fromSimulation)
    {
        _nbFightMoves = 0;
        _nbChangedTarget = 0;
        _nbCombos = 0;
        _nbActions = 0;
        _nbTurns = 0;
        _nbConnectionLinks = 0;
        _nbCharacterDefeated = 0;
        _nbOpponentsDefeated = 0;
        _totalTilesLinked = 0;
        _usedSpeedUp = false;
        _isReplay = encounter.State == EncounterState.CompletedReplayable;
        _characterAttacks = new Dictionary<string, Attacks>();

        _leveledUpCharacterIds = new List<string>();
        _deadCharacterIds = new List<string>();

        // Computed from the current crew before any in-fight change.
        _encounterDifficulty = encounter.GetBattleDifficultyAgainstCrew(DataManager.Instance.CurrentPlayer.Crew);

        if (!fromSimulation)
        {
            // This seeding is what lets OnConnectionLink index the dictionary directly. A name
            // that was not seeded here makes that indexer throw KeyNotFoundException.
            foreach (var c in DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters)
                _characterAttacks[c.Name] = new Attacks();

            // PartyPower is the sum of TotalPOW over the active characters.
            var payload = new Dictionary<string, string>
            {
                {"BattleDifficulty", _encounterDifficulty.ToString()},
                {DesignSubCategory.PartyPower, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Sum(c=>c.TotalPOW).ToString()},
            };
            _swrveService.TrackNamedEvent(DesignCategory.Encounter, GetQuestTypeTrackingName(encounter.Type), ShortEncounterName(encounter.Name), DesignOutcome.Start, payload);

            _achievementTracker.OnEncounterStarted(encounter);
        }
    }

    /// <summary>
    /// Moves, target changes and speed-up only feed the fight-completed events.
    /// </summary>
    public void OnInGameCharacterMove()
    {
        _nbFightMoves++;
    }

    public void ChangedTarget()
    {
        _nbChangedTarget++;
    }

    /// <summary>
    /// Stays true for the rest of the fight once any speed-up is used.
    /// </summary>
    public void OnSpeedUp()
    {
        _usedSpeedUp = true;
    }

    public void OnActionEnd(int nbActions)
    {
        _nbActions++;
    }

    /// <summary>
    /// Achievements are notified before the local turn count grows.
    /// </summary>
    public void OnTurnEnd()
    {
        _achievementTracker.OnTurnEnd();
        ++_nbTurns;
    }

    /// <summary>
    /// The tracker receives the running count, for example 3 on the third defeat of this fight.
    /// </summary>
    public void OnOpponentDefeated()
    {
        _nbOpponentsDefeated++;
        _achievementTracker.OnOpponentDefeated(_nbOpponentsDefeated);
    }

    /// <summary>
    /// The id is recorded so the fight info events can add the character's level after the fight.
    /// </summary>
    public void OnCharacterLevelUp(Character character)
    {
        _leveledUpCharacterIds.Add(character.Id);
        _achievementTracker.OnCharacterLevelUp(character);
    }

    public void OnAttack(bool isMelee)
    {
        _achievementTracker.OnAttack(isMelee);
    }

    public void OnPlayerProfileReceived()
    {
        _achievementTracker.OnReceivedPlayerProfile();
    }

    /// <summary>
    /// Raises a persistent player counter and also notifies achievements.
    /// </summary>
    public void OnFocusAction(TileType type)
    {
        DataManager.Instance.CurrentPlayer.Tracking.NbFocusActions++;
        _achievementTracker.OnFocusAction();
    }

    /// <summary>
    /// Each call counts one link and adds the Force of each of its connections to the tile total.
    /// For example, a call with forces 3 and 2 followed by a call with force 4 gives 9 tiles over 2
    /// links, an average of 4.5 in the fight-completed events.
    /// </summary>
    public void OnConnectionLink(ComboInfo comboInfo)
    {
        ++_nbConnectionLinks;
        foreach (var connectionInfo in comboInfo.Connections)
        {
            _totalTilesLinked += connectionInfo.Force;

            // Reads a copy of the struct, which requires the name to have been seeded in
            // OnEncounterStarted.
            var attacks = _characterAttacks[connectionInfo.CharacterComponent.Character.Name];

            // Ability types other than these four count toward the tile total but not toward any
            // single character.
            switch (connectionInfo.Type.AbilityType)
            {
                case AbilityType.AttackMelee:
                    attacks.nbActionsMelee++;
                    break;
                case AbilityType.AttackRanged:
                    attacks.nbActionsRanged++;
                    break;
                case AbilityType.Special:
                    attacks.nbActionsSpecial++;
                    break;
                case AbilityType.Faction:
                    attacks.nbActionsDefense++;
                    break;
            }

            // Writing the copy back stores the increment; without it the change would be lost,
            // because Attacks is a value type.
            _characterAttacks[connectionInfo.CharacterComponent.Character.Name] = attacks;
        }
    }

    /// <summary>
    /// Counts the combo in the persistent player total and in the per-fight total.
    /// </summary>
    public void OnCombo(ComboInfo comboInfo)
    {
        DataManager.Instance.CurrentPlayer.Tracking.NbComboActions++;
        _achievementTracker.OnCombo(comboInfo);
        _nbCombos++;
    }

    /// <summary>
    /// Counts the death for the fight and records the id for the per-character Died flag.
    /// </summary>
    public void OnCharacterDeath(Character character)
    {
        _nbCharacterDefeated++;
        _deadCharacterIds.Add(character.Id);
    }

    /// <summary>
    /// Ends a fight. It adds the real duration to the session fight time and bumps the session
    /// counters by quest type. A victory also updates persistent totals and achievements, while any
    /// other result counts as a loss. It then sends the per-character, fight, summary and reward
    /// events, the multiplayer variants, and the rank profile.
    /// </summary>
    public void OnEncounterCompleted(EncounterCompletedResult result, EncounterStatus status)
    {
        var player = DataManager.Instance.CurrentPlayer;
        // Uncapped, unlike the per-fight duration reports.
        _timeInFight += (float)result.Duration.TotalSeconds;

        // Multiplayer and any other types count only in the overall total below.
        switch (result.Encounter.Type)
        {
            case QuestType.Main:
                _nbMainEncounterSession++;
                break;
            case QuestType.Side:
                _nbSideEncounterSession++;
                break;
            case QuestType.Daily:
                _nbDailyEncounterSession++;
                break;
            case QuestType.Random:
                _nbRandomEncounterSession++;
                break;
        }
        _nbEncounterSession++;

        if (result.Victory == GameResult.Victory)
        {
            if (result.Encounter.Type == QuestType.Main)
            {
                var payload = new Dictionary<string, string> { { "encounter.last_main_mission_completed", ShortEncounterName(result.Encounter.Name) } };
                _swrveService.UserUpdate(payload);
            }

            player.Tracking.NbEncountersCompleted++;
            // A Random victory raises a persistent counter. A Main victory stores the name of the
            // database's current main encounter, read at this point, as LastMainEncounterId, which
            // OnInventoryFull later looks up.
            if (result.Encounter.Type == QuestType.Random)
            {
                player.Tracking.NbRandomEncounters++;
            }
            else if (result.Encounter.Type == QuestType.Main && DataManager.Instance.QuestDatabase.MainQuestEncounter != null)
            {
                player.Tracking.LastMainEncounterId = DataManager.Instance.QuestDatabase.MainQuestEncounter.Name; 
            }

            _achievementTracker.OnEncounterCompleted(result, GameResult.Victory);
        }
        else
            _nbEncounterLost++;

        // TrackEncounterReward must run before TrackMultiplayerRewardReceived, since it stores the
        // payload the latter copies.
        TrackCharacterFightInfo(result);
        TrackEncounterFightCompleted(result, status);
        TrackEncounterSummary(result, status);
        TrackEncounterReward(result);

        // Runs for Multiplayer encounters; the called methods then do nothing when there is no
        // MultiplayerEvent.
        if (result.Encounter.Type == QuestType.Multiplayer)
        {
            TrackMultiplayerCharacterFightInfo(result);
            TrackMultiplayerFightCompleted(result);
            TrackMultiplayerRewardReceived(result);
        }

		// New level reached?
        var payloadProfile = new Dictionary<string, string> { { "gameplay.playerlevel", DataManager.Instance.CurrentPlayer.Progression.Rank.ToString() } };
        _swrveService.UserUpdate(payloadProfile);
		// Rank is used as a 1-based index. The current name comes from Ranks[rank - 1] and the
		// next from Ranks[rank]: rank 5 of 10 reads entries 4 and 5, while rank 10 of 10 reports
		// "---" as the next name.
		if (result.PlayerReputationRankUp)
		{
		    var rank = DataManager.Instance.CurrentPlayer.Progression.Rank;
            _swrveService.UserUpdate(new Dictionary<string, string> { { "Level", rank.ToString() } });
		    var currentRankName = Localization.GetString(DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks[rank - 1].Localization.Name);
            _swrveService.UserUpdate(new Dictionary<string, string> { { "Current_Rank_Name", currentRankName } } );
            var nextRankName = "---";
            if (rank < DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.Count)
		        nextRankName = Localization.GetString(DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks[rank].Localization.Name);
            _swrveService.UserUpdate(new Dictionary<string, string> { { "Next_Rank_Name", nextRankName } });
            _swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.PlayerLevel + "Up", new Dictionary<string, string>{ {"NewRank", DataManager.Instance.CurrentPlayer.Progression.Rank.ToString()} }); 
	    }
    }

    /// <summary>
    /// Skipped entirely after a Simulation prefight. For each active character it sends Died, the
    /// four attack counts when the name was seeded, the new level if the character levelled up, and
    /// the quest type if it died.
    /// </summary>
    private void TrackCharacterFightInfo(EncounterCompletedResult result)
    {
        if (_prefightLocation != PrefightLocation.Simulation)
        {
            foreach (var c in DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters)
            {
                bool died = _deadCharacterIds.Contains(c.Id);
                bool leveledUp = _leveledUpCharacterIds.Contains(c.Id);
                var payload = new Dictionary<string, string>
                {
                    {DesignOutcome.Died, died ? YN.Yes : YN.No},
                };
                if (_characterAttacks.ContainsKey(c.Name))
                {
                    payload.Add(AbilityType.AttackMelee.ToString(), _characterAttacks[c.Name].nbActionsMelee.ToString());
                    payload.Add(AbilityType.AttackRanged.ToString(), _characterAttacks[c.Name].nbActionsRanged.ToString());
                    payload.Add(AbilityType.Faction.ToString(), _characterAttacks[c.Name].nbActionsDefense.ToString());
                    payload.Add(AbilityType.Special.ToString(), _characterAttacks[c.Name].nbActionsSpecial.ToString());
                }

                if (leveledUp)
                    payload.Add(DesignOutcome.LevelUp, c.Level.ToString());

                if(died)
                    payload.Add("DiedInType", GetQuestTypeTrackingName(result.Encounter.Type));

                _swrveService.TrackNamedEvent(DesignCategory.Character, c.Name, "FightInfo", payload);
            }
        }
    }

    /// <summary>
    /// The tutorial funnel step is sent only while the first listed tutorial id is completed and
    /// the second is not.
    /// </summary>
    private void TrackEncounterFightCompleted(EncounterCompletedResult result, EncounterStatus status)
    {
        var player = DataManager.Instance.CurrentPlayer;
        if (player.Progression.HasCompletedTutorial("657144d2-f82c-4336-8a46-8e03162e6880") && !player.Progression.HasCompletedTutorial("90ab135c-bbe7-4fab-8e07-26553b32fb9e"))
        {
            OnTutorialFunnelStep(string.Format("Tuto.Encounter_Completed.{0}", ShortEncounterName(result.Encounter.Name)));
        }

        // Abandoned fights report "Quit"; all others report the GameResult name.
        var resultText = (status == EncounterStatus.Abandoned) ? "Quit" : result.Victory.ToString();
        var duration = GetCappedEncounterDuration(result);

        int goldEarned = 0;
        int soulstonesEarned = 0;
        // Earned currency includes the bonus amounts. It is reported only for a victory with a
        // fight reward item; otherwise both values stay 0.
        if (result.Victory == GameResult.Victory && result.Rewards != null && result.Rewards.FightRewardItem != null)
        {
            goldEarned = result.Rewards.FightRewardItem.Currency.Doubloons + result.BonusGoldAmount;
            soulstonesEarned = result.Rewards.FightRewardItem.Currency.Stones + result.BonusStoneAmount;
        }
        var payload = new Dictionary<string, string>
        {
            {DesignSubCategory.Result, resultText},
            {DesignSubCategory.Duration, duration.ToString()},
            {DesignSubCategory.PlayerLevel, player.Progression.Rank.ToString()},
            {DesignSubCategory.ReputationEarned, ((result.Rewards == null || result.Rewards.ReputationReward == null) ? "0" : result.Rewards.ReputationReward.Reputation.ToString())},
            {DesignSubCategory.Replay, _isReplay ? YN.Yes : YN.No},
            {DesignSubCategory.CurrencyEarned, goldEarned.ToString()},
            {DesignSubCategory.SoulstonesEarned, soulstonesEarned.ToString()},
            {DesignSubCategory.TransactionLocation, _prefightLocation.ToString()}
        };

        // In-fight details exist only for a played fight, so results after a Simulation prefight
        // carry only the common keys.
        if (_prefightLocation != PrefightLocation.Simulation)
        {
            payload.Add("SpeedUp", _usedSpeedUp ? YN.Yes : YN.No);
            // The average is tiles divided by links as a float. With no links this is 0/0, which
            // prints as NaN.
            payload.Add(DesignSubCategory.ChainLengthAvg, ((float)_totalTilesLinked / _nbConnectionLinks).ToString());
            payload.Add(DesignSubCategory.Difficulty, _encounterDifficulty.ToString());
            payload.Add(DesignSubCategory.Combos, _nbCombos.ToString());
            payload.Add(DesignSubCategory.ChangedTarget, _nbChangedTarget > 0 ? YN.Yes : YN.No);
            payload.Add(DesignSubCategory.SpecialTilesSoftCurrency, result.NbGoldTiles.ToString());
            payload.Add(DesignSubCategory.SpecialTilesHardCurrency, result.NbStoneTiles.ToString());
            payload.Add(DesignSubCategory.SpecialTilesHealing, result.NbHealingTiles.ToString());
            payload.Add(DesignSubCategory.SpecialTilesExtraTurn, result.NbActionTiles.ToString());
            // Reports one more than the number of OnTurnEnd calls; the multiplayer fight event
            // sends the raw count.
            payload.Add(DesignSubCategory.Turns, (_nbTurns + 1).ToString());
            payload.Add(DesignCategory.Character + DesignOutcome.Died, _nbCharacterDefeated.ToString());
            payload.Add(DesignCategory.Character + DesignOutcome.Count, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count().ToString());
        }

        // Side encounters are grouped by zone and chapter, for example outcome "Special_C2". The
        // short encounter name is added under a key built from tier and result, such as
        // "Tier2Victory". For other types the short encounter name itself is the outcome.
        if (result.Encounter.Type == QuestType.Side)
        {
            payload.Add(String.Format("Tier{0}{1}", DataManager.Instance.QuestDatabase.GetTierForEncounter(result.Encounter), resultText), ShortEncounterName(result.Encounter.Name));
            var zoneName = GetQuestTypeTrackingName(result.Encounter.Type);
            var outcomeName = string.Format("{0}_{1}", zoneName, GetChapter(result.Encounter.Name));
            _swrveService.TrackNamedEvent(DesignCategory.Encounter, zoneName, outcomeName, payload);
        }
        else
            _swrveService.TrackNamedEvent(DesignCategory.Encounter, GetQuestTypeTrackingName(result.Encounter.Type), ShortEncounterName(result.Encounter.Name), payload);
    }

    /// <summary>
    /// Sends three events: a summary keyed by result with quest type and location, a per-type
    /// outcome with the chapter keys from AddChapterEncounter, and a completion event that carries
    /// the capped duration twice, once under a key that includes the chapter.
    /// </summary>
    private void TrackEncounterSummary(EncounterCompletedResult result, EncounterStatus status)
    {
        var resultText = (status == EncounterStatus.Abandoned) ? "Quit" : result.Victory.ToString();
        var duration = GetCappedEncounterDuration(result);

        var typePayload = new Dictionary<string, string>
        {
            {DesignSubCategory.Type, GetQuestTypeTrackingName(result.Encounter.Type)},
            {DesignSubCategory.TransactionLocation, _prefightLocation.ToString()}
        };
        _swrveService.TrackNamedEvent(DesignCategory.Encounter, DesignSubCategory.Summary, resultText, typePayload);

        string chapter = GetChapter(result.Encounter.Name);
        string outcomeName = string.Format("{0}_{1}", GetQuestTypeTrackingName(result.Encounter.Type), resultText);
        var chapterPayload = new Dictionary<string, string>();
        AddChapterEncounter(result.Encounter, chapterPayload);
        _swrveService.TrackNamedEvent(DesignCategory.Encounter, outcomeName, chapterPayload);
        var payload = new Dictionary<string, string>
        {
            {DesignOutcome.Outcome, resultText},
            {DesignSubCategory.Duration, duration.ToString()},
            {DesignSubCategory.Duration + chapter, duration.ToString()},
            {DesignSubCategory.TransactionLocation, _prefightLocation.ToString()}
        };
        if (result.Encounter.Type == QuestType.Side)
        {
            payload.Add(DesignSubCategory.Name, chapter);
        }
        
        _swrveService.TrackNamedEvent(DesignCategory.Encounter, DesignSubCategory.Summary, string.Format("Completed_{0}", GetQuestTypeTrackingName(result.Encounter.Type)), payload);
    }

    /// <summary>
    /// Clamps the fight length to between 30 and 240 seconds: 12 s gives 30, 95 s stays 95 and 500
    /// s gives 240.
    /// </summary>
    private float GetCappedEncounterDuration(EncounterCompletedResult result)
    {
        return UnityEngine.Mathf.Max(30f, UnityEngine.Mathf.Min(240, (float)result.Duration.TotalSeconds));
    }

    /// <summary>
    /// When there are no rewards nothing is sent, and _lastRewardsPayload keeps its previous value.
    /// </summary>
    private void TrackEncounterReward(EncounterCompletedResult result)
    {
        if (result.Rewards == null)
            return;

        var payload = GetRewardsPayload(result);
        _lastRewardsPayload = payload;
        _swrveService.TrackNamedEvent(DesignCategory.Encounter, GetQuestTypeTrackingName(result.Encounter.Type), ShortEncounterName(result.Encounter.Name), payload);
    }

    /// <summary>
    /// Replays the prefight and fight flow with a synthetic won result, so a simulated encounter
    /// appears in the same events as a played one. OnPrefightOpened runs first so that the later
    /// steps see the Simulation location.
    /// </summary>
    public void OnSimulation(Encounter encounter, PlayerEncounterRewardsInfo.ReputationRewards reputationReward, EncounterEndResult endResult)
    {
        OnPrefightOpened(PrefightLocation.Simulation);
        OnPrefightClosed(encounter, DesignOutcome.Start);

        DataManager.Instance.SetLastEncounterPlayed(encounter);

        OnEncounterStarted(encounter, true);
        
        // The end result's reputation and rank reward are written into the caller's reward object
        // before it is wrapped.
        reputationReward.NewRankRewardItem = endResult.NewRankReward;
        reputationReward.Reputation = endResult.ReputationEarned;
        // Rank-up is flagged when the reward's PreviousRank differs from the player's current
        // rank.
        var final = new EncounterCompletedResult
        {
            Encounter = encounter,
            Rating = 3,
            PlayerReputationRankUp = !(reputationReward.PreviousRank == DataManager.Instance.CurrentPlayer.Progression.Rank),
            Victory = GameResult.Victory,
            Rewards = new PlayerEncounterRewardsInfo { ReputationReward = reputationReward, FightRewardItem = endResult.RewardItem },
            WasReplay = true,
        };
        OnEncounterCompleted(final, EncounterStatus.Won);
    }

    /// <summary>
    /// Builds the reward payload, with side effects. When a fight reward or rank reward includes
    /// character shards, it increments the player's per-encounter counters before reading them, so
    /// calling it twice for one result counts twice. Currency values stay 0 unless the result is a
    /// victory with a fight reward item.
    /// </summary>
    private Dictionary<string, string> GetRewardsPayload(EncounterCompletedResult result)
    {
        var goldEarned = 0;
        var stonesEarned = 0;
        var itemEarned = 0;
        var keysEarned = 0;
        var nbMedalEarned = 0;
        string characterRewardName = null;
        // Requires result.Rewards to be non-null, which TrackEncounterReward checks before
        // calling.
        if (result.Victory == GameResult.Victory && result.Rewards.FightRewardItem != null)
        {
            goldEarned = result.Rewards.FightRewardItem.Currency.Doubloons + result.BonusGoldAmount;
            stonesEarned = result.Rewards.FightRewardItem.Currency.Stones + result.BonusStoneAmount;
            itemEarned = result.Rewards.FightRewardItem.Currency.Automaton;
            nbMedalEarned = result.Rewards.FightRewardItem.Currency.Medals;
            // Keys are the sum over all custom currencies whose tracking name contains "key" in
            // any letter case.
            keysEarned = result.Rewards.FightRewardItem.Currency.CustomCurrencies.Where(c => c.Key.TrackingName.ToLower().Contains("key")).Select(c => c.Value).Sum();
            // Only the first shard item is reported.
            var characterShardRewardItem =
                result.Rewards.FightRewardItem.CharacterShardItems.FirstOrDefault();
            if (characterShardRewardItem != null)
            {
                characterRewardName = characterShardRewardItem.Character.Name;
            }
        }

        string characterRankRewardName = null;
        if (result.Victory == GameResult.Victory && result.Rewards.ReputationReward != null && result.Rewards.ReputationReward.NewRankRewardItem != null)
        {
            var characterShardRewardItem = result.Rewards.ReputationReward.NewRankRewardItem.CharacterShardItems.FirstOrDefault();
            if (characterShardRewardItem != null)
            {
                characterRankRewardName = characterShardRewardItem.Character.Name;
            }
        }

        var payload = new Dictionary<string, string>
        {
            {"SoulstoneReward", stonesEarned.ToString()},
            {"DoubloonsReward", goldEarned.ToString()},
            {"AutomatonReward", itemEarned.ToString()},
            {"KeysRewards", keysEarned.ToString()},
            {"XpReward", result.Rewards.TotalXpEarned.ToString()},
        };
        // Medals are included for multiplayer fights only.
        if (result.Encounter.Type == QuestType.Multiplayer)
        {
            payload.Add("Medals", nbMedalEarned.ToString());
        }

        if (!String.IsNullOrEmpty(characterRewardName))
        {
            payload.Add("EncounterCompletionReward", characterRewardName);
            DataManager.Instance.CurrentPlayer.Tracking.IncreaseNbEncounterCompletionReward(result.Encounter.Id);
            payload.Add("NbEncounterCompletionReward", DataManager.Instance.CurrentPlayer.Tracking.Item.NbEncounterCompletionReward[result.Encounter.Id].ToString());
        }
        if (!String.IsNullOrEmpty(characterRankRewardName))
        {
            payload.Add("RankIncreaseReward", characterRankRewardName);
            DataManager.Instance.CurrentPlayer.Tracking.IncreaseNbRankIncreaseReward(result.Encounter.Id);
            payload.Add("NbRankIncreaseReward", DataManager.Instance.CurrentPlayer.Tracking.Item.NbRankIncreaseReward[result.Encounter.Id].ToString());
        }
        return payload;
    }

    /// <summary>
    /// Does nothing for encounters without a MultiplayerEvent. PositionRanking is Rank + 1, so a
    /// Rank of 0 is sent as 1.
    /// </summary>
    private void TrackMultiplayerPrefight(string action, Encounter encounter)
    {
        var eventDefinition = encounter.EventInfo as MultiplayerEvent;
        if (eventDefinition == null) return;

        var payload = new Dictionary<string, string>()
        {
        	{"EnterFight", action},
        	{"EnergyPayment", "0"},
        	{"NbRefresh", DataManager.Instance.CurrentPlayer.Progression.GetRefreshRewardUseCount(encounter).ToString()},
        	{"SoulstonePayment", (eventDefinition.BattleCost != null) ? eventDefinition.BattleCost.Stones.ToString() : "0"},
        	{DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString()},
        	{"PositionRanking", (eventDefinition.Rank+1).ToString()},
            {DesignSubCategory.Room, eventDefinition.AssignedRoomId.ToString()},
        };

        _swrveService.TrackNamedEvent(DesignCategory.Multiplayer, DesignCategory.Prefight, payload);
    }

    /// <summary>
    /// Both ChangedTarget and CharacterChange carry the raw target-change count here, where the
    /// non-multiplayer fight event sends a Yes/No flag. PositionRanking is NewRank as given.
    /// </summary>
    private void TrackMultiplayerFightCompleted(EncounterCompletedResult result)
    {
        var eventDefinition = result.Encounter.EventInfo as MultiplayerEvent;
        if(eventDefinition == null)
            return;

        var payload = new Dictionary<string, string>
        {
            {DesignSubCategory.ChainLengthAvg, ((float)_totalTilesLinked / _nbConnectionLinks).ToString()},
            {DesignSubCategory.ChangedTarget, _nbChangedTarget.ToString()},
            {DesignSubCategory.CharacterChange, _nbChangedTarget.ToString()},
            {"CharacterCount", DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count().ToString()},
            {"CharacterDied", _nbCharacterDefeated.ToString()},
            {DesignSubCategory.Combos, _nbCombos.ToString()},
            {DesignSubCategory.Difficulty, _encounterDifficulty.ToString()},
            {DesignSubCategory.Duration, GetCappedEncounterDuration(result).ToString()},
            {DesignSubCategory.Moves, _nbFightMoves.ToString()},
            {DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString()},
            {DesignSubCategory.Result, result.Victory.ToString()},
            {DesignSubCategory.Turns, _nbTurns.ToString()},
            {"PositionRanking", result.MultiplayerRewards.NewRank.ToString()},
            {"SpeedUp", _usedSpeedUp ? YN.Yes : YN.No},
            {DesignSubCategory.PartyPower, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Sum(c=>c.TotalPOW).ToString()},
            {DesignSubCategory.Room, eventDefinition.AssignedRoomId.ToString()},
        };
        _swrveService.TrackNamedEvent(DesignCategory.Multiplayer, "Fight", payload);
    }

    /// <summary>
    /// Like TrackCharacterFightInfo, but under the Multiplayer category, with rank, level, room and
    /// ranking added, and without the Simulation check.
    /// </summary>
    private void TrackMultiplayerCharacterFightInfo(EncounterCompletedResult result)
    {
        var eventDefinition = result.Encounter.EventInfo as MultiplayerEvent;
        if (eventDefinition == null) return;
        
        foreach (var c in DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters)
        {
            bool died = _deadCharacterIds.Contains(c.Id);
            bool leveledUp = _leveledUpCharacterIds.Contains(c.Id);
            var payload = new Dictionary<string, string>
            {
                {DesignOutcome.Died, died ? YN.Yes : YN.No},
                {DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString()},
                {"CharacterLevel", c.Level.ToString()},
                {DesignSubCategory.Room, eventDefinition.AssignedRoomId.ToString()},
                {"PositionRanking", result.MultiplayerRewards.NewRank.ToString()},
            };
            if(_characterAttacks.ContainsKey(c.Name))
            {
                payload.Add(AbilityType.AttackMelee.ToString(),     _characterAttacks[c.Name].nbActionsMelee.ToString());
                payload.Add(AbilityType.AttackRanged.ToString(),    _characterAttacks[c.Name].nbActionsRanged.ToString());
                payload.Add(AbilityType.Faction.ToString(),         _characterAttacks[c.Name].nbActionsDefense.ToString());
                payload.Add(AbilityType.Special.ToString(),         _characterAttacks[c.Name].nbActionsSpecial.ToString());
            }

            if(leveledUp)
                payload.Add(DesignOutcome.LevelUp, c.Level.ToString());
                    
            _swrveService.TrackNamedEvent(DesignCategory.Multiplayer, c.Name, "FightInfo", payload);
        }
    }

    /// <summary>
    /// Extends the stored reward payload with ranking, rank, team and party power. Adding to a new
    /// dictionary leaves _lastRewardsPayload itself unchanged.
    /// </summary>
    private void TrackMultiplayerRewardReceived(EncounterCompletedResult result)
    {
        var eventDefinition = result.Encounter.EventInfo as MultiplayerEvent;
        if (eventDefinition == null) return;

        if (result.Rewards == null) return;

        // Copies the payload built by TrackEncounterReward, which already increased the reward counters.
        var payload = new Dictionary<string, string>(_lastRewardsPayload);
        payload.Add("PositionRanking", result.MultiplayerRewards.NewRank.ToString());
        payload.Add(DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString());
        payload.Add("Team", GetPlayerTeam());
        payload.Add(DesignSubCategory.PartyPower, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Sum(c=>c.TotalPOW).ToString());

        _swrveService.TrackNamedEvent(DesignCategory.Multiplayer, DesignOutcome.Fight, "Rewards", payload);
    }

    /// <summary>
    /// Only battles at or beyond the number of entries in the first cost list are reported, and the
    /// refresh number counts from 1. With 3 entries, 3 battles played gives 1 and 5 gives 3.
    /// </summary>
    public void OnMultiplayerFightPaid(MultiplayerEvent mpEvent)
    {
		if(mpEvent == null)
			return;
		
	    if(mpEvent.BattlesPlayed < mpEvent.Data.Costs[0].Count)
	        return;
		
	    int clientNumber = mpEvent.BattlesPlayed - mpEvent.Data.Costs[0].Count + 1;
		
        var payload = new Dictionary<string, string>
        {
        	{"PositionRanking", (mpEvent.Rank+1).ToString()},
        	{DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString()},
        	{"NbRefresh", clientNumber.ToString()},
        };
        _swrveService.TrackNamedEvent(DesignCategory.Multiplayer, DesignOutcome.Fight, "Refresh", payload);
    }

    /// <summary>
    /// A null reward leaves all currency amounts at 0, and XP is always "0". PositionRanking is
    /// status.Rank as given.
    /// </summary>
    public void OnClaimMultiplayerReward(MultiplayerEventStatus status, Reward reward)
    {
        int goldEarned = 0;
        int soulstonesEarned = 0;
        int itemEarned = 0;
        int nbMedalEarned = 0;
        int keysEarned = 0;
        if (reward != null)
        {
            goldEarned = reward.Currency.Doubloons;
            soulstonesEarned = reward.Currency.Stones;
            itemEarned = reward.Currency.Automaton;
            nbMedalEarned = reward.Currency.Medals;
            keysEarned = reward.Currency.CustomCurrencies.Where(c => c.Key.TrackingName.ToLower().Contains("key")).Select(c => c.Value).Sum();
        }

        var payload = new Dictionary<string, string>
        {
            {"PositionRanking", status.Rank.ToString()},
            {DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString()},
            {"SoulstoneReward", soulstonesEarned.ToString()},
            {"DoubloonsReward", goldEarned.ToString()},
            {"AutomatonReward", itemEarned.ToString()},
            {"XpReward", "0"},
            {"KeysRewards", keysEarned.ToString()},
            {"MedalsReward", nbMedalEarned.ToString()},
        };

        _swrveService.TrackNamedEvent(DesignCategory.Multiplayer, "Event", "Rewards", payload);
    }

    /// <summary>
    /// Names are sorted, so the same team always yields the same string, for example "A,B,C".
    /// </summary>
    private string GetPlayerTeam()
    {
        string[] characterNames = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.OrderBy(c => c.Name).Select(c => c.Name).ToArray();
        return string.Join(",", characterNames);
    }

    /// <summary>
    /// Adds chapter keys by quest type. A main encounter reports its own chapter and its name under
    /// "{chapter}_{Name key}". A side encounter reports the current main chapter, its own chapter
    /// token as family and its name under that token. A random encounter reports only the current
    /// main chapter, and other types add nothing. The literal "C4" is used when there is no current
    /// main encounter.
    /// </summary>
    private void AddChapterEncounter(Encounter encounter, Dictionary<string, string> payload)
    {
        string encounterName = ShortEncounterName(encounter.Name);
        string encounterTracking = GetChapter(encounter.Name);
        string currentChapter = "C4";
        if (DataManager.Instance.QuestDatabase.MainQuestEncounter != null)
        {
            currentChapter = GetChapter(DataManager.Instance.QuestDatabase.MainQuestEncounter.Name);
        }
        if (encounter.Type == QuestType.Main)
        {
            payload.Add(DesignSubCategory.Chapter, encounterTracking);
            payload.Add(string.Format("{0}_{1}", encounterTracking, DesignSubCategory.Name), encounterName);
        }
        else if (encounter.Type == QuestType.Side)
        {
            payload.Add(DesignSubCategory.Chapter, currentChapter);
            payload.Add(DesignSubCategory.SideQuestFamily, encounterTracking);
            payload.Add(encounterTracking, encounterName);
        }
        else if (encounter.Type == QuestType.Random)
        {
            payload.Add(DesignSubCategory.Chapter, currentChapter);
        }
    }

    /// <summary>
    /// Returns the third underscore-separated token: "Encounter_Main_C2_05" gives "C2", and a name
    /// with fewer than three tokens gives "Undefined".
    /// </summary>
    private string GetChapter(string encounterName)
    {
        var encounterTokens = encounterName.Split(new char[] { '_' });
        string encounterTracking = "Undefined";
        if (encounterTokens.Length > 2)
            encounterTracking = encounterTokens[2];
        return encounterTracking;
    }

    /// <summary>
    /// Random is reported as "Bonus", Side as "Special", and every other type by its enum name.
    /// </summary>
    private string GetQuestTypeTrackingName(QuestType type)
    {
        if (type == QuestType.Random)
        {
            return "Bonus";
        }
        if (type == QuestType.Side)
        {
            return "Special";
        }

        return type.ToString();
    }

    /// <summary>
    /// Only the session total changes; the value is sent when the session ends.
    /// </summary>
    public void OnEquipmentModification()
    {
        _nbEquipmentSwapSession++;
    }

    /// <summary>
    /// Character screen events send the character name under the Name key.
    /// </summary>
    public void OnEquipBest(Character character)
    {
        var payload = new Dictionary<string, string>() { { DesignSubCategory.Name, character.Name } };
        _swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, DesignSubCategory.EquipBest, payload);
    }

    /// <summary>
    /// The event name is "Tap" followed by the gear type name.
    /// </summary>
    public void OnTapWeaponType(Character character, GearType type)
    {
        var payload = new Dictionary<string, string>() { { DesignSubCategory.Name, character.Name } };
        _swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "Tap" + type.ToString(), payload);
    }

    /// <summary>
    /// The event name is "Switch" followed by the gear type name.
    /// </summary>
    public void OnSwitchWeapon(Character character, Lorrorio.SabersEdge.Data.GearType type)
    {
        var payload = new Dictionary<string, string>() { { DesignSubCategory.Name, character.Name } };
        _swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "Switch" + type.ToString(), payload);
    }

    /// <summary>
    /// Counts the upgrade for the session and sends the skill type and new level.
    /// </summary>
    public void OnSkillUpgrade(Character character, AbilityType type, int level)
    {
        _nbSkillUpgradeSession++;
        var payload = new Dictionary<string, string> { { DesignSubCategory.Name, character.Name }, { "SkillType", type.ToString() }, { "SkillLevel", level.ToString() } };
        _swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "SkillLevelUp", payload);
    }

    /// <summary>
    /// Sends the character's rarity as read at call time.
    /// </summary>
    public void OnRarityLevelUp(Character character)
    {
        var payload = new Dictionary<string, string> { { DesignSubCategory.Name, character.Name }, { "NewRarityLevel", character.Rarity.ToString() } };
        _swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "RarityLevelUp", payload);
    }

    public void OnGearSet(Character character)
    {
        var payload = new Dictionary<string, string> { { "CharacterName", character.Name }, { "NewGearSetLevel", character.GearSetLevel.ToString() } };
        _swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "GearSetUpgrade", payload);
    }

    public void OnEnterBountyScreen(bool hasNotifier)
    {
        var payload = new Dictionary<string, string> { { "BadgeActive", hasNotifier ? YN.Yes : YN.No } };
        _swrveService.TrackNamedEvent(DesignCategory.UI, "DailyBounties", payload);
    }

    /// <summary>
    /// Only counted here; the bounty itself is sent when it is claimed.
    /// </summary>
    public void OnBountyCompleted(DailyBounty bounty)
    {
        ++_nbBountiesCompleted;
    }

    public void OnBountyClaimed(DailyBounty bounty)
    {
        // prepare bounty name
        string bountyDesignName = GetBountyName(bounty);
        var payload = new Dictionary<string, string> { { DesignSubCategory.Name, bountyDesignName } };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, "DailyBountiesCollected", payload);

        ++_nbBountiesClaimed;
    }

    /// <summary>
    /// Strips fixed substrings from the bounty type's class name, so a class named
    /// DailyBountyWinFightsData gives "WinFights".
    /// </summary>
    private string GetBountyName(DailyBounty bounty)
    {
        return bounty.DailyBountyType.GetType().Name.Replace("DailyBounty", string.Empty).Replace("Type", string.Empty).Replace("Data", string.Empty).Replace("_", string.Empty);
    }

    #region GACHA

    /// <summary>
    /// A free transaction always counts as having enough currency. This must run before
    /// OnGachaLootPack.
    /// </summary>
    public void OnCheckBeforeGachaTransaction(Currency cost, bool isFree)
    {
        _hadEnoughCurrencyOnClick = isFree ? true : DataManager.Instance.CurrentPlayer.Inventory.HasCurrency(cost);
    }

    /// <summary>
    /// Looks up LastMainEncounterId in the first non-deprecated main quest. First throws
    /// InvalidOperationException when there is no such quest, and nothing is sent if the stored id
    /// matches none of its encounters.
    /// </summary>
    public void OnInventoryFull()
    {
        Encounter lastMainEncounter = DataManager.Instance.QuestDatabase.Quests
                .First(q => q.Deprecated == false && q.Type == QuestType.Main).Encounters.FirstOrDefault(e => e.Name == DataManager.Instance.CurrentPlayer.Tracking.LastMainEncounterId);
        if (lastMainEncounter != null)
        {
            var payload = new Dictionary<string, string>();
            AddChapterEncounter(lastMainEncounter, payload);
            _swrveService.TrackNamedEvent(DesignSubCategory.Messages, "InventoryFull", payload);
        }
    }

    /// <summary>
    /// Counts the open for the session and in the persistent per-pack count, which is sent as
    /// "{pack}.Collected". Categories other than the three below add only to the session total.
    /// </summary>
    public void OnGachaLootPack(LootPack pack, LootPackOption option, bool expectedFree)
    {
        ++_nbGachaSession;

        DataManager.Instance.CurrentPlayer.Tracking.IncreaseLootPackPurchaseCount(pack);
        _swrveService.UserUpdate(new Dictionary<string, string> { { pack.Name + ".Collected", DataManager.Instance.CurrentPlayer.Tracking.Item.PurchaseCountPerLootPack[pack.Name].ToString() } });

        switch (pack.LootCategory)
        {
            case LootCategory.Standard: _nbGachaNormal++; break;
            case LootCategory.Premium: _nbGachaPremium++; break;

            case LootCategory.Reward: _nbGachaReward++; break;
        }

        // Free opens are reported as "Free" instead of the pack's category.
        var name = expectedFree ? "Free" : pack.LootCategory.ToString();
        var payloadReward = new Dictionary<string, string>() { 
            { DesignOutcome.Outcome, _hadEnoughCurrencyOnClick ? DesignOutcome.Success : DesignOutcome.Fail },
            { "Multiplier", option.Reward.Count.ToString() }
        };
        // Finds the 1-based offer slot: the option's position in the default list, else in the
        // reengagement list, with the special option forced to slot 1. The second default option,
        // for example, gives "Multiplier2". An option found in no list adds no slot key.
        var index = pack.DefaultOptionIds.FindIndex((optionId) => optionId == option.Id);
        if(index == -1)
        {
            index = pack.ReengagementOptionIds.FindIndex((optionId) => optionId == option.Id); // if not found in default, search in alternate
            if(pack.SpecialOptionId == option.Id)
                index = 0; // put offer1 for replacement option
        }
        if(index != -1)
        {
            payloadReward.Add(String.Format("Multiplier{0}", index+1), _hadEnoughCurrencyOnClick ? DesignOutcome.Success : DesignOutcome.Fail);
        }
        _swrveService.TrackNamedEvent(DesignCategory.Gacha, name, pack.Name, payloadReward);
    }

    /// <summary>
    /// Duplicate means the crew already has the character. Unlock means the shards are ready for an
    /// upgrade and the character is not yet in the crew. A character loot resets the count of loots
    /// since the last character, while a gear loot raises it.
    /// </summary>
    public void OnGachaLoot(CharacterShards characterShards, LootPack pack, LootPackOption option)
    {
        string packName = GetLootPackTableTrackingName(pack, option);
        bool isDuplicate = DataManager.Instance.CurrentPlayer.Crew.HasCharacter(characterShards.Character);
        bool isUnlock = characterShards.Character.IsReadyToShardUpgrade() && !characterShards.Character.InCrew;
        OnGachaLoot(packName, characterShards.Character.Name, "Hero", characterShards.Character.Rarity, isDuplicate, isUnlock);

        DataManager.Instance.CurrentPlayer.Tracking.NbGachaLootSinceLastCharacter = 0;
    }

    public void OnGachaLoot(Gear gear, LootPack pack, LootPackOption option)
    {
        string packName = GetLootPackTableTrackingName(pack, option);
        // Gear counts as a duplicate when any owned item has the same weapon type id and rarity.
        bool isDuplicate = DataManager.Instance.CurrentPlayer.Inventory.GearItems.Any(g => g.WeaponTypeId == gear.WeaponType.Id && g.Rarity == gear.RarityLevel);
        OnGachaLoot(packName, gear.WeaponType.Name, LootType.Gear.ToString(), gear.RarityLevel, isDuplicate);

        DataManager.Instance.CurrentPlayer.Tracking.NbGachaLootSinceLastCharacter++;
    }

    /// <summary>
    /// Shared path for both loot kinds: it updates the persistent loot counters by rarity, then
    /// sends three GachaResult events. Rare and Epic both count toward NbGachaEpicItemLoot, while
    /// Uncommon and Unique raise only the overall total.
    /// </summary>
    void OnGachaLoot(string packName, string name, string type, RarityLevel rarity, bool duplicate, bool unlock = false)
    {
        DataManager.Instance.CurrentPlayer.Tracking.NbGachaLoot++;
        if (rarity == RarityLevel.Common)
            DataManager.Instance.CurrentPlayer.Tracking.NbGachaCommonItemLoot++;
        if (rarity == RarityLevel.Legendary)
            DataManager.Instance.CurrentPlayer.Tracking.NbGachaLegendaryLoot++;
        if (rarity == RarityLevel.Rare || rarity == RarityLevel.Epic)
            DataManager.Instance.CurrentPlayer.Tracking.NbGachaEpicItemLoot++;

        string outcome = string.Format("Any{0}", type);
        string yesno = duplicate ? YN.Yes : YN.No;
        string unlockText = unlock ? YN.Yes : YN.No;
        var payloadDim = new Dictionary<string, string>()
        {
            { DesignSubCategory.Name, name },
            { DesignSubCategory.Rarity, rarity.ToString() },
            { DesignSubCategory.Duplicate, yesno },
            { rarity.ToString(), name },
            { DesignOutcome.Unlock, unlockText },
            { DesignSubCategory.GachaPack, packName }
        };
        _swrveService.TrackNamedEvent(DesignSubCategory.GachaResult, outcome, payloadDim);

        var payload = new Dictionary<string, string>() { { DesignSubCategory.GachaPack, packName }, { DesignSubCategory.Name, name }, { DesignSubCategory.Duplicate, yesno } };
        // The rarity segment is the enum value plus one followed by the rarity name, so an enum
        // value of 2 gives a "3" prefix.
        _swrveService.TrackNamedEvent(DesignSubCategory.GachaResult, type, string.Format("{0}{1}", (int)rarity + 1, rarity.ToString()), outcome, payload);

        var payloadRarity = new Dictionary<string, string>()
        {
            { DesignSubCategory.GachaPack, packName }, { DesignSubCategory.Rarity, rarity.ToString() }, { DesignSubCategory.Duplicate, yesno }
        };
        // Gear reports the unlock flag under "Usable", characters under Unlock.
        if (type == LootType.Gear.ToString())
            payloadRarity.Add("Usable", unlockText);
        else
            payloadRarity.Add(DesignOutcome.Unlock, unlockText);
        _swrveService.TrackNamedEvent(DesignSubCategory.GachaResult, type, name, payloadRarity);

        _achievementTracker.OnGachaLoot();
    }

    /// <summary>
    /// For example, pack "Starter" with an option rewarding 10 items gives "Starterx10".
    /// </summary>
    private string GetLootPackTableTrackingName(LootPack pack, LootPackOption option)
    {
        return string.Format("{0}x{1}", pack.Name, option.Reward.Count);
    }

    /// <summary>
    /// "Clicked" when opened from the button, "Organic" otherwise.
    /// </summary>
    public void OnPromotionOpened(bool openedFromButton)
    {
        var payload = new Dictionary<string, string>() { { "Source", openedFromButton ? "Clicked" : "Organic" } };
        _swrveService.TrackNamedEvent(DesignCategory.Promotions, DesignSubCategory.Opened, payload);
    }

    /// <summary>
    /// "View" whenever no purchase was attempted; otherwise "Success" or "Fail" by outcome.
    /// </summary>
    public void OnPromotionClosed(Promotion promotion, bool triedToPurchase, bool purchasedSuccessfully)
    {
        string status;
        if (triedToPurchase && !purchasedSuccessfully)
            status = "Fail";
        else if (triedToPurchase && purchasedSuccessfully)
            status = "Success";
        else
            status = "View";
        var payload = new Dictionary<string, string>() { { "Status", status }, { "Type", promotion.Data.VisualType.ToString() } };
        _swrveService.TrackNamedEvent(DesignCategory.Promotions, DesignSubCategory.Closed, payload);
    }

    /// <summary>
    /// The SKU and the result enum name form the event path.
    /// </summary>
    public void OnIAPAttempt(IAPItem iapItem, PurchaseInfo info, ResultStatus result)
    {
        _swrveService.TrackNamedEvent(DesignCategory.Purchase, "IAP", iapItem.SKU, result.ToString());
    }

    /// <summary>
    /// The AppsFlyer purchase event is skipped when any configured connect id equals "submission",
    /// ignoring case. The purchase is then counted for the session.
    /// </summary>
    public void OnIAPValidated(IAPItem iapItem, PurchaseInfo info)
    {
        if (!BuildInfo.ServiceConnectIdList(ServiceId.LorrorioGameGateway, ConfiguredItem.app).Any(connectId => connectId.ToLower() == "submission"))
            AppsFlyer.trackRichEvent("af_purchase", new Dictionary<String, String>{{"af_revenue",iapItem.TrackingPrice.ToString()},{"af_currency",iapItem.TrackingCurrencyCode},{"af_content_id",iapItem.SKU}});
        
        var player = DataManager.Instance.CurrentPlayer;
        _boughtIAP = true;
        ++_nbIAPSession;
        
        float val;
        // The tracking price is read in the invariant culture, whatever the device's locale. An
        // unparsable price adds nothing to _dollarsSpent.
        if (float.TryParse(iapItem.TrackingPrice, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
            _dollarsSpent += val;

        // Only positive stone and doubloon amounts are added to the lifetime purchase totals.
        if (iapItem.Reward!=null)
        {
            if (iapItem.Reward.Currency.Stones > 0)
                player.Tracking.TotalHardCurrencyPurchased += iapItem.Reward.Currency.Stones;

            if (iapItem.Reward.Currency.Doubloons > 0)
                player.Tracking.TotalSoftCurrencyPurchased += iapItem.Reward.Currency.Doubloons;
        }

        // Tracking data is saved only on the first purchase of each item id.
        if (!player.Tracking.IapPurchasedAtLeastOnceContains(iapItem.Id))
        {
            player.Tracking.IapPurchasedAtLeastOnceAdd(iapItem.Id);
            ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();
        }
    }

    #endregion

    #region Forge

    /// <summary>
    /// Only successful forges are counted or sent; other results do nothing.
    /// </summary>
    public void OnForge(Gear gear, int nbMaterials, bool isUpgrade, ResultType result)
    {
        if (result == ResultType.Success)
        {
            ++_nbForgeSession;
            DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned++;
            var payload = new Dictionary<string, string>
            {
                {DesignSubCategory.Materials, nbMaterials.ToString()},
                {DesignSubCategory.WeaponType, gear.WeaponType.Name},
                {DesignSubCategory.Rarity, gear.RarityLevel.ToString()},
                {DesignSubCategory.Result, result.ToString()}
            };
            _swrveService.TrackNamedEvent(DesignCategory.Forge, "ItemForged", payload);

            // ItemLevelUp
            if (isUpgrade)
            {
                // The level-up event also stores the weapon name under a key named after its
                // rarity.
                var payloadDim = new Dictionary<string, string> { { DesignSubCategory.WeaponType, gear.WeaponType.Name }, { DesignSubCategory.Rarity, gear.RarityLevel.ToString() },
                    { gear.RarityLevel.ToString(), gear.WeaponType.Name }};
                _swrveService.TrackNamedEvent(DesignCategory.Forge, "ItemLevelUp", payloadDim);
            }

            _achievementTracker.OnForge(gear);
        }
    }
    #endregion

    #region Funnel Steps
    /// <summary>
    /// Each tracking id is sent at most once per player, because sent ids are stored in persistent
    /// tracking data.
    /// </summary>
    public void OnTutorialFunnelStep(String trackingId)
    {
        if (!DataManager.Instance.CurrentPlayer.Tracking.TrackedTutorialStepsContains(trackingId))
        {
            _swrveService.TrackNamedEvent(DesignCategory.Tutorial, trackingId);
            DataManager.Instance.CurrentPlayer.Tracking.TrackedTutorialStepsAdd(trackingId);
        }
    }
    public void OnStoryStep(String trackingId)
    {
    }
    #endregion

    #region Actions
    /// <summary>
    /// Reports how many fights were completed this session when energy ran out.
    /// </summary>
    public void OnNotEnoughEnergy()
    {
        var payload = new Dictionary<string, string>() { { "NbFightsSession", _nbEncounterSession.ToString() } };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, "NotEnoughEnergy", payload);
    }

    /// <summary>
    /// The popup events send the player action enum name.
    /// </summary>
    public void OnInsufficientDoubloonsPopup(PlayerAction action)
    {
        var payload = new Dictionary<string, string>() { { DesignSubCategory.Action, action.ToString() } };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.DoubloonsExchange, payload);
    }

    public void OnInsufficientStonesPopup(PlayerAction action)
    {
        var payload = new Dictionary<string, string>() { { DesignSubCategory.Action, action.ToString() } };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.StonesExchange, payload);
    }

    public void OnRateMe(PlayerAction action)
    {
        var payload = new Dictionary<string, string>() { { DesignSubCategory.Action, action.ToString() } };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.RateMe, payload);
    }

    public void OnInviteFriend()
    {

    }
    #endregion

    #region Messages
    /// <summary>
    /// Message events use the message type name as the event segment.
    /// </summary>
    public void OnViewMessage(MessageType type)
    {
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, type.ToString(), DesignOutcome.View);
    }

    /// <summary>
    /// Each claim counts toward the session's collected gifts.
    /// </summary>
    public void OnClaimMessage(Message message)
    {
        ++_nbGiftClaimed;
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, message.Type.ToString(), "Claim");
        
        _achievementTracker.OnClaimMessage(message);
    }

    public void OnCloseMessage(MessageType type)
    {
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, type.ToString(), PlayerAction.Dismiss.ToString());
    }

    public void OnDeleteMessage(MessageType type)
    {
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, type.ToString(), PlayerAction.Delete.ToString());
    }
    #endregion

    #region World
    public void OnEnterWorldMapSequenceOver()
    {
        _swrveService.TrackNamedEvent(DesignSubCategory.World, DesignOutcome.View);
    }
    #endregion

    #region Daily Reward
    /// <summary>
    /// Sends the day number that was collected.
    /// </summary>
    public void OnDailyReward(int dayCollected)
    {
        var payload = new Dictionary<string, string>() { { "DayCollected", dayCollected.ToString() } };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.DailyReward, payload);
    }
    #endregion

    #region Banner
    /// <summary>
    /// For side-quest and daily announcements with a non-empty ValueId, the name of the quest whose
    /// Id matches is used. Otherwise, or when no quest matches, the announcement type name is used.
    /// </summary>
    public void OnBannerView(EventInfo eventDefinition)
    {
        if (eventDefinition == null || eventDefinition.Event == null) return;

        var name = eventDefinition.Event.AnnouncementType.ToString();
        if( ( eventDefinition.Event.AnnouncementType == AnnouncementType.SideQuest || eventDefinition.Event.AnnouncementType == AnnouncementType.DailyType ) 
            && !string.IsNullOrEmpty(eventDefinition.Event.ValueId))
        {
            var encounter = DataManager.Instance.QuestDatabase.Quests.FirstOrDefault((q) => q.Id == eventDefinition.Event.ValueId);
            if (encounter != null)
                name = encounter.Name;
        }

        var payload = new Dictionary<string, string>()
		    {
		      { DesignSubCategory.Name, name }
		    };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.Banner, DesignOutcome.View, payload);
    }

    /// <summary>
    /// Same naming rule as OnBannerView, except ValueId is not checked for emptiness first.
    /// </summary>
    public void OnBannerClicked(EventInfo eventDefinition)
    {
        if (eventDefinition == null || eventDefinition.Event == null) return;

        var name = eventDefinition.Event.AnnouncementType.ToString();
        if (eventDefinition.Event.AnnouncementType == AnnouncementType.SideQuest || eventDefinition.Event.AnnouncementType == AnnouncementType.DailyType)
        {
            var encounter = DataManager.Instance.QuestDatabase.Quests.FirstOrDefault((q) => q.Id == eventDefinition.Event.ValueId);
            if (encounter != null)
                name = encounter.Name;
        }

        var payload = new Dictionary<string, string>()
		    {
		      { DesignSubCategory.Name, name }
		    };
        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.Banner, DesignOutcome.Clicked, payload);
    }
    #endregion

    #region XP Items
    /// <summary>
    /// Sends one identical event per consumed unit: a quantity of 3 gives 3 events, and 0 or less
    /// gives none. LevelDifferentialFromCap is the player's rank minus the character's level, for
    /// example 20 − 17 = 3.
    /// </summary>
    public void OnXpPackConsumed(XpPack xpPack, int quantity, Character character, int levelDiff)
    {
        for (var i = 0; i < quantity; i++)
        {
            var payload = new Dictionary<string, string>
            {
                {DesignSubCategory.Rarity, xpPack.Rarity.ToString()},
                {DesignCategory.Character, character.Name},
                {DesignSubCategory.LevelDifferential, levelDiff.ToString()},
                {
                    DesignSubCategory.LevelDifferentialFromCap,
                    (DataManager.Instance.CurrentPlayer.Progression.Rank - character.Level).ToString()
                }
            };
            _swrveService.TrackNamedEvent(DesignCategory.XpPack, DesignSubCategory.Spent, payload);
        }
    }

    /// <summary>
    /// Sends one event per XP pack item, skipping a null list and null entries.
    /// </summary>
    public void OnRewardEarned(RewardItem reward, Lorrorio.SabersEdge.Store.StoreLocation location)
    {
        if(reward.XpPacksItems != null)
            foreach (var item in reward.XpPacksItems)
            {
                if (item == null || item.XpPack == null)
                    continue;

                var payload = new Dictionary<string, string>
                {
                {DesignSubCategory.Rarity, item.XpPack.Rarity.ToString()},
                {DesignSubCategory.Location, location.ToString()}
                };
                _swrveService.TrackNamedEvent(DesignCategory.XpPack, DesignSubCategory.Earned, payload);
            }
    }
    #endregion

    #region Loot Pack tracking
    public void SetLootPackOptionId(string optionId)
    {
        _lootPackOptionId = optionId;
    }
    #endregion

    #region Currency tracking
    /// <summary>
    /// Compares each currency on its own: a rise calls OnCurrencyEarned with only that delta, and a
    /// fall calls OnCurrencySpent. Doubloons 100→150 with stones 20→15 give Earned(50, 0, 0) and
    /// then Spent. Only custom currencies present in the new value are visited. One missing from
    /// the old value counts as earned when positive, and one missing from the new value is ignored.
    /// </summary>
    public void TrackCurrencyUpdate(Currency oldCurrency, Currency newCurrency)
    {
        if (newCurrency.Doubloons > oldCurrency.Doubloons)
            OnCurrencyEarned(new Currency(newCurrency.Doubloons - oldCurrency.Doubloons, 0, 0));
        else if (newCurrency.Doubloons < oldCurrency.Doubloons)
            OnCurrencySpent();

        if (newCurrency.Stones > oldCurrency.Stones)
            OnCurrencyEarned(new Currency(0, newCurrency.Stones - oldCurrency.Stones, 0));
        else if (newCurrency.Stones < oldCurrency.Stones)
            OnCurrencySpent();

        if (newCurrency.Energy > oldCurrency.Energy)
            OnCurrencyEarned(new Currency(0, 0, newCurrency.Energy - oldCurrency.Energy));
        else if (newCurrency.Energy < oldCurrency.Energy)
            OnCurrencySpent();

        foreach(var value in newCurrency.CustomCurrencies)
        {
            int oldValue;
            if(oldCurrency.CustomCurrencies.TryGetValue(value.Key, out oldValue))
            {
                if (value.Value > oldValue)
                {
                    var earned = new Dictionary<CustomCurrency, int> { { value.Key, value.Value - oldValue } };
                    OnCurrencyEarned(new Currency(0, 0, 0, earned));
                }
                else if (value.Value < oldCurrency.CustomCurrencies[value.Key])
                {
                    OnCurrencySpent();
                }
            }
            else if (value.Value > 0)
            {
                var customCurrencies = new Dictionary<CustomCurrency, int> { { value.Key, value.Value } };
                OnCurrencyEarned(new Currency(0, 0, 0, customCurrencies));
            }
        }
    }

    /// <summary>
    /// Only the doubloon part of the argument is added to the lifetime total. The balances sent are
    /// read from the player's inventory, not from the argument.
    /// </summary>
    public void OnCurrencyEarned(Currency currency)
    {
        DataManager.Instance.CurrentPlayer.Tracking.TotalSoftCurrencyGained += currency.Doubloons;

        var payload = new Dictionary<string, string> {
            { "Monetization.DoubloonsBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons.ToString() },
            { "Monetization.StonesBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones.ToString() }
        };
        _swrveService.UserUpdate(payload);
    }

    /// <summary>
    /// Sends the same balances as OnCurrencyEarned without touching any totals.
    /// </summary>
    public void OnCurrencySpent()
    {
        var payload = new Dictionary<string, string> {
            { "Monetization.DoubloonsBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons.ToString() },
            { "Monetization.StonesBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones.ToString() }
        };
        _swrveService.UserUpdate(payload);
    }

    #endregion
    #region Utils

    /// <summary>
    /// Removes each prefix wherever it occurs, not only at the start, so "Encounter_Main_C2_05"
    /// gives "C2_05".
    /// </summary>
    private string ShortEncounterName(string name)
    {
        var shortName = name.Replace("Asset_", string.Empty);
        shortName = shortName.Replace("Encounter_", string.Empty);
        shortName = shortName.Replace("Main_", string.Empty);
        shortName = shortName.Replace("Default_", string.Empty);
        shortName = shortName.Replace("Side_", string.Empty);
        return shortName;
    }
    #endregion
}
