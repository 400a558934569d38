/*
 * Polls the backend subscription tick endpoint with an authenticated POST and reports whether the
 * call worked and whether a new subscription day started.
 */
using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.Http;

namespace Lorrorio.SabersEdge.Services
{
    public class SubscriptionService : BackendServiceBase, ISubscriptionService
    {
        #region ISubscriptionService

        void ISubscriptionService.Tick(Action<TickResult> onComplete)
        {
			string uri = string.Format("{0}/store/subscription/tick", EndpointUrl);
			// Request failure and decode failure both yield Error with no new message. On success,
			// Is_new_subscription_day is passed on as NewMessageAvailable.
			SendSecureRequestWithTokenValidation(uri, HttpMethod.POST, AuthenticatedHeaders, null, response =>
            {
                if (!response.Succeeded)
                {
					onComplete(new TickResult(SubscriptionServiceResult.Error, false));
                    return;
                }

				try
				{
					var result = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseStoreSubscriptionTick>(response.ResponseData);
                    onComplete(new TickResult(SubscriptionServiceResult.Success, result.Is_new_subscription_day));
                }
                catch (Exception e)
                {
                    onComplete(new TickResult(SubscriptionServiceResult.Error, false));
                }
            });
        }

        #endregion
    }
}
