using System;

namespace Lorrorio.SabersEdge.Services
{
    public class TickResult
    {
        public TickResult(SubscriptionServiceResult result, bool newMessageAvailable)
        {
            Result = result;
            NewMessageAvailable = newMessageAvailable;
        }

        /// <summary>
        /// The <see cref="SubscriptionServiceResult"/>.
        /// </summary>
        public SubscriptionServiceResult Result { get; private set; }

        /// <summary>
        /// A new message is availale for the currently logged in player.
        /// </summary>
        public bool NewMessageAvailable { get; private set; }
    }


    public class MockSubscriptionService : ISubscriptionService
    {
        #region ISubscriptionService implementation
        void ISubscriptionService.Tick(Action<TickResult> onComplete)
        {
            onComplete(new TickResult(SubscriptionServiceResult.Success, true));
        }
        #endregion
    }
}
