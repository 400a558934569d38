using System;
using System.Collections.Generic;
using Lorrorio.GST;

namespace Lorrorio.IAP
{
    /// <summary>
    /// Wraps the Amazon IAP plugin's static events (the AmazonIAPManager component, created at boot,
    /// raises them), as ApplePurchaseService does StoreKit's: each call attaches its own handlers
    /// and every handler detaches them all before invoking onComplete.
    /// </summary>
    public class AmazonPurchaseService : IPurchaseService
    {
        public AmazonPurchaseService ()
        {
        }

        /// <summary>
        /// The Amazon IAP plugin needs no initialization call.
        /// </summary>
        public void Initialize (Action<ResultStatus> onComplete)
        {
            onComplete(ResultStatus.Success);
        }

        /// <summary>
        /// Asks for the item data, then for the purchase updates, whose receipts are the purchases
        /// still pending. A failed update request still reports the items, with no purchases.
        /// </summary>
        public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
        {
            var availableProducts = new List<SkuInfo>();
            var pastPurchases = new List<PurchaseInfo>();

            Action<List<string>, List<AmazonItem>> itemsCallback = null;
            Action itemsFailedCallback = null;
            Action<List<string>, List<AmazonReceipt>> updatesCallback = null;
            Action updatesFailedCallback = null;

            updatesCallback = (revokedSkus, receipts) => {
                AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent -= updatesCallback;
                AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= updatesFailedCallback;
                foreach (AmazonReceipt receipt in receipts) {
                    pastPurchases.Add(ToPurchaseInfo(receipt));
                }
                onComplete(ResultStatus.Success, availableProducts, pastPurchases);
            };

            updatesFailedCallback = () => {
                AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent -= updatesCallback;
                AmazonIAPManager.purchaseUpdatesRequestFailedEvent -= updatesFailedCallback;
                onComplete(ResultStatus.Success, availableProducts, pastPurchases);
            };

            itemsCallback = (unavailableSkus, items) => {
                AmazonIAPManager.itemDataRequestFinishedEvent -= itemsCallback;
                AmazonIAPManager.itemDataRequestFailedEvent -= itemsFailedCallback;

                // Amazon gives the price only as shown, without a currency code.
                foreach (AmazonItem item in items) {
                    availableProducts.Add(new SkuInfo {
                        Description = item.description,
                        Price = item.price,
                        FormattedPrice = item.price,
                        Title = item.title,
                        Sku = item.sku,
                        CurrencyCode = string.Empty
                    });
                }

                AmazonIAPManager.purchaseUpdatesRequestSuccessfulEvent += updatesCallback;
                AmazonIAPManager.purchaseUpdatesRequestFailedEvent += updatesFailedCallback;
                AmazonIAP.initiatePurchaseUpdatesRequest();
            };

            itemsFailedCallback = () => {
                AmazonIAPManager.itemDataRequestFinishedEvent -= itemsCallback;
                AmazonIAPManager.itemDataRequestFailedEvent -= itemsFailedCallback;
                onComplete(ResultStatus.Failure, availableProducts, pastPurchases);
            };

            AmazonIAPManager.itemDataRequestFinishedEvent += itemsCallback;
            AmazonIAPManager.itemDataRequestFailedEvent += itemsFailedCallback;

            AmazonIAP.initiateItemDataRequest(skus);
        }

        /// <summary>
        /// developerPayload is not passed to Amazon. Amazon reports a cancelled purchase as failed.
        /// </summary>
        public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
        {
            Action<AmazonReceipt> successCallback = null;
            Action<string> failureCallback = null;

            successCallback = (receipt) => {
                AmazonIAPManager.purchaseSuccessfulEvent -= successCallback;
                AmazonIAPManager.purchaseFailedEvent -= failureCallback;
                onComplete(ResultStatus.Success, ToPurchaseInfo(receipt));
            };

            failureCallback = (reason) => {
                AmazonIAPManager.purchaseSuccessfulEvent -= successCallback;
                AmazonIAPManager.purchaseFailedEvent -= failureCallback;
                onComplete(ResultStatus.Failure, null);
            };

            AmazonIAPManager.purchaseSuccessfulEvent += successCallback;
            AmazonIAPManager.purchaseFailedEvent += failureCallback;

            AmazonIAP.initiatePurchaseRequest(sku);
        }

        /// <summary>
        /// Amazon fulfils consumables itself, so this makes no store call: it always reports success
        /// with null purchase info.
        /// </summary>
        public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
        {
            onComplete(ResultStatus.Success, null);
        }

        private static AmazonPurchaseInfo ToPurchaseInfo (AmazonReceipt receipt)
        {
            return new AmazonPurchaseInfo {
                Sku = receipt.sku,
                ItemType = receipt.type,
                Token = receipt.token,
                SubscriptionEndDate = Convert.ToString(receipt.subscriptionEndDate)
            };
        }
    }
}
