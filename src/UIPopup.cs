using System;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// The shared message popup (registered "Popup"): a title, a text and either one centre button
/// or a left and a right button, with an optional close button. Texts are localization keys
/// (a text that is no key shows as it is). A click on a button raises its event, then closes the
/// popup; callers subscribe before Open and unsubscribe in their handler.
/// The buttons' NGUI click handlers are OnCenterButtonClick, OnLeftButtonClick,
/// OnRightButtonClick and OnCloseButtonClick.
/// </summary>
public class UIPopup : MonoBehaviour
{
    [SerializeField] protected GameObject _root;
    [SerializeField] protected UILabel _titleLabel;
    [SerializeField] protected UILabel _descriptionLabel;
    [SerializeField] protected GameObject _centerButton;
    [SerializeField] protected UILabel _centerButtonLabel;
    [SerializeField] protected GameObject _leftButton;
    [SerializeField] protected UILabel _leftButtonLabel;
    [SerializeField] protected GameObject _rightButton;
    [SerializeField] protected UILabel _rightButtonLabel;
    [SerializeField] protected GameObject _closeButton;
    [SerializeField] protected UILabel _userIdLabel;
    [SerializeField] protected GameObject _randomEncounterIcon;

    /// <summary>
    /// Full-screen input blocker; it stands outside the popup's root, so it can block input
    /// whether the popup is open or not.
    /// </summary>
    [SerializeField] protected GameObject _blocker;

    public event Action CenterButtonClicked;
    public event Action LeftButtonClicked;
    public event Action RightButtonClicked;
    public event Action CloseButtonClicked;

    /// <summary>
    /// Opens with one centre button. showCloseButton adds the close button; showUserId shows the
    /// player's account id (for customer support).
    /// </summary>
    public void Open(string title, string description, string centerButton, bool showCloseButton, bool showUserId = false)
    {
        SetTexts(title, description);
        SetActive(_centerButton, true);
        SetText(_centerButtonLabel, centerButton);
        SetActive(_leftButton, false);
        SetActive(_rightButton, false);
        SetActive(_closeButton, showCloseButton);
        ShowUserId(showUserId);
        Show();
    }

    /// <summary>
    /// Opens with a left and a right button, and the close button.
    /// </summary>
    public void Open(string title, string description, string leftButton, string rightButton)
    {
        SetTexts(title, description);
        SetActive(_centerButton, false);
        SetActive(_leftButton, true);
        SetText(_leftButtonLabel, leftButton);
        SetActive(_rightButton, true);
        SetText(_rightButtonLabel, rightButton);
        SetActive(_closeButton, true);
        ShowUserId(false);
        Show();
    }

    /// <summary>
    /// Shows the random encounter icon on the popup until it closes; call it before Open.
    /// </summary>
    public void ShowRandomEncounterIcon()
    {
        SetActive(_randomEncounterIcon, true);
    }

    /// <summary>
    /// Blocks (or lets through again) all input under the popup while a flow runs.
    /// </summary>
    public void SetBlockerEnabled(bool enabled)
    {
        SetActive(_blocker, enabled);
    }

    public void Close()
    {
        SetActive(_randomEncounterIcon, false);
        SetActive(_root != null ? _root : gameObject, false);
    }

    public void OnCenterButtonClick()
    {
        Raise(CenterButtonClicked);
        if (ClosesOnCenterButton)
            Close();
    }

    public void OnLeftButtonClick()
    {
        Raise(LeftButtonClicked);
        Close();
    }

    public void OnRightButtonClick()
    {
        Raise(RightButtonClicked);
        Close();
    }

    public void OnCloseButtonClick()
    {
        Raise(CloseButtonClicked);
        Close();
    }

    /// <summary>
    /// Whether a click on the centre button closes the popup after its handlers ran.
    /// </summary>
    protected virtual bool ClosesOnCenterButton
    {
        get { return true; }
    }

    void Show()
    {
        OnOpen();
        SetActive(_root != null ? _root : gameObject, true);
    }

    /// <summary>
    /// Called by each Open before the popup shows.
    /// </summary>
    protected virtual void OnOpen()
    {
    }

    static void Raise(Action handlers)
    {
        // Handlers commonly unsubscribe themselves; the delegate captured here stays whole.
        if (handlers != null)
            handlers();
    }

    void SetTexts(string title, string description)
    {
        SetText(_titleLabel, title);
        SetText(_descriptionLabel, description);
    }

    void ShowUserId(bool show)
    {
        if (_userIdLabel == null)
            return;

        _userIdLabel.gameObject.SetActive(show);
        if (show)
        {
            IAuthenticationService authenticationService = ServiceLocator.Get<IAuthenticationService>();
            _userIdLabel.text = authenticationService != null ? authenticationService.AccountID.ToString() : "---";
        }
    }

    protected static void SetText(UILabel label, string key)
    {
        if (label != null)
            label.text = string.IsNullOrEmpty(key) ? string.Empty : Lorrorio.Localization.Localization.GetString(key);
    }

    protected static void SetActive(GameObject go, bool active)
    {
        if (go != null)
            go.SetActive(active);
    }
}
