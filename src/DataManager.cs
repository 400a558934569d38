/*
 * Keeps the game-wide state behind one lazily created instance. That state covers the content
 * databases built from the data service, the signed-in account and platform, the current and AI
 * players, and session details such as the last game result and the last encounter per quest
 * entity. LoadGameData is a coroutine that waits for the data service callback and then builds
 * each database. SetPlayer and SetLastEncounterPlayed use the quest database, so loading must
 * finish before either is called. Reset drops loaded content, account and players so loading can
 * run again. Player profile messages update the current player in place.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.DebugCommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DataManager
{
    private static DataManager _instance;

    /// <summary>
    /// Maps a quest entity data id to the id of the encounter last played for it. It is filled by
    /// SetLastEncounterPlayed and emptied by Reset.
    /// </summary>
    private Dictionary<string, string> _lastEncounterPlayed = new Dictionary<string, string>();

    private Lorrorio.SabersEdge.Player _currentPlayer;
    private Lorrorio.SabersEdge.AIPlayer _aiPlayer;
    private EncounterCompletedResult _lastGameResult;
    private GameConfiguration _gameConfiguration;
    private CharacterDatabase _characterDatabase;
    private ScenarioTypeDatabase _scenarioTypeDatabase;
    private GearVisualDatabase _gearVisualDatabase;
    private TileTypeDatabase _tileTypeDatabase;
    private SpecialTypeDatabase _specialTypeDatabase;
    private QuestDatabase _questDatabase;
    private RegionDatabase _regionDatabase;
    private LootDatabase _lootDatabase;
    private LocationDatabase _locationDatabase;
    private EventDatabase _eventDatabase;
    private DailyBountiesDatabase _dailyBountiesDatabase;
    private DesignConfiguration _designConfiguration;
    private LoadingTips _loadingTips;
    /// <summary>
    /// Set to true only at the very end of LoadGameData, so DataLoaded being true means every
    /// database field has been assigned.
    /// </summary>
    private bool _loaded;
    private bool _gotoLootPopupShown;
    private Platform _platform;
    private ServerAccount _account;

    /// <summary>
    /// The event database is created here rather than in LoadGameData, so Reset does not clear it.
    /// The profile message registration lasts until the finalizer removes it.
    /// </summary>
    private DataManager()
    {
        _eventDatabase = new EventDatabase();
        Messenger.Default.Register<OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
    }

    public GameConfiguration GameConfiguration { get { return _gameConfiguration; } }

    public Lorrorio.SabersEdge.Player CurrentPlayer { get { return _currentPlayer; } }
    public Lorrorio.SabersEdge.AIPlayer AIPlayer { get { return _aiPlayer; } }

    public bool GotoLootPopupShown 
    { 
        get { return _gotoLootPopupShown; }
        set { _gotoLootPopupShown = value; }
    }

    public EncounterCompletedResult LastGameResult
    {
        get { return _lastGameResult; }
        set { _lastGameResult = value; }
    }
    
    public bool DataLoaded { get { return _loaded; } }

    /// <summary>
    /// TryGetValue leaves the out value at its default, so an id with no recorded encounter gives
    /// null.
    /// </summary>
    public string GetLastEncounterPlayed(string questEntityDataId)
    {
        string scenario;
        _lastEncounterPlayed.TryGetValue(questEntityDataId, out scenario); 
        return scenario;
    }
    /// <summary>
    /// Resolves the quest that owns the encounter, then that quest's entity data. When no entity is
    /// found nothing is recorded, and a later encounter for the same entity overwrites the earlier
    /// one.
    /// </summary>
    public void SetLastEncounterPlayed(Encounter encounter)
    {
        Quest quest = QuestDatabase.GetQuestForEncounter(encounter);
        QuestEntityData questEntityData = QuestDatabase.GetQuestEntityForQuest(quest);

        if (questEntityData != null)
        {
            _lastEncounterPlayed[questEntityData.Id] = encounter.Id;
        }
    }

    public CharacterDatabase CharacterDatabase { get { return _characterDatabase; } }
    public ScenarioTypeDatabase ScenarioTypeDatabase { get { return _scenarioTypeDatabase; } }
    public GearVisualDatabase GearVisualDatabase { get { return _gearVisualDatabase; } }
    public TileTypeDatabase TileTypeDatabase { get { return _tileTypeDatabase; } }
    public SpecialTypeDatabase SpecialTypeDatabase { get { return _specialTypeDatabase; } }
    public QuestDatabase QuestDatabase { get { return _questDatabase; } }
    public RegionDatabase RegionDatabase { get { return _regionDatabase; } }
    public LootDatabase LootDatabase { get { return _lootDatabase; } }
    public LocationDatabase LocationDatabase { get { return _locationDatabase; } }
    public EventDatabase EventDatabase { get { return _eventDatabase; } }
    public DailyBountiesDatabase DailyBountiesDatabase { get { return _dailyBountiesDatabase; } }
    public DesignConfiguration DesignConfiguration { get { return _designConfiguration; } }
    public LoadingTips LoadingTips { get { return _loadingTips; } }
    public Lorrorio.SabersEdge.Data.Platform CurrentPlatform { get { return _platform; } }
    public ServerAccount Account { get { return _account; } }

    public static DataManager Instance
    {
        // The instance is built on first access, and every later access returns that same object.
        get { return _instance ?? (_instance = new DataManager()); }
    }

    ~DataManager ()
    {
        Messenger.Default.Unregister<OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
    }

    /// <summary>
    /// Passes CurrentPlayer, which stays null until SetPlayer runs, then notifies DataTracker after
    /// the update.
    /// </summary>
    private void OnPlayerProfileReceived(OnPlayerProfileReceivedEvent playerProfileEvent)
    {
        PlayerItem playerItem = playerProfileEvent.PlayerItem;
        playerItem.UpdatePlayer(CurrentPlayer);

        DataTracker.Instance.OnPlayerProfileReceived();
    }

    /// <summary>
    /// The swrveId is stored on the account object itself. An account type of exactly "guest" gives
    /// Platform.Local, and any other value, such as "facebook", gives Platform.Facebook.
    /// </summary>
    public void SetUserProfile(ServerAccount account, string swrveId)
    {
        _account = account;
        _account.SwrveId = swrveId;
        _platform = account.Type == "guest" ? Platform.Local : Platform.Facebook;
    }

    /// <summary>
    /// Only the first active event announced as a Facebook event is removed. Other matching events
    /// stay in place.
    /// </summary>
    public void OnMigrationToFacebookSuccess()
    {
        _platform = Platform.Facebook;
        EventInfo facebookEvent = _eventDatabase.ActiveEvents.FirstOrDefault(e => e.Event.AnnouncementType == AnnouncementType.Facebook);
        if (facebookEvent != null)
        {
            _eventDatabase.RemoveEvent(facebookEvent.EventId);
        }
    }
    
    public IEnumerator LoadGameData()
    {
        // A second call after a successful load ends at once without rebuilding anything. It must
        // follow a Reset to reload.
        if (_loaded)
            yield break;

        IDataService dataService = ServiceLocator.Get<IDataService>();
        bool done = false;
        // The callback only raises the done flag. On failure it logs an error, but loading still
        // goes on to build databases from whatever the service holds.
        dataService.RetrieveData(result =>
        {
            if (result == DataServiceResult.Failure)
            {
                Debug.LogError("[DataManager] Failed to load data");
            }
            done = true;
        });

        // Yields one frame per pass until the callback has fired, so the caller's coroutine pauses
        // without blocking the game.
        while (!done)
        {
            yield return null;
        }

        _designConfiguration = dataService.DesignConfiguration;
        _tileTypeDatabase = new TileTypeDatabase(dataService.TileTypes);
        _specialTypeDatabase = new SpecialTypeDatabase(dataService.SpecialTypes);
        _regionDatabase = new RegionDatabase(dataService.Regions);
        _locationDatabase = new LocationDatabase(dataService.Locations);
        // Loot tables and loot packs are combined into one database.
        _lootDatabase = new LootDatabase(dataService.LootTables, dataService.LootPacks);
        _characterDatabase = new CharacterDatabase(dataService.Characters);
        _scenarioTypeDatabase = new ScenarioTypeDatabase(dataService.ScenarioTypes);
        _gearVisualDatabase = new GearVisualDatabase(dataService.GearVisuals);
        _gameConfiguration = dataService.GameConfiguration;
        _loadingTips = dataService.LoadingTips;

        // Quests and quest entity data go into one database, which SetLastEncounterPlayed later
        // uses to go from encounter to quest to entity.
        _questDatabase = new QuestDatabase(dataService.Quests, dataService.QuestEntitiesData);
        _dailyBountiesDatabase = new DailyBountiesDatabase(dataService.DailyBountiesData);

        _loaded = true;
    }

    /// <summary>
    /// Clears loaded content, account, players and the encounter map. Platform, event database,
    /// last game result and the loot popup flag keep their values.
    /// </summary>
    public void Reset()
    {
        _loaded = false;
        _designConfiguration = null;
        _tileTypeDatabase = null;
        _specialTypeDatabase = null;
        _regionDatabase = null;
        _locationDatabase = null;
        _lootDatabase = null;
        _characterDatabase = null;
        _scenarioTypeDatabase = null;
        _gearVisualDatabase = null;
        _gameConfiguration = null;
        _loadingTips = null;
        _questDatabase = null;
        _dailyBountiesDatabase = null;
        _account = null;
        _currentPlayer = null;
        _aiPlayer = null;
        _lastEncounterPlayed.Clear();
    }

    public void SetPlayer(Lorrorio.SabersEdge.Player player)
    {
        _currentPlayer = player;
        // Each call replaces the AI player with a new one named "AI".
        _aiPlayer = new Lorrorio.SabersEdge.AIPlayer("AI");
        Lorrorio.SabersEdge.DebugCommands.DebugCommands.RegisterDataCommands();
        // Needs LoadGameData to have completed, since it writes the player's progression into the
        // quest database.
        _questDatabase.Progression = _currentPlayer.Progression;
    }
}
