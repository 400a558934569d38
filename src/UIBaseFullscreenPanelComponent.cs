/*
 * Base class for fullscreen world-map menus that open and close in response to a world-map event
 * dispatcher. Assigning WorldMapEventDispatcher subscribes the menu-open, menu-close, prefight and
 * overview events, and OnDestroy removes them. Open shows the root, registers with the back-button
 * handler and runs the subclass hook. It then hides the region and quest-pointer objects and
 * raises OnScreenOpened. Close reverses these steps and raises OnScreenClosed. A static
 * _activeMenu, shared by every subclass, records the menu type from the last Open or Close, and
 * the overview button uses it to choose between closing and opening.
 */
using UnityEngine;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;

public abstract class UIBaseFullscreenPanelComponent : MonoBehaviour, IBackButtonListener
{
    [SerializeField]
    private GameObject _root;

    /// <summary>
    /// Open sets this to the opening menu's type and any Close sets it to None, so it reflects the
    /// last change rather than every open menu.
    /// </summary>
    private static MenuType _activeMenu = MenuType.None;
    protected bool _isActive;
    private GameObject _regionRoot;
    private GameObject _pointerRoot;
    protected IWorldMapEventDispatcher _worldMapEventDispatcher;
    /// <summary>
    /// This is a snapshot of IsActive taken in OnMenuClose. OnMenuOpen reads it so a menu that was
    /// open at that moment re-enters the world map instead of reopening.
    /// </summary>
    private bool _wasActive;
    private bool _prefightActive = false;

    public bool IsActive
    {
        get { return _isActive; }
    }

    public virtual IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get
        {
            return _worldMapEventDispatcher;
        }
        // The value must not be null. Listeners are added on every assignment, and OnDestroy
        // removes them only from the dispatcher held at that time.
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnMenuClose.AddListener(OnMenuClose);
            _worldMapEventDispatcher.OnMenuOpen.AddListener(OnMenuOpen);

            _worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpened);
            _worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClosed);
            _worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(OnOverviewClicked);
        }
    }

    /// <summary>
    /// Type de ce menu. Utilisé pour récuperer les events du <see cref="WorldMapEventDispatcher"/>
    /// </summary>
    public abstract MenuType MenuType { get; }


    protected virtual void Start()
    {
        // The root is hidden at start, and Open activates it again.
        _root.SetActive(false);
        
        InitRoots();
    }

    protected void InitRoots()
    {
        // Either object may be null; Close and OpenToggles check before toggling them.
        _regionRoot = RegisterComponent.GetGameObject("Region");
        _pointerRoot = RegisterComponent.GetGameObject("QuestPointer_Root");
    }

    protected virtual void OnDestroy()
    {
        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnMenuClose.RemoveListener(OnMenuClose);
            _worldMapEventDispatcher.OnMenuOpen.RemoveListener(OnMenuOpen);

            _worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpened);
            _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);
            _worldMapEventDispatcher.OnWorldOverviewClicked.RemoveListener(OnOverviewClicked);
        }
    }

    public void Open()
    {
        // This guard makes repeated Open calls do nothing, so the back-button listener is added
        // only once per opening.
        if (_isActive)
        {
            return;
        }
        _activeMenu = MenuType;
        _isActive = true;
        _root.SetActive(true);

        BackButtonHandlerComponent.Instance.AddListener(this);
        OpenInternal();

        OpenToggles();
    }

    protected virtual void OpenInternal()
    {
    }

    public void Close()
    {
        if (!_isActive) { return; }
        // This resets the shared value to None even when it holds another menu's type.
        _activeMenu = MenuType.None;
        _isActive = false;

        _root.SetActive(false);

        CloseInternal();

        if (_regionRoot != null)
        {
            _regionRoot.SetActive(true);
        }

        if (_pointerRoot != null)
        {
            _pointerRoot.SetActive(true);
        }

        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnScreenClosed.Invoke(MenuType);
        }

        BackButtonHandlerComponent.Instance.RemoveListener(this);
    }

    /// <summary>
    /// Appelé lorsque le menu se ferme
    /// </summary>
    protected virtual void CloseInternal()
    {
    }

    /// <summary>
    /// Every panel receives every close event, whatever the menu argument. Each one records whether
    /// it was open and closes if it was.
    /// </summary>
    private void OnMenuClose(MenuType menu)
    {
        _wasActive = IsActive;
        InitRoots();
        if (IsActive)
        {
            Close();
        }
    }

    private void OnMenuOpen(MenuType menu)
    {
        if (menu == MenuType)
        {
            if (!_wasActive)
            {
                Open();
            }
            else
            {
                _worldMapEventDispatcher.OnEnterWorldMap.Invoke();
            }
        }
    }

    private void OnOverviewClicked()
    {
        // If any menu is recorded as active or a prefight is showing, each panel closes (Close
        // returns early for inactive ones) and the WorldOverview panel raises OnEnterWorldMap.
        // Otherwise, OnMenuOpen opens only the WorldOverview panel, and only if it was not active
        // at the last menu-close event.
        if (_activeMenu != MenuType.None || _prefightActive)
        {
            Close();
            if (MenuType == MenuType.WorldOverview)
            {
                _worldMapEventDispatcher.OnEnterWorldMap.Invoke();
            }
        }
        else
        {
            OnMenuOpen(MenuType.WorldOverview);
        }
    }

    private void OnPrefightOpened()
    {
        _prefightActive = true;
    }

    private void OnPrefightClosed()
    {
        _prefightActive = false;
    }

    private void OpenToggles()
    {
        if (_regionRoot != null)
        {
            _regionRoot.SetActive(false);
        }

        if (_pointerRoot != null)
        {
            _pointerRoot.SetActive(false);
        }

        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnScreenOpened.Invoke(MenuType);
        }
    }

    /// <summary>
    /// Unlike a plain Close, this also restores the world music and raises OnEnterWorldMap, which
    /// needs the dispatcher to have been assigned.
    /// </summary>
    public void OnBackButton()
    {
        Close();
        AudioManager.Instance.PlayCurrentWorldMusic();
        _worldMapEventDispatcher.OnEnterWorldMap.Invoke();
    }
}
