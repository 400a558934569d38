// Stand-in for the Swrve Unity SDK's SwrveConfig: the settings the game gives the SDK before Init.
namespace Swrve
{
    public class SwrveConfig
    {
        public string UserId;
        public bool PushNotificationEnabled;
        public string GCMPushNotificationTitle;
        public SwrveOrientation Orientation;
        public bool AutoDownloadCampaignsAndResources;
        public string AppStore;
        public string GCMSenderId;
        public string EventsServer;
        public string ContentServer;
        public string AppVersion;
    }
}
