using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// The popup shown while the server cannot be reached. Its centre button (Retry) does not close
/// it: the retry shows the reconnecting state and the popup stays until a request succeeds and
/// the caller closes it. One per scene, reachable through Instance.
/// </summary>
public class UIPopupConnectionError : UIPopup
{
    [SerializeField] private GameObject _reconnecting;
    [SerializeField] private UILabel _userIdLabel;

    public static UIPopupConnectionError Instance { get; private set; }

    /// <summary>
    /// The label showing the player's account id (for customer support); callers may append to
    /// it after Open.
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

        if (_userIdLabel != null)
        {
            IAuthenticationService authenticationService = ServiceLocator.Get<IAuthenticationService>();
            _userIdLabel.text = authenticationService != null ? authenticationService.AccountID.ToString() : "---";
        }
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
