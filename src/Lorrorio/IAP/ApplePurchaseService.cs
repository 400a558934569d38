/*
 * Adapts StoreKit's event-driven calls to the callback-style IPurchaseService for iOS. Each
 * asynchronous method subscribes handlers to static StoreKitManager events and then calls a
 * StoreKitBinding method to start the request. Whichever handler fires first removes all of that
 * call's handlers and reports a ResultStatus through onComplete. A successful purchase carries a
 * base64 receipt read from the app receipt file by GetReceipt, or the transaction's own receipt
 * when no file location exists. Initialize and ConsumeProduct complete at once without touching
 * StoreKit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio;
using Lorrorio.GST;
using System.IO;

namespace Lorrorio.IAP
{
    public class ApplePurchaseService : IPurchaseService
    {
        public ApplePurchaseService ()
        {
        }

        public void Initialize (Action<ResultStatus> onComplete)
        {

            // StoreKit.Unity doesn't require initialization
            onComplete(ResultStatus.Success);
        }

        /// <summary>
        /// Requests product details for the given SKUs and maps each returned StoreKitProduct onto
        /// a SkuInfo; the purchase list handed back is never filled here.
        /// </summary>
        public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
        {
            var availableProducts = new List<SkuInfo>();
            var pastPurchases = new List<PurchaseInfo>();

            // Both handlers start as null so each lambda can refer to itself and to the other when
            // unsubscribing.
            Action<List<StoreKitProduct>> successCallback = null;
            Action<string> failureCallback = null;

            successCallback = (products) => {
                // Removing both handlers before reporting makes them one-shot, so a later
                // product-list event or failure does not call this onComplete again.
                StoreKitManager.productListReceivedEvent -= successCallback;
                StoreKitManager.productListRequestFailedEvent -= failureCallback;

                foreach (StoreKitProduct p in products) { 
                    var info = new SkuInfo {
                        Description = p.description,
                        Price = p.price,
                        FormattedPrice = p.formattedPrice,
                        Title = p.title,
                        Sku = p.productIdentifier,
                        CurrencyCode = p.currencyCode
                    };

                    availableProducts.Add(info);
                }
                
                // An empty products list still reports Success, just with no SkuInfo entries.
                onComplete(ResultStatus.Success, availableProducts, pastPurchases);
            };

            failureCallback = (error) => {
                StoreKitManager.productListReceivedEvent -= successCallback;
                StoreKitManager.productListRequestFailedEvent -= failureCallback;
                // The error text is dropped; callers get Failure together with the still-empty
                // lists rather than null.
                onComplete(ResultStatus.Failure, availableProducts, pastPurchases);
            };

            // The handlers must be in place before requestProductData runs so that its response
            // event is caught.
            StoreKitManager.productListReceivedEvent += successCallback;
            StoreKitManager.productListRequestFailedEvent += failureCallback;

            StoreKitBinding.requestProductData(skus);
        }

	    /// <summary>
	    /// Asks StoreKit to refresh the app receipt and reports Success or Failure once, using the
	    /// same subscribe, request and unsubscribe pattern; the error text is not passed on.
	    /// </summary>
	    public void RefreshReceipt (Action<ResultStatus> onComplete)
	    {
		    Action refreshReceiptSuccessCallback = null;
		    Action<string> refreshReceiptFailureCallback = null;

		    refreshReceiptSuccessCallback = () => {
			    StoreKitManager.refreshReceiptSucceededEvent -= refreshReceiptSuccessCallback;
			    StoreKitManager.refreshReceiptFailedEvent -= refreshReceiptFailureCallback;

			    onComplete(ResultStatus.Success);
		    };

		    refreshReceiptFailureCallback = (error) => {
			    StoreKitManager.refreshReceiptSucceededEvent -= refreshReceiptSuccessCallback;
			    StoreKitManager.refreshReceiptFailedEvent -= refreshReceiptFailureCallback;

			    onComplete(ResultStatus.Failure);
		    };

		    StoreKitManager.refreshReceiptSucceededEvent += refreshReceiptSuccessCallback;
		    StoreKitManager.refreshReceiptFailedEvent += refreshReceiptFailureCallback;

		    StoreKitBinding.refreshReceipt();
	    }

        /// <summary>
        /// Returns the app receipt file as base64, or null when StoreKit reports no location. A
        /// missing file makes File.ReadAllBytes throw rather than return null.
        /// </summary>
        private string GetReceipt() {
            var receiptUrl = StoreKitBinding.getAppStoreReceiptLocation();
            if (receiptUrl == null) {
                return null;
            }

            if (receiptUrl.Contains("file://")) {
                receiptUrl = receiptUrl.Replace("file://", string.Empty);
            }

            var contents = File.ReadAllBytes(receiptUrl);
            return Convert.ToBase64String(contents);
        }

        /// <summary>
        /// Buys the SKU and reports exactly one of Success, Failure or UserCancelled, whichever
        /// StoreKit event arrives first.
        /// </summary>
        public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
        {
            Action<StoreKitTransaction> successCallback = null;
            Action<string> failureCallback = null;
            Action<string> cancelledCallback = null;

            successCallback = (transaction) => {
                StoreKitManager.purchaseSuccessfulEvent -= successCallback;
                StoreKitManager.purchaseFailedEvent -= failureCallback;
                StoreKitManager.purchaseCancelledEvent -= cancelledCallback;
                                
                // A null from GetReceipt falls back to the transaction's own base64 receipt.
                var receipt = GetReceipt();
                // Restored is true only for transactions StoreKit marks as Restored, which lets
                // callers tell re-delivered purchases from new ones.
                var info = new ApplePurchaseInfo {
                    Sku = transaction.productIdentifier,
                    Restored = transaction.transactionState == StoreKitTransactionState.Restored,
                    Receipt = receipt ?? transaction.base64EncodedTransactionReceipt
                };

                onComplete(ResultStatus.Success, info);
            };

            failureCallback = (error) => {
                StoreKitManager.purchaseSuccessfulEvent -= successCallback;
                StoreKitManager.purchaseFailedEvent -= failureCallback;
                StoreKitManager.purchaseCancelledEvent -= cancelledCallback;
                onComplete(ResultStatus.Failure, null);
            };

            // Cancellation is kept apart from failure so that callers can handle UserCancelled on
            // its own; both paths pass a null PurchaseInfo.
            cancelledCallback = (error) => {
                StoreKitManager.purchaseSuccessfulEvent -= successCallback;
                StoreKitManager.purchaseFailedEvent -= failureCallback;
                StoreKitManager.purchaseCancelledEvent -= cancelledCallback;
                onComplete(ResultStatus.UserCancelled, null);
            };

            StoreKitManager.purchaseSuccessfulEvent += successCallback;
            StoreKitManager.purchaseFailedEvent += failureCallback;
            StoreKitManager.purchaseCancelledEvent += cancelledCallback;

            // The quantity is fixed at 1.
            StoreKitBinding.purchaseProduct(sku, 1);
        }

        /// <summary>
        /// Reports Success with a null PurchaseInfo without calling StoreKit.
        /// </summary>
        public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
        {
            onComplete(ResultStatus.Success, null);
        }

        /// <summary>
        /// Starts StoreKit's restore of completed transactions; onComplete receives only Success or
        /// Failure, with no PurchaseInfo for the restored items.
        /// </summary>
        public void RestorePurchases (Action<ResultStatus> onComplete)
        {
            Action successCallback = null;
            Action<string> failureCallback = null;

            successCallback = () => {
                StoreKitManager.restoreTransactionsFinishedEvent -= successCallback;
                StoreKitManager.restoreTransactionsFailedEvent -= failureCallback;
                onComplete(ResultStatus.Success);
            };

            failureCallback = (error) => {
                StoreKitManager.restoreTransactionsFinishedEvent -= successCallback;
                StoreKitManager.restoreTransactionsFailedEvent -= failureCallback;
                onComplete(ResultStatus.Failure);
            };

            StoreKitManager.restoreTransactionsFinishedEvent += successCallback;
            StoreKitManager.restoreTransactionsFailedEvent += failureCallback;

            StoreKitBinding.restoreCompletedTransactions();
        }
    }
}
