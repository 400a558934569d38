/*
 * Runs the rotating event banner on the world map. Cycle filters the active banner events by the
 * player's unlocks, instantiates the next banner to one side, and tweens it in while the previous
 * banner tweens out. It then starts a ShowAnnouncement timer that calls Cycle again. Swipes, event
 * updates and screen notifications from the dispatchers drive Cycle, Close and a delayed restart.
 * Clicking a banner maps its action type to a dispatcher call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Social;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

public class UIWorldBannerComponent : MonoBehaviour, IWorldBannerView
{
    #region Constants and Fields
    [SerializeField]
    private GameObject DefaultBannerPrefab;
    [SerializeField]
    private GameObject FacebookBannerPrefab;
    [SerializeField]
    private float _tweenTime;
    [SerializeField]
    private LeanTweenType _tweenType;

    private List<GameObject> _announcementsPrefab;
    /// <summary>
    /// Position in the filtered event list of the banner last shown; Cycle wraps it back into range
    /// on each step.
    /// </summary>
    private int _announcementIndex = 0;
    private UIWorldBannerAnnouncementComponent _activeAnnouncement = null;
    /// <summary>
    /// Task running ShowAnnouncement for the visible banner; Cycle and Close call Stop on it before
    /// it is replaced.
    /// </summary>
    private Task _activeRoutine;
    /// <summary>
    /// Task running DelayRestart; it is kept so HideBanners can cancel it and ShowBanners can avoid
    /// starting a second one.
    /// </summary>
    private Task _restartTask;
    /// <summary>
    /// True from Close until Open; while it is set, swipes are ignored and an elapsed display timer
    /// does not advance the banner.
    /// </summary>
    private bool _fullscreenOpened = false;

    private IWorldMapEventDispatcher _worldMapEventDispatcher;
    private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
    private IStoreEventDispatcher _storeEventDispatcher;
    private UIFacebookLoginPopupComponent _facebookPopup;
    #endregion

    #region IWorldBannerView implementation
    public IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get
        {
            return _worldMapEventDispatcher;
        }
        // Assigning a dispatcher subscribes this view to its screen and menu-button events;
        // OnDestroy removes those listeners.
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
            _worldMapEventDispatcher.OnMenuButtonClicked.AddListener(OnMenuButtonClicked);
        }
    }

    public ITimeLimitedEventDispatcher TimeLimitedEventDispatcher
    {
        get
        {
            return _timeLimitedEventDispatcher;
        }
        set
        {
            _timeLimitedEventDispatcher = value;
            _timeLimitedEventDispatcher.OnEventsReceived.AddListener(HandleEventsReceived);
        }
    }

    public IStoreEventDispatcher StoreEventDispatcher
    {
        get
        {
            return _storeEventDispatcher;
        }
        set
        {
            _storeEventDispatcher = value;
        }
    }
    #endregion

    #region MonoBehaviour methods
    void Start()
    {
        _facebookPopup = FindObjectOfType<UIFacebookLoginPopupComponent>();
    }

    void OnDestroy()
    {
        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
            _worldMapEventDispatcher.OnMenuButtonClicked.RemoveListener(OnMenuButtonClicked);
        }

        if (_timeLimitedEventDispatcher != null)
        {
            _timeLimitedEventDispatcher.OnEventsReceived.RemoveListener(HandleEventsReceived);
        }
    }
    #endregion

    #region Public and internal methods
    public void OnSwiped(bool toLeft)
    {
        if (_fullscreenOpened)
        {
            return;
        }

        if (_activeRoutine != null && _activeRoutine.Running)
        {
            _activeRoutine.Stop();
        }

        // A swipe that arrives during a running tween is dropped, so banners cannot stack up
        // mid-animation.
        if (_activeAnnouncement == null || _activeAnnouncement.IsTweening == false)
        {
            Cycle(toLeft);
        }
    }
    #endregion

    #region Private utils methods
    private IEnumerator ShowAnnouncement(UIWorldBannerAnnouncementComponent announcement)
    {
        _activeAnnouncement = announcement;
        // The wait length comes from the notification configuration. Afterwards the banner
        // advances in the default direction, unless it was closed in the meantime.
        yield return new WaitForSeconds(DataManager.Instance.GameConfiguration.NotificationConfiguration.WorldBannerDuration);
        if (_fullscreenOpened == false)
        {
            Cycle();
        }
    }

    private GameObject GetPrefabTransform(BannerTemplate template)
    {
        // Only the Facebook template has its own prefab; every other template falls back to the
        // default banner.
        switch (template)
        {
            case BannerTemplate.Facebook:
                return FacebookBannerPrefab;
        }

        return DefaultBannerPrefab;
    }

    private void Cycle(bool toLeft = true)
    {
        if (_activeRoutine != null)
        {
            _activeRoutine.Stop();
        }

        var events = DataManager.Instance.EventDatabase.ActiveEvents.Where(e => e.Event.DisplayBanner).ToList();
        events = RemoveLockedEvents(events);
        // Banners show only when at least one event passes the filters and the player has events
        // unlocked; otherwise the else branch removes any visible banner.
        if (events.Count > 0 && DataManager.Instance.CurrentPlayer.Progression.EventsUnlocked)
        {
            // special condition where only one banner is active, it doesn't tween
            var isSingleBannerAnnounce = _activeAnnouncement != null && events.Count == 1 && _activeAnnouncement.EventDefinition.EventId == events[0].EventId;
            // Re-showing the same lone banner only restarts its display timer, with no new
            // instance and no tween.
            if (isSingleBannerAnnounce)
            {
                _activeRoutine = new Task(ShowAnnouncement(_activeAnnouncement));
                return;
            }

            // Steps the index and wraps it. With 3 events and toLeft false, index 0 gives -1 + 3 =
            // 2 and 2 % 3 = 2; with toLeft true, index 2 gives 3 + 3 = 6 and 6 % 3 = 0. Adding
            // Count keeps the result non-negative.
            _announcementIndex += toLeft ? 1 : -1;
            _announcementIndex += events.Count;
            _announcementIndex %= events.Count;

            var announcementGameObject = Instantiate(GetPrefabTransform(events[_announcementIndex].Event.Template)) as GameObject;
            var announcement = announcementGameObject.GetComponent<UIWorldBannerAnnouncementComponent>();
            announcement.SetAnnouncementData(events[_announcementIndex], OnAnnouncementClicked, OnSwiped);
            announcementGameObject.transform.parent = gameObject.transform;
            // Places the new banner one panel width to the side it slides in from: a width of 800
            // with toLeft gives x = 800, otherwise x = -800.
            announcementGameObject.transform.localPosition = new Vector3(announcement.GetPanelWidth() * (toLeft ? 1 : -1), 0, 0);
            announcementGameObject.transform.localScale = new Vector3(1, 1, 1);
            announcementGameObject.gameObject.SetActive(true);

            if (_activeAnnouncement)
            {
                _activeAnnouncement.Tween(toLeft, true);
            }

            announcement.TweenType = _tweenType;
            announcement.TweenTime = _tweenTime;
            announcement.Tween(toLeft, false);
            // ShowAnnouncement records the new banner as active and later schedules the next
            // Cycle.
            _activeRoutine = new Task(ShowAnnouncement(announcement));
        }
        else
        {
            if (_activeAnnouncement != null)
            {
                Destroy(_activeAnnouncement.gameObject);
                _activeAnnouncement = null;
            }
        }
    }

    /// <summary>
    /// Removes matching events in place and returns the same list. Daily, side-quest and
    /// multiplayer announcements are dropped while the matching feature is locked, and every other
    /// type passes. Matches are collected first and removed after the loop, because removing from a
    /// List during foreach throws.
    /// </summary>
    private List<EventInfo> RemoveLockedEvents(List<EventInfo> activeEvents)
    {
        var progression = DataManager.Instance.CurrentPlayer.Progression;
        var filteredOutEvents = new List<EventInfo>();
        foreach (var eventInfo in activeEvents)
        {
            if (eventInfo.Event.AnnouncementType == AnnouncementType.DailyType &&
                progression.DailyQuestUnlocked == false)
            {
                filteredOutEvents.Add(eventInfo);
                continue;
            }

            if (eventInfo.Event.AnnouncementType == AnnouncementType.SideQuest &&
                progression.SideQuestUnlocked == false)
            {
                filteredOutEvents.Add(eventInfo);
                continue;
            }

            if (eventInfo.Event.AnnouncementType == AnnouncementType.MultiplayerEvent &&
                progression.MultiplayerUnlocked == false)
            {
                filteredOutEvents.Add(eventInfo);
                continue;
            }
        }

        foreach (var eventInfo in filteredOutEvents)
        {
            activeEvents.Remove(eventInfo);
        }

        return activeEvents;
    }

    private void OnMenuButtonClicked(MenuType type)
    {
        // Only MenuType.None restarts the banner, through the same half-second close and reopen as
        // ShowBanners, but without checking whether a restart is already running.
        if (type == MenuType.None)
        {
            _restartTask = new Task(DelayRestart());
        }
    }

    private void OnScreenOpened(MenuType menu)
    {
        HideBanners();
    }

    private void OnScreenClosed(MenuType menu)
    {
        ShowBanners();
    }

    public void HideBanners()
    {
        Close();
        // Cancelling a pending restart keeps a delayed Open from bringing the banner back while
        // the screen is up.
        if (_restartTask != null && _restartTask.Running)
        {
            _restartTask.Stop();
        }
    }

    public void ShowBanners()
    {
        // Starts a restart only if none is running, so repeated calls do not queue several
        // reopenings.
        if (_restartTask == null || !_restartTask.Running)
        {
            _restartTask = new Task(DelayRestart());
        }
    }

    private IEnumerator DelayRestart()
    {
        // Closes first, which destroys the current banner and stops its timer, then reopens after
        // 0.5 seconds and cycles to a fresh banner.
        Close();
        yield return new WaitForSeconds(0.5f);
        Open();
    }

    private void Open()
    {
        gameObject.SetActive(true);
        _fullscreenOpened = false;
        Cycle();
    }

    private void Close()
    {
        if (_activeAnnouncement != null)
        {
            Destroy(_activeAnnouncement.gameObject);
            _activeAnnouncement = null;
        }

        if (_activeRoutine != null)
        {
            _activeRoutine.Stop();
        }

        // Deactivating the object and setting _fullscreenOpened keeps swipes and pending timers
        // from cycling until Open runs.
        gameObject.SetActive(false);
        _fullscreenOpened = true;
    }

    private void OnAnnouncementClicked(EventInfo eventDefinition)
    {
        // Facebook announcements open the login popup and then still run the action switch below.
        if (eventDefinition.Event.AnnouncementType == AnnouncementType.Facebook)
        {
            _facebookPopup.Open(FacebookLocation.Banner);
        }

        // Action types not listed here do nothing; side-quest and daily banners raise the same
        // dispatcher event.
        switch (eventDefinition.Event.ActionType)
        {
            case BannerActionType.OpenGacha:
                UIGatchaListComponent.OpenLootPackOnViewOpened(this, eventDefinition.Event.ValueId);
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Loot);
                break;

            case BannerActionType.OpenBounties:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Bounties);
                break;

            case BannerActionType.OpenStore:
                // A missing or empty ValueId leaves this null, so the store opens on the
                // Promotions tab without focusing an offer.
                string offerIdToFocus = null;
                if (eventDefinition != null && eventDefinition.Event != null && !string.IsNullOrEmpty(eventDefinition.Event.ValueId))
                {
                    offerIdToFocus = eventDefinition.Event.ValueId;
                }
                _storeEventDispatcher.OnOpenStoreClicked.Invoke(StoreTab.Promotions, offerIdToFocus);
                break;

            case BannerActionType.OpenMultiplayer:
                _worldMapEventDispatcher.OnMultiplayerBannerClicked.Invoke(eventDefinition);
                break;

            case BannerActionType.OpenPrefightMain:
                OpenMainQuest();
                break;

            case BannerActionType.OpenPrefightSide:
                _worldMapEventDispatcher.OnSideQuestBannerClicked.Invoke(eventDefinition);
                break;
                
            case BannerActionType.OpenPrefightDaily:
                _worldMapEventDispatcher.OnSideQuestBannerClicked.Invoke(eventDefinition);
                break;

            case BannerActionType.OpenCrew:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Crew);
                break;

            case BannerActionType.OpenMessages:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Inbox);
                break;

            case BannerActionType.OpenWorldSelector:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.WorldOverview);
                break;
        }
    }

    private void OpenMainQuest()
    {
        var worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");

        // Picks the first world entity whose quest type is Main; when there is none, the click
        // does nothing.
        WorldEntity mainNodeEntity = worldData.Entities.FirstOrDefault(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Main);
        if (mainNodeEntity != null)
        {
            mainNodeEntity.OnEntityClicked();
        }
    }

    private void HandleEventsReceived(IEnumerable<EventInfo> events)
    {
        // Any event update restarts the cycle. The received list itself is ignored, because Cycle
        // reads the active events from the database.
        Cycle();
    }
    #endregion
}
