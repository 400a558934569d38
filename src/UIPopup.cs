using System;
using UnityEngine;

/// <summary>
/// The shared message popup (registered "Popup"): a title, a text and either one centre button
/// or a left and a right button with a close button. Texts are localization keys (a text that is
/// no key shows as it is). A click on a button closes the popup, then raises its event (so a
/// handler may open it again); the centre button closes it only when opened with closeOnClick or
/// when it has no handler (otherwise its handler closes it, or it stays, e.g. before the
/// application quits). Callers subscribe
/// before Open and unsubscribe in their handler. With pauseGame, game time stops while it is open.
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
    [SerializeField] protected GameObject _randomEncounterIcon;

    /// <summary>
    /// Full-screen input blocker; it stands outside the popup's root, so it can block input
    /// whether the popup is open or not.
    /// </summary>
    [SerializeField] protected GameObject _blocker;

    private bool _opened;
    private bool _closeOnClick;
    private bool _pausedGame;
    private float _timeScaleBeforePause = 1f;

    public event Action CenterButtonClicked;
    public event Action LeftButtonClicked;
    public event Action RightButtonClicked;
    public event Action CloseButtonClicked;

    /// <summary>
    /// The popup starts hidden, unless it was opened before its first frame.
    /// </summary>
    private void Start()
    {
        if (!_opened)
            SetActive(_root != null ? _root : gameObject, false);
    }

    /// <summary>
    /// Opens with one centre button.
    /// </summary>
    public void Open(string title, string description, string centerButton, bool closeOnClick, bool pauseGame = false)
    {
        _closeOnClick = closeOnClick;
        SetTexts(title, description);
        SetActive(_centerButton, true);
        SetText(_centerButtonLabel, centerButton);
        SetActive(_leftButton, false);
        SetActive(_rightButton, false);
        SetActive(_closeButton, false);
        Show(pauseGame);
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
        Show(false);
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
        _opened = false;
        ResumeGame();
        SetActive(_randomEncounterIcon, false);
        SetActive(_root != null ? _root : gameObject, false);
    }

    public void OnCenterButtonClick()
    {
        if ((_closeOnClick || CenterButtonClicked == null) && ClosesOnCenterButton)
            Close();
        Raise(CenterButtonClicked);
    }

    public void OnLeftButtonClick()
    {
        Close();
        Raise(LeftButtonClicked);
    }

    public void OnRightButtonClick()
    {
        Close();
        Raise(RightButtonClicked);
    }

    public void OnCloseButtonClick()
    {
        Close();
        Raise(CloseButtonClicked);
    }

    /// <summary>
    /// Whether this popup lets a centre button click close it (when opened with closeOnClick).
    /// </summary>
    protected virtual bool ClosesOnCenterButton
    {
        get { return true; }
    }

    void Show(bool pauseGame)
    {
        ResumeGame();
        if (pauseGame)
        {
            _timeScaleBeforePause = Time.timeScale;
            Time.timeScale = 0f;
            _pausedGame = true;
        }

        _opened = true;
        OnOpen();
        SetActive(_root != null ? _root : gameObject, true);
    }

    /// <summary>
    /// Called by each Open before the popup shows.
    /// </summary>
    protected virtual void OnOpen()
    {
    }

    void ResumeGame()
    {
        if (_pausedGame)
        {
            Time.timeScale = _timeScaleBeforePause;
            _pausedGame = false;
        }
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
