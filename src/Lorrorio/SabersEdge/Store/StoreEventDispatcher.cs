/*
 * Holds one instance of each store event type listed below and exposes it through
 * IStoreEventDispatcher, so the code that opens the store, shows insufficient-funds prompts and
 * runs purchases raises and listens on the same objects. Each field is created by its initializer
 * when the dispatcher is constructed. Each property then hands back that same field, so listeners
 * added through one access see every later Invoke. The properties are explicit interface
 * implementations, reachable only through an IStoreEventDispatcher reference and not through a
 * StoreEventDispatcher variable.
 */
namespace Lorrorio.SabersEdge.Store
{
    public class StoreEventDispatcher : IStoreEventDispatcher
    {
        /// <summary>
        /// The constructor does no work itself; the field initializers below run as part of
        /// construction and create each event instance.
        /// </summary>
        public StoreEventDispatcher() { }

        /// <summary>
        /// Click-level open and close requests; the open request carries a StoreTab and a string.
        /// </summary>
        private OpenStoreClickedEvent _onOpenStoreClicked = new OpenStoreClickedEvent();
        private CloseStoreClickedEvent _onCloseStoreClicked = new CloseStoreClickedEvent();

        private StoreViewOpenedEvent _onStoreViewOpened = new StoreViewOpenedEvent();
        private StoreViewClosedEvent _onStoreViewClosed = new StoreViewClosedEvent();

        /// <summary>
        /// OpenStoreEvent adds the IAP item list to the same tab and string that
        /// OpenStoreClickedEvent carries.
        /// </summary>
        private OpenStoreEvent _onOpenStore = new OpenStoreEvent();
        private CloseStoreEvent _onCloseStore = new CloseStoreEvent();

        private PurchaseServiceErrorEvent _onPurchaseServiceError = new PurchaseServiceErrorEvent();
        private PurchaseCancelledEvent _onPurchaseCancelled = new PurchaseCancelledEvent();
        private PurchaseSuccessfulEvent _onPurchaseSuccessful = new PurchaseSuccessfulEvent();
        private PurchaseFailedEvent _onPurchaseFailed = new PurchaseFailedEvent();
        private IAPItemClicked _onIAPItemClicked = new IAPItemClicked();
        private IAPItemsRetrievedEvent _onIAPItemsRetrieved = new IAPItemsRetrievedEvent();

        /// <summary>
        /// The generic event passes a Currency plus a result callback; the three Open variants
        /// carry int arguments for doubloons, stones and energy.
        /// </summary>
        private InsufficientFundsEvent _onInsufficientFunds = new InsufficientFundsEvent();
        private OpenInsufficientDoubloonsEvent _onOpenInsufficientDoubloons = new OpenInsufficientDoubloonsEvent();
        private OpenInsufficientStonesEvent _onOpenInsufficientStones = new OpenInsufficientStonesEvent();
        private OpenInsufficientEnergyEvent _onOpenInsufficientEnergy = new OpenInsufficientEnergyEvent();

        /// <summary>
        /// Responses from the buy-more prompt: cancel, or accept for doubloons, stones or energy.
        /// </summary>
        private CancelBuyMoreEvent _onCancelBuyMore = new CancelBuyMoreEvent();
        private AcceptBuyDoubloonsPackEvent _onAcceptBuyDoubloonsPack = new AcceptBuyDoubloonsPackEvent();
        private AcceptBuyMoreStonesEvent _onAcceptBuyMoreStones = new AcceptBuyMoreStonesEvent();
        private AcceptBuyEnergyEvent _onAcceptBuyEnergy = new AcceptBuyEnergyEvent();

        private PurchaseLootPackEvent _onPurchaseLootPack = new PurchaseLootPackEvent();

        /// <summary>
        /// Each getter returns the stored field rather than a new event, so subscriptions persist
        /// across accesses.
        /// </summary>
        OpenStoreClickedEvent IStoreEventDispatcher.OnOpenStoreClicked => _onOpenStoreClicked;
        CloseStoreClickedEvent IStoreEventDispatcher.OnCloseStoreClicked => _onCloseStoreClicked;
        StoreViewOpenedEvent IStoreEventDispatcher.OnStoreViewOpened => _onStoreViewOpened;
        StoreViewClosedEvent IStoreEventDispatcher.OnStoreViewClosed => _onStoreViewClosed;
        OpenStoreEvent IStoreEventDispatcher.OnOpenStore => _onOpenStore;
        CloseStoreEvent IStoreEventDispatcher.OnCloseStore => _onCloseStore;
        PurchaseServiceErrorEvent IStoreEventDispatcher.OnPurchaseServiceError => _onPurchaseServiceError;
        PurchaseCancelledEvent IStoreEventDispatcher.OnPurchaseCancelled => _onPurchaseCancelled;
        PurchaseSuccessfulEvent IStoreEventDispatcher.OnPurchaseSuccessful => _onPurchaseSuccessful;
        PurchaseFailedEvent IStoreEventDispatcher.OnPurchaseFailed => _onPurchaseFailed;
        IAPItemClicked IStoreEventDispatcher.OnIAPItemClicked => _onIAPItemClicked;
        IAPItemsRetrievedEvent IStoreEventDispatcher.OnIAPItemsRetrieved => _onIAPItemsRetrieved;

        InsufficientFundsEvent IStoreEventDispatcher.OnInsufficientFunds => _onInsufficientFunds;
        OpenInsufficientDoubloonsEvent IStoreEventDispatcher.OnOpenInsufficientDoubloons => _onOpenInsufficientDoubloons;
        OpenInsufficientStonesEvent IStoreEventDispatcher.OnOpenInsufficientStones => _onOpenInsufficientStones;
        OpenInsufficientEnergyEvent IStoreEventDispatcher.OnOpenInsufficientEnergy => _onOpenInsufficientEnergy;

        CancelBuyMoreEvent IStoreEventDispatcher.OnCancelBuyMore => _onCancelBuyMore;
        AcceptBuyDoubloonsPackEvent IStoreEventDispatcher.OnAcceptBuyDoubloonsPack => _onAcceptBuyDoubloonsPack;
        AcceptBuyMoreStonesEvent IStoreEventDispatcher.OnAcceptBuyMoreStones => _onAcceptBuyMoreStones;
        AcceptBuyEnergyEvent IStoreEventDispatcher.OnAcceptBuyEnergy => _onAcceptBuyEnergy;

        PurchaseLootPackEvent IStoreEventDispatcher.OnPurchaseLootPack => _onPurchaseLootPack;
    }
}
