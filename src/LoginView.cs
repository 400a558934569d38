using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

/// <summary>
/// The login scene's login: logs in on the platform used last time (Facebook, otherwise as a
/// guest), offers a retry when that fails, and takes the player into the game once the title's
/// loading is over (LoadingCompleted).
/// </summary>
public class LoginView : MonoBehaviour
{
    private ILoginController _loginController = new LoginController();
    private bool _loggedIn;
    private bool _gameLoaded;

    private void Awake()
    {
        Messenger.Default.Register<BootEvent>(this, OnBootEvent);
    }

    private void OnDestroy()
    {
        Messenger.Default.Unregister<BootEvent>(this);
    }

    /// <summary>
    /// Starts the login; the login controller announces success with LoginEvent(LoginCompleted).
    /// </summary>
    public void Login()
    {
        if (PlayerPrefs.GetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Local.ToString()) == Platform.Facebook.ToString())
            _loginController.LoginWithFacebook(OnLoginResult);
        else
            _loginController.LoginAsGuest(OnLoginResult);
    }

    private void OnLoginResult(LoginResult result)
    {
        if (result == LoginResult.Success)
        {
            _loggedIn = true;
            return;
        }

        UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        System.Action onRetry = null;
        onRetry = () =>
        {
            popup.CenterButtonClicked -= onRetry;
            Login();
        };
        popup.CenterButtonClicked += onRetry;
        popup.Open(PopupMessage.LoginFailedTitle, PopupMessage.LoginFailedMessage, PopupMessage.ButtonRetry, true);
    }

    private void OnBootEvent(BootEvent bootEvent)
    {
        if (bootEvent.Type != BootEventType.LoadingCompleted || !_loggedIn || _gameLoaded)
            return;

        _gameLoaded = true;
        _loginController.LoadGame();
    }
}
