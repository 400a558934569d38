/*
 * Runs the quest navigation panel. InitializeView fills the header, builds the tier tabs and, for
 * a non-random quest with a freshly completed encounter, marks the next cell for an unlock
 * animation. Open shows the root, starts a per-frame loop that updates the countdown text and
 * closes on event expiry, and registers for the back button. Choosing a tier rebuilds the pooled
 * encounter cells, or shows a failure panel when the crew fails advanced rules. A delayed pass
 * then lays out, scrolls to a relevant cell, and plays the unlock or opens the current cell's
 * rewards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

namespace Lorrorio.SabersEdge
{
    /// <summary>
    /// Registered with BackButtonHandlerComponent only between Open and Close.
    /// </summary>
    public class UIQuestNavigationView : MonoBehaviour, IBackButtonListener
    {
        [SerializeField] private GameObject _root;
        [SerializeField] private UIFullScreenInputComponent _inputBlocker;
        [SerializeField] private GameObject _encounterContentRoot;
        [SerializeField] private UIAdvancedRulesConditionFailedComponent _advancedRulesFailedPrefab;

        [Header("Header")]
        [SerializeField] private UILabel _titleLabel;
        [SerializeField] private UILabel _descriptionLabel;
        [SerializeField] private UITexture _portrait;
        [SerializeField] private UIButton _closeButton;
        [SerializeField] private GameObject _currencyBar;
        [SerializeField] private UILabel _automatonsLabel;
        [SerializeField] private UILabel _energyLabel;

        [Header("Tabs and ScrollView")] 
        [SerializeField] private UITabController _tabController;
        [SerializeField] private UIScrollView _scrollView;
        [SerializeField] private UITable _table;
        [SerializeField] private Transform _cellPrefab;
        [SerializeField] private Transform _advancedRulesFailedAnchor;

        private bool _isOpened;
        /// <summary>
        /// Handle for the UpdateTask loop started in Open; Close stops it and sets it to null.
        /// </summary>
        private Task _updateTask;
        /// <summary>
        /// When false, neither Open nor UpdateTask reacts to an expired event; changed through
        /// EnableCheckForQuestEventExpiration.
        /// </summary>
        private bool _checkForEventExpirationEnabled=true;
        /// <summary>
        /// Cells spawned from the WorldUI pool for the selected tier, in display order, with the
        /// go-to-region cell last when there is one; ClearCells returns all of them to the pool.
        /// </summary>
        private List<UIQuestNavigationCellView> _cells = new List<UIQuestNavigationCellView>();
        private UIAdvancedRulesConditionFailedComponent _advancedRulesFailedComponent;
        
        private IWorldMapEventDispatcher _worldMapEventDispatcher;
	    public IWorldMapEventDispatcher WorldMapEventDispatcher
	    {
	        get { return _worldMapEventDispatcher;}
	        // Hooks Close, OpenFromPrefight and OnMenuOpened to four dispatcher events, the same
	        // four that OnDestroy unhooks; expects a non-null dispatcher.
	        set
	        {
		        _worldMapEventDispatcher = value;
                _worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(Close);
                _worldMapEventDispatcher.OnPrefightOpened.AddListener(Close);
                _worldMapEventDispatcher.OnPrefightClosed.AddListener(OpenFromPrefight);
                _worldMapEventDispatcher.OnScreenOpened.AddListener(OnMenuOpened);
	        }
	    }

        /// <summary>
        /// Set when a cell click asks the dispatcher to start a fight, so OpenFromPrefight reopens
        /// this panel only after prefights it started.
        /// </summary>
        private bool _prefightOpenedByUs;
        private QuestNavigationInfo _questNavigationInfo;
        private int _selectedTierIndex;
        /// <summary>
        /// The cell after the last completed encounter, shown locked and then animated open by
        /// UnlockAnim; null when nothing is to be unlocked.
        /// </summary>
        private UIQuestNavigationCellView _cellToUnlock;
        /// <summary>
        /// Encounter just completed in this quest, read in InitializeView and used to pick the
        /// default tab and the scroll target.
        /// </summary>
        private string _lastCompletedEncounterId;
        /// <summary>
        /// True while UnlockAnim runs so OnBackButton ignores back presses.
        /// </summary>
        private bool _inUnlockAnim;

        private void Awake()
        {
            // One failure panel per view, parented under its anchor; SelectTier shows or hides it.
            _advancedRulesFailedComponent = Instantiate(_advancedRulesFailedPrefab) as UIAdvancedRulesConditionFailedComponent;
            _advancedRulesFailedComponent.transform.ReParent(_advancedRulesFailedAnchor);
            
        }

        private void OnDestroy()
        {
            if(_worldMapEventDispatcher != null)
            {
                _worldMapEventDispatcher.OnWorldOverviewClicked.RemoveListener(Close);
                _worldMapEventDispatcher.OnPrefightOpened.RemoveListener(Close);
                _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OpenFromPrefight);
                _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnMenuOpened);
            }
        }

        /// <summary>
        /// Must run before Open or SelectTier, which read _questNavigationInfo. The
        /// completed-encounter marker is read before the tabs are built so InitializeTierTabs can
        /// choose the tier holding it, and only afterwards is it cleared.
        /// </summary>
        public void InitializeView(QuestNavigationInfo questNavigationInfo)
        {
            ClearView();
            _questNavigationInfo = questNavigationInfo;

            _titleLabel.text = Localization.Localization.GetString(_questNavigationInfo.Data.TitleId);
            _portrait.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _questNavigationInfo.Data.CharacterPortraitName) as Texture;

            _cellToUnlock = null;
            _lastCompletedEncounterId = null;
            if (_questNavigationInfo.Data.QuestType != QuestType.Random)
            {
                // Random quests never read the marker, so they never get an unlock animation.
                _lastCompletedEncounterId = DataManager.Instance.CurrentPlayer.Tracking.GetLastEncounterCompleted(_questNavigationInfo.Data.Id);
            }

            InitializeTierTabs();

            if (!string.IsNullOrEmpty(_lastCompletedEncounterId) && _questNavigationInfo.Data.QuestType != QuestType.Random)
            {
                // The marker is cleared and saved at once, so building the view again does not
                // replay the unlock.
                DataManager.Instance.CurrentPlayer.Tracking.ClearLastEncounterCompleted(_questNavigationInfo.Data.Id);
                ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();

                int completedEncounterIndex = _cells.FindIndex(c => c.Encounter.Id == _lastCompletedEncounterId);
                // Example: with four cells and the completed encounter at index 1, cell 2 is shown
                // locked and input stays blocked until UnlockAnim turns the blocker off; if the
                // completed encounter is the last cell, nothing is unlocked.
                if (completedEncounterIndex < _cells.Count - 1)
                {
                    _cellToUnlock = _cells[completedEncounterIndex + 1];
                    _cellToUnlock.SetLockedState(true, true);
                    _inputBlocker.gameObject.SetActive(true);
                }
            }
            
            UpdateCurrencyBar();
        }

        /// <summary>
        /// Loops once per frame while open. Expiry is tested first, so an expired event closes the
        /// panel and shows the error popup before any text update. Without an event the description
        /// counts down to the daily bounty reset; once server time passes that reset, it asks for a
        /// new daily and rebuilds the view. With an event it counts down to the event end.
        /// </summary>
        private IEnumerator UpdateTask()
        {
            if (_questNavigationInfo == null)
            {
                yield break;
            }
            
            while (true)
            {
                if (_checkForEventExpirationEnabled && _questNavigationInfo.EventInfo != null && _questNavigationInfo.EventInfo.HasExpired)
                {
                    Close();
                    UIPopupEventExpiredError.Instance.Open();
                    yield break;
                }

                var serverTime = TimeTracker.Instance.ServerTime;
                if (_questNavigationInfo.EventInfo == null)
                {
                    if (serverTime > DailyBountiesManager.Instance.NextReset)
                    {
                        DailyBountiesManager.Instance.CheckForNewDaily(true);
                        InitializeView(_questNavigationInfo);
                    }
                    TimeSpan timeLeft = DailyBountiesManager.Instance.NextReset - serverTime;
                    // The format gets whole hours and the minute part: 26 h 5 min left gives 26
                    // and 5, because TotalHours is truncated to int and Minutes stays within 0 to
                    // 59.
                    _descriptionLabel.text = string.Format(Localization.Localization.GetString(_questNavigationInfo.Data.DescriptionId), (int)timeLeft.TotalHours, timeLeft.Minutes);
                }
                else
                {
                    TimeSpan timeLeft = _questNavigationInfo.EventInfo.EventEndDate - serverTime;
                    _descriptionLabel.text = string.Format(Localization.Localization.GetString(_questNavigationInfo.Data.DescriptionId), (int)timeLeft.TotalHours, timeLeft.Minutes);
                }
                
                yield return null;
            }
        }

        private void UpdateCurrencyBar()
        {
            // The currency bar is shown only for main quests, while both labels are refreshed
            // every time.
            _currencyBar.SetActive(_questNavigationInfo.Data.QuestType == QuestType.Main);
            _automatonsLabel.text = DataManager.Instance.CurrentPlayer.Inventory.Currency.Automaton.ToString();
            _energyLabel.text = DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy.ToString();
        }

	    /// <summary>
	    /// Tab listeners are removed before clearing because InitializeTierTabs adds them again;
	    /// otherwise each rebuild would add another call to SelectTier and DisabledTabClicked.
	    /// </summary>
	    private void ClearView()
	    {
	        _tabController.TabSelected.RemoveAllListeners();
	        _tabController.DisabledTabClicked.RemoveAllListeners();
	        _tabController.Clear();
	        ClearCells();
	    }

        /// <summary>
        /// Each cell's events are unhooked before despawn so a reused pooled cell no longer calls
        /// into this view, and the cell is moved under the pool transform so it leaves the table.
        /// </summary>
        private void ClearCells()
        {
            for (int i = 0; i < _cells.Count; i++)
            {
                _cells[i].Clean();
                _cells[i].OnButtonClicked -= OnCellButtonClicked;
                _cells[i].OnServerCall -= OnServerCall;
                _cells[i].transform.parent = PoolManager.Pools[Pools.WorldUI].transform;
                _cells[i].gameObject.SetActive(false);
                PoolManager.Pools[Pools.WorldUI].Despawn(_cells[i].transform);
            }
            _cells.Clear();
        }
        
        /// <summary>
        /// Adds a last cell that leads to the quest's world region, only when one is configured; it
        /// is flagged impossible once the selected tier's quest is completed. OnCellButtonClicked
        /// treats a null encounter as a go-to-region request.
        /// </summary>
        private void AddGotoRegionCell()
        {
            if (_questNavigationInfo.Data.GoToWorldRegion != null)
            {
                Quest currentQuest = _questNavigationInfo.Quests[_selectedTierIndex];
                bool impossible = DataManager.Instance.QuestDatabase.HasCompleted(currentQuest);
                
                Transform instance = PoolManager.Pools[Pools.WorldUI].Spawn(_cellPrefab);
                instance.ReParent(_table.transform);
                UIQuestNavigationCellView cell = instance.GetComponent<UIQuestNavigationCellView>();
                cell.Initialize(_questNavigationInfo.Data.GoToWorldRegion, impossible);
                cell.OnButtonClicked += OnCellButtonClicked;
                cell.OnServerCall += OnServerCall;
                cell.ParentTable = _table;

                _cells.Add(cell);
            }
        }

        /// <summary>
        /// With a single quest the tabs are hidden and tier 0 is selected directly. Otherwise one
        /// tab per quest is built with a title and an enabled flag, and the default tab is then
        /// clicked by code.
        /// </summary>
        private void InitializeTierTabs()
        {
            bool displayTabs = _questNavigationInfo.Quests.Count > 1;
            _tabController.gameObject.SetActive(displayTabs);
            if (!displayTabs)
            {
                //UI_side_tier_1
                _scrollView.GetComponent<UIPanel>().topAnchor.absolute = -328;
                SelectTier(0);
            }
            else
            {
                //UI_side_tier_2
                //UI_side_tier_3
                //UI_Hard
                //UI_Normal
                _scrollView.GetComponent<UIPanel>().topAnchor.absolute = -371;                
                // Last encounter played in this quest, used as one of the signals for the default
                // tab.
                string encounterId = DataManager.Instance.GetLastEncounterPlayed(_questNavigationInfo.Data.Id);

                int defaultTierIndex = 0;

                string[] titles = new string[_questNavigationInfo.Quests.Count];
                bool[] enabled = new bool[_questNavigationInfo.Quests.Count];

                for (int i = 0; i < _questNavigationInfo.Quests.Count; i++)
                {
                    // Main quests label tab 0 Normal and the rest Hard, each enabled by the
                    // main-quest unlock check; other quests show a rank requirement and disable
                    // the tab while the player's rank is below it.
                    if (_questNavigationInfo.Data.QuestType == QuestType.Main)
                    {
                        if (i == 0)
                        {
                            titles[i] = Localization.Localization.GetString("UI_Normal");
                        }
                        else
                        {
                            titles[i] = Localization.Localization.GetString("UI_Hard");
                        }

                        enabled[i] = DataManager.Instance.QuestDatabase.IsMainQuestUnlocked(_questNavigationInfo.Quests[i]);
                    }
                    else
                    {
                        if (DataManager.Instance.CurrentPlayer.Progression.Rank < _questNavigationInfo.Quests[i].RankRequirement)
                        {
                            titles[i] = string.Format( Localization.Localization.GetString("UI_RankRequired"), _questNavigationInfo.Quests[i].RankRequirement);                            
                            enabled[i] = false;
                        }
                        else
                        {
                            titles[i] = Localization.Localization.GetString(string.Format("UI_side_tier_{0}", i + 1));
                            enabled[i] = true;
                        }
                    }
                    // When a completed encounter exists, only the tab containing it sets the
                    // default. Otherwise a tab sets it if it holds the last played encounter or,
                    // for main quests, if it is enabled. Later tabs overwrite earlier ones: a main
                    // quest with nothing completed or played and both tabs enabled defaults to tab
                    // 1.
                    if (!string.IsNullOrEmpty(_lastCompletedEncounterId))
                    {
                        if (_questNavigationInfo.Quests[i].EncounterIds.Contains(_lastCompletedEncounterId))
                        {
                            defaultTierIndex = i;
                        }
                    }
                    else if (encounterId != null && _questNavigationInfo.Quests[i].EncounterIds.Contains(encounterId))
                    {
                        defaultTierIndex = i;
                    }
                    else if (_questNavigationInfo.Data.QuestType == QuestType.Main && enabled[i])
                    {
                        defaultTierIndex = i;
                    }
                }

                // Listeners are attached before the default tab is clicked.
                _tabController.Initialize(titles, enabled, true);
                _tabController.TabSelected.AddListener(SelectTier);
                _tabController.DisabledTabClicked.AddListener(DisabledTabClicked);
                _tabController.OnTabClicked(defaultTierIndex);
            }
        }

        /// <summary>
        /// Shows the encounter content again, rebuilds the cells for the chosen tier and schedules
        /// DelayReposition. If the tier's advanced fight rules reject the current crew, the old
        /// cells are still cleared but none are built, and the failure panel replaces the list.
        /// </summary>
        private void SelectTier(int tierIndex)
        {
            _encounterContentRoot.SetActive(true);
            _advancedRulesFailedComponent.gameObject.SetActive(false);
            
            _selectedTierIndex = tierIndex;
            ClearCells();
            // Any pending unlock is dropped here; InitializeView sets it again after the tabs are
            // built, so only the first selection after InitializeView can animate.
            _cellToUnlock = null;
            
            int encounterStartIndex = 0;
            
            AdvancedFightRules advancedRules = _questNavigationInfo.Data.Quests[ tierIndex].AdvancedFightRules;
            bool conditionsOk = true;
            if (advancedRules != null)
            {
                conditionsOk = advancedRules.TestPartyConditions(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters);
                if (!conditionsOk)
                {
                    _advancedRulesFailedComponent.gameObject.SetActive(true);
                    _advancedRulesFailedComponent.Init(advancedRules);
                    _encounterContentRoot.SetActive(false);
                }
            }
            
            if (conditionsOk)
            {
                // encounterStartIndex counts the encounters before this tier so cell numbers carry
                // on across tiers. For main quests it sums every configured main quest listed
                // before this one: earlier quests with 5 and 7 encounters give 12. Other quests
                // sum only the earlier tiers of this quest.
                if (_questNavigationInfo.Data.QuestType == QuestType.Main)
                {
                    encounterStartIndex =
                        DataManager.Instance.GameConfiguration.MainQuests.TakeWhile(
                            q => q.Id != _questNavigationInfo.Quests[_selectedTierIndex].Id).Sum(q => q.Encounters.Count);
                }
                else
                {
                    for (int i = 0; i < tierIndex; i++)
                    {
                        encounterStartIndex += _questNavigationInfo.Quests[i].Encounters.Count;
                    }
                }
                for (int i = 0; i < _questNavigationInfo.Quests[tierIndex].Encounters.Count; i++)
                {
                    Encounter encounter = _questNavigationInfo.Quests[tierIndex].Encounters[i];
                
                    Transform instance = PoolManager.Pools[Pools.WorldUI].Spawn(_cellPrefab);
                    instance.ReParent(_table.transform);
                    UIQuestNavigationCellView cell = instance.GetComponent<UIQuestNavigationCellView>();
                    // Passes both the running index across tiers and the index within this tier.
                    cell.Initialize(encounter, encounterStartIndex + i, i, false);
                    cell.OnButtonClicked += OnCellButtonClicked;
                    cell.OnServerCall += OnServerCall;
                    cell.ParentTable = _table;

                    _cells.Add(cell);
                }
                
                AddGotoRegionCell();

                // Repositioning is spread over later frames, since the table lays out the new
                // cells after repositionNow is set.
                new Task(DelayReposition());
            }
        }
        
        /// <summary>
        /// Only disabled Hard tabs of main quests react, with a popup; other disabled tabs do
        /// nothing, and so does a missing popup.
        /// </summary>
        private void DisabledTabClicked(int index)
        {
            if (_questNavigationInfo.Data.QuestType == QuestType.Main && index > 0)
            {
                UIPopup popup =  RegisterComponent.GetComponent<UIPopup>("Popup");
                if (popup != null)
                {
                    popup.Open("UI_Hard_Locked_title", "UI_Hard_Locked_desc", PopupMessage.ButtonOk, true);
                }
            }
        }
        
        /// <summary>
        /// Reopens only after a prefight started by our own cell click, and always resets the flag
        /// so a prefight opened elsewhere leaves this panel closed.
        /// </summary>
        private void OpenFromPrefight()
        {
            if (_prefightOpenedByUs)
            {
                Open();
            }
            _prefightOpenedByUs = false;
        }

        /// <summary>
        /// An expired event quest is not opened; the error popup is shown instead. Otherwise the
        /// per-frame loop starts, the back button listener is registered and QuestNavigationOpened
        /// is sent with the quest type.
        /// </summary>
        public void Open()
        {
            if (_checkForEventExpirationEnabled && _questNavigationInfo.EventInfo != null && _questNavigationInfo.EventInfo.HasExpired)
            {
                UIPopupEventExpiredError.Instance.Open();
                return;
            }
            
            _root.SetActive(true);
	        _updateTask = new Task(UpdateTask());
            BackButtonHandlerComponent.Instance.AddListener(this);
            Messenger.Default.Send(new QuestNavigationOpened(_questNavigationInfo.Data.QuestType));
        }

        /// <summary>
        /// Reached from dispatcher events, the back button, expiry and go-to-region; the null test
        /// covers calls made while no update loop is running.
        /// </summary>
        public void Close()
        {
            _root.SetActive(false);

            if (_updateTask != null)
            {
                _updateTask.Stop();
                _updateTask = null;
            }
            BackButtonHandlerComponent.Instance.RemoveListener(this);
        }

        /// <summary>
        /// Closes the panel, asks the dispatcher for the world overview and, once the player's
        /// completed tutorials contain 9, moves the carousel to the quest's region.
        /// </summary>
        public void OnGotoRegion()
        {
            Close();
            _worldMapEventDispatcher.OnMenuOpen.Invoke(MenuType.WorldOverview);
            if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(9))
            {
                UIWorldCarouselComponent worldCarousel = RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel");
                worldCarousel.MoveToRegion(_questNavigationInfo.Data.GoToWorldRegion);
            }
        }
        
        /// <summary>
        /// A null encounter stands for the go-to-region cell.
        /// </summary>
        private void OnCellButtonClicked(Encounter encounter)
        {
            if(encounter!=null)
            {
                _prefightOpenedByUs = true;
                _worldMapEventDispatcher.OnEncounterFightClicked.Invoke(encounter);
            }
            else
            {
                OnGotoRegion();
            }
        }

        /// <summary>
        /// Cells report their server calls: input is blocked while a call runs, and the currency
        /// labels are refreshed when it ends.
        /// </summary>
        private void OnServerCall(bool started)
        {
            _inputBlocker.gameObject.SetActive(started);
            if (!started)
            {
                UpdateCurrencyBar();
            }
        }

        /// <summary>
        /// Frame 1 asks the table to lay out. Frame 2 resets the scroll and hides the scroll view,
        /// which is shown again one frame later. It then centres on a target cell and ends with
        /// either the unlock animation or the current cell's rewards.
        /// </summary>
        private IEnumerator DelayReposition()
        {
            _table.repositionNow = true;
            yield return null;
            _scrollView.ResetPosition();
            _scrollView.gameObject.SetActive(false);
            yield return null;
            _scrollView.gameObject.SetActive(true);
            
            // Centring happens only when the content can scroll vertically. Target order: the
            // just-completed encounter, then the last played one, then the cell flagged current.
            if (_scrollView.shouldMoveVertically)
            {
                UIQuestNavigationCellView cell = null;
                    
                string lastEncounterId = DataManager.Instance.GetLastEncounterPlayed(_questNavigationInfo.Data.Id);
                        
                if (!string.IsNullOrEmpty(_lastCompletedEncounterId))
                {
                    cell = _cells.FirstOrDefault(c => c.Encounter != null && c.Encounter.Id == _lastCompletedEncounterId);
                }
                if (cell == null && lastEncounterId != null)
                {
                    cell = _cells.FirstOrDefault(c => c.Encounter != null && c.Encounter.Id == lastEncounterId);
                }

                if (cell == null)
                {
                    cell = _cells.FirstOrDefault(c => c.IsCurrent);
                }

                if (cell != null)
                {
                    // The panel centre is the midpoint of two opposite world corners. The cell's
                    // offset from it is taken in scroll view local space and used to move the
                    // content, then RestrictWithinBounds keeps the content inside its edges.
                    Vector3[] corners = _scrollView.panel.worldCorners;
                    Vector3 panelCenter = (corners[2] + corners[0])*0.5f;
	
                    Vector3 cp = _scrollView.transform.InverseTransformPoint(cell.transform.position);
                    Vector3 cc = _scrollView.transform.InverseTransformPoint(panelCenter);
                    Vector3 localOffset = cp - cc;

                    _scrollView.MoveRelative(_scrollView.transform.localPosition - localOffset);
                    _scrollView.RestrictWithinBounds(true, true, true);
                }
            }
            
            // With no unlock pending, it waits one more frame and opens the rewards of the current
            // encounter cell, skipping the go-to-region cell.
            if (_cellToUnlock != null)
            {
                new Task(UnlockAnim());
            }
            else
            {
                yield return null;
                UIQuestNavigationCellView currentCell = _cells.FirstOrDefault(c => c.IsCurrent && c.Encounter != null);
                if (currentCell != null)
                {
                    currentCell.OnRewardsButtonClicked();
                }
            }
        }

        /// <summary>
        /// Timeline: a 0.25 s pause, then the unlock animation; 1 s later input is released, the
        /// rewards open and the cell is marked unlocked. Back presses are ignored for the whole
        /// run.
        /// </summary>
        private IEnumerator UnlockAnim()
        {
            _inUnlockAnim = true;
            yield return new WaitForSeconds(0.25f);
            _cellToUnlock.PlayUnlockAnim();
            yield return new WaitForSeconds(1.0f);
            _inputBlocker.gameObject.SetActive(false);
            _cellToUnlock.OnRewardsButtonClicked();
            _cellToUnlock.SetLockedState(false, false);
            _inUnlockAnim = false;
        }

        public void EnableTierTabs(bool enable)
        {
            // An empty list means no tab is excluded from the change.
            _tabController.EnableTabs(enable, new List<int>());
        }

        public void EnableScrollView(bool enable)
        {
            _scrollView.enabled = enable;
        }

        /// <summary>
        /// With exceptCurrent, the current cell gets the opposite state: EnableEncounters(false,
        /// true, x) disables every cell except the current one, which is enabled.
        /// </summary>
        public void EnableEncounters(bool enable, bool exceptCurrent, bool forceShowAutomatons)
        {
            foreach (UIQuestNavigationCellView questNavigationCellView in _cells)
            {
                if (!exceptCurrent || !questNavigationCellView.IsCurrent)
                {
                    questNavigationCellView.EnableButtons(enable, forceShowAutomatons);
                }
                else if(exceptCurrent && questNavigationCellView.IsCurrent)
                {
                    questNavigationCellView.EnableButtons(!enable, forceShowAutomatons);
                }
            }
        }
        
        public void EnableCloseButton(bool enable)
        {
            _closeButton.isEnabled = enable;
        }
        
        public void EnableCheckForQuestEventExpiration(bool enable)
        {
            _checkForEventExpirationEnabled = enable;
        }

        /// <summary>
        /// Any screen opened through the dispatcher closes this panel, whatever its type.
        /// </summary>
        private void OnMenuOpened(MenuType type)
        {
            Close();
        }
        
        #region back button handling
        public void OnBackButton()
        {
            if (_inUnlockAnim)
            {
                return;
            }
            Close();
        }
        #endregion

	    /// <summary>
	    /// Picks the first cell whose encounter the player rated 3 or higher, optionally centres it
	    /// with a fixed offset, and toggles its automaton button; nothing happens when no cell
	    /// qualifies.
	    /// </summary>
	    public void ShowFirst3GemsEncounterSimulation(bool centerOnIt, bool enableSimulationButton)
	    {
		    UIQuestNavigationCellView cell = _cells.FirstOrDefault(c => DataManager.Instance.CurrentPlayer.Progression.GetRating(c.Encounter)>=3);
		    if (cell != null)
		    {
			    if (centerOnIt)
			    {
				    _scrollView.CenterOnTargetInstantly(cell.transform,0,-380);
			    }
			    cell.EnableAutomatonButton(enableSimulationButton);
		    }
	    }
    }
}
