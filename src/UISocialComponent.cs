/*
 * Drives Facebook login and logout from settings through a shared UIPopup, and opens the
 * achievements screen. After boot it shows the login or logout button depending on the current
 * platform. Login connects to Facebook, asks the authentication service whether a Facebook account
 * exists, then chains popups whose button handlers lead to a migration. Each popup step is wired
 * by adding handlers to the popup's button events just before its Open. Logout, and continuing
 * with an existing Facebook save, store the connection platform and reload the title.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Facebook;
using Lorrorio.GST;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Social;
using Lorrorio.Unity.BuildTools;
using System.Collections;
using UnityEngine;

public class UISocialComponent : MonoBehaviour
{
	public GameObject FacebookLoginButton;
	public GameObject FacebookLogoutButton;

	private UIPopup _popup;

	/// <summary>
	/// True when the current platform was Facebook at boot; it chooses between the logout
	/// confirmation and the login flow.
	/// </summary>
	private bool _facebookLoggedIn;

	/// <summary>
	/// Set only while TriggerFacebookLoginClicked runs. A login started from the popup component,
	/// which has already recorded its own location, is therefore not tracked a second time as
	/// Settings.
	/// </summary>
	private bool _triggeredByCode;

	// Use this for initialization
	void Start ()
	{
		Messenger.Default.Register<BootEvent>(this, OnBootComplete);

		_popup = RegisterComponent.GetComponent<UIPopup>("Popup");
    }

    private void OnDestroy()
    {
        Messenger.Default.Unregister(this);
    }

	private void OnBootComplete (BootEvent bootEvent)
	{
		if (bootEvent.Type == BootEventType.BootCompleted)
		{
			// Unregistering after the completed event means the buttons are set once; OnDestroy
			// also unregisters in case boot never completed.
			Messenger.Default.Unregister(this);

            _facebookLoggedIn = DataManager.Instance.CurrentPlatform == Platform.Facebook;
			FacebookLoginButton.SetActive(!_facebookLoggedIn);
            FacebookLogoutButton.SetActive(_facebookLoggedIn);
		}
	}

    public void TriggerFacebookLoginClicked()
    {
        _triggeredByCode = true;
        OnFacebookLoginClicked();
        _triggeredByCode = false;
    }

    public void OnFacebookLoginClicked()
    {
        // The retry path re-adds this handler to the center button; removing it on entry keeps it
        // from being subscribed more than once.
        _popup.CenterButtonClicked -= OnFacebookLoginClicked;
        if (!_triggeredByCode)
        {
            DataTracker.Instance.OnFacebookLoginTapped(FacebookLocation.Settings);
        }

        _popup.SetBlockerEnabled(true);

        if (_facebookLoggedIn)
        {
            LogoutConfirmation();
            return;
        }

        if (!FB.IsLoggedIn)
        {
            // The blocker is lifted after three seconds even if Facebook never answers; a callback
            // that arrives first stops this timer and lifts the blocker itself.
            var task = new Task(DeactivateBlockerAfterDelay());
            FacebookFacade.Initialize(FBPermissions.email, (result, error) =>
            {
                if (task.Running)
                    task.Stop();

                _popup.SetBlockerEnabled(false);

                if (result == ResultStatus.Success)
                {
                    CheckIfAccountExists();
                }
                else if (result != ResultStatus.UserCancelled)
                {
                    _popup.CenterButtonClicked += OnFacebookLoginClicked;
                    _popup.Open(PopupMessage.LoginFailedTitle, PopupMessage.LoginFailedMessage, PopupMessage.ButtonRetry, true);
                }
            });
        }
        else
        {
            CheckIfAccountExists();
        }
    }

    private IEnumerator DeactivateBlockerAfterDelay()
    {
        yield return new WaitForSeconds(3);
        _popup.SetBlockerEnabled(false);
    }
    
    private void LoginNoExistingSave()
    {
        _popup.LeftButtonClicked += MigrateToFacebook;
        _popup.Open(PopupMessage.FBLoginTitle, PopupMessage.FBLoginMessage, PopupMessage.ButtonLogin, PopupMessage.ButtonCancel);
    }

    private void LoginWithExistingSave()
    {
        new Task(OpenLoginWithExistingSaveOnNextFrame());
    }

    private IEnumerator OpenLoginWithExistingSaveOnNextFrame()
    {
        // The popup is wired and opened from a coroutine one frame later, after the current click
        // handling has finished.
        yield return null;
        _popup.LeftButtonClicked += ChooseGuestSaveFileConfirmation;
        _popup.RightButtonClicked += ChooseFacebookSaveFileConfirmation;
        _popup.CloseButtonClicked += OnPopupClosed;
        _popup.Open(PopupMessage.FBFileExistsTitle, PopupMessage.FBFileExistsMessage, PopupMessage.ButtonOverwrite, PopupMessage.ButtonContinueFB);
    }

    private void ChooseGuestSaveFileConfirmation()
    {
        new Task(OpenOverwriteConfirmationOnNextFrame());
    }

    private IEnumerator OpenOverwriteConfirmationOnNextFrame()
    {
        yield return null;
        // Yes calls MigrateToFacebook, an overwrite migration; No returns to the save choice
        // popup.
        _popup.LeftButtonClicked += MigrateToFacebook;
        _popup.RightButtonClicked += LoginWithExistingSave;
        _popup.CloseButtonClicked += OnPopupClosed;
        _popup.Open(PopupMessage.FBOverwriteTitle, PopupMessage.FBOverwriteMessage, PopupMessage.ButtonYes, PopupMessage.ButtonNo);
    }

    private void ChooseFacebookSaveFileConfirmation()
    {
        new Task(OpenFacebookLoginConfirmationOnNextFrame());
    }

    private IEnumerator OpenFacebookLoginConfirmationOnNextFrame() 
    {
        yield return null;
        // Yes calls RemigrateToFacebook, a migration without overwrite; No returns to the save
        // choice popup.
        _popup.LeftButtonClicked += RemigrateToFacebook;
        _popup.RightButtonClicked += LoginWithExistingSave;
        _popup.CloseButtonClicked += OnPopupClosed;
        _popup.Open(PopupMessage.FBContinueConfirmationTitle, PopupMessage.FBContinueConfirmationMessage, PopupMessage.ButtonYes, PopupMessage.ButtonNo);
    }

    private void LogoutConfirmation()
    {
        _popup.LeftButtonClicked += OnAcceptFacebookLogout;
        _popup.Open(PopupMessage.FBLogoutTitle, PopupMessage.FBLogoutMessage, PopupMessage.ButtonYes, PopupMessage.ButtonNo);
    }

    public void CheckIfAccountExists()
    {
        var authService = ServiceLocator.Get<IAuthenticationService>();
        // An existing Facebook account leads to the save choice popup; otherwise the plain login
        // prompt opens.
        authService.FacebookAccountExists((hasFacebookAcount) =>
        {
            if (hasFacebookAcount)
                LoginWithExistingSave();
            else
                LoginNoExistingSave();
        });
    }

    private void MigrateToFacebook()
    {
        FacebookMigration(true);
    }

    private void RemigrateToFacebook()
    {
        FacebookMigration(false);
    }

    private void FacebookMigration(bool overwrite)
    {
        _popup.SetBlockerEnabled(false);

        System.Action<AuthenticationServiceResult> finished = (serviceResult) =>
        {
            if (serviceResult != AuthenticationServiceResult.Success)
            {
                // On failure, the retry button is wired to the same kind of migration, overwrite
                // or not, that just failed.
                if (overwrite)
                {
                    _popup.CenterButtonClicked += MigrateToFacebook;
                }
                else
                {
                    _popup.CenterButtonClicked += RemigrateToFacebook;
                }

                _popup.Open(PopupMessage.LoginFailedTitle, PopupMessage.LoginFailedMessage, PopupMessage.ButtonRetry, true);
            }
            else
            {
                // Migration is reached only through the login flow, where _facebookLoggedIn is
                // false, so this toggle sets it to true and swaps the buttons.
                _facebookLoggedIn = !_facebookLoggedIn;
				FacebookLoginButton.SetActive(!_facebookLoggedIn);
                FacebookLogoutButton.SetActive(_facebookLoggedIn);

                PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Facebook.ToString());
                DataManager.Instance.OnMigrationToFacebookSuccess();

                // An overwrite shows a connected message; keeping the Facebook save reloads the
                // title through OnAcceptSwitchLogin.
                if (overwrite)
                {
                    _popup.Open(PopupMessage.ConnectedToFacebookTitle, PopupMessage.ConnectedToFacebookMessage, PopupMessage.ButtonOk, true);
                }
                else
                {
                    OnAcceptSwitchLogin();
                }
            }
        };

        if (overwrite)
        {
            ServiceLocator.Get<IAuthenticationService>().MigrateToFacebook(finished);
        }
        else
        {
            ServiceLocator.Get<IAuthenticationService>().RemigrateToFacebook(finished);
        }
    }

    private void OnAcceptSwitchLogin()
    {
        PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Facebook.ToString());
        TransitionManager.Instance.ReloadTitle();
    }

    private void OnAcceptFacebookLogout()
    {
        // Logout stores Local as the connection platform, then reloads the title.
        PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Local.ToString());
        TransitionManager.Instance.ReloadTitle();
    }

    public void OnAchievementsClicked()
    {
        // On Android builds for the Google Play store, achievements open only when Play Games is
        // authenticated; every other case calls ShowAchievementsUI directly.
        if(Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
        {
            if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
            { 
                UnityEngine.Social.ShowAchievementsUI();
            }
        }
        else
        {
            UnityEngine.Social.ShowAchievementsUI();
        }
    }

    private void OnPopupClosed()
    {
    }
}
