/*
 * Shows a popup for a multiplayer event with Fight, Rewards and Ranking tabs, filled from the
 * MultiplayerEvent passed to Open. Open first tests the crew against the first quest's advanced
 * fight rules. If the crew passes, Open either builds the view right away or joins the event and
 * builds it from the join response. Opponent lists come from the multiplayer service and are
 * cached per event id, so reopening the same event only redraws the leaderboard and fight rows.
 * All rows are spawned from and returned to the WorldUI pool. Choosing an opponent hands an
 * encounter to the world map dispatcher, closes the popup and reopens it when the prefight screen
 * closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Registered with the back button handler in Open and removed in Close, so the back button closes
/// the popup only while it is open.
/// </summary>
public class UIMultiplayerEventView : MonoBehaviour, IBackButtonListener
{
    [SerializeField] private GameObject _root;
    [SerializeField] private Transform _advancedRulesFailedAnchor;

    [Header("Header")]
    [SerializeField] private UILabel _titleLabel;
    [SerializeField] private UILabel _descriptionLabel;
    [SerializeField] private UITexture _portrait;
    [SerializeField] private UIButton _closeButton;

    [Header("Tabs")]
    [SerializeField] private UITabController _tabController;
    [SerializeField] private GameObject _tabsContentRoot;

    [SerializeField] private GameObject _fightRootGO;
    [SerializeField] private UIScrollView _fightScrollView;
    [SerializeField]
    private UIGrid _fightGrid;

    [SerializeField]
    private GameObject _rewardRootGO;
    [SerializeField]
    private UIScrollView _rewardScrollView;
    [SerializeField]
    private UIGrid _rewardGrid;

    [SerializeField]
    private GameObject _leaderboardRootGO;
    [SerializeField]
    private UIGrid _leaderboardLeadersGrid;
    [SerializeField]
    private UIGrid _leaderboardPlayerGrid;

    [Header("Prefabs")]
    [SerializeField]
    private UIMultiplayerFightCellView _fightCellViewPrefab;
    [SerializeField]
    private UIMultiplayerRewardCellView _rewardCellViewPrefab;
    [SerializeField]
    private UIMultiplayerLeaderboardCellView _leaderboardCellViewPrefab;
    [SerializeField]
    private UIAdvancedRulesConditionFailedComponent _advancedRulesFailedPrefab;

    [Header("Waiting response")]
    [SerializeField] private UIWaitingResponseComponent _waitingResponseFight;
    [SerializeField] private UIWaitingResponseComponent _waitingResponseLeaders;
    [SerializeField] private UIWaitingResponseComponent _waitingResponseYourRank;

    /// <summary>
    /// Created once in Awake and reused by every Open; Open hides it unless the crew fails the
    /// quest's advanced rules.
    /// </summary>
    private UIAdvancedRulesConditionFailedComponent _advancedRulesFailedComponent;


    private List<UIMultiplayerFightCellView> _fightCells = new List<UIMultiplayerFightCellView>();
    private List<UIMultiplayerRewardCellView> _rewardCells = new List<UIMultiplayerRewardCellView>();
    private List<UIMultiplayerLeaderboardCellView> _leaderboardCells = new List<UIMultiplayerLeaderboardCellView>();

    /// <summary>
    /// Opponents per event id, sorted by leaderboard rank; an entry is added only after a non-empty
    /// match response and is never overwritten by a later response for the same id.
    /// </summary>
    private Dictionary<int, List<MatchmakingOpponent>> _opponentsLists = new Dictionary<int, List<MatchmakingOpponent>>();

    /// <summary>
    /// Id of the event whose rows were last built; -1 means none yet, so the first InitializeView
    /// always takes the full rebuild path.
    /// </summary>
    private int _cachedEventId = -1;

    private bool _isOpened;

    private enum TabName { Fight, Reward, Leaderboard }

    /// <summary>
    /// Start sets this to -1, so the first SelectTab call passes the change check whatever its
    /// index.
    /// </summary>
    private int _currentTab;

    /// <summary>
    /// When false, neither Update nor InitializeView closes the popup for an expired event; set
    /// through EnableCheckForQuestEventExpiration.
    /// </summary>
    private bool _checkForEventExpirationEnabled = true;

    private UIPopupNameCreation _popupNameCreation;
    private MultiplayerEvent _multiplayerEvent;
    private Encounter _encounter;
    private IWorldMapEventDispatcher _worldMapEventDispatcher;

    public IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get
        {
            return _worldMapEventDispatcher;
        }
        // The value must not be null, because listeners are added to it straight away; both menu
        // events route to OnMenuOpened, which closes the popup.
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(OnMenuOpened);
            _worldMapEventDispatcher.OnScreenOpened.AddListener(OnMenuOpened);
        }
    }

    private void Awake()
    {
        _advancedRulesFailedComponent = Instantiate(_advancedRulesFailedPrefab) as UIAdvancedRulesConditionFailedComponent;
        _advancedRulesFailedComponent.transform.ReParent(_advancedRulesFailedAnchor);
    }

    private void Start()
    {
        _popupNameCreation = RegisterComponent.GetComponent<UIPopupNameCreation>("NameCreation");

        // Hides the root until Open runs; Close also drops the back-button listener and sends
        // MultiplayerPopupClosedEvent.
        Close();

        var buttons = new[] {string.Format(Localization.GetString("btn_Fight_Tab")), string.Format(Localization.GetString("btn_Rewards")), string.Format(Localization.GetString("btn_Ranking"))};
        _currentTab = -1;
        _tabController.Initialize(buttons, new[] { true, true, true }, true);
        // SelectTab receives the tab index, and indices 0, 1 and 2 follow the order of the three
        // labels above.
        _tabController.TabSelected.AddListener(SelectTab);
    }

    private void Update()
    {
        if (_multiplayerEvent == null || !_isOpened)
        {
            return;
        }
        if (_checkForEventExpirationEnabled && _multiplayerEvent.HasExpired)
        {
            Close();
            UIPopupEventExpiredError.Instance.Open();
            return;
        }

        // update the remaining time
        var timeSpan = _multiplayerEvent.EventEndDate.Subtract(TimeTracker.Instance.ServerTime);
        // Days are folded into hours, so 1 day 3 hours 20 minutes left is passed to the format as
        // 27 and 20.
        _descriptionLabel.text = string.Format(Localization.GetString(_multiplayerEvent.Data.QuestEntityData.DescriptionId), timeSpan.Hours + timeSpan.Days * 24, timeSpan.Minutes);
    }

    private void OnDestroy()
    {
        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed); 
            _worldMapEventDispatcher.OnWorldOverviewClicked.RemoveListener(OnMenuOpened);
            _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnMenuOpened);
        }
    }

    /// <summary>
    /// Resets the header and panel visibility on every call, since the same view is reused for
    /// different events.
    /// </summary>
    public void Open(MultiplayerEvent multiplayerEvent)
    {
        _multiplayerEvent = multiplayerEvent;

        _titleLabel.text = Localization.GetString(_multiplayerEvent.Event.TitleLocId);
        _descriptionLabel.text = Localization.GetString(multiplayerEvent.Data.QuestEntityData.DescriptionId);
        _portrait.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, multiplayerEvent.Data.QuestEntityData.CharacterPortraitName) as Texture;

        _tabsContentRoot.SetActive(true);
        EnableTabs(true);
        _advancedRulesFailedComponent.gameObject.SetActive(false);

        // Quests[0] must exist; only the first quest's rules are tested. When the test fails, the
        // tabs are hidden and disabled, the failed-rules panel shows the rules, and no matches are
        // requested.
        var rules = _multiplayerEvent.Data.QuestEntityData.Quests[0].AdvancedFightRules;
        var isRuleTest = true;
        if (rules != null)
        {
            isRuleTest = rules.TestPartyConditions(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters);
            if (!isRuleTest)
            {
                _advancedRulesFailedComponent.gameObject.SetActive(true);
                _advancedRulesFailedComponent.Init(rules);
                _tabsContentRoot.SetActive(false);
                EnableTabs(false);
            }
        }
        _root.SetActive(true);

        _isOpened = true;

        // Selects the Fight tab; SelectTab ignores the call when Fight is already current.
        _tabController.OnTabClicked(0);

        // The fight spinner is turned off only in UpdateFightCells, once rows have been drawn.
        _waitingResponseFight.EnableWaiting(true);

        if (isRuleTest)
        {
            if (multiplayerEvent.IsJoined)
            {
                InitializeView();
            }
            else
            {
                // HandleJoinTry builds the view only when the join returns a non-null event;
                // otherwise the popup stays as set up above.
                MultiplayerEventJoiner.JoinEvent(multiplayerEvent, DataManager.Instance.EventDatabase.MultiplayerEvents.ToList(), true, HandleJoinTry);
            }

        }

        // Registered even when the rules test failed, so the back button can still close the
        // failed-rules panel.
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
    }

    /// <summary>
    /// Replaces the stored event with the response, so the rows and later reads use the joined
    /// event's data.
    /// </summary>
    private void HandleJoinTry(MultiplayerEvent responseMultiplayerEvent)
    {
        if (responseMultiplayerEvent != null)
        {
            _multiplayerEvent = responseMultiplayerEvent;
            InitializeView();
        }
    }

    /// <summary>
    /// Expiry is checked again here because a join can complete some time after Open.
    /// </summary>
    private void InitializeView()
    {
        if (_checkForEventExpirationEnabled && _multiplayerEvent.HasExpired)
        {
            Close();
            UIPopupEventExpiredError.Instance.Open();
            return;
        }
        Messenger.Default.Send(new MultiplayerPopupOpenedEvent());

        // A new event, or one without cached opponents, rebuilds all three tabs; otherwise the
        // cached opponents are redrawn with the leaderboard, and the reward rows are left as
        // built.
        if (_multiplayerEvent.Id != _cachedEventId || !_opponentsLists.ContainsKey(_multiplayerEvent.Id))
        {
            ChangePanelMultiplayerEvent();
        }
        else
        {
            IniLeaderboard();
            UpdateFightCells(_opponentsLists[_multiplayerEvent.Id]);
        }
    }

    /// <summary>
    /// Stores the id first, so a later InitializeView for the same event can take the cached path.
    /// </summary>
    private void ChangePanelMultiplayerEvent()
    {
        _cachedEventId = _multiplayerEvent.Id;
        IniFight();
        IniLeaderboard();
        IniRewards();
    }

    public void Close()
    {
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
        _root.SetActive(false);
        _isOpened = false;

        Messenger.Default.Send(new MultiplayerPopupClosedEvent());
    }

    /// <summary>
    /// Hides all three tab roots, then shows only the chosen one; an index outside 0 to 2 leaves
    /// every tab hidden.
    /// </summary>
    private void SelectTab(int tabIndex)
    {
        if (_currentTab != tabIndex)
        {
            _fightRootGO.SetActive(false);
            _rewardRootGO.SetActive(false);
            _leaderboardRootGO.SetActive(false);

            _currentTab = tabIndex;
            switch (tabIndex)
            {
                //Fight tab
                case 0:
                    _fightRootGO.SetActive(true);
                    _fightGrid.Reposition();
                    // The grid is repositioned now and again a frame later in
                    // DelayFightReposition, after the scroll view is reset.
                    new Task(DelayFightReposition(), true);
                    break;
                //Rewards tab
                case 1:
                    // DelayRewardPosition resets the reward scroll view one frame later, once the
                    // root below is active.
                    new Task(DelayRewardPosition(), true);
                    _rewardRootGO.SetActive(true);
                    break;
                //Leaderboard tab
                case 2:
                    _leaderboardRootGO.SetActive(true);
                    _leaderboardLeadersGrid.Reposition();
                    _leaderboardPlayerGrid.Reposition();
                    break;
            }
        }
    }

    /// <summary>
    /// A missing, null or empty entry is removed and fetched again; only a non-empty cached list is
    /// drawn directly.
    /// </summary>
    private void IniFight()
    {
        if (!_opponentsLists.ContainsKey(_multiplayerEvent.Id) || _opponentsLists[_multiplayerEvent.Id] == null || _opponentsLists[_multiplayerEvent.Id].Count <= 0)
        {
            _opponentsLists.Remove(_multiplayerEvent.Id);
            GetMatches(_multiplayerEvent.Id, true);
        }
        else
        {
            UpdateFightCells(_opponentsLists[_multiplayerEvent.Id]);
        }
    }

    /// <summary>
    /// With isPanelOpen true, the call is tied to the event on screen, and it is dropped when
    /// eventId is no longer that event. With false, a successful result is only cached.
    /// </summary>
    public void GetMatches(int eventId, bool isPanelOpen)
    {
        if (isPanelOpen && eventId != _multiplayerEvent.Id)
        {
            return;
        }

        ServiceLocator.Get<IMultiplayerService>().GetMatches(eventId, (result, response) =>
        {
            // A failure or an empty match list closes the panel, unless the open panel now shows
            // another event. The no-match popup and the matches-received message appear only when
            // the panel was open.
            if (result == MultiplayerServiceResult.Failure ||
                response == null ||
                response.Matches == null ||
                response.Matches.Count == 0)
            {
                if (isPanelOpen)
                {
                    if (eventId != _multiplayerEvent.Id)
                    {
                        return;
                    }
                    StartCoroutine(WaitAndSendMultiplayerReceivedMessage());

                    var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                    if (popup != null)
                    {
                        popup.Open(PopupMessage.MultiplayerNoMatchTitle, PopupMessage.MultiplayerNoMatchDesc, PopupMessage.ButtonContinue, false, false);
                    }
                }

                Close();
                return;
            }
            // Ranks are ascending, so the best-ranked opponent comes first: ranks 7, 2 and 5
            // become 2, 5 and 7.
            var opponents = response.Matches.OrderBy(x => x.LeaderboardRank).ToList();

            // A list cached for this id in the meantime is kept and this response is discarded, so
            // Add never meets a duplicate key.
            if (_opponentsLists.ContainsKey(eventId))
            {
                return;
            }
            _opponentsLists.Add(eventId, opponents);

            // Rows are drawn only if the panel still shows this event; otherwise the list just
            // waits in the cache for InitializeView.
            if (isPanelOpen && eventId == _multiplayerEvent.Id)
            {
                UpdateFightCells(opponents);
            }
        });

    }

    /// <summary>
    /// Unhooks OnFightClicked before despawning each row, so a pooled row that is reused later does
    /// not hold this handler twice.
    /// </summary>
    private void UpdateFightCells(List<MatchmakingOpponent> opponents)
    {
        var pool = PoolManager.Pools[Pools.WorldUI].transform;
        foreach (var cell in _fightCells)
        {
            cell.OnButtonClicked -= OnFightClicked;
            cell.transform.ReParent(pool);
            PoolManager.Pools[Pools.WorldUI].Despawn(cell.transform);
        }
        _fightCells.Clear();
        var darkCellBackground = true;

        // The message goes out one frame later through WaitAndSendMultiplayerReceivedMessage.
        StartCoroutine(WaitAndSendMultiplayerReceivedMessage());

        // Rows are capped by the first quest's encounter count: 8 opponents and 3 encounter ids
        // give 3 rows, taken from the best ranks.
        var min = Mathf.Min(opponents.Count, _multiplayerEvent.Data.QuestEntityData.Quests[0].EncounterIds.Count());
        for (var i = 0; i < min; i++)
        {            
            var rowGO = PoolManager.Pools[Pools.WorldUI].Spawn(_fightCellViewPrefab.transform);
            rowGO.ReParent(_fightGrid.transform);
            var view = rowGO.GetComponent<UIMultiplayerFightCellView>();
            view.Initialize(_multiplayerEvent, opponents[i], darkCellBackground);
            // The first row is dark, and rows alternate after that.
            darkCellBackground = !darkCellBackground;
            view.OnButtonClicked += OnFightClicked;
            _fightCells.Add(view);
        }
        _fightGrid.Reposition();

        new Task(DelayFightReposition(), true);

        _waitingResponseFight.EnableWaiting(false);
    }

    /// <summary>
    /// Sends MultiplayerMatchesReceivedEvent one frame after the call that started the coroutine.
    /// </summary>
    private IEnumerator WaitAndSendMultiplayerReceivedMessage()
    {
        yield return null;
        Messenger.Default.Send(new MultiplayerMatchesReceivedEvent());
    }

    /// <summary>
    /// Resets the scroll view and grid a frame later, then hides the fight root for one frame. The
    /// root is shown again only if Fight is still the selected tab, so a tab switch in between
    /// leaves it hidden.
    /// </summary>
    private IEnumerator DelayFightReposition()
    {
        yield return null;
        _fightScrollView.ResetPosition();
        _fightGrid.Reposition();
        _fightRootGO.SetActive(false);
        yield return null;
        if (_currentTab == (int)TabName.Fight)
        {
            _fightRootGO.SetActive(true);
        }
    }

    /// <summary>
    /// Reward rows start light, and each reward id is resolved through GetComponent to its
    /// MultiplayerEventRewardData.
    /// </summary>
    private void IniRewards()
    {
        var darkCellBackground = false;
        var rewardIds = _multiplayerEvent.Data.MultiplayerEventRewardDataIds;

        var pool = PoolManager.Pools[Pools.WorldUI].transform;
        foreach (var cell in _rewardCells)
        {
            cell.transform.ReParent(pool);
            PoolManager.Pools[Pools.WorldUI].Despawn(cell.transform);
        }
        _rewardCells.Clear();

        for (var i = 0; i < rewardIds.Count; i++)
        {
            var rowGO = PoolManager.Pools[Pools.WorldUI].Spawn(_rewardCellViewPrefab.transform);
            rowGO.ReParent(_rewardGrid.transform);
            var rewardData = rewardIds[i].GetComponent<MultiplayerEventRewardData>();
            var view = rowGO.GetComponent<UIMultiplayerRewardCellView>();
            view.Initialize(rewardData, darkCellBackground, IsCellHighligted(rewardIds, i));
            darkCellBackground = !darkCellBackground;
            _rewardCells.Add(view);
        }
        _rewardGrid.Reposition();
        _rewardGrid.gameObject.SetActive(false);
        _rewardGrid.gameObject.SetActive(true);
    }

    private IEnumerator DelayRewardPosition()
    {
        yield return null;
        _rewardScrollView.ResetPosition();
    }

    /// <summary>
    /// Highlights the reward band that holds the player's percentile. Each entry covers percentiles
    /// above the MaxPercentRanking of the entry before it in the list, up to its own.
    /// </summary>
    private bool IsCellHighligted(List<string> rewardIds, int i)
    {
        //If quest hasn't been completed, there is no reward to highlight
        if (_multiplayerEvent.BattlesPlayed == 0)
        {
            return false;
        }

        //If scored is 0, the category will be the lowest reward
        if (_multiplayerEvent.Score == 0)
        {
            // A zero score highlights only the last entry, which is index 3 of 4 rewards.
            return i == rewardIds.Count - 1;
        }

        var currentReward = rewardIds[i].GetComponent<MultiplayerEventRewardData>();
        var percentile = _multiplayerEvent.PercentileRank;

        // The first entry has no lower bound. With maxima 10 and 50 and a percentile of 30, index
        // 0 tests 30 <= 10 and gets false; index 1 tests 30 > 10 and 30 <= 50 and gets true.
        if (rewardIds.Count == 1 || i == 0)
        {
            return percentile <= currentReward.MaxPercentRanking;
        }
        else
        {
            // rewardIds[i - 1] is the entry just before i in the list.
            var nextReward = rewardIds[i - 1].GetComponent<MultiplayerEventRewardData>();
            return percentile > nextReward.MaxPercentRanking && percentile <= currentReward.MaxPercentRanking;
        }
    }

    /// <summary>
    /// Both leaderboard grids share _leaderboardCells, so one loop returns every row to the pool
    /// before either grid is rebuilt.
    /// </summary>
    private void IniLeaderboard()
    {
        var pool = PoolManager.Pools[Pools.WorldUI].transform;
        foreach (var cell in _leaderboardCells)
        {
            cell.transform.ReParent(pool);
            PoolManager.Pools[Pools.WorldUI].Despawn(cell.transform);
        }
        _leaderboardCells.Clear();
        var darkCellBackground = false;
        // The top grid shows at most 5 leaders, numbered 1 to 5 by list position.
        var min = Mathf.Min(_multiplayerEvent.TopLeaderboard.Count, 5);
        for (var i = 0; i < min; i++)
        {
            var rowGO = PoolManager.Pools[Pools.WorldUI].Spawn(_leaderboardCellViewPrefab.transform);
            rowGO.ReParent(_leaderboardLeadersGrid.transform);
            var view = rowGO.GetComponent<UIMultiplayerLeaderboardCellView>();
            view.Initialize(_multiplayerEvent.TopLeaderboard[i], i + 1, darkCellBackground);
            darkCellBackground = !darkCellBackground;
            _leaderboardCells.Add(view);
        }

        // Background alternation starts over for the personal grid.
        darkCellBackground = false;
        //Custom leaderboard view has at most 5 cells
        var customLbViewSize = Mathf.Min(_multiplayerEvent.PersonalLeaderboard.Count, 5);
        //Get the index from the personal leaderboard that is me
        var myCellIndex = _multiplayerEvent.PersonalLeaderboard.FindIndex(x => x.IsSelf == true);
        for (var i = 0; i < customLbViewSize; i++)
        {
            var rowGO = PoolManager.Pools[Pools.WorldUI].Spawn(_leaderboardCellViewPrefab.transform);
            rowGO.ReParent(_leaderboardPlayerGrid.transform);
            var view = rowGO.GetComponent<UIMultiplayerLeaderboardCellView>();
            // Positions are counted from the player's Rank. With Rank 41 and the player's row at
            // index 2, index 0 shows 40, index 2 shows 42 and index 4 shows 44. If no row has
            // IsSelf, FindIndex gives -1 and index 0 shows Rank + 2.
            view.Initialize(_multiplayerEvent.PersonalLeaderboard[i], _multiplayerEvent.Rank + 1 + (i - myCellIndex), darkCellBackground);
            darkCellBackground = !darkCellBackground;
            _leaderboardCells.Add(view);
        }
        _leaderboardLeadersGrid.Reposition();
        _leaderboardPlayerGrid.Reposition();
    }

    /// <summary>
    /// A null encounter leaves the popup open and subscribes nothing. Otherwise the prefight
    /// listener is added before the fight is raised, and the encounter is kept so OnPrefightClosed
    /// can reopen its event.
    /// </summary>
    private void OnFightClicked(MatchmakingOpponent opponent)
    {
        var encounter = MultiplayerManager.CreateMultiplayerEncounters(_multiplayerEvent, opponent);
        if (encounter == null)
            return;

        _worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClosed);
        _encounter = encounter;
        _worldMapEventDispatcher.OnEncounterFightClicked.Invoke(encounter);

        Close();
    }

    private void OnPrefightClosed()
    {
        if (_encounter != null)
        {
            // The as cast yields null when EventInfo is not a MultiplayerEvent.
            Open(_encounter.EventInfo as MultiplayerEvent);
        }
        // Removed after reopening, so the listener fires once for each fight started here.
        _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);
    }

    private void OnMenuOpened()
    {
        // Dropping the pending prefight listener means that once another menu opens, a fight
        // started here no longer reopens the popup.
        _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);
        Close();
    }

    /// <summary>
    /// Overload that matches OnScreenOpened; the menu type is ignored.
    /// </summary>
    private void OnMenuOpened(MenuType type)
    {
        OnMenuOpened();
    }

    public void OnBackButton()
    {
        Close();
    }

    public void EnableTabs(bool enable)
    {
        _tabController.EnableTabs(enable, new List<int>());
    }

    public void EnableMatches(bool enable, List<int> matchesIndexExceptions)
    {
        for (var i = 0; i < _fightCells.Count; i++)
        {
            // Rows whose index is listed get the opposite state: EnableMatches(false, [0])
            // disables every row except row 0.
            _fightCells[i].EnableButton(matchesIndexExceptions.Contains(i) ? !enable : enable);
        }
    }

    public void EnableMatchesScrollView(bool enable)
    {
        _fightScrollView.enabled = enable;
    }

    public void EnableCloseButton(bool enable)
    {
        _closeButton.isEnabled = enable;
    }

    public void EnableCheckForQuestEventExpiration(bool enable)
    {
        _checkForEventExpirationEnabled = enable;
    }

    public void ForceTab(int index)
    {
        // Goes through the tab controller's click path instead of calling SelectTab directly.
        _tabController.OnTabClicked(index);
    }

    /// <summary>
    /// Counts the fight rows currently built, which is at most the first quest's encounter count.
    /// </summary>
    public int GetMatchesCount()
    {
        return _fightCells.Count;
    }
}
