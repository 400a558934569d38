// Stand-in for the Swrve Unity SDK's SwrveSDK: analytics events and A/B resources. Events go nowhere;
// no campaign or resource ever arrives, so the resource manager answers the defaults.
using System.Collections.Generic;
using Swrve.Messaging;

namespace Swrve
{
    public class SwrveSDK
    {
        public string UserId;
        public ISwrveMessageListener GlobalMessageListener;
        public ISwrveCustomButtonListener GlobalCustomButtonListener;
        public ISwrvePushNotificationListener PushNotificationListener;
        public SwrveResourceManager ResourceManager = new SwrveResourceManager();

        public void NamedEvent(string name, Dictionary<string, string> payload)
        {
        }

        public void SendQueuedEvents()
        {
        }

        public void UserUpdate(Dictionary<string, string> attributes)
        {
        }

        public void IapGooglePlay(string productId, double productPrice, string currency, string purchaseData, string dataSignature)
        {
        }

        public void CurrencyGiven(string givenCurrency, double amount)
        {
        }

        public void Purchase(string item, string currency, int cost, int quantity)
        {
        }

        public void FlushToDisk(bool saveEventsBeingSent)
        {
        }
    }
}
