/*
 * Drives the top-bar buttons for the store, options, reputation, factions and energy. Start finds
 * the options and reputation panels through RegisterComponent by name and subscribes to their
 * active-state events. It keeps their values in two flags that the click handlers read to choose
 * between opening and closing. OnInAppClickHard and OnEnergyClicked go through
 * StoreEventDispatcher, which has to be assigned before either runs. The energy click blocks input
 * and shows a waiting indicator until the dispatcher's callback releases them.
 */
using System;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Social;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Tutorial;
using Lorrorio.SabersEdge.Store;

public class UICurrencyDisplayComponent : MonoBehaviour
{
    /// <summary>
    /// Starts with an empty handler, so raising it with no subscribers does not throw.
    /// </summary>
    public event Action ReputationButtonClicked = () => { };

    [SerializeField]
    UIButton _openStoreBtn;
    [SerializeField]
    UIButton _openOptionBtn;
    [SerializeField]
    UIButton _factionsBtn;
    [SerializeField]
    UIButton _openReputationBtn;
    [SerializeField]
    UIButton _buyEnergyBtn;
    [SerializeField]
    GameObject _blocker;
    [SerializeField]
    UIWaitingResponseComponent _waitingResponseComponent;

    IStoreEventDispatcher _storeEventDispatcher;
    UIBaseOptionsComponent _optionsMenu;
    UIReputationPanelComponent _reputationMenu;
    /// <summary>
    /// Both flags change only through the panels' ActiveStateChangedEvent handlers below.
    /// </summary>
    bool _isOptionOpened;
    bool _isReputationOpened;

    public IStoreEventDispatcher StoreEventDispatcher
	{
		get
		{
			return _storeEventDispatcher;
		}
		set
		{
			_storeEventDispatcher = value;
		}
	}

    private void Start()
    {
        _optionsMenu = RegisterComponent.GetComponent<UIBaseOptionsComponent>("GameOptions");
        _optionsMenu.ActiveStateChangedEvent += OnOptionsActiveStateChanged;

        _reputationMenu = RegisterComponent.GetComponent<UIReputationPanelComponent>("ReputationPanel");
        _reputationMenu.ActiveStateChangedEvent += OnReputationActiveStateChanged;

        // The factions button stays hidden until ShowFactionButton(true) is called.
        ShowFactionButton(false);
    }

    private void OnDestroy()
    {
        if(_optionsMenu != null)
        {
            _optionsMenu.ActiveStateChangedEvent -= OnOptionsActiveStateChanged;
        }

        if(_reputationMenu != null)
        {
            _reputationMenu.ActiveStateChangedEvent -= OnReputationActiveStateChanged;
        }
    }

    public void OnInAppClickSoft()
    {
    }

    public void OnInAppClickHard()
    {
        _storeEventDispatcher.OnOpenStoreClicked.Invoke(StoreTab.Promotions, null);
    }

    public void OnOptionClick()
    {
        if (_isOptionOpened)
        {
            _optionsMenu.OnClose();
        }
        else
        {
            _optionsMenu.OnOpen();
        }
    }

    public void OnReputationBarClicked()
    {
        if (_isReputationOpened)
        {
            _reputationMenu.Close();
        }
        else
        {
            _reputationMenu.Open();
            // Raised only when opening, not when closing.
            ReputationButtonClicked();
        }
    }

    public void OnFactionsClicked()
    {
        UIPopupFactions popup = RegisterComponent.GetComponent<UIPopupFactions>("PopupFactions");
        if (popup != null)
        {
            popup.Open();
        }
    }

    public void ShowFactionButton(bool show)
    {
        _factionsBtn.gameObject.SetActive(show);
    }
        
	public void OnEnergyClicked()
	{
        _blocker.SetActive(true);
        _waitingResponseComponent.EnableWaiting(true);
        // The blocker and waiting indicator stay up until this callback runs; its argument is
        // ignored.
        _storeEventDispatcher.OnInsufficientFunds.Invoke(new Currency(0, 0, 1), (a) =>
        {
            _blocker.SetActive(false);
            _waitingResponseComponent.EnableWaiting(false);
        });
	}

    private void OnOptionsActiveStateChanged(bool isActive)
    {
        _isOptionOpened = isActive;
    }

    private void OnReputationActiveStateChanged(bool isActive)
    {
        _isReputationOpened = isActive;
    }

    public void EnableButtons(bool enable)
    {
        // The options button is not in this set, so it stays usable while the others are disabled.
        _openStoreBtn.isEnabled = enable;
        _openReputationBtn.isEnabled = enable;
        _buyEnergyBtn.isEnabled = enable;
		_factionsBtn.isEnabled = enable;
    }
}
