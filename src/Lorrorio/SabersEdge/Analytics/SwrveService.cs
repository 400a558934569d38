/*
 * Wraps the Swrve SDK for analytics and in-app messaging. The first instance configures and starts
 * the shared SwrveComponent and registers itself as the SDK's message, custom-button and push
 * listener. Message show and dismiss callbacks update IsShowingDeepLink and are broadcast through
 * the MVVM Light messenger. Custom button actions are parsed as deep links that can fire a named
 * event, open an IAP item, navigate a menu or claim a reward; any other non-empty action is opened
 * as a URL. The public Track methods forward purchases, currency grants and spends, and named
 * events to the SDK.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.IAP;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;
using Swrve;
using Swrve.IAP;
using Swrve.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using IGameLogicService = Lorrorio.SabersEdge.Services.IGameLogicService;

namespace Lorrorio.SabersEdge.Analytics
{
    public class SwrveService : ISwrvePushNotificationListener, ISwrveCustomButtonListener, ISwrveMessageListener
    {
        private SwrveComponent _swrveComponent;
        /// <summary>
        /// Static, so it is shared by every SwrveService. Uninitialize clears it, and the next
        /// constructor then runs the whole setup again.
        /// </summary>
        static bool _initialized;

        /// <summary>
        /// These are query-string keys recognised in deep-link button actions.
        /// </summary>
        private static readonly string PurchaseIAPKey = "purchase_iap";
        private static readonly string GotoKey = "goto";
        private static readonly string GiftReward = "gift_reward";

        public SwrveService()
        {
            // The static flag makes only the first instance configure and init the SDK. Every
            // instance keeps a reference to the shared component for tracking.
            _swrveComponent = SwrveComponent.Instance;
            if (!_initialized)
            {
                // All Config values are assigned before Init, because the SDK is started with
                // whatever the config holds at that moment.
                _swrveComponent.Config.UserId = DataManager.Instance.Account.SwrveId;
                _swrveComponent.Config.PushNotificationEnabled = true;
                _swrveComponent.Config.GCMPushNotificationTitle = BuildInfo.AppName;
                _swrveComponent.Config.Orientation = SwrveOrientation.Portrait;
                _swrveComponent.Config.AutoDownloadCampaignsAndResources = true;
                _swrveComponent.Config.AppStore = "google";
                _swrveComponent.Config.GCMSenderId = BuildInfo.ServiceGooglePlayDataAppId;
                _swrveComponent.Config.EventsServer = "https://api.swrve.com";
                _swrveComponent.Config.ContentServer = "https://content.swrve.com";
                _swrveComponent.Config.AppVersion = BuildInfo.AppVersionBuildId;
                // The listeners are bound to the instance that performs the init. Only that
                // instance receives callbacks and updates its own IsShowingDeepLink.
                _swrveComponent.SDK.GlobalMessageListener = this;
                _swrveComponent.SDK.GlobalCustomButtonListener = this;
                _swrveComponent.SDK.PushNotificationListener = this;
                _swrveComponent.Init(BuildInfo.ClientUnityAppSwrveGameId, BuildInfo.ClientUnityAppSwrveApiKey);

                _initialized = true;
            }
        }

        void ISwrveMessageListener.OnShow(SwrveMessageFormat format)
        {
            // The flag is raised before the event is sent, so listeners that check
            // IsShowingDeepLink already see it as true.
            IsShowingDeepLink = true;
            Messenger.Default.Send(new SwrveMessageShowEvent());
        }

        void ISwrveMessageListener.OnShowing(SwrveMessageFormat format)
        {
        }

        void ISwrveMessageListener.OnDismiss(SwrveMessageFormat format)
        {
            IsShowingDeepLink = false;
            Messenger.Default.Send(new SwrveMessageDismissEvent());
        }

        void ISwrvePushNotificationListener.OnNotificationReceived(Dictionary<string, object> notificationJson)
        {
        }

        void ISwrvePushNotificationListener.OnOpenedFromPushNotification(Dictionary<string, object> notificationJson)
        {
        }

        void ISwrveCustomButtonListener.OnAction(string customAction)
        {
            // Only the swrve and sabersedge schemes are treated as deep links.
            Uri uri = new Uri(customAction);
            if (uri.Scheme == "swrve" || uri.Scheme == "sabersedge")
            {
                // Parse Query String
                NameValueCollection deepLink = new NameValueCollection();
                // The query's leading '?' is trimmed and the rest is split on '&'. For
                // "?goto=IAP_Store&flag", this gives goto=IAP_Store and flag with an empty value.
                // An item such as "a=b=c" splits into three parts, so key "a" gets an empty value.
                // Values are used as they appear in the query, without unescaping.
                foreach (string item in Regex.Split(uri.Query.TrimStart(new[] { '?' }), "&"))
                {
                    string[] pair = Regex.Split(item, "=");
                    if (pair.Length == 2)
                    {
                        deepLink.Add(pair[0], pair[1]);
                    }
                    else
                    {
                        deepLink.Add(pair[0], string.Empty);
                    }
                }

                // NameValueCollection.Get joins repeated keys with commas, so "event=a&event=b"
                // fires a single event named "a,b".
                if (!string.IsNullOrEmpty(deepLink.Get("event")))
                {
                    SwrveComponent.Instance.SDK.NamedEvent(deepLink.Get("event"), null);
                    // Queued events are sent right away, so the deep-link event is delivered
                    // without waiting for the SDK's next batch.
                    SwrveComponent.Instance.SDK.SendQueuedEvents();
                }

                // purchase_iap
                if (!string.IsNullOrEmpty(deepLink.Get(PurchaseIAPKey)))
                {
                    // The IAP item is looked up by SKU. An unknown SKU, or no StoreView in the
                    // scene, means nothing happens.
                    var iap = ServiceLocator.Get<IDataService>().IAPItems.FirstOrDefault(iap1 => iap1.SKU == deepLink.Get(PurchaseIAPKey));
                    if (iap != null)
                    {
                        var storeView = UnityEngine.Object.FindObjectOfType<StoreView>();
                        if (storeView != null)
                        {
                            ((IStoreView)storeView).StoreEventDispatcher.OnIAPItemClicked.Invoke(iap);
                        }
                    }
                }

                // goto=IAP_Store
                if (!string.IsNullOrEmpty(deepLink.Get(GotoKey)))
                {
                    UIMainMenuComponent menu = UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>();
                    if (menu != null)
                    {
                        MenuType type;
                        // A value that parses as a MenuType only triggers that button when it is
                        // active and enabled. The literal IAP_Store is checked only when parsing
                        // fails, and it still needs the main menu to be present.
                        if (EnumUtils.TryParse(deepLink.Get(GotoKey), true, out type))
                        {
                            if (menu.GetButtonByMenuType(type).isActiveAndEnabled)
                            {
                                menu.WorldMapEventDispatcher.OnMenuButtonClicked.Invoke(type);
                            }
                        }
                        else if (deepLink.Get(GotoKey) == "IAP_Store")
                        {
                            var storeView = UnityEngine.Object.FindObjectOfType<StoreView>();
                            if (storeView != null)
                            {
                                ((IStoreView)storeView).StoreEventDispatcher.OnOpenStoreClicked.Invoke(StoreTab.Promotions, null);
                            }
                        }
                    }
                }

                // gift_reward
                if (!string.IsNullOrEmpty(deepLink.Get(GiftReward)))
                {
                    var rewardid = deepLink.Get(GiftReward);

                    // The raw query value is passed as the reward id. The callback ignores the
                    // result.
                    ServiceLocator.Get<IGameLogicService>().ClaimReward(rewardid, (result, rewardItem)=>{

                    });
                }
            }
            else if (!string.IsNullOrEmpty(customAction))
            {
                // Any other scheme is handed to the platform to open.
                Application.OpenURL(customAction);
            }


        }


        public bool IsShowingDeepLink { get; set; }


        /// <summary>
        /// Only the static flag is reset. This instance keeps its component reference, and the
        /// listeners stay registered until the next constructor runs the setup again.
        /// </summary>
        public void Uninitialize()
        {
            _initialized = false;
        }

        public void UserUpdate(Dictionary<string, string> attributes)
        {
            SwrveComponent.Instance.SDK.UserUpdate(attributes);
        }

        public void TrackInAppPurchase(PurchaseInfo info, PurchaseDetails details)
        {
            // The Google price is written in the invariant culture (GooglePurchaseService), so it is
            // read back the same way, whatever the device's locale.
            var price = -1.0;
            // If parsing fails, TryParse sets price to 0, and the purchase is still reported.
            if (!double.TryParse(details.Price, NumberStyles.Float, CultureInfo.InvariantCulture, out price))
            {
            }

            // This is a direct cast, so passing a PurchaseInfo that is not a GooglePurchaseInfo
            // throws InvalidCastException.
            GooglePurchaseInfo gInfo = (GooglePurchaseInfo)info;
            IapReceipt receipt = RawReceipt.FromString(gInfo.Receipt);

            // The original JSON and the signature from the Google purchase are passed along with
            // the item, price and currency.
            _swrveComponent.SDK.IapGooglePlay(details.ItemId, price, details.CurrencyCode, gInfo.OriginalJson, gInfo.Signature);
        }

        /// <summary>
        /// Each standard currency is reported in its own CurrencyGiven call, and only when its
        /// amount is positive. For example, Doubloons 5 and Stones 0 produce one call. Custom
        /// currencies are reported under their TrackingName whatever their value.
        /// </summary>
        public void TrackResourceSourceEvent(Currency currency)
        {
            if (currency.Doubloons > 0)
            {
                _swrveComponent.SDK.CurrencyGiven(ResourceCurrencies.Doubloons, currency.Doubloons);
            }
            if (currency.Stones > 0)
            {
                _swrveComponent.SDK.CurrencyGiven(ResourceCurrencies.Stones, currency.Stones);
            }
            if (currency.Energy > 0)
            {
                _swrveComponent.SDK.CurrencyGiven(ResourceCurrencies.Energy, currency.Energy);
            }
            foreach (var customCurrency in currency.CustomCurrencies)
            {
                _swrveComponent.SDK.CurrencyGiven(customCurrency.Key.TrackingName, customCurrency.Value);
            }
        }

        /// <summary>
        /// A cost in several currencies becomes several Purchase events for the same item, each
        /// with quantity 1. For example, 10 doubloons plus 3 stones gives two events.
        /// </summary>
        public void TrackResourceSinkEvent(Currency cost, string item)
        {
            if (cost.Doubloons > 0)
            {
                _swrveComponent.SDK.Purchase(item, ResourceCurrencies.Doubloons, cost.Doubloons, 1);
            }
            if (cost.Stones > 0)
            {
                _swrveComponent.SDK.Purchase(item, ResourceCurrencies.Stones, cost.Stones, 1);
            }
            if (cost.Energy > 0)
            {
                _swrveComponent.SDK.Purchase(item, ResourceCurrencies.Energy, cost.Energy, 1);
            }
            foreach (var customCurrency in cost.CustomCurrencies)
            {
                _swrveComponent.SDK.Purchase(item, customCurrency.Key.TrackingName, customCurrency.Value, 1);
            }
        }

        /// <summary>
        /// The parts are joined with dots. For example, ("a","b","c","d") is sent as "a.b.c.d".
        /// </summary>
        public void TrackNamedEvent(string category, string subcategory1, string subcategory2, string outcome, Dictionary<string, string> payload = null)
        {
            TrackNamedEvent($"{category}.{subcategory1}.{subcategory2}.{outcome}", payload);
        }

        public void TrackNamedEvent(string category, string subcategory, string outcome, Dictionary<string, string> payload = null)
        {
            TrackNamedEvent($"{category}.{subcategory}.{outcome}", payload);
        }

        public void TrackNamedEvent(string category, string subcategory, Dictionary<string, string> payload = null)
        {
            TrackNamedEvent($"{category}.{subcategory}", payload);
        }

        /// <summary>
        /// Every public overload ends here. Events are dropped without error when there is no
        /// component.
        /// </summary>
        private void TrackNamedEvent(string name, Dictionary<string, string> payload = null)
        {
            if (_swrveComponent != null)
            {
                _swrveComponent.SDK.NamedEvent(name, payload);
            }
        }

        public void FlushToDisk()
        {
            if (_swrveComponent != null)
            {
                _swrveComponent.SDK.FlushToDisk(false);
            }
        }
    }
}
