using UnityEngine;

/// <summary>
/// The popup shown while the server cannot be reached. Its centre button (Retry) does not close
/// it: the retry shows the reconnecting state and the popup stays until a request succeeds and
/// the caller closes it. One per scene, reachable through Instance.
/// </summary>
public class UIPopupConnectionError : UIPopup
{
    [SerializeField] private GameObject _reconnecting;

    public static UIPopupConnectionError Instance { get; private set; }

    /// <summary>
    /// The label showing the player's account id; callers may append to it after Open.
    /// </summary>
    public UILabel UserIdLabel
    {
        get { return _userIdLabel; }
    }

    protected override bool ClosesOnCenterButton
    {
        get { return false; }
    }

    protected override void OnOpen()
    {
        DisplayReconnecting(false);
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// While reconnecting, the retry button is hidden and the reconnecting indicator shown.
    /// </summary>
    public void DisplayReconnecting(bool reconnecting)
    {
        SetActive(_reconnecting, reconnecting);
        SetActive(_centerButton, !reconnecting);
    }
}
