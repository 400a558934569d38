/*
 * Runs the loot screen. Opening it looks up the intro scene and the chest panel by name, shows the
 * pack list, and subscribes to the list's purchase and back events. Closing it undoes those
 * subscriptions, clears the list and restores the main menu. A pack click stores the chosen pack
 * and option, then a coroutine asks the store dispatcher to buy it. On failure the input blocker
 * and the list lock are lifted. On success the reward is tracked and handed to the chest panel,
 * whose fade-out event moves the screen into the chest view and whose sequence-finished event
 * rebuilds the list. _currentLootPack and _currentLootPackOption must be set before PurchasePack
 * runs.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using GalaSoft.MvvmLight.Messaging;
using System.Collections;
using System.Linq;
using UnityEngine;

public class UIGatchaComponent : UIBaseFullscreenPanelComponent 
{
    /// <summary>
    /// Not serialized: OpenInternal looks it up by name, so it stays null until the panel first
    /// opens, which is why OnDestroy checks it.
    /// </summary>
    private UIGatchaChestComponent _uiChestComponent;
    [SerializeField]
    private UIGatchaListComponent _uiListComponent;
    [SerializeField]
    private UIFullScreenInputComponent _fullScreenInputComponent;
    [SerializeField]
    private UIPanel _mainMenuPanel;
    [SerializeField]
    private UIPanel _currencyPanel;

    /// <summary>
    /// Also looked up in OpenInternal; Reset, OnChestSequenceFinished and OnIntroFinished use it
    /// without a check, so they rely on the panel having opened.
    /// </summary>
    private GameObject _introScene;

    /// <summary>
    /// OnLootPackPurchase sets both fields just before each purchase, and every later step of that
    /// purchase reads them, so they always describe the last pack clicked.
    /// </summary>
    private LootPack _currentLootPack;
    private LootPackOption _currentLootPackOption;

    public override MenuType MenuType
    {
        get { return MenuType.Loot; }
    }

    /// <summary>
    /// Only this setter supplies the dispatcher; PurchasePack invokes OnPurchaseLootPack on it with
    /// no null check.
    /// </summary>
    private IStoreEventDispatcher _storeEventDispatcher;

    public IStoreEventDispatcher StoreEventDispatcher
    {
        get { return _storeEventDispatcher;  }
        set { _storeEventDispatcher = value; }
    }

    protected override void Start()
    {
        base.Start();
    }

    private void HideList()
    {
        _uiListComponent.gameObject.SetActive( false );
    }

    private void ShowList()
    {
        _uiListComponent.gameObject.SetActive( true );
    }

	protected override void OpenInternal()
	{
        // Both lookups repeat on every open, so the fields follow whatever object is registered
        // under these names at that time.
        _introScene = RegisterComponent.GetGameObject("GatchaIntroScene");
        _uiChestComponent = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
        _introScene.SetActive(true);
        _uiListComponent.gameObject.SetActive(true);

        // CloseInternal removes these again, so each open must be matched by one close to keep a
        // single subscription per handler.
        _uiListComponent.PurchasePackClicked += OnLootPackPurchase;
        _uiListComponent.BackEvent.AddListener(OnBackButton);
        _uiListComponent.Init();
	}

	protected override void CloseInternal()
	{
        MasterAudio.StopBus(LootAudio.BusAmbient);
        _uiListComponent.Clean();
        _uiListComponent.PurchasePackClicked -= OnLootPackPurchase;
        _uiListComponent.BackEvent.RemoveListener(OnBackButton);
        _uiListComponent.gameObject.SetActive(false);

        // Reset re-shows the main menu and sets the currency panel's alpha back to 1, undoing what
        // OnIntroFinished hid for the chest view.
        Reset();
	}

    private void Reset()
    {
        _introScene.SetActive(false);
        _mainMenuPanel.gameObject.SetActive(true);
        _currencyPanel.alpha = 1;
    }

    private void OnPurchasePackClicked(bool freeExpectation)
    {
        new Task(PurchasePack(freeExpectation), true);
    }


    private void ShowPackPurchaseError()
    {
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        popup.Open( "UI_Gacha_PurchaseError_Title", "UI_Gacha_PurchaseError_Msg", "UI_Gacha_PurchaseError_Btn", true, false );
    }

    private IEnumerator PurchasePack(bool expectedFree)
    {
        // Waits one frame before reading the option's cost and starting the purchase.
        yield return null;

        var cost = _currentLootPackOption.Cost;
        DataTracker.Instance.OnCheckBeforeGachaTransaction( cost, expectedFree );

        // While a store view is open during the purchase, the list is hidden and then shown again
        // when it closes; the callback removes both listeners whether the purchase succeeds or
        // fails.
        DataManager.Instance.CurrentPlayer.Inventory.StoreEventDispatcher.OnStoreViewOpened.AddListener( HideList );
        DataManager.Instance.CurrentPlayer.Inventory.StoreEventDispatcher.OnStoreViewClosed.AddListener( ShowList );

        // Blocks input for the purchase and the chest intro; it is cleared in the failure branch
        // or in OnIntroFinished.
        _fullScreenInputComponent.gameObject.SetActive( true );

        // Holds the character unlock screen until the failure branch or OnChestSequenceFinished
        // sends false.
        Messenger.Default.Send( new HoldCharacterUnlockScreenEvent( true ) );
        _storeEventDispatcher.OnPurchaseLootPack.Invoke( _currentLootPack, _currentLootPackOption, expectedFree, (result, rewardItem) =>
        {
            DataManager.Instance.CurrentPlayer.Inventory.StoreEventDispatcher.OnStoreViewOpened.RemoveListener( HideList );
            DataManager.Instance.CurrentPlayer.Inventory.StoreEventDispatcher.OnStoreViewClosed.RemoveListener( ShowList );

            if ( !result.Succeeded )
            {
                Messenger.Default.Send( new HoldCharacterUnlockScreenEvent( false ) );

                _fullScreenInputComponent.gameObject.SetActive( false );

                _uiListComponent.OnPurchaseRequestFinished();

                // Insufficient funds gets no popup here; any other error code shows the generic
                // purchase error.
                if ( result.ErrorCode != GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds )
                    ShowPackPurchaseError();

                return;
            }

            OnLootPackPurchased( expectedFree, rewardItem );

            // On success the back button stays disabled through the chest sequence until
            // OnChestSequenceFinished re-enables it; the list lock is lifted later in
            // OnIntroFinished.
            SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable( false );
        });
    }

    private void OnLootPackPurchased(bool expectedFree, RewardItem reward)
    {
        // Crew and bounty notifiers are held until OnIntroFinished releases them.
        Messenger.Default.Send( new OnHoldCrewNotifierEvent( true ) );
        Messenger.Default.Send( new OnHoldBountiesNotifierEvent( true ) );
        Messenger.Default.Send( new LootPackPurchasedEvent( _currentLootPack.LootCategory ) );

        foreach ( var gearItem in reward.GearItems )
        {
            var gear = gearItem.GetGear();
            DataTracker.Instance.OnGachaLoot( gear, _currentLootPack, _currentLootPackOption );
        }


        // One shard-changed event covers the whole reward and is sent only when it holds at least
        // one shard item.
        if ( reward.CharacterShardItems.Count() > 0 )
        {
            Messenger.Default.Send(new OnPlayerShardChangedEvent(DataManager.Instance.CurrentPlayer));
        }

        foreach ( var characterShards in reward.CharacterShardItems )
        {
            // Each shard item is copied into a CharacterShards for tracking, with its Unlock flag
            // stored as IsUnlock.
            var shards = new CharacterShards();
            shards.StaticId = characterShards.StaticId;
            shards.Shards = characterShards.Shards;
            shards.IsUnlock = characterShards.Unlock;
            DataTracker.Instance.OnGachaLoot( shards, _currentLootPack, _currentLootPackOption );
        }
        
        _uiChestComponent.InitLoots(reward.CharacterShardItems, reward.GearItems, reward.XpPacksItems, reward.Currency);

        // The last loot time is stamped with the tracker's server time.
        DataManager.Instance.CurrentPlayer.Tracking.LastLootTime = TimeTracker.Instance.ServerTime;
        DataTracker.Instance.OnGachaLootPack(_currentLootPack, _currentLootPackOption, expectedFree);
        Messenger.Default.Send( new ChestEvent( ChestEventType.PackPurchased ) );

        _uiChestComponent.ShowLoot(_currentLootPack.LootCategory);
        // Each handler removes itself when it fires, so every successful purchase subscribes both
        // of them again.
        _uiChestComponent.FadeOutFinished += OnChestSequenceFadeOutFinished;
        _uiChestComponent.ChestSequenceFinished += OnChestSequenceFinished;
        new SFXEvent( SFXEventType.SFXNormalSound, LootAudio.SFX_Trap_Open, null ).SendSFXEvent();
    }

    private void OnLootPackPurchase(LootPack lootPack, LootPackOption option, bool freeExpectation)
    {
        _currentLootPack = lootPack;
        _currentLootPackOption = option;
        OnPurchasePackClicked(freeExpectation);
    }

    private void OnChestSequenceFinished()
    {
        Messenger.Default.Send(new LootChestSequenceFinishedEvent());
        Messenger.Default.Send(new HoldCharacterUnlockScreenEvent(false));

        _uiChestComponent.ChestSequenceFinished -= OnChestSequenceFinished;
        // Returns to the list: the menu is restored, the back button comes back, and Init fetches
        // the pack info again before rebuilding the slots.
        Reset();
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);

        _uiListComponent.gameObject.SetActive(true);
        _uiListComponent.Init();

        _introScene.SetActive( true );
        MasterAudio.StopBus(LootAudio.BusAmbient);
    }

    private void OnChestSequenceFadeOutFinished()
    {
        _uiChestComponent.FadeOutFinished -= OnChestSequenceFadeOutFinished;

        _uiListComponent.gameObject.SetActive(false);
        // A ChestEvent of type IntroAnimEnded is built here so that the type check in
        // OnIntroFinished passes.
        OnIntroFinished( new ChestEvent( ChestEventType.IntroAnimEnded ) );
    }


    private void OnIntroFinished(ChestEvent chestEvent)
	{
        // Any other chest event type is ignored.
        if (chestEvent.Type != ChestEventType.IntroAnimEnded)
            return;
		
        _introScene.SetActive(false);

        // Lifts the lock set by BuyPack before the list is hidden and its rows are destroyed by
        // Clean.
        _uiListComponent.OnPurchaseRequestFinished();
        _uiListComponent.gameObject.SetActive(false);
        _mainMenuPanel.gameObject.SetActive(false);
        // The currency panel is faded to alpha 0 rather than deactivated; Reset sets it back to 1.
        _currencyPanel.alpha = 0;
        _uiListComponent.Clean();
        MasterAudio.StopBus(LootAudio.BusAmbient);

        new SFXEvent( SFXEventType.SFXNormalSound, LootAudio.SFX_Ambient_Inside, null ).SendSFXEvent();

        Messenger.Default.Send(new OnHoldCrewNotifierEvent(false));
        Messenger.Default.Send(new OnHoldBountiesNotifierEvent(false));

        _fullScreenInputComponent.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        // Both components may be null here: the list is serialized, but the chest panel is only
        // looked up on open.
        if ( _uiListComponent != null )
        {
            _uiListComponent.PurchasePackClicked -= OnLootPackPurchase;
            _uiListComponent.Clean();
        }

        if ( _uiChestComponent != null )
        {
            _uiChestComponent.FadeOutFinished -= OnChestSequenceFadeOutFinished;
            _uiChestComponent.ChestSequenceFinished -= OnChestSequenceFinished;
        }
    }
}
