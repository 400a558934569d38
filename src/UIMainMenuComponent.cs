/*
 * Keeps the world-map main menu bar in step with which screen is open. Button clicks go to the
 * dispatcher as MenuType values. The dispatcher's screen-opened and screen-closed events toggle
 * the matching button, record the open menu in the static ActiveMenu, and switch between the two
 * gold frame objects. Listeners are added when WorldMapEventDispatcher is assigned and removed in
 * OnDestroy, so it must be set before any click arrives; the click handlers dereference it without
 * a null check. Start reads the current player's progression once to enable or lock the daily
 * bounty, world overview and inbox buttons.
 */
using UnityEngine;

using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;

public class UIMainMenuComponent : MonoBehaviour
{

    // Public static properties
    public static MenuType ActiveMenu = MenuType.None;

    /// <summary>
    /// Backing field that stays null until the property is set; OnDestroy checks it before removing
    /// listeners.
    /// </summary>
    private IWorldMapEventDispatcher _worldMapEventDispatcher;
    public IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get { return _worldMapEventDispatcher; }
        // Each assignment adds the four listeners to the given dispatcher. Listeners on a
        // previously assigned dispatcher stay in place, and OnDestroy removes them only from the
        // current one.
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);

            _worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpened);
            _worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClosed);
        }
    }

    // Private serialized fields
    [SerializeField]
    private UIMainMenuButtonComponent _crewButton;
    [SerializeField]
    private UIMainMenuButtonComponent _worldOverviewButton;
    [SerializeField]
    private UIMainMenuButtonComponent _lootButton;
    [SerializeField]
    private UIMainMenuButtonComponent _inboxButton;
    [SerializeField]
    private UIMainMenuButtonComponent _dailyBountyButton;
    [SerializeField]
    private UILabel _dailyBountyLabel;
    [SerializeField]
    private UILabel _dailyBountyLockedLabel;

    // HUD Gold Frame
    [SerializeField]
    private GameObject _goldFrameGO;
    [SerializeField]
    private GameObject _goldFrameWithListGO;

    /// <summary>
    /// Button states are computed once, from the player loaded at this point.
    /// </summary>
    private void Start()
    {
        HandleMenusButtonState(DataManager.Instance.CurrentPlayer);
    }

    private void OnDestroy()
    {
        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);

            _worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpened);
            _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);
        }
    }

    /// <summary>
    /// The daily bounty lock swaps two labels, so exactly one of the unlocked label and the
    /// rank-required label is active. The locked text is always filled in, even when unlocked, by
    /// putting the configured rank into the localized format string.
    /// </summary>
    private void HandleMenusButtonState(Player player)
    {
        _dailyBountyButton.SetEnabled(player.Progression.DailyBountiesUnlocked);
        _dailyBountyLabel.gameObject.SetActive(player.Progression.DailyBountiesUnlocked);
        _dailyBountyLockedLabel.gameObject.SetActive(!player.Progression.DailyBountiesUnlocked);
        _dailyBountyLockedLabel.text = string.Format(
            Lorrorio.Localization.Localization.GetString("UI_RankRequired"),
            DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyBountiesRank);

        // The crew and loot buttons have no lock here and keep whatever enabled state they already
        // had.
        _worldOverviewButton.SetEnabled(player.Progression.WorldTravelUnlocked);

        _inboxButton.SetEnabled(player.Progression.MessageBoxUnlocked);
    }

    // Event Handlers UI ======================

    public void OnCrewClicked()
    {
        // Each click handler only raises OnMenuButtonClicked with its MenuType. The button
        // highlight is not changed here; OnScreenOpened sets it.
        _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Crew);
    }

    public void OnWorldClicked()
    {
        _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.WorldOverview);
    }

    public void OnLootClicked()
    {
        _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Loot);
    }

    public void OnBountiesClicked()
    {
        _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Bounties);
    }

    public void OnSocialClicked()
    {
        _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Inbox);
    }

    // Menus events =============================

    /// <summary>
    /// Returns null if no button matches the menu type.
    /// </summary>
    public UIMainMenuButtonComponent GetButtonByMenuType(MenuType menuType)
    {
        // MenuType.None and any value not listed fall through to null.
        switch (menuType)
        {
            case MenuType.Crew:
                return _crewButton;
            case MenuType.Inbox:
                return _inboxButton;
            case MenuType.Bounties:
                return _dailyBountyButton;
            case MenuType.Loot:
                return _lootButton;
            case MenuType.WorldOverview:
                return _worldOverviewButton;
        }

        return null;
    }

    private void OnScreenOpened(MenuType menu)
    {
        // Data tracking
        DataTracker.Instance.OnOpenMenu(menu);

        // Crew and Loot count as list screens and switch to the gold frame with list. Inbox,
        // Bounties and all other menus use the plain frame.
        bool isList = false;
        if (menu == MenuType.Crew)
        {
            // The comparison is always true inside its branch, so this only turns the button on.
            // Other buttons are not turned off here and depend on OnScreenClosed.
            _crewButton.ToggleButton(menu == MenuType.Crew);
            isList = true;
        }
        else if (menu == MenuType.Loot)
        {
            _lootButton.ToggleButton(menu == MenuType.Loot);
            isList = true;
        }
        else if (menu == MenuType.Inbox)
        {
            _inboxButton.ToggleButton(menu == MenuType.Inbox);
        }
        else if (menu == MenuType.Bounties)
        {
            _dailyBountyButton.ToggleButton(menu == MenuType.Bounties);
        }
        else
        {
            // Default button is the world button
            _worldOverviewButton.ToggleButton(menu == MenuType.WorldOverview);
        }

        // Keeping track of the active menu is used to know what has to be selected
        // when we are in post fight genere list and we perform a back or close.
        ActiveMenu = menu;

        ShowGoldFrameForList(isList);
    }

    /// <summary>
    /// Only the button that matches the closed menu and is currently toggled on is turned off.
    /// ActiveMenu is reset to None whichever menu closed.
    /// </summary>
    private void OnScreenClosed(MenuType menu)
    {
        if (_crewButton.ToggleState && menu == MenuType.Crew)
        {
            _crewButton.ToggleButton(false);
        }
        if (_lootButton.ToggleState && menu == MenuType.Loot)
        {
            _lootButton.ToggleButton(false);
        }
        if (_inboxButton.ToggleState && menu == MenuType.Inbox)
        {
            _inboxButton.ToggleButton(false);
        }
        if (_dailyBountyButton.ToggleState && menu == MenuType.Bounties)
        {
            _dailyBountyButton.ToggleButton(false);
        }
        if (_worldOverviewButton.ToggleState && menu == MenuType.WorldOverview)
        {
            _worldOverviewButton.ToggleButton(false);
        }

        // Keeping track of the active menu is used to know what has to be selected
        // when we are in post fight genere list and we perform a back or close.
        ActiveMenu = MenuType.None;

        ShowGoldFrameForList(false);
    }

    /// <summary>
    /// Prefight screens show the list frame without changing any button or ActiveMenu.
    /// </summary>
    private void OnPrefightOpened()
    {
        ShowGoldFrameForList(true);
    }

    private void OnPrefightClosed()
    {
        ShowGoldFrameForList(false);
    }

    /// <summary>
    /// The two frame objects are mutually exclusive: true shows the frame with list and hides the
    /// plain one, and false does the reverse.
    /// </summary>
    private void ShowGoldFrameForList(bool forList)
    {
        _goldFrameGO.SetActive(!forList);
		_goldFrameWithListGO.SetActive(forList);
    }

}
