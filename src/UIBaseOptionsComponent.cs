/*
 * Settings menu shared by the in-fight and out-of-game screens. It holds the SFX, music and peek
 * toggles, links that open external pages, Google Play sign-in and a credits page. Start reads the
 * toggles from the player's tracking data and places their knobs. OnOpen shows the options page
 * and registers for the back button, and OnClose saves the toggles and unregisters. Each toggle
 * flips a static flag and slides its knob with LeanTween. ActiveStateChangedEvent tells listeners
 * when the menu opens or closes.
 */
using UnityEngine;
using GooglePlayGames;
using Lorrorio.Unity.BuildTools;

public class UIBaseOptionsComponent : MonoBehaviour, IBackButtonListener
{
    /// <summary>
    /// Starts with an empty handler, so it can be raised without a null check. It is raised with
    /// true on open and false on close.
    /// </summary>
    public event System.Action<bool> ActiveStateChangedEvent = (a) => {};

    [SerializeField]
    private GameObject _menuRoot;
    [SerializeField]
    private GameObject _optionsMenuRoot;
    [SerializeField]
    private GameObject _creditsMenuRoot;
    [SerializeField]
    private GameObject _facebookRoot;
    [SerializeField]
    private GameObject _googlePlayRoot;
    [SerializeField]
    private GameObject _googlePlayButtonLogin;
    [SerializeField]
    private GameObject _googlePlayButtonLogout;
    [SerializeField]
    private GameObject _abandonRoot;

    [SerializeField]
    private Transform _SFXButton;
    [SerializeField]
    private Transform _SFXButtonPositionOn;
    [SerializeField]
    private Transform _SFXButtonPositionOff;
    [SerializeField]
    private Transform _musicButton;
    [SerializeField]
    private Transform _musicButtonPositionOn;
    [SerializeField]
    private Transform _musicButtonPositionOff;
    [SerializeField]
    private Transform _peekButton;
    [SerializeField]
    private Transform _peekButtonPositionOn;
    [SerializeField]
    private Transform _peekButtonPositionOff;
    [SerializeField]
    private float _toggleTweenTime = 0.2f;
    /// <summary>
    /// Selects the fight layout, which has the abandon button, or the out-of-game layout, which has
    /// Facebook and Google Play.
    /// </summary>
    [SerializeField]
    private bool _inGame;

    /// <summary>
    /// These flags are static, so every options menu, subclasses included, shares one set. They
    /// reach the player data only through SaveSettings on close.
    /// </summary>
    protected static bool _sfxActivated;
    protected static bool _musicActivated;
    protected static bool _peekActivated;
    protected UIAbandonConfirmComponent _popup;
    protected bool _isOpened;

    protected virtual void Start()
    {
		_menuRoot.SetActive(false);
        LoadSettings();
		SetButtonStates();
        _facebookRoot.SetActive(!_inGame);
        _abandonRoot.SetActive(_inGame);

        // The Google Play root is optional. When present it shows only on Android Google Play
        // builds and only outside a fight.
        if(_googlePlayRoot != null)
        {
            if(Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
            {
                _googlePlayRoot.SetActive(!_inGame);
            }
            else
            {
                _googlePlayRoot.SetActive(false);
            }
        }
    }

    public virtual void OnOpen()
    {
        DataTracker.Instance.OnOpenMenuPopup("Settings");
        _isOpened = true;
        _menuRoot.SetActive(true);

        // Opening always lands on the options page, even if credits was showing at the last close.
        _optionsMenuRoot.SetActive(true);
		_creditsMenuRoot.SetActive(false);

        ActiveStateChangedEvent(true);

        Refresh();

        SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
    }

    public virtual void OnClose()
    {
        var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.SELECT);
        sfxEvent.SendSFXEvent();

        _isOpened = false;
        SaveSettings();
        _menuRoot.SetActive(false);
        ActiveStateChangedEvent(false);
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
    }

	public virtual void OnSFXButtonClicked()
	{
		_sfxActivated = !_sfxActivated;

        // Cancelling the knob's running tween first lets a quick second click reverse it instead
        // of fighting the first move.
        LeanTween.cancel(_SFXButton.gameObject);
        LeanTween.move(_SFXButton.gameObject, _sfxActivated ? _SFXButtonPositionOn.transform.position : _SFXButtonPositionOff.transform.position, _toggleTweenTime).setEase(LeanTweenType.linear);
        
		// Turning SFX off mutes the mixer before the confirm sound is sent.
		MasterAudio.MixerMuted = !_sfxActivated;

        var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.CONFIRM);
        sfxEvent.SendSFXEvent();
    }

    public virtual void OnMusicButtonClicked()
    {
        _musicActivated = !_musicActivated;

        LeanTween.cancel(_musicButton.gameObject);
        LeanTween.move(_musicButton.gameObject, _musicActivated ? _musicButtonPositionOn.transform.position : _musicButtonPositionOff.transform.position, _toggleTweenTime).setEase(LeanTweenType.linear);

		MasterAudio.PlaylistsMuted = !_musicActivated;

        var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.CONFIRM);
        sfxEvent.SendSFXEvent();
    }

    public virtual void OnPeekButtonClicked()
    {
        // Peek only moves its knob and flips the flag. The value reaches the player data on close.
        _peekActivated = !_peekActivated;
        
        LeanTween.cancel(_peekButton.gameObject);
        LeanTween.move(_peekButton.gameObject, _peekActivated ? _peekButtonPositionOn.transform.position : _peekButtonPositionOff.transform.position, _toggleTweenTime).setEase(LeanTweenType.linear);

        var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.CONFIRM);
        sfxEvent.SendSFXEvent();
    }

    public virtual void OnGooglePlayButtonClicked()
    {
        if(Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
        {
            if (PlayGamesPlatform.Instance.IsAuthenticated())
            {
                // The logged status is stored in PlayerPrefs as 1 after a successful sign-in, and
                // as 0 after a sign-out or a failed attempt.
                PlayerPrefs.SetInt(PlayerPrefKeys.GooglePlayLoggedStatus, 0);
                PlayGamesPlatform.Instance.SignOut();
                RefreshGooglePlayButton();
            }
            else
            {
                PlayGamesPlatform.Instance.Authenticate((bool succeeded) => 
                {
                    if(succeeded)
                    {
                        PlayerPrefs.SetInt(PlayerPrefKeys.GooglePlayLoggedStatus, 1);
                        UnityEngine.Social.LoadAchievements(achievements => {
                        });
                    }
                    else
                    {
                        PlayerPrefs.SetInt(PlayerPrefKeys.GooglePlayLoggedStatus, 0);
                    }

                    // This runs for both outcomes, so the login and logout buttons match the
                    // resulting state.
                    RefreshGooglePlayButton();
                });
            }
        }
    }

	public virtual void OnCreditsButtonClicked()
	{
        var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.SELECT);
        sfxEvent.SendSFXEvent();

        _optionsMenuRoot.SetActive(false);
		_creditsMenuRoot.SetActive(true);
    }

    public virtual void OnFAQButtonClicked()
    {
		// The select sound is skipped when the mixer is muted, and the page opens either way.
		if(!MasterAudio.MixerMuted)
		{ 
            var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.SELECT);
            sfxEvent.SendSFXEvent();
        }
        Application.OpenURL(BuildInfo.ServiceFaqUrl);
    }
    
    public void OnLikeFacebookButtonClicked()
    {
        if (!MasterAudio.MixerMuted)
        {    
            var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.SELECT);
            sfxEvent.SendSFXEvent();
        }
        Application.OpenURL(BuildInfo.ServiceFacebookUrl);
    }

    public void OnFollowTwitterButtonClicked()
    {
        if (!MasterAudio.MixerMuted)
        { 
            var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.SELECT);
            sfxEvent.SendSFXEvent();
        }
        Application.OpenURL(BuildInfo.ServiceTwitterUrl);
    }

    public virtual void OnPrivacyButtonClicked()
    {
		if(!MasterAudio.MixerMuted)
		{ 
            var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.SELECT);
            sfxEvent.SendSFXEvent();
        }
        Application.OpenURL(BuildInfo.ServiceAppPrivacyUrl);
    }

    public void OnAbandonFightClicked()
    {
        // The popup is found by its registry key on first use, then cached.
        if (_popup == null)
            _popup = RegisterComponent.GetComponent<UIAbandonConfirmComponent>("ConfirmAbandonPopup");

        _popup.Open();
    }

    public virtual void OnLegalButtonClicked()
    {
        Application.OpenURL(BuildInfo.ServiceAppTermsOfServiceUrl);
    }

	public virtual void OnBackFromCreditsButtonClicked()
	{
        var sfxEvent = new Lorrorio.SabersEdge.Events.SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, UIAudio.BACK);
        sfxEvent.SendSFXEvent();

        _optionsMenuRoot.SetActive(true);
        _creditsMenuRoot.SetActive(false);
    }

    protected virtual void LoadSettings()
    {
        _sfxActivated = DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
        _musicActivated = DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
        _peekActivated = DataManager.Instance.CurrentPlayer.Tracking.PeekActivated;
    }

    protected virtual void SaveSettings()
    {
        DataManager.Instance.CurrentPlayer.Tracking.SFXActivated = _sfxActivated;
        DataManager.Instance.CurrentPlayer.Tracking.MusicActivated = _musicActivated;
        DataManager.Instance.CurrentPlayer.Tracking.PeekActivated = _peekActivated;
    }

	protected virtual void SetButtonStates()
    {
        // Unlike the toggle handlers, this snaps the knobs to their anchors without a tween.
        _SFXButton.transform.position = _sfxActivated ? _SFXButtonPositionOn.transform.position : _SFXButtonPositionOff.transform.position;
        _musicButton.transform.position = _musicActivated ? _musicButtonPositionOn.transform.position : _musicButtonPositionOff.transform.position;
        _peekButton.transform.position = _peekActivated ? _peekButtonPositionOn.transform.position : _peekButtonPositionOff.transform.position;
        RefreshGooglePlayButton();
    }

    void RefreshGooglePlayButton()
    {
        // Off Android Google Play builds, the buttons are left as they are.
        if(Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
        {
            _googlePlayButtonLogin.SetActive(!PlayGamesPlatform.Instance.IsAuthenticated());
            _googlePlayButtonLogout.SetActive(PlayGamesPlatform.Instance.IsAuthenticated());
        }
    }

    protected virtual void Refresh()
    {
        SetButtonStates();
    }

    //
    // Back Button handling
    //
    public void OnBackButton()
    {
        // The back button closes the menu just as the close button does, with the same sound and
        // save.
        OnClose();
    }

    public void SetAbandonRootActive(bool active)
    {
        _abandonRoot.SetActive(active);
    }
}
