/*
 * Sends an App Store receipt and the item id to the backend for validation, then reports the
 * outcome through a callback. The request goes through the base class's secure sender with
 * authenticated headers, and a successful response becomes a reward through
 * StoreUtils.ParseProfileForPurchase.
 */
using System;
using Lorrorio.Http;
using Lorrorio.IAP;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    public class ApplePurchaseValidationService : BackendServiceBase, IPurchaseValidationService
    {
        void IPurchaseValidationService.Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete)
        {
            ApplePurchaseInfo playMarketInfo = info as ApplePurchaseInfo;
            // The info must be an ApplePurchaseInfo. Otherwise the result is Error and no request
            // is made.
            if (playMarketInfo == null)
            {
                onComplete(PurchaseValidationResult.Error, null);
                return;
            }
            var requestValues = new ServiceRequestStoreAppleIAP()
            {
                Iap_receipt = playMarketInfo.Receipt,
                Item_id = item.Id
            };

            string url;
            // The item type picks the endpoint: subscriptions use one path and all other types use
            // the transaction path.
            if (item.Type == IAPType.Subscription)
            {
                url = string.Format("{0}/store/subscription/apple", EndpointUrl);
            }
            else
            {
                url = string.Format("{0}/store/transaction/apple", EndpointUrl);
            }

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, requestValues, (response) => {
                if (!response.Succeeded)
                {
                    // A 409 status is reported as AlreadyProcessed. Any other unsuccessful status
                    // is reported as Error.
                    if (response.StatusCode == 409)
                    {
                        onComplete(PurchaseValidationResult.AlreadyProcessed, null);
                    }
                    else
                    {
                        onComplete(PurchaseValidationResult.Error, null);
                    }
                    return;
                }

                RewardItem rewardItem;
                bool ok = StoreUtils.ParseProfileForPurchase(item, response, out rewardItem);
                // Decoding failures come back as Failure. A subscription yields Success with a
                // null rewardItem, because parsing is skipped for it.
                if (ok)
                {
                    onComplete(PurchaseValidationResult.Success, rewardItem);
                }
                else
                {
                    onComplete(PurchaseValidationResult.Failure, null);
                }
            });
        }
    }
}
