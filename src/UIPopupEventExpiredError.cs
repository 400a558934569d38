/// <summary>
/// The popup telling the player that the event they were in has ended. One per scene, reachable
/// through Instance; its button only closes it.
/// </summary>
public class UIPopupEventExpiredError : UIPopup
{
    public static UIPopupEventExpiredError Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void Open()
    {
        Open(PopupMessage.EventExpiredTitle, PopupMessage.EventExpiredDesc, PopupMessage.ButtonOk, true);
    }
}
