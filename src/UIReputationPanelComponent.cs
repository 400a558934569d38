/*
 * Controls the reputation screen. Open shows the root, opens the reputation and rank-reward menus,
 * raises the static RewardButtonClicked event and registers with the back-button handler. Close
 * hides the root, tears down the reward cells and unregisters. Start calls Close so the screen
 * begins hidden, and the exit and back buttons both route to Close.
 */
using System;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

using GooglePlayGames;

public class UIReputationPanelComponent : MonoBehaviour, IBackButtonListener
{
    [SerializeField]
    private GameObject _root;
    [SerializeField]
    private UIReputationMenuComponent _reputationPanel;
    [SerializeField]
    private UIRankRewardsMenuComponent _rewardsPanel;

    /// <summary>
    /// Both events start with an empty handler, so they can be invoked without a null check when
    /// nothing has subscribed.
    /// </summary>
    public static event Action RewardButtonClicked = () => { };
    public event Action<bool> ActiveStateChangedEvent = ( active ) => { };

    // Use this for initialization
    void Start()
    {
        Close();
    }

    public void Open()
    {
        ActiveStateChangedEvent(true);
        _root.SetActive(true);
        _reputationPanel.Open();
        _rewardsPanel.Open();
        RewardButtonClicked();
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
    }

    public void Close()
    {
        ActiveStateChangedEvent(false);
        _root.SetActive(false);
        _rewardsPanel.Close();
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
    }

    public void OnExitClicked()
    {
        Close();
    }

    public void OnAchievementClicked()
    {
        // workaround for GooglePlayGames not authenticated exception
        if (Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
        {
            // Unauthenticated players get an error popup, built from localization keys, instead of
            // the achievements UI.
            if (PlayGamesPlatform.Instance.IsAuthenticated() == true)
            {
                DataTracker.Instance.OnAchievementOpened();
                Social.ShowAchievementsUI();
            }
            else
            {
                UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                popup.Open("Achievement_Menu_Error_Title", "Achievement_Menu_Error_Desc", PopupMessage.ButtonOk, true, false);
            }
        }
        else
        {
            DataTracker.Instance.OnAchievementOpened();
            Social.ShowAchievementsUI();
        }
    }

    public void OnBackButton()
    {
        Close();
    }
}
