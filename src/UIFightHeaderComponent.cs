/*
 * Fight header with settings and faction buttons. Its panel stays transparent until the boot
 * LoadingCompleted event. The settings button opens or closes the options menu according to the
 * state the menu reports through ActiveStateChangedEvent. That same state hides the open-options
 * icon while the menu is open.
 */
using UnityEngine;
using Lorrorio.SabersEdge;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class UIFightHeaderComponent : MonoBehaviour
{
    public GameObject OpenOptionIcon;
    public UIBaseOptionsComponent OptionsMenu;

    [SerializeField]
    private UIButton _settingsButton;
    [SerializeField]
    private UIButton _factionButton;
    [SerializeField]
    private UIPanel _panel;

    private bool _isOptionOpened;

    private void Awake()
    {
        Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);
        _panel.alpha = 0;
    }

    void OnLoadingCompleted(BootEvent bootEvent)
    {
        if(bootEvent.Type == BootEventType.LoadingCompleted)
        {
            // This overload removes every BootEvent registration for this object, so the header
            // stops listening after the first LoadingCompleted.
            Messenger.Default.Unregister<BootEvent>(this);
            _panel.alpha = 1;
        }
    }

    void Start()
    {
        OptionsMenu.ActiveStateChangedEvent += OnActiveStateChanged;
    }

    void OnDestroy()
    {
        Messenger.Default.Unregister<BootEvent>(this);
        // Guards against the options menu already being destroyed.
        if(OptionsMenu != null)
        {
            OptionsMenu.ActiveStateChangedEvent -= OnActiveStateChanged;
        }
    }

    public void OnOptionClick()
    {
        if (_isOptionOpened)
        {
            OptionsMenu.OnClose();
        }
        else
        {
            OptionsMenu.OnOpen();
        }
    }

    public void OnFactionsClick()
    {
        UIPopupFactions popupFactions = RegisterComponent.GetComponent<UIPopupFactions>("PopupFactions");
        if(popupFactions != null)
        {
            popupFactions.Open();
        }
    }

    void OnActiveStateChanged(bool isActive)
    {
        _isOptionOpened = isActive;
        UpdateOptionIcon();
    }

    void UpdateOptionIcon()
    {
        OpenOptionIcon.SetActive(!_isOptionOpened);
    }

    public void EnableSettingsButton(bool enable)
    {
        _settingsButton.isEnabled = enable;
    }

    public void EnableFactionButton(bool enable)
    {
        _factionButton.isEnabled = enable;
    }
}
