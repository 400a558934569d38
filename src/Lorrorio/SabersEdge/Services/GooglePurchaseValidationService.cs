/*
 * Sends a Google Play purchase to the backend for validation, with the original purchase JSON, its
 * signature and the item id, then reports the result through a callback. The request goes through
 * the base class's secure sender with authenticated headers, and
 * StoreUtils.ParseProfileForPurchase turns a successful response into a reward.
 */
using System;
using Lorrorio.Http;
using Lorrorio.IAP;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    public class GooglePurchaseValidationService : BackendServiceBase, IPurchaseValidationService
    {
        void IPurchaseValidationService.Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete)
        {
            GooglePurchaseInfo playMarketInfo = info as GooglePurchaseInfo;
            // The info must be a GooglePurchaseInfo. Any other kind ends immediately with Error
            // and no network call.
            if (playMarketInfo == null)
            {
                onComplete(PurchaseValidationResult.Error, null);
                return;
            }
            var requestValues = new ServiceRequestStoreGoogleIAP()
            {
                Data = playMarketInfo.OriginalJson,
                Signature = playMarketInfo.Signature,
                Item_id = item.Id
            };

            string url;
            // Subscriptions and one-time items are sent to separate endpoints, both under
            // EndpointUrl.
            if (item.Type == IAPType.Subscription)
            {
                url = string.Format("{0}/store/subscription/google", EndpointUrl);
            }
            else
            {
                url = string.Format("{0}/store/transaction/google", EndpointUrl);
            }

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, requestValues, (response) => {
                if (!response.Succeeded)
                {
                    // A failed response with status 409 becomes AlreadyProcessed, and any other
                    // failed status becomes Error.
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
                // A false from the parser, caused by an undecodable body, becomes Failure.
                // Subscriptions always get Success here, with a null reward.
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
