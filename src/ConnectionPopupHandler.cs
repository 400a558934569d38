/*
 * Shows connection-related popups and ties each popup's center button to a caller-supplied action.
 * Every method builds a handler that unsubscribes itself from CenterButtonClicked, closes the
 * popup and then runs the callback. Because of this, handlers do not pile up when a popup is shown
 * again. The game-services variant also shows a numeric error code after the popup's user-id
 * label.
 */
using System;
using UnityEngine;

public static class ConnectionPopupHandler
{
    /// <summary>
    /// These codes are distinct values from 1 to 6; any int passed as errorCode to
    /// ShowGameServicesError is shown in parentheses.
    /// </summary>
    public static readonly int IAPServiceErrorCode = 1;
    public static readonly int MessagesErrorCode = 2;
    public static readonly int EventsErrorCode = 3;
    public static readonly int IAPGameLogicErrorCode = 4;
    public static readonly int JoinEventFailed = 5;
    public static readonly int BatchUpgradesErrorCode = 6;

    public static void ShowConnectionFailedPopup(Action onRetry)
    {
        var popup = UIPopupConnectionError.Instance;
        // The handler is declared null first so the lambda can refer to itself when removing its
        // own subscription.
        Action onUpdateClicked = null;
        onUpdateClicked = () =>
        {
            popup.CenterButtonClicked -= onUpdateClicked;
            popup.Close();
            if (onRetry != null)
            {
                onRetry();
            }
        };

        popup.CenterButtonClicked += onUpdateClicked;
        popup.Open(PopupMessage.ConnectionFailedTitle, PopupMessage.ConnectionFailedMessage, PopupMessage.ButtonRetry, true, false);
    }

    public static void ShowMaintenancePopup(Action onRetry)
    {
        // The maintenance popup uses the UIPopup registered as "Popup", not the connection-error
        // singleton the other two methods use.
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        Action onMaintenancePopupButtonClicked = null;
        onMaintenancePopupButtonClicked = () =>
        {
            popup.CenterButtonClicked -= onMaintenancePopupButtonClicked;
            popup.Close();
            if (onRetry != null)
            {
                onRetry();
            }
        };

        popup.CenterButtonClicked += onMaintenancePopupButtonClicked;
        popup.Open(PopupMessage.ServerDownTitle, PopupMessage.ServerDownMessage, PopupMessage.ButtonRetry, false, false);
    }

    public static void ShowGameServicesError(Action onRetry, int errorCode, bool useOKButton = false)
    {
        var popup = UIPopupConnectionError.Instance;
        Action onRetryButtonClicked = null;
        onRetryButtonClicked = () =>
        {
            popup.CenterButtonClicked -= onRetryButtonClicked;
            popup.Close();
            // With useOKButton the button only dismisses the popup, and onRetry is skipped even
            // when one is given.
            if (!useOKButton && onRetry != null)
            {
                onRetry();
            }
        };

        popup.CenterButtonClicked += onRetryButtonClicked;
        popup.Open(PopupMessage.GameServicesErrorTitle, PopupMessage.GameServicesErrorMessage, (useOKButton) ? PopupMessage.ButtonOk : PopupMessage.ButtonRetry, false, true);
        
        // The code is appended to whatever text Open left in the label; for example, errorCode 3
        // adds "   (3)".
        popup.UserIdLabel.text += string.Format("   ({0})", errorCode.ToString());
    }
}
