/*
 * Drives Google Play billing through the static GoogleIABManager events and GoogleIAB calls. Each
 * operation builds a success handler and a failure handler, subscribes both, and then makes the
 * GoogleIAB call. Whichever handler runs first unsubscribes both before calling onComplete, so
 * each call's onComplete runs at most once. Store results are converted into the shared SkuInfo
 * and PurchaseInfo types, and cancelled purchases are reported as ResultStatus.UserCancelled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lorrorio.GST;
using Lorrorio.Unity.BuildTools;

namespace Lorrorio.IAP
{
    /// <summary>
    /// Wraps the Google Play billing plugin's static events, as ApplePurchaseService does StoreKit's:
    /// each call attaches its own handlers and every handler detaches them all before invoking
    /// onComplete.
    /// </summary>
    public class GooglePurchaseService : IPurchaseService
    {
        /// <summary>
        /// Billing response codes for a purchase the user cancelled: Google Play's, and the one the
        /// plugin's helper reports.
        /// </summary>
        private const int BillingResponseUserCanceled = 1;
        private const int HelperUserCancelled = -1005;

        public GooglePurchaseService ()
        {
        }

        /// <summary>
        /// Starts billing with the app's public key from the build settings.
        /// </summary>
        public void Initialize (Action<ResultStatus> onComplete)
        {
            // Declared as null first so that each lambda can name both handlers when removing
            // them.
            Action supportedCallback = null;
            Action<string> notSupportedCallback = null;

            supportedCallback = () => {
                // Both handlers are removed before onComplete, so a later event of either kind no
                // longer reaches this call.
                GoogleIABManager.billingSupportedEvent -= supportedCallback;
                GoogleIABManager.billingNotSupportedEvent -= notSupportedCallback;
                onComplete(ResultStatus.Success);
            };

            // The error text is not passed on; onComplete sees only Failure.
            notSupportedCallback = (error) => {
                GoogleIABManager.billingSupportedEvent -= supportedCallback;
                GoogleIABManager.billingNotSupportedEvent -= notSupportedCallback;
                onComplete(ResultStatus.Failure);
            };

            // Subscribed before init is called, so an event raised during init is still caught.
            GoogleIABManager.billingSupportedEvent += supportedCallback;
            GoogleIABManager.billingNotSupportedEvent += notSupportedCallback;

            // The public key is read from the build's service data under LorrorioGameGateway and
            // the app item.
            GoogleIAB.init(BuildInfo.ServiceDataValueAsString(ServiceId.LorrorioGameGateway, ConfiguredItem.app, "GooglePlayPublicKey"));
        }

        public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
        {
            // Created up front, so the failure path hands onComplete empty lists rather than null.
            var availableProducts = new List<SkuInfo>();
            var pastPurchases = new List<PurchaseInfo>();

            Action<List<GooglePurchase>, List<GoogleSkuInfo>> successCallback = null;
            Action<string> failureCallback = null;

            successCallback = (purchases, products) => {
                GoogleIABManager.queryInventorySucceededEvent -= successCallback;
                GoogleIABManager.queryInventoryFailedEvent -= failureCallback;

                foreach (GoogleSkuInfo p in products) {
                    // Price is the micros amount divided by one million, formatted in invariant
                    // culture; for example, 1990000 micros gives "1.99". FormattedPrice keeps the
                    // store's own display string.
                    availableProducts.Add(new SkuInfo {
                        Description = p.description,
                        Price = (p.priceAmountMicros / 1000000.0).ToString(CultureInfo.InvariantCulture),
                        FormattedPrice = p.price,
                        Title = p.title,
                        Sku = p.productId,
                        CurrencyCode = p.priceCurrencyCode
                    });
                }

                // Purchases the store still holds were not consumed: they are pending validation.
                foreach (GooglePurchase p in purchases) {
                    pastPurchases.Add(ToPurchaseInfo(p));
                }

                onComplete(ResultStatus.Success, availableProducts, pastPurchases);
            };

            failureCallback = (error) => {
                GoogleIABManager.queryInventorySucceededEvent -= successCallback;
                GoogleIABManager.queryInventoryFailedEvent -= failureCallback;
                // On failure nothing has been added yet, so both lists are empty.
                onComplete(ResultStatus.Failure, availableProducts, pastPurchases);
            };

            GoogleIABManager.queryInventorySucceededEvent += successCallback;
            GoogleIABManager.queryInventoryFailedEvent += failureCallback;

            GoogleIAB.queryInventory(skus);
        }

        public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
        {
            Action<GooglePurchase> successCallback = null;
            Action<string, int> failureCallback = null;

            successCallback = (purchase) => {
                GoogleIABManager.purchaseSucceededEvent -= successCallback;
                GoogleIABManager.purchaseFailedEvent -= failureCallback;
                onComplete(ResultStatus.Success, ToPurchaseInfo(purchase));
            };

            // A cancellation is reported as UserCancelled rather than Failure, with no purchase info.
            failureCallback = (error, response) => {
                GoogleIABManager.purchaseSucceededEvent -= successCallback;
                GoogleIABManager.purchaseFailedEvent -= failureCallback;
                // Google Play's cancel code and the helper's both count as a cancellation; any
                // other response is Failure.
                bool cancelled = response == BillingResponseUserCanceled || response == HelperUserCancelled;
                onComplete(cancelled ? ResultStatus.UserCancelled : ResultStatus.Failure, null);
            };

            GoogleIABManager.purchaseSucceededEvent += successCallback;
            GoogleIABManager.purchaseFailedEvent += failureCallback;

            // When no payload is given, the empty-string default is sent.
            GoogleIAB.purchaseProduct(sku, developerPayload);
        }

        public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
        {
            Action<GooglePurchase> successCallback = null;
            Action<string> failureCallback = null;

            successCallback = (purchase) => {
                GoogleIABManager.consumePurchaseSucceededEvent -= successCallback;
                GoogleIABManager.consumePurchaseFailedEvent -= failureCallback;
                onComplete(ResultStatus.Success, ToPurchaseInfo(purchase));
            };

            // Unlike Purchase, every consume failure is a plain Failure, with no check for
            // cancellation.
            failureCallback = (error) => {
                GoogleIABManager.consumePurchaseSucceededEvent -= successCallback;
                GoogleIABManager.consumePurchaseFailedEvent -= failureCallback;
                onComplete(ResultStatus.Failure, null);
            };

            GoogleIABManager.consumePurchaseSucceededEvent += successCallback;
            GoogleIABManager.consumePurchaseFailedEvent += failureCallback;

            // Consumes by sku; the result comes back only through the two events subscribed above.
            GoogleIAB.consumeProduct(sku);
        }

        /// <summary>
        /// The receipt is the purchase's original JSON, which its signature signs.
        /// </summary>
        private static GooglePurchaseInfo ToPurchaseInfo (GooglePurchase purchase)
        {
            // purchaseState is cast to int, and OriginalJson and Receipt hold the same string.
            return new GooglePurchaseInfo {
                Sku = purchase.productId,
                ItemType = purchase.type,
                Token = purchase.purchaseToken,
                OrderId = purchase.orderId,
                PackageName = purchase.packageName,
                PurchaseTime = purchase.purchaseTime,
                PurchaseState = (int)purchase.purchaseState,
                DeveloperPayload = purchase.developerPayload,
                OriginalJson = purchase.originalJson,
                Signature = purchase.signature,
                Receipt = purchase.originalJson
            };
        }
    }
}
